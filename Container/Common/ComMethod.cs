/*
 * Declares a class in the common namespace whose only member is an empty constructor.
 */
using System.ComponentModel;
using System.Windows.Forms;


namespace vallerix.AA3_0.Container.Common
{
	public class ComMethod
	{
		public ComMethod()
		{
		}
	}
}
