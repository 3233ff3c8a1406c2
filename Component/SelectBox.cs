using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System;

namespace vallerix.AA3_0.Component
{
	/// <summary>
	/// Pop-up table of choices that draws its own rounded frame, resizes itself to the chosen
	/// format on each paint, highlights the hovered cell, and hides after a click or after the
	/// mouse leaves.
	/// </summary>
	public partial class SelectBox : System.Windows.Forms.Control
	{
	}
}
