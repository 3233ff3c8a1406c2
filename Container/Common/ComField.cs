/*
 * Declares a class in the common namespace whose only member is an empty constructor.
 */
using System.ComponentModel;

namespace vallerix.AA3_0.Container.Common 
{
	public class ComField
	{
		public ComField()
		{
		}
	}

}
