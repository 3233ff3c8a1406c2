/*
 * Declares the partial class ComDelegate, whose only member here is an empty parameterless
 * constructor.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace vallerix.AA3_0.Component.Common
{
	/// <summary>
	/// 委托定义
	/// </summary>
	public partial class ComDelegate
	{
		public ComDelegate()
		{ }



	}
}
