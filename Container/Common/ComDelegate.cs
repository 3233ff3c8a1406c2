/*
 * Declares a class with only an empty constructor, and a delegate taking an int selection
 * argument.
 */
namespace vallerix.AA3_0.Container.Common
{
	public class ComDelegate
	{
		public ComDelegate()
		{
		}
	}

	public delegate void SelectEventHandler (int intSelectEventArgs);
}
