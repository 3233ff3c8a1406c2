/*
 * Declares the partial class ComEnum, with just an empty parameterless constructor and no other
 * members.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace vallerix.AA3_0.Component.Common
{
	/// <summary>
	/// 枚举数据
	/// </summary>
	public partial class ComEnum
	{
		public ComEnum()
		{ }
	}
}
