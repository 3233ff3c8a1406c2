/*
 * Runs a modal dialog for choosing a ranking order (best or lowest values) and a time period (all
 * data, from a start day, up to an end day, or between both), with each date entered as separate
 * day, month and year fields. On load, SetArgumentsToUI copies the stored choices from
 * Argument.gRankSetting into the radio buttons and fills the dates from the first and last stored
 * measures. SetUIToArgumentsDate then writes the parsed dates back. Each date field's Leave
 * handler clamps its date and writes it back too, while the list and period choices are written
 * only through MessageBox when the result is Yes. One shared pop-up picker, sltBox, serves all
 * four day and month buttons, and its Text of "S" or "E" records which date it fills. The six int
 * fields are scratch copies of the parsed date fields, refreshed by Redyymmdd before each use.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using vallerix.AA3_0.Component;
using vallerix.AA3_0.Component.Common;
using vallerix.AA3_0.Control;
using vallerix.AA3_0.ProjectOperation;

namespace vallerix.AA3_0.Container
{
	public class SetRankDialogBox : vallerix.AA3_0.Control.DialogBox
	{
		private vallerix.AA3_0.Component.RadioButton radBest;
		private vallerix.AA3_0.Component.RadioButton radLowest;
		private vallerix.AA3_0.Component.FilletPanel pnlThis1;
		private System.Windows.Forms.Label lbl1;
		private vallerix.AA3_0.Component.RadioButton radAll;
		private System.Windows.Forms.Label lbl2;
		private vallerix.AA3_0.Component.FilletPanel pnlThis2;
		private vallerix.AA3_0.Component.RadioButton radStart;
		private vallerix.AA3_0.Component.RadioButton radEnd;
		private vallerix.AA3_0.Component.RadioButton radBoth;
		private vallerix.AA3_0.Component.SelectBox sltBox;
		private System.Windows.Forms.Label lblS;
		private vallerix.AA3_0.Control.FilletTextBox txtYearS;
		private vallerix.AA3_0.Control.FilletTextBox txtMonthS;
		private vallerix.AA3_0.Control.FilletTextBox txtDayS;
		private vallerix.AA3_0.Component.FilletPanel pnlS;
		private Label label1;
		private vallerix.AA3_0.Control.FilletTextBox txtYearE;
		private vallerix.AA3_0.Control.FilletTextBox txtMonthE;
		private vallerix.AA3_0.Control.FilletTextBox txtDayE;
		private vallerix.AA3_0.Component.FilletPanel pnlE;
		private vallerix.AA3_0.Component.District district1;
		private vallerix.AA3_0.Component.District district2;
		private vallerix.AA3_0.Component.District district3;
		private vallerix.AA3_0.Component.District district4;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Start day, month and year as last parsed by Redyymmdd. CheckSEtxtday also overwrites the
		/// year with its clamped value.
		/// </summary>
		private int sdd;
		private int smm;
		private int syy;

		/// <summary>
		/// End-date counterparts of the start fields, with the same parsing and clamping.
		/// </summary>
		private int edd;
		private int emm;
		private int eyy;

		/// <summary>
		/// InitializeComponent must run before anything else touches the controls, because it
		/// creates them.
		/// </summary>
		public SetRankDialogBox()
		{
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
				ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

			InitializeComponent();
			// Reparenting makes the designer locations of these three relative to pnlThis1 instead
			// of the form. The period radios stay children of the form, drawn over pnlThis2.
			this.radBest.Parent = this.pnlThis1;
			this.radLowest.Parent = this.pnlThis1;
			this.lbl1.Parent = this.pnlThis1;

			// Replaces the designer's literal captions with the shared globalDefinition strings.
			this.radBest.Text = globalDefinition.SetRank_radBest;
			this.lbl1.Text = globalDefinition.SetRank_lbl1;
			this.lbl2.Text = globalDefinition.SetRank_lbl2;
			this.radLowest.Text = globalDefinition.SetRank_radLowest;
			this.radAll.Text = globalDefinition.SetRank_radAll;
			this.radStart.Text = globalDefinition.SetRank_radStart;
			this.radEnd.Text = globalDefinition.SetRank_radEnd;
			this.radBoth.Text = globalDefinition.SetRank_radBoth;
			this.lblS.Text = globalDefinition.SetRank_lblS;
			this.label1.Text = globalDefinition.SetRank_label1;
			this.Text = globalDefinition.SetRank_Title;

			this.txtYearS.strLabel = globalDefinition.PatientPanel_Year;
			this.txtMonthS.strLabel = globalDefinition.PatientPanel_Month;
			this.txtDayS.strLabel = globalDefinition.PatientPanel_Day;

			this.txtYearE.strLabel = globalDefinition.PatientPanel_Year;
			this.txtMonthE.strLabel = globalDefinition.PatientPanel_Month;
			this.txtDayE.strLabel = globalDefinition.PatientPanel_Day;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetRankDialogBox));
			this.pnlThis1 = new vallerix.AA3_0.Component.FilletPanel();
			this.radBest = new vallerix.AA3_0.Component.RadioButton();
			this.lbl1 = new System.Windows.Forms.Label();
			this.radLowest = new vallerix.AA3_0.Component.RadioButton();
			this.radAll = new vallerix.AA3_0.Component.RadioButton();
			this.lbl2 = new System.Windows.Forms.Label();
			this.pnlThis2 = new vallerix.AA3_0.Component.FilletPanel();
			this.radStart = new vallerix.AA3_0.Component.RadioButton();
			this.radEnd = new vallerix.AA3_0.Component.RadioButton();
			this.radBoth = new vallerix.AA3_0.Component.RadioButton();
			this.lblS = new System.Windows.Forms.Label();
			this.sltBox = new vallerix.AA3_0.Component.SelectBox();
			this.txtYearS = new vallerix.AA3_0.Control.FilletTextBox();
			this.txtMonthS = new vallerix.AA3_0.Control.FilletTextBox();
			this.txtDayS = new vallerix.AA3_0.Control.FilletTextBox();
			this.pnlS = new vallerix.AA3_0.Component.FilletPanel();
			this.txtYearE = new vallerix.AA3_0.Control.FilletTextBox();
			this.txtMonthE = new vallerix.AA3_0.Control.FilletTextBox();
			this.txtDayE = new vallerix.AA3_0.Control.FilletTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.pnlE = new vallerix.AA3_0.Component.FilletPanel();
			this.district1 = new vallerix.AA3_0.Component.District();
			this.district2 = new vallerix.AA3_0.Component.District();
			this.district3 = new vallerix.AA3_0.Component.District();
			this.district4 = new vallerix.AA3_0.Component.District();
			this.SuspendLayout();
			// 
			// btnYes
			// 
			this.btnYes.ActiveImage = ((System.Drawing.Image)(resources.GetObject("btnYes.ActiveImage")));
			this.btnYes.FeedBackImage = ((System.Drawing.Image)(resources.GetObject("btnYes.FeedBackImage")));
			this.btnYes.InactiveImage = ((System.Drawing.Image)(resources.GetObject("btnYes.InactiveImage")));
			this.btnYes.Location = new System.Drawing.Point(481, 361);
			this.btnYes.Size = new System.Drawing.Size(58, 28);
			// 
			// pnlThis1
			// 
			this.pnlThis1.bolAutoSize = false;
			this.pnlThis1.bolBorder = true;
			this.pnlThis1.colorBackGround = System.Drawing.Color.White;
			this.pnlThis1.colorBorder = System.Drawing.Color.FromArgb(132, 130, 132);
			this.pnlThis1.intBorderSize = 1;
			this.pnlThis1.Location = new System.Drawing.Point(6, 5);
			this.pnlThis1.Name = "pnlThis1";
			this.pnlThis1.Size = new System.Drawing.Size(545, 90);
			this.pnlThis1.strInf = "";
			this.pnlThis1.strLabelText = "";
			this.pnlThis1.TabIndex = 4;
			this.pnlThis1.Text = "filletPanel1";
			// 
			// radBest
			// 
			this.radBest.BackColor = System.Drawing.Color.Transparent;
			this.radBest.Font = new System.Drawing.Font("Arial", 8.998808F);
			this.radBest.Location = new System.Drawing.Point(32, 45);
			this.radBest.Name = "radBest";
			this.radBest.Size = new System.Drawing.Size(256, 15);
			this.radBest.TabIndex = 5;
			this.radBest.Text = "List Best Values";
			this.radBest.UseVisualStyleBackColor = false;
			// 
			// lbl1
			// 
			this.lbl1.AutoSize = true;
			this.lbl1.Font = new System.Drawing.Font("Arial", 8.998808F);
			this.lbl1.Location = new System.Drawing.Point(26, 20);
			this.lbl1.Name = "lbl1";
			this.lbl1.Size = new System.Drawing.Size(76, 15);
			this.lbl1.TabIndex = 6;
			this.lbl1.Text = "Ranking List";
			// 
			// radLowest
			// 
			this.radLowest.BackColor = System.Drawing.Color.Transparent;
			this.radLowest.Font = new System.Drawing.Font("Arial", 8.998808F);
			this.radLowest.Location = new System.Drawing.Point(32, 65);
			this.radLowest.Name = "radLowest";
			this.radLowest.Size = new System.Drawing.Size(256, 15);
			this.radLowest.TabIndex = 7;
			this.radLowest.Text = "List Lowest Values";
			this.radLowest.UseVisualStyleBackColor = false;
			// 
			// radAll
			// 
			this.radAll.BackColor = System.Drawing.Color.Transparent;
			this.radAll.Font = new System.Drawing.Font("Arial", 8.998808F);
			this.radAll.Image = ((System.Drawing.Image)(resources.GetObject("radAll.Image")));
			this.radAll.Location = new System.Drawing.Point(32, 145);
			this.radAll.Name = "radAll";
			this.radAll.Size = new System.Drawing.Size(294, 20);
			this.radAll.TabIndex = 11;
			this.radAll.Text = "All Data";
			this.radAll.UseVisualStyleBackColor = false;
			this.radAll.CheckedChanged += new System.EventHandler(this.radAll_CheckedChanged);
			// 
			// lbl2
			// 
			this.lbl2.Font = new System.Drawing.Font("Arial", 8.998808F);
			this.lbl2.Location = new System.Drawing.Point(26, 120);
			this.lbl2.Name = "lbl2";
			this.lbl2.Size = new System.Drawing.Size(210, 15);
			this.lbl2.TabIndex = 10;
			this.lbl2.Text = "Time period of Ranking List";
			// 
			// pnlThis2
			// 
			this.pnlThis2.BackColor = System.Drawing.Color.White;
			this.pnlThis2.bolAutoSize = false;
			this.pnlThis2.bolBorder = true;
			this.pnlThis2.colorBackGround = System.Drawing.Color.White;
			this.pnlThis2.colorBorder = System.Drawing.Color.FromArgb(132, 130, 132);
			this.pnlThis2.intBorderSize = 1;
			this.pnlThis2.Location = new System.Drawing.Point(6, 100);
			this.pnlThis2.Name = "pnlThis2";
			this.pnlThis2.Size = new System.Drawing.Size(545, 245);
			this.pnlThis2.strInf = "";
			this.pnlThis2.strLabelText = "";
			this.pnlThis2.TabIndex = 8;
			this.pnlThis2.Text = "filletPanel1";
			// 
			// radStart
			// 
			this.radStart.BackColor = System.Drawing.Color.Transparent;
			this.radStart.Font = new System.Drawing.Font("Arial", 8.998808F);
			this.radStart.Image = ((System.Drawing.Image)(resources.GetObject("radStart.Image")));
			this.radStart.Location = new System.Drawing.Point(32, 170);
			this.radStart.Name = "radStart";
			this.radStart.Size = new System.Drawing.Size(294, 20);
			this.radStart.TabIndex = 12;
			this.radStart.Text = "Ranking with Start Day";
			this.radStart.UseVisualStyleBackColor = false;
			this.radStart.CheckedChanged += new System.EventHandler(this.radStart_CheckedChanged);
			// 
			// radEnd
			// 
			this.radEnd.BackColor = System.Drawing.Color.Transparent;
			this.radEnd.Font = new System.Drawing.Font("Arial", 8.998808F);
			this.radEnd.Image = ((System.Drawing.Image)(resources.GetObject("radEnd.Image")));
			this.radEnd.Location = new System.Drawing.Point(32, 195);
			this.radEnd.Name = "radEnd";
			this.radEnd.Size = new System.Drawing.Size(294, 20);
			this.radEnd.TabIndex = 13;
			this.radEnd.Text = "Ranking with End Day";
			this.radEnd.UseVisualStyleBackColor = false;
			this.radEnd.CheckedChanged += new System.EventHandler(this.radEnd_CheckedChanged);
			// 
			// radBoth
			// 
			this.radBoth.BackColor = System.Drawing.Color.Transparent;
			this.radBoth.Font = new System.Drawing.Font("Arial", 8.998808F);
			this.radBoth.Image = ((System.Drawing.Image)(resources.GetObject("radBoth.Image")));
			this.radBoth.Location = new System.Drawing.Point(32, 220);
			this.radBoth.Name = "radBoth";
			this.radBoth.Size = new System.Drawing.Size(294, 20);
			this.radBoth.TabIndex = 14;
			this.radBoth.Text = "Ranking with Start and End Day";
			this.radBoth.UseVisualStyleBackColor = false;
			this.radBoth.CheckedChanged += new System.EventHandler(this.radBoth_CheckedChanged);
			// 
			// lblS
			// 
			this.lblS.AutoSize = true;
			this.lblS.Font = new System.Drawing.Font("Arial", 8.998808F);
			this.lblS.Location = new System.Drawing.Point(26, 272);
			this.lblS.Name = "lblS";
			this.lblS.Size = new System.Drawing.Size(56, 15);
			this.lblS.TabIndex = 15;
			this.lblS.Text = "Start Day";
			// 
			// sltBox
			// 
			this.sltBox.BackColor = System.Drawing.Color.White;
			this.sltBox.intTableRow = 6;
			this.sltBox.Location = new System.Drawing.Point(164, 40);
			this.sltBox.Name = "sltBox";
			this.sltBox.SelectBoxFormat = vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day31;
			this.sltBox.Size = new System.Drawing.Size(156, 146);
			this.sltBox.strDisableItems = "";
			this.sltBox.strItems = "";
			this.sltBox.strSelectCellValue = "";
			this.sltBox.TabIndex = 23;
			this.sltBox.Text = "selectBox1";
			this.sltBox.TextAlign = vallerix.AA3_0.Component.Common.enumAlign.Center;
			this.sltBox.Visible = false;
			this.sltBox.MouseLeave += new System.EventHandler(this.sltBox_MouseLeave);
			// 
			// txtYearS
			// 
			this.txtYearS.BackColor = System.Drawing.Color.Transparent;
			this.txtYearS.bolButton = false;
			this.txtYearS.bolLabel = true;
			this.txtYearS.bolTextBox = true;
			this.txtYearS.bolTextBoxReadOnly = false;
			this.txtYearS.BorderColor = System.Drawing.Color.White;
			this.txtYearS.Font = new System.Drawing.Font("Arial", 8.998808F);
			this.txtYearS.ForeColor = System.Drawing.Color.Black;
			this.txtYearS.ImeMode = System.Windows.Forms.ImeMode.On;
			this.txtYearS.intLabelWidth = 30;
			this.txtYearS.intMaxLength = 4;
			this.txtYearS.intStringTop = 0;
			this.txtYearS.Location = new System.Drawing.Point(418, 271);
			this.txtYearS.Name = "txtYearS";
			this.txtYearS.ReadOnly = false;
			this.txtYearS.Size = new System.Drawing.Size(105, 16);
			this.txtYearS.strLabel = "Year";
			this.txtYearS.strText = "";
			this.txtYearS.TabIndex = 22;
			this.txtYearS.TextAlign = vallerix.AA3_0.Component.Common.enumAlign.Left;
			this.txtYearS.TxtFormat = vallerix.AA3_0.Component.Common.enumTxtFormat.General;
			this.txtYearS.Leave += new System.EventHandler(this.txtYearS_Leave);
			// 
			// txtMonthS
			// 
			this.txtMonthS.BackColor = System.Drawing.Color.Transparent;
			this.txtMonthS.bolButton = true;
			this.txtMonthS.bolLabel = true;
			this.txtMonthS.bolTextBox = true;
			this.txtMonthS.bolTextBoxReadOnly = false;
			this.txtMonthS.BorderColor = System.Drawing.Color.White;
			this.txtMonthS.Font = new System.Drawing.Font("Arial", 8.998808F);
			this.txtMonthS.ForeColor = System.Drawing.Color.Black;
			this.txtMonthS.ImeMode = System.Windows.Forms.ImeMode.On;
			this.txtMonthS.intLabelWidth = 38;
			this.txtMonthS.intMaxLength = 2;
			this.txtMonthS.intStringTop = 0;
			this.txtMonthS.Location = new System.Drawing.Point(295, 271);
			this.txtMonthS.Name = "txtMonthS";
			this.txtMonthS.ReadOnly = false;
			this.txtMonthS.Size = new System.Drawing.Size(123, 16);
			this.txtMonthS.strLabel = "Month";
			this.txtMonthS.strText = "";
			this.txtMonthS.TabIndex = 21;
			this.txtMonthS.TextAlign = vallerix.AA3_0.Component.Common.enumAlign.Left;
			this.txtMonthS.TxtFormat = vallerix.AA3_0.Component.Common.enumTxtFormat.General;
			this.txtMonthS.geventClickedButton += new System.EventHandler(this.txtMonthS_geventClickedButton);
			this.txtMonthS.Leave += new System.EventHandler(this.txtMonthS_Leave);
			// 
			// txtDayS
			// 
			this.txtDayS.BackColor = System.Drawing.Color.White;
			this.txtDayS.bolButton = true;
			this.txtDayS.bolLabel = true;
			this.txtDayS.bolTextBox = true;
			this.txtDayS.bolTextBoxReadOnly = false;
			this.txtDayS.BorderColor = System.Drawing.Color.White;
			this.txtDayS.Font = new System.Drawing.Font("Arial", 8.998808F);
			this.txtDayS.ForeColor = System.Drawing.Color.Black;
			this.txtDayS.ImeMode = System.Windows.Forms.ImeMode.On;
			this.txtDayS.intLabelWidth = 25;
			this.txtDayS.intMaxLength = 2;
			this.txtDayS.intStringTop = 0;
			this.txtDayS.Location = new System.Drawing.Point(172, 271);
			this.txtDayS.Name = "txtDayS";
			this.txtDayS.ReadOnly = false;
			this.txtDayS.Size = new System.Drawing.Size(118, 16);
			this.txtDayS.strLabel = "Day";
			this.txtDayS.strText = "";
			this.txtDayS.TabIndex = 20;
			this.txtDayS.Tag = "";
			this.txtDayS.TextAlign = vallerix.AA3_0.Component.Common.enumAlign.Left;
			this.txtDayS.TxtFormat = vallerix.AA3_0.Component.Common.enumTxtFormat.General;
			this.txtDayS.geventClickedButton += new System.EventHandler(this.txtDayS_geventClickedButton);
			this.txtDayS.Leave += new System.EventHandler(this.txtDayS_Leave);
			// 
			// pnlS
			// 
			this.pnlS.bolAutoSize = false;
			this.pnlS.bolBorder = true;
			this.pnlS.colorBackGround = System.Drawing.Color.White;
			this.pnlS.colorBorder = System.Drawing.Color.FromArgb(132, 130, 132);
			this.pnlS.intBorderSize = 1;
			this.pnlS.Location = new System.Drawing.Point(170, 263);
			this.pnlS.Name = "pnlS";
			this.pnlS.Size = new System.Drawing.Size(358, 32);
			this.pnlS.strInf = "";
			this.pnlS.strLabelText = "";
			this.pnlS.TabIndex = 24;
			this.pnlS.Text = "filletPanel1";
			// 
			// txtYearE
			// 
			this.txtYearE.BackColor = System.Drawing.Color.Transparent;
			this.txtYearE.bolButton = false;
			this.txtYearE.bolLabel = true;
			this.txtYearE.bolTextBox = true;
			this.txtYearE.bolTextBoxReadOnly = false;
			this.txtYearE.BorderColor = System.Drawing.Color.White;
			this.txtYearE.Font = new System.Drawing.Font("Arial", 8.998808F);
			this.txtYearE.ForeColor = System.Drawing.Color.Black;
			this.txtYearE.ImeMode = System.Windows.Forms.ImeMode.On;
			this.txtYearE.intLabelWidth = 30;
			this.txtYearE.intMaxLength = 4;
			this.txtYearE.intStringTop = 0;
			this.txtYearE.Location = new System.Drawing.Point(418, 311);
			this.txtYearE.Name = "txtYearE";
			this.txtYearE.ReadOnly = false;
			this.txtYearE.Size = new System.Drawing.Size(105, 16);
			this.txtYearE.strLabel = "Year";
			this.txtYearE.strText = "";
			this.txtYearE.TabIndex = 28;
			this.txtYearE.TextAlign = vallerix.AA3_0.Component.Common.enumAlign.Left;
			this.txtYearE.TxtFormat = vallerix.AA3_0.Component.Common.enumTxtFormat.General;
			this.txtYearE.Leave += new System.EventHandler(this.txtYearE_Leave);
			// 
			// txtMonthE
			// 
			this.txtMonthE.BackColor = System.Drawing.Color.Transparent;
			this.txtMonthE.bolButton = true;
			this.txtMonthE.bolLabel = true;
			this.txtMonthE.bolTextBox = true;
			this.txtMonthE.bolTextBoxReadOnly = false;
			this.txtMonthE.BorderColor = System.Drawing.Color.White;
			this.txtMonthE.Font = new System.Drawing.Font("Arial", 8.998808F);
			this.txtMonthE.ForeColor = System.Drawing.Color.Black;
			this.txtMonthE.ImeMode = System.Windows.Forms.ImeMode.On;
			this.txtMonthE.intLabelWidth = 38;
			this.txtMonthE.intMaxLength = 2;
			this.txtMonthE.intStringTop = 0;
			this.txtMonthE.Location = new System.Drawing.Point(295, 311);
			this.txtMonthE.Name = "txtMonthE";
			this.txtMonthE.ReadOnly = false;
			this.txtMonthE.Size = new System.Drawing.Size(123, 16);
			this.txtMonthE.strLabel = "Month";
			this.txtMonthE.strText = "";
			this.txtMonthE.TabIndex = 27;
			this.txtMonthE.TextAlign = vallerix.AA3_0.Component.Common.enumAlign.Left;
			this.txtMonthE.TxtFormat = vallerix.AA3_0.Component.Common.enumTxtFormat.General;
			this.txtMonthE.geventClickedButton += new System.EventHandler(this.txtMonthE_geventClickedButton);
			this.txtMonthE.Leave += new System.EventHandler(this.txtMonthE_Leave);
			// 
			// txtDayE
			// 
			this.txtDayE.BackColor = System.Drawing.Color.White;
			this.txtDayE.bolButton = true;
			this.txtDayE.bolLabel = true;
			this.txtDayE.bolTextBox = true;
			this.txtDayE.bolTextBoxReadOnly = false;
			this.txtDayE.BorderColor = System.Drawing.Color.White;
			this.txtDayE.Font = new System.Drawing.Font("Arial", 8.998808F);
			this.txtDayE.ForeColor = System.Drawing.Color.Black;
			this.txtDayE.ImeMode = System.Windows.Forms.ImeMode.On;
			this.txtDayE.intLabelWidth = 25;
			this.txtDayE.intMaxLength = 2;
			this.txtDayE.intStringTop = 0;
			this.txtDayE.Location = new System.Drawing.Point(172, 311);
			this.txtDayE.Name = "txtDayE";
			this.txtDayE.ReadOnly = false;
			this.txtDayE.Size = new System.Drawing.Size(118, 16);
			this.txtDayE.strLabel = "Day";
			this.txtDayE.strText = "";
			this.txtDayE.TabIndex = 26;
			this.txtDayE.Tag = "";
			this.txtDayE.TextAlign = vallerix.AA3_0.Component.Common.enumAlign.Left;
			this.txtDayE.TxtFormat = vallerix.AA3_0.Component.Common.enumTxtFormat.General;
			this.txtDayE.geventClickedButton += new System.EventHandler(this.txtDayE_geventClickedButton);
			this.txtDayE.Leave += new System.EventHandler(this.txtDayE_Leave);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Arial", 8.998808F);
			this.label1.Location = new System.Drawing.Point(26, 312);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 15);
			this.label1.TabIndex = 25;
			this.label1.Text = "End Day";
			// 
			// pnlE
			// 
			this.pnlE.bolAutoSize = false;
			this.pnlE.bolBorder = true;
			this.pnlE.colorBackGround = System.Drawing.Color.White;
			this.pnlE.colorBorder = System.Drawing.Color.FromArgb(132, 130, 132);
			this.pnlE.intBorderSize = 1;
			this.pnlE.Location = new System.Drawing.Point(170, 303);
			this.pnlE.Name = "pnlE";
			this.pnlE.Size = new System.Drawing.Size(358, 32);
			this.pnlE.strInf = "";
			this.pnlE.strLabelText = "";
			this.pnlE.TabIndex = 29;
			this.pnlE.Text = "filletPanel1";
			// 
			// district1
			// 
			this.district1.BackColor = System.Drawing.Color.FromArgb(132, 130, 132);
			this.district1.Location = new System.Drawing.Point(295, 263);
			this.district1.Name = "district1";
			this.district1.Size = new System.Drawing.Size(2, 32);
			this.district1.TabIndex = 30;
			this.district1.TabStop = false;
			this.district1.Text = "district1";
			// 
			// district2
			// 
			this.district2.BackColor = System.Drawing.Color.FromArgb(132, 130, 132);
			this.district2.Location = new System.Drawing.Point(418, 263);
			this.district2.Name = "district2";
			this.district2.Size = new System.Drawing.Size(1, 32);
			this.district2.TabIndex = 31;
			this.district2.TabStop = false;
			this.district2.Text = "district2";
			// 
			// district3
			// 
			this.district3.BackColor = System.Drawing.Color.FromArgb(132, 130, 132);
			this.district3.Location = new System.Drawing.Point(295, 303);
			this.district3.Name = "district3";
			this.district3.Size = new System.Drawing.Size(2, 32);
			this.district3.TabIndex = 32;
			this.district3.TabStop = false;
			this.district3.Text = "district3";
			// 
			// district4
			// 
			this.district4.BackColor = System.Drawing.Color.FromArgb(132, 130, 132);
			this.district4.Location = new System.Drawing.Point(418, 303);
			this.district4.Name = "district4";
			this.district4.Size = new System.Drawing.Size(1, 32);
			this.district4.TabIndex = 33;
			this.district4.TabStop = false;
			this.district4.Text = "district4";
			// 
			// SetRankDialogBox
			// 
			this.ClientSize = new System.Drawing.Size(563, 409);
			this.Controls.Add(this.sltBox);
			this.Controls.Add(this.district4);
			this.Controls.Add(this.district3);
			this.Controls.Add(this.district2);
			this.Controls.Add(this.district1);
			this.Controls.Add(this.lbl1);
			this.Controls.Add(this.radBoth);
			this.Controls.Add(this.radEnd);
			this.Controls.Add(this.radStart);
			this.Controls.Add(this.radAll);
			this.Controls.Add(this.lbl2);
			this.Controls.Add(this.radLowest);
			this.Controls.Add(this.radBest);
			this.Controls.Add(this.pnlThis1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblS);
			this.Controls.Add(this.txtYearS);
			this.Controls.Add(this.txtYearE);
			this.Controls.Add(this.txtMonthE);
			this.Controls.Add(this.txtDayE);
			this.Controls.Add(this.pnlE);
			this.Controls.Add(this.txtMonthS);
			this.Controls.Add(this.txtDayS);
			this.Controls.Add(this.pnlS);
			this.Controls.Add(this.pnlThis2);
			this.intBtnTop = 361;
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "SetRankDialogBox";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "set ranking list";
			this.Load += new System.EventHandler(this.SetRankDialogBox_Load);
			this.Controls.SetChildIndex(this.pnlThis2, 0);
			this.Controls.SetChildIndex(this.pnlS, 0);
			this.Controls.SetChildIndex(this.txtDayS, 0);
			this.Controls.SetChildIndex(this.txtMonthS, 0);
			this.Controls.SetChildIndex(this.pnlE, 0);
			this.Controls.SetChildIndex(this.txtDayE, 0);
			this.Controls.SetChildIndex(this.txtMonthE, 0);
			this.Controls.SetChildIndex(this.txtYearE, 0);
			this.Controls.SetChildIndex(this.txtYearS, 0);
			this.Controls.SetChildIndex(this.lblS, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.pnlThis1, 0);
			this.Controls.SetChildIndex(this.radBest, 0);
			this.Controls.SetChildIndex(this.radLowest, 0);
			this.Controls.SetChildIndex(this.lbl2, 0);
			this.Controls.SetChildIndex(this.radAll, 0);
			this.Controls.SetChildIndex(this.radStart, 0);
			this.Controls.SetChildIndex(this.radEnd, 0);
			this.Controls.SetChildIndex(this.radBoth, 0);
			this.Controls.SetChildIndex(this.lbl1, 0);
			this.Controls.SetChildIndex(this.district1, 0);
			this.Controls.SetChildIndex(this.district2, 0);
			this.Controls.SetChildIndex(this.district3, 0);
			this.Controls.SetChildIndex(this.district4, 0);
			this.Controls.SetChildIndex(this.sltBox, 0);
			this.Controls.SetChildIndex(this.btnYes, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		/// <summary>
		/// Fills the controls first and then writes the parsed dates back, so the stored settings
		/// hold normalized dates even if the user edits nothing.
		/// </summary>
		private void SetRankDialogBox_Load(object sender, EventArgs e)
		{
			this.SetArgumentsToUI();

			this.SetUIToArgumentsDate();
		}

		/// <summary>
		/// All four period radios share SetDateUI, which recomputes every date field's Enabled
		/// state from the current checks.
		/// </summary>
		private void radAll_CheckedChanged(object sender, EventArgs e)
		{
			this.SetDateUI();
		}

		private void radStart_CheckedChanged(object sender, EventArgs e)
		{
			this.SetDateUI();
		}

		private void radEnd_CheckedChanged(object sender, EventArgs e)
		{
			this.SetDateUI();

		}

		private void radBoth_CheckedChanged(object sender, EventArgs e)
		{
			this.SetDateUI();
		}

		/// <summary>
		/// The picker commits when the mouse leaves it. Text "S" routes the value to the start
		/// fields and anything else to the end fields, while the format decides between the day and
		/// month field. An empty selection leaves the field's text unchanged, and the picker is
		/// hidden in every case.
		/// </summary>
		private void sltBox_MouseLeave(object sender, EventArgs e)
		{
			if (this.sltBox.Text == "S")
			{
				switch (sltBox.SelectBoxFormat)
				{
					case enumSelectBoxFormat.Day31:
						if (this.sltBox.strSelectCellValue != "")
							this.txtDayS.strText = sltBox.strSelectCellValue;
						break;
					case enumSelectBoxFormat.Day30:
						if (this.sltBox.strSelectCellValue != "")
							this.txtDayS.strText = sltBox.strSelectCellValue;
						break;
					case enumSelectBoxFormat.Day29:
						if (this.sltBox.strSelectCellValue != "")
							this.txtDayS.strText = sltBox.strSelectCellValue;
						break;
					case enumSelectBoxFormat.Day28:
						if (this.sltBox.strSelectCellValue != "")
							this.txtDayS.strText = sltBox.strSelectCellValue;
						break;
					case enumSelectBoxFormat.Month12:
						if (this.sltBox.strSelectCellValue != "")
							this.txtMonthS.strText = sltBox.strSelectCellValue;
						break;
				}
			}
			else
			{
				switch (sltBox.SelectBoxFormat)
				{
					case enumSelectBoxFormat.Day31:
						if (this.sltBox.strSelectCellValue != "")
							this.txtDayE.strText = sltBox.strSelectCellValue;
						break;
					case enumSelectBoxFormat.Day30:
						if (this.sltBox.strSelectCellValue != "")
							this.txtDayE.strText = sltBox.strSelectCellValue;
						break;
					case enumSelectBoxFormat.Day29:
						if (this.sltBox.strSelectCellValue != "")
							this.txtDayE.strText = sltBox.strSelectCellValue;
						break;
					case enumSelectBoxFormat.Day28:
						if (this.sltBox.strSelectCellValue != "")
							this.txtDayE.strText = sltBox.strSelectCellValue;
						break;
					case enumSelectBoxFormat.Month12:
						if (this.sltBox.strSelectCellValue != "")
							this.txtMonthE.strText = sltBox.strSelectCellValue;
						break;
				}
			}
			this.sltBox.Visible = false;

		}

		/// <summary>
		/// Sizes the day grid to the start month. Redyymmdd forces year and month to at least 1, so
		/// DaysInMonth decides: for example, month 2 of 2024 gives 29 and Day29, month 4 gives 30
		/// and Day30, and 31 falls to the default Day31.
		/// </summary>
		private void txtDayS_geventClickedButton(object sender, EventArgs e)
		{
			this.sltBox.Text = "S";
			int dy;
			Redyymmdd();
			dy = 31;
			if (syy > 0 && smm > 0)
				dy = DateTime.DaysInMonth(syy, smm);

			switch (dy)
			{
				case 28:
					this.sltBox.SelectBoxFormat = vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day28;
					break;
				case 29:
					this.sltBox.SelectBoxFormat = vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day29;
					break;
				case 30:
					this.sltBox.SelectBoxFormat = vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day30;
					break;
				default:
					this.sltBox.SelectBoxFormat = vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day31;
					break;
			}



			// Aligns the picker's bottom-right corner with the field's bottom-right, so it opens
			// upward and to the left. With the designer sizes that gives Left 290 - 156 = 134 and
			// Top 287 - 146 = 141.
			this.sltBox.Left = this.txtDayS.Right - this.sltBox.Width;
			this.sltBox.Top = this.txtDayS.Bottom - this.sltBox.Height;
			this.sltBox.Visible = true;
		}

		/// <summary>
		/// Same as the start-day button, but reads the end year and month and marks the picker "E".
		/// </summary>
		private void txtDayE_geventClickedButton(object sender, EventArgs e)
		{
			this.sltBox.Text = "E";
			int dy;
			Redyymmdd();
			dy = 31;
			if (eyy > 0 && emm > 0)
				dy = DateTime.DaysInMonth(eyy, emm);

			switch (dy)
			{
				case 28:
					this.sltBox.SelectBoxFormat = vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day28;
					break;
				case 29:
					this.sltBox.SelectBoxFormat = vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day29;
					break;
				case 30:
					this.sltBox.SelectBoxFormat = vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day30;
					break;
				default:
					this.sltBox.SelectBoxFormat = vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day31;
					break;
			}


			this.sltBox.Left = this.txtDayE.Right - this.sltBox.Width;
			this.sltBox.Top = this.txtDayE.Bottom - this.sltBox.Height;
			this.sltBox.Visible = true;
		}

		/// <summary>
		/// The month grid needs no date context, so only the routing mark, format and position are
		/// set.
		/// </summary>
		private void txtMonthS_geventClickedButton(object sender, EventArgs e)
		{
			this.sltBox.Text = "S";
			this.sltBox.SelectBoxFormat = vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Month12;
			this.sltBox.Left = this.txtMonthS.Right - this.sltBox.Width;
			this.sltBox.Top = this.txtMonthS.Bottom - this.sltBox.Height;
			this.sltBox.Visible = true;
		}

		private void txtMonthE_geventClickedButton(object sender, EventArgs e)
		{
			this.sltBox.Text = "E";
			this.sltBox.SelectBoxFormat = vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Month12;
			this.sltBox.Left = this.txtMonthE.Right - this.sltBox.Width;
			this.sltBox.Top = this.txtMonthE.Bottom - this.sltBox.Height;
			this.sltBox.Visible = true;
		}

		/// <summary>
		/// Each day or month field clamps only its own date before the write-back.
		/// </summary>
		private void txtDayS_Leave(object sender, EventArgs e)
		{
			this.CheckSetDayMonthS();
			this.SetUIToArgumentsDate();

		}

		private void txtDayE_Leave(object sender, EventArgs e)
		{
			this.CheckSetDayMonthE();
			this.SetUIToArgumentsDate();
		}

		private void txtMonthS_Leave(object sender, EventArgs e)
		{
			this.CheckSetDayMonthS();
			this.SetUIToArgumentsDate();
		}

		private void txtMonthE_Leave(object sender, EventArgs e)
		{
			this.CheckSetDayMonthE();
			this.SetUIToArgumentsDate();
		}

		/// <summary>
		/// A year change can alter February's length, so both dates are rechecked, not only the
		/// start.
		/// </summary>
		private void txtYearS_Leave(object sender, EventArgs e)
		{
			this.CheckSEtxtday();
			this.SetUIToArgumentsDate();
		}

		private void txtYearE_Leave(object sender, EventArgs e)
		{
			this.CheckSEtxtday();
			this.SetUIToArgumentsDate();
		}

		/// <summary>
		/// ControlsLocation is re-run after the base resize handling on every size change.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			this.ControlsLocation();
		}


		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Shows the dialog modally and passes its result through. The radio choices are stored
		/// only on Yes and outside design mode, and both dates are clamped again first.
		/// </summary>
		public static DialogResult MessageBox()
		{
			SetRankDialogBox dialogBox = new SetRankDialogBox();
			dialogBox.TopMost = false;

			DialogResult res = dialogBox.ShowDialog();

			if (res == DialogResult.Yes && Argument.gbolDesignMode == false)
			{
				dialogBox.SetUIToArguments();
			}

			return res;

		}

		/// <summary>
		/// The branches run in order without else, so if more than one radio were checked the last
		/// true one would decide the enabled state.
		/// </summary>
		private void SetDateUI()
		{
			if (this.radAll.Checked)
			{
				this.SetDateUIS(false);
				this.SetDateUIE(false);
			}

			if (this.radStart.Checked)
			{
				this.SetDateUIS(true);
				this.SetDateUIE(false);
			}

			if (this.radEnd.Checked)
			{
				this.SetDateUIS(false);
				this.SetDateUIE(true);
			}

			if (this.radBoth.Checked)
			{
				this.SetDateUIS(true);
				this.SetDateUIE(true);
			}

		}

		private void SetDateUIS(bool bolEnabled)
		{
			this.txtDayS.Enabled = bolEnabled;
			this.txtMonthS.Enabled = bolEnabled;
			this.txtYearS.Enabled = bolEnabled;
		}

		private void SetDateUIE(bool bolEnabled)
		{
			this.txtDayE.Enabled = bolEnabled;
			this.txtMonthE.Enabled = bolEnabled;
			this.txtYearE.Enabled = bolEnabled;
		}

		/// <summary>
		/// A null ListType or RankType is replaced in the settings themselves, not only in the UI.
		/// Matching ignores case, so an unknown ListType checks neither radio, and any RankType
		/// other than all, start or end checks radBoth.
		/// </summary>
		private void SetArgumentsToUI()
		{
			if (Argument.gRankSetting.ListType == null)
				Argument.gRankSetting.ListType = "Best";

			switch (Argument.gRankSetting.ListType.ToLower())
			{
				case "best":
					this.radBest.Checked = true;
					break;
				case "lowest":
					this.radLowest.Checked = true;
					break;
			}

			if (Argument.gRankSetting.RankType == null)
				Argument.gRankSetting.RankType = "All";

			switch (Argument.gRankSetting.RankType.ToLower())
			{
				case "all":
					this.radAll.Checked = true;
					break;
				case "start":
					this.radStart.Checked = true;
					break;
				case "end":
					this.radEnd.Checked = true;
					break;
				default:
					this.radBoth.Checked = true;
					break;


			}

			// With no measures the date fields keep their current text. Otherwise the start comes
			// from the first entry and the end from the last, and Argument.gMeasure is left
			// pointing at the last one.
			MeasureManager.ReSetMeasureManager();

			if (MeasureManager.arryMeasures.Count < 1)
				return;

			Argument.gMeasure = (vallerix.AA3_0.ProjectOperation.MeasureInf)MeasureManager.arryMeasures[0];

			// Day and month are written without padding, as "3" rather than "03".
			this.txtDayS.strText = Argument.gMeasure.DayMeasure.Day.ToString();
			this.txtMonthS.strText = Argument.gMeasure.DayMeasure.Month.ToString();
			this.txtYearS.strText = Argument.gMeasure.DayMeasure.Year.ToString();

			Argument.gMeasure = (vallerix.AA3_0.ProjectOperation.MeasureInf)MeasureManager.arryMeasures[MeasureManager.arryMeasures.Count - 1];

			this.txtDayE.strText = Argument.gMeasure.DayMeasure.Day.ToString();
			this.txtMonthE.strText = Argument.gMeasure.DayMeasure.Month.ToString();
			this.txtYearE.strText = Argument.gMeasure.DayMeasure.Year.ToString();
		}

		/// <summary>
		/// Writes the same strings that SetArgumentsToUI reads back case-insensitively, then clamps
		/// both dates so the saved dates fit their months.
		/// </summary>
		private void SetUIToArguments()
		{
			if (this.radBest.Checked)
				Argument.gRankSetting.ListType = "Best";

			if (this.radLowest.Checked)
				Argument.gRankSetting.ListType = "Lowest";

			if (this.radAll.Checked)
				Argument.gRankSetting.RankType = "All";

			if (this.radStart.Checked)
				Argument.gRankSetting.RankType = "Start";

			if (this.radEnd.Checked)
				Argument.gRankSetting.RankType = "End";

			if (this.radBoth.Checked)
				Argument.gRankSetting.RankType = "Both";

			this.CheckSetDayMonthS();
			this.CheckSetDayMonthE();
			this.SetUIToArgumentsDate();

		}

		/// <summary>
		/// A field that is empty or below 1 becomes 1, so blank fields store year 1, month 1, day
		/// 1.
		/// </summary>
		private void SetUIToArgumentsDate()
		{
			this.Redyymmdd();
			Argument.gRankSetting.Start_Year = syy;
			Argument.gRankSetting.Start_Month = smm;
			Argument.gRankSetting.Start_Day = sdd;
			Argument.gRankSetting.StartDate = new DateTime(syy, smm, sdd);
			Argument.gRankSetting.End_Year = eyy;
			Argument.gRankSetting.End_Month = emm;
			Argument.gRankSetting.End_Day = edd;
			Argument.gRankSetting.EndDate = new DateTime(eyy, emm, edd);
		}

		/// <summary>
		/// An empty field, one that holds no number, and 0 all read as 1.
		/// </summary>
		private void Redyymmdd()
		{
			// Negative numbers also read as 1, and there is no upper bound, so a typed day of 45
			// passes through unchanged to the callers.
			if (!int.TryParse(this.txtDayS.strText, out sdd) || sdd < 1)
				sdd = 1;

			if (!int.TryParse(this.txtMonthS.strText, out smm) || smm < 1)
				smm = 1;

			if (!int.TryParse(this.txtYearS.strText, out syy) || syy < 1)
				syy = 1;

			if (!int.TryParse(this.txtDayE.strText, out edd) || edd < 1)
				edd = 1;

			if (!int.TryParse(this.txtMonthE.strText, out emm) || emm < 1)
				emm = 1;

			if (!int.TryParse(this.txtYearE.strText, out eyy) || eyy < 1)
				eyy = 1;
		}

		/// <summary>
		/// Clamps the day to its month's length before fixing the year, so the day limit uses the
		/// year as typed. For example, day 31 in month 4 is rewritten as "30".
		/// </summary>
		private void CheckSEtxtday()
		{
			int dy;
			this.Redyymmdd();
			dy = 28;
			if (syy > 0 && smm > 0)
				dy = DateTime.DaysInMonth(syy, smm);

			if (sdd > dy)
				this.txtDayS.strText = dy.ToString();

			if (smm > 12)
				this.txtMonthS.strText = "12";


			// A year past the current one becomes next year, and one before 1900 becomes 1900. For
			// example, 1850 is written back as "1900".
			if (syy > DateTime.Now.Year)
				syy = DateTime.Now.Year + 1;

			if (syy < 1900)
				syy = 1900;
			// The year text is rewritten even when unchanged, which also normalizes input such as
			// "02024" to "2024".
			this.txtYearS.strText = syy.ToString();

			//end day
			if (eyy > 0 && emm > 0)
				dy = DateTime.DaysInMonth(eyy, emm);

			// The end-day limit comes from the end month and year, recomputed above.
			if (edd > dy)
				this.txtDayE.strText = dy.ToString();

			if (emm > 12)
				this.txtMonthE.strText = "12";


			// The end year uses the same bounds as the start year.
			if (eyy > DateTime.Now.Year)
				eyy = DateTime.Now.Year + 1;

			if (eyy < 1900)
				eyy = 1900;

			this.txtYearE.strText = eyy.ToString();
		}

		/// <summary>
		/// Month is capped at 12 and written back, then the day is capped at the month's length: 31
		/// for long months, 30 for short ones, 29 for February in a leap year, and otherwise 28.
		/// For example, 31/2/2023 becomes day 28, and month 15 becomes 12 with a limit of 31.
		/// </summary>
		private void CheckSetDayMonthS()
		{
			this.Redyymmdd();
			if (sdd > 0 && smm > 0 && syy > 0)
			{
				if (smm > 12)
					smm = 12;

				DateTime dt = new DateTime(syy, smm, 1);

				int iday = 28;

				if (DateTime.IsLeapYear(syy) && smm == 2)
					iday = 29;
				else if (emm == 2)
					iday = 28;

				if (smm == 1 || smm == 3 || smm == 5 ||
					smm == 7 || smm == 8 || smm == 10 || smm == 12)
				{
					iday = 31;
				}

				if (smm == 4 || smm == 6 || smm == 9 || smm == 11)
				{
					iday = 30;
				}

				// Writing the month back normalizes it, such as "03" to "3".
				this.txtMonthS.strText = smm.ToString();

				if (sdd > iday)
					this.txtDayS.strText = iday.ToString();
			}
		}

		/// <summary>
		/// Mirrors CheckSetDayMonthS for the end-date fields.
		/// </summary>
		private void CheckSetDayMonthE()
		{
			this.Redyymmdd();
			if (edd > 0 && emm > 0 && eyy > 0)
			{
				if (emm > 12)
					emm = 12;

				DateTime dt = new DateTime(eyy, emm, 1);

				int iday = 28;

				if (DateTime.IsLeapYear(eyy) && emm == 2)
					iday = 29;
				else if (emm == 2)
					iday = 28;

				if (emm == 1 || emm == 3 || emm == 5 ||
					emm == 7 || emm == 8 || emm == 10 || emm == 12)
				{
					iday = 31;
				}

				if (emm == 4 || emm == 6 || emm == 9 || emm == 11)
				{
					iday = 30;
				}

				this.txtMonthE.strText = emm.ToString();

				if (edd > iday)
					this.txtDayE.strText = iday.ToString();
			}
		}


	}
}
