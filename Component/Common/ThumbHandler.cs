using System;

namespace vallerix.AA3_0.Component.Common
{
	/// <summary>
	/// Delegate of the ScrollBar event
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="delta">moving distance</param>
	public delegate void ThumbHandlerEventHandler(object sender, int delta);
}
