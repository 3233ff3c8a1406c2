using System.ComponentModel;
using System.Windows.Forms;

namespace vallerix.AA3_0.Component.Common
{
    public partial class ComEnum
    {
    }
}
