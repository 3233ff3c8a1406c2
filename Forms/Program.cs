using System;
using System.Windows.Forms;
using vallerix.AA3_0.Component.Common;
using vallerix.AA3_0.Control;
using vallerix.AA3_0.Control.Common;
using vallerix.AA3_0.ProjectOperation;

namespace vallerix.AA3_0.Forms
{
	/// <summary>
	/// The program's start: loads the data file and the settings, then shows the main window.
	/// </summary>
	public class Program
	{
		[STAThread]
		public static void Main()
		{
			try
			{
				Program.Start();
				// Mono would otherwise print an exception of an event handler and close every
				// window, leaving this loop running: it is to reach the catch below.
				Application.ThreadException += delegate(object sender, System.Threading.ThreadExceptionEventArgs e) { throw e.Exception; };
				Application.Run(new MainForm());
			}
			catch (Exception ex)
			{
				DialogBox.MessageBox(globalDefinition.MainClass_error, globalDefinition.MainClass_error_content + " " + ex.Message, enumDialogFormat.OK);
			}
		}

		/// <summary>
		/// What the panels read before they are built. The first touch of DataBase loads or makes
		/// the data file.
		/// </summary>
		public static void Start()
		{
			Argument.gbolDesignMode = false;
			DialogManager.FirstSettingOnProjectStart();
			DialogManager.ImportToArgumentsOfTrafficSetting();
			Argument.ClearPatient();
			Argument.gRankSetting = Argument.gRankSettingSample;
		}
	}
}
