/*
 * A modal dialog edits the two rates of Argument.gVariateSetting, and its public static helpers
 * NumberField and Number also build and read the digit fields of SetTrafficDialogBox. The
 * constructor fills both boxes from the current setting. The Yes button does not close the dialog
 * by itself; btnYes_Click sets the result only when the high rate is above the low one. MessageBox
 * then writes the rates back, and only on Yes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using vallerix.AA3_0.Component.Common;
using vallerix.AA3_0.Control;
using vallerix.AA3_0.Control.Common;
using vallerix.AA3_0.ProjectOperation;

namespace vallerix.AA3_0.Forms
{
	/// <summary>
	/// The two rates of the variate pillars, Argument.gVariateSetting; the high one must be above
	/// the low one.
	/// </summary>
	public class SetVariateDialogBox : DialogBox
	{
		private Label lblTitle;
		private FilletTextBox txtRateH;
		private FilletTextBox txtRateL;

		public SetVariateDialogBox()
		{
			InitializeComponent();
			this.Text = globalDefinition.SelectBox_Set_Variate_pillar;
			this.lblTitle.Text = globalDefinition.SetVariate_radSet;
			this.txtRateH.strLabel = globalDefinition.SetVariate_label2;
			this.txtRateL.strLabel = globalDefinition.Setting_label7;
			this.txtRateH.strText = Argument.gVariateSetting.RateH.ToString();
			this.txtRateL.strText = Argument.gVariateSetting.RateL.ToString();
		}

		/// <summary>
		/// btnYes gets DialogResult.None so that a press leaves the dialog open unless btnYes_Click
		/// sets Yes.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.txtRateH = new FilletTextBox();
			this.txtRateL = new FilletTextBox();
			this.SuspendLayout();
			this.lblTitle.Location = new Point(30, 16);
			this.lblTitle.Size = new Size(300, 18);
			NumberField(this.txtRateH, new Point(30, 44), 290, 230);
			NumberField(this.txtRateL, new Point(30, 70), 290, 230);
			this.ClientSize = new Size(380, 170);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblTitle, this.txtRateH, this.txtRateL });
			this.Name = "SetVariateDialogBox";
			this.btnYes.DialogResult = DialogResult.None;
			this.btnYes.Click += new EventHandler(this.btnYes_Click);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// A FilletTextBox with a label that takes digits only.
		/// </summary>
		public static void NumberField(FilletTextBox txt, Point pntLocation, int intWidth, int intLabelWidth)
		{
			txt.BackColor = Color.Transparent;
			txt.bolButton = false;
			txt.bolLabel = true;
			txt.bolTextBox = true;
			txt.bolTextBoxReadOnly = false;
			txt.BorderColor = Color.White;
			txt.ForeColor = Color.Black;
			txt.intLabelWidth = intLabelWidth;
			// Three characters keep an entry at 999 or below; the traffic dialog narrows its
			// fields further with range checks.
			txt.intMaxLength = 3;
			txt.Location = pntLocation;
			txt.Size = new Size(intWidth, 16);
			txt.TxtFormat = enumTxtFormat.Numeral;
		}

		/// <summary>
		/// The digits of the box, or 0 when it holds none.
		/// </summary>
		public static int Number(FilletTextBox txt)
		{
			int intValue = 0;
			// TryParse leaves intValue at 0 when it fails, so an empty box or any text that is not
			// a number reads as 0.
			int.TryParse(txt.strText, out intValue);
			return intValue;
		}

		private void btnYes_Click(object sender, EventArgs e)
		{
			// Equal rates are refused as well, e.g. 80 and 80. An empty high box reads as 0 and so
			// fails against any low rate of 0 or more.
			if (Number(this.txtRateH) <= Number(this.txtRateL))
			{
				DialogBox.MessageBox(globalDefinition.SelectBox_Set_Variate_pillar, globalDefinition.Setting_Large_Than_1 + " " + globalDefinition.Setting_Large_Than_2, enumDialogFormat.OK);
			}
			else
			{
				this.DialogResult = DialogResult.Yes;
			}
		}

		public static DialogResult MessageBox()
		{
			SetVariateDialogBox f = new SetVariateDialogBox();
			f.TopMost = false;
			DialogResult dr = f.ShowDialog();
			if (dr == DialogResult.Yes)
			{
				// Only Argument.gVariateSetting changes here; this method writes nothing to the
				// data file.
				Argument.gVariateSetting.RateH = Number(f.txtRateH);
				Argument.gVariateSetting.RateL = Number(f.txtRateL);
			}
			return dr;
		}
	}
}
