/*
 * Declares a class with only an empty constructor, plus enumerations for the two tab pages and the
 * five south panel buttons.
 */
using System.ComponentModel;

namespace vallerix.AA3_0.Container.Common 
{
	public class ComEnum
	{

		public ComEnum()
		{
		}
	}

	public enum enumTabPage
	{
		patientPage,
		graphPage
	}

	public enum enumSouthPanelButton
	{
		save,
		print,
		setting,
		help,
		quit
	}
}
