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
	/// The traffic light of the selected patient: the best value, measured or a target, and the
	/// high and low rates in percent of it.
	/// </summary>
	public class SetTrafficDialogBox : DialogBox
	{
		private Label lblTitle;
		private vallerix.AA3_0.Component.RadioButton radMeasure;
		private vallerix.AA3_0.Component.RadioButton radSet;
		private FilletTextBox txtTarget;
		private FilletTextBox txtRateH;
		private FilletTextBox txtRateL;

		public SetTrafficDialogBox()
		{
			InitializeComponent();
			this.Text = globalDefinition.SetTraffic_Title;
			this.lblTitle.Text = globalDefinition.SetTraffic_Light_Setting;
			this.radMeasure.Text = globalDefinition.Setting_label3;
			this.radSet.Text = globalDefinition.SetTraffic_radSet;
			this.txtTarget.strLabel = globalDefinition.Setting_label10;
			this.txtRateH.strLabel = globalDefinition.SetTraffic_label1;
			this.txtRateL.strLabel = globalDefinition.Setting_label5;
			this.radSet.Checked = Argument.gPatient.BestValueType == enumBestValueType.Target;
			this.radMeasure.Checked = !this.radSet.Checked;
			this.txtTarget.strText = Argument.gPatient.BestValueTarget.ToString();
			this.txtRateH.strText = Argument.gTrafficSetting.RateH.ToString();
			this.txtRateL.strText = Argument.gTrafficSetting.RateL.ToString();
		}

		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.radMeasure = new vallerix.AA3_0.Component.RadioButton();
			this.radSet = new vallerix.AA3_0.Component.RadioButton();
			this.txtTarget = new FilletTextBox();
			this.txtRateH = new FilletTextBox();
			this.txtRateL = new FilletTextBox();
			this.SuspendLayout();
			this.lblTitle.Location = new Point(30, 16);
			this.lblTitle.Size = new Size(300, 18);
			this.radMeasure.Location = new Point(30, 44);
			this.radMeasure.Size = new Size(300, 20);
			this.radSet.Location = new Point(30, 70);
			this.radSet.Size = new Size(180, 20);
			SetVariateDialogBox.NumberField(this.txtTarget, new Point(215, 72), 100, 40);
			SetVariateDialogBox.NumberField(this.txtRateH, new Point(30, 106), 290, 230);
			SetVariateDialogBox.NumberField(this.txtRateL, new Point(30, 132), 290, 230);
			this.ClientSize = new Size(380, 220);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblTitle, this.radMeasure, this.radSet, this.txtTarget, this.txtRateH, this.txtRateL });
			this.Name = "SetTrafficDialogBox";
			this.btnYes.DialogResult = DialogResult.None;
			this.btnYes.Click += new EventHandler(this.btnYes_Click);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Rates from 1 to 100 and, for a target, a target from 1 to 900; the high rate above the
		/// low one. Only an accepted setting closes the dialog.
		/// </summary>
		private void btnYes_Click(object sender, EventArgs e)
		{
			int intTarget = SetVariateDialogBox.Number(this.txtTarget);
			int intRateH = SetVariateDialogBox.Number(this.txtRateH);
			int intRateL = SetVariateDialogBox.Number(this.txtRateL);
			if (intRateH < 1 || intRateH > 100 || intRateL < 1 || intRateL > 100 || (this.radSet.Checked && (intTarget < 1 || intTarget > 900)))
			{
				DialogBox.MessageBox(globalDefinition.SetTraffic_Title, globalDefinition.SetTraffic_Not_Allowed, enumDialogFormat.OK);
			}
			else if (intRateH <= intRateL)
			{
				DialogBox.MessageBox(globalDefinition.Main_Set_Traffic_failed_Title, globalDefinition.Main_Set_Traffic_failed_Content, enumDialogFormat.OK);
			}
			else
			{
				this.DialogResult = DialogResult.Yes;
			}
		}

		/// <summary>
		/// Stores the setting in Argument.gTrafficSetting and, through SavePatientInf, with the
		/// selected patient.
		/// </summary>
		public void SetUIToArguments()
		{
			Argument.gPatient.BestValueTarget = this.radSet.Checked ? SetVariateDialogBox.Number(this.txtTarget) : 0;
			Argument.gPatient.RateH = SetVariateDialogBox.Number(this.txtRateH);
			Argument.gPatient.RateL = SetVariateDialogBox.Number(this.txtRateL);
			Argument.gTrafficSetting.RateH = Argument.gPatient.RateH;
			Argument.gTrafficSetting.RateL = Argument.gPatient.RateL;
			Argument.SetBestValue();
			Argument.gTrafficSetting.BestValue = Argument.gPatient.BestValue;
			Argument.gTrafficSetting.ValueH = Argument.gPatient.BestValue * Argument.gPatient.RateH / 100;
			Argument.gTrafficSetting.ValueL = Argument.gPatient.BestValue * Argument.gPatient.RateL / 100;
			// SavePatientInf takes the sex as its label, as the patient page hands it over; the
			// selected patient holds the stored code.
			string sex = Argument.gPatient.Sex;
			Argument.gPatient.Sex = BelriDex.BirdString.SexTransfer(sex);
			PatientManager.SavePatientInf(Argument.gPatient, enumMainCommand.Selected);
			Argument.gPatient.Sex = sex;
		}

		/// <summary>
		/// Refused for the sample patient with a message, whose answer is returned (Yes for its OK);
		/// otherwise returns Yes when a setting was stored.
		/// </summary>
		public static DialogResult MessageBox()
		{
			if (Argument.gPatient.SelectedID == Argument.gPatientSample.ID)
			{
				return DialogBox.MessageBox(globalDefinition.SetTraffic_Title, globalDefinition.Main_Set_Traffic_Sample, enumDialogFormat.OK);
			}
			SetTrafficDialogBox f = new SetTrafficDialogBox();
			f.TopMost = false;
			DialogResult dr = f.ShowDialog();
			if (dr == DialogResult.Yes)
			{
				f.SetUIToArguments();
			}
			return dr;
		}
	}
}
