using System.ComponentModel;
using System.Windows.Forms;

namespace vallerix.AA3_0.Component.Common
{
    /// <summary>
    /// Handlers receive the thumb change as a signed int delta.
    /// </summary>
    public delegate void ThumbHandlerEventHandler(object sender, int delta);
}
