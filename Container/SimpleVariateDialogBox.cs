/*
 * Computes a peak-flow simple variation as a percentage, over all stored measures or only those on
 * or after a start day, on or before an end day, or between both. On load the dialog restores the
 * saved range choice from Argument.gSimpleVariate and fills the start and end date rows from the
 * first and last entries of MeasureManager.arryMeasures. The year and month fields are clamped
 * when they lose focus and again before calculating. One shared select box pops up to pick a day
 * or month for whichever row set its Text to S or E. BtnPrint scans the measures through
 * ComparePEF and shows the result in lblSimpleVaraite, while the static MessageBox shows the
 * dialog and saves the range choice only when it closes with Yes outside design mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using vallerix.AA3_0.Component.Common;
using vallerix.AA3_0.ProjectOperation;

namespace vallerix.AA3_0.Container
{
    /// <summary>
    /// the Dialog of SimpleVariate.
    /// </summary>
    public class SimpleVariateDialogBox : Control.DialogBox
    {
        private Component.FilletPanel pnlThis1;
        private vallerix.AA3_0.Component.RadioButton radAll;
        private Label lbl2;
        private vallerix.AA3_0.Component.FilletPanel pnlThis2;
        private vallerix.AA3_0.Component.RadioButton radStart;
        private vallerix.AA3_0.Component.RadioButton radEnd;
        private vallerix.AA3_0.Component.RadioButton radBoth;
        /// <summary>
        /// One pop-up list shared by all four day and month buttons; its Text holds S or E so
        /// sltBox_MouseLeave knows which row to write back to.
        /// </summary>
        private vallerix.AA3_0.Component.SelectBox sltBox;
        private Label lblS;
        private Control.FilletTextBox txtYearS;
        private Control.FilletTextBox txtMonthS;
        private Control.FilletTextBox txtDayS;
        private Component.FilletPanel pnlS;
        private Label label1;
        private Control.FilletTextBox txtYearE;
        private Control.FilletTextBox txtMonthE;
        private Control.FilletTextBox txtDayE;
        private Component.FilletPanel pnlE;
        private vallerix.AA3_0.Component.District district1;
        private vallerix.AA3_0.Component.District district2;
        private vallerix.AA3_0.Component.District district3;
        private vallerix.AA3_0.Component.District district4;
        private vallerix.AA3_0.Component.RoundCornerButton BtnPrint;
        private Label label2;
        private IContainer components = null;
        /// <summary>
        /// Date parts read from the two rows of fields by RedSEyymmdd and then used by
        /// CheckSEtxtday, the day buttons and BtnPrint_Click.
        /// </summary>
        private int sdd;
        private int smm;
        private int syy;
        private int edd;
        private int emm;
        private int eyy;
        private Label lblSimpleVaraite;
        /// <summary>
        /// Range bounds built in BtnPrint_Click; only their Date parts are compared with each
        /// measure.
        /// </summary>
        private DateTime mdtDayStart;
        private DateTime mdtDayEnd;
        /// <summary>
        /// Running lowest morning and highest afternoon PEF, reset to 0 before each calculation; 0
        /// in mintPEFmin also means no morning reading has been seen yet.
        /// </summary>
        private int mintPEFmin;
        private int mintPEFmax;
        public SimpleVariateDialogBox()
        {
            // Double buffering with all painting in WM_PAINT avoids flicker, and ResizeRedraw
            // repaints the whole form when its size changes.
            SetStyle(ControlStyles.SupportsTransparentBackColor
                | ControlStyles.UserPaint
                | ControlStyles.DoubleBuffer
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.ResizeRedraw
                , true);
            // The controls must exist before the localized texts below replace the designer's
            // English defaults.
            InitializeComponent();

            this.radAll.Text = globalDefinition.SetRank_radAll;
            this.lbl2.Text = globalDefinition.SimpleVariate_lbl2;
            this.radStart.Text = globalDefinition.SimpleVariate_radStart;
            this.radEnd.Text = globalDefinition.SimpleVariate_radEnd;
            this.radBoth.Text = globalDefinition.SimpleVariate_radBoth;
            this.lblS.Text = globalDefinition.SetRank_lblS;
            this.txtYearS.strLabel = globalDefinition.PatientPanel_Year;
            this.txtMonthS.strLabel = globalDefinition.PatientPanel_Month;
            this.txtDayS.strLabel = globalDefinition.PatientPanel_Day;
            this.txtYearE.strLabel = globalDefinition.PatientPanel_Year;
            this.txtMonthE.strLabel = globalDefinition.PatientPanel_Month;
            this.txtDayE.strLabel = globalDefinition.PatientPanel_Day;
            this.label1.Text = globalDefinition.SetRank_label1;
            this.label2.Text = globalDefinition.SimpleVariate_label2 + " ";
            this.Text = globalDefinition.SimpleVariate_Title;
        }

        /// <summary>
        /// Creates and places every child control, wires the radio, text-field, select-box, button
        /// and Load handlers, and sets designer defaults; btnYes comes from the DialogBox base, so
        /// only its look and place are set, and the date texts set here are replaced on Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(vallerix.AA3_0.Container.SimpleVariateDialogBox));
            this.pnlThis1 = new vallerix.AA3_0.Component.FilletPanel();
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
            this.BtnPrint = new vallerix.AA3_0.Component.RoundCornerButton();
            this.lblSimpleVaraite = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnYes
            // 
            this.btnYes.ActiveImage = ((System.Drawing.Image)(resources.GetObject("btnYes.ActiveImage")));
            this.btnYes.FeedBackImage = ((System.Drawing.Image)(resources.GetObject("btnYes.FeedBackImage")));
            this.btnYes.InactiveImage = ((System.Drawing.Image)(resources.GetObject("btnYes.InactiveImage")));
            this.btnYes.Location = new System.Drawing.Point(374, 339);
            this.btnYes.Size = new System.Drawing.Size(75, 28);
            this.btnYes.Visible = true;
            // 
            // pnlThis1
            // 
            this.pnlThis1.bolAutoSize = false;
            this.pnlThis1.bolBorder = true;
            this.pnlThis1.colorBackGround = System.Drawing.Color.White;
            this.pnlThis1.colorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(130)))), ((int)(((byte)(132)))));
            this.pnlThis1.intBorderSize = 1;
            this.pnlThis1.Location = new System.Drawing.Point(6, 256);
            this.pnlThis1.Name = "pnlThis1";
            this.pnlThis1.Size = new System.Drawing.Size(461, 56);
            this.pnlThis1.strInf = "";
            this.pnlThis1.strLabelText = "";
            this.pnlThis1.TabIndex = 4;
            this.pnlThis1.Text = "filletPanel1";
            // 
            // radAll
            // 
            this.radAll.BackColor = System.Drawing.Color.Transparent;
            this.radAll.Checked = true;
            this.radAll.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.radAll.Image = ((System.Drawing.Image)(resources.GetObject("radAll.Image")));
            this.radAll.Location = new System.Drawing.Point(32, 51);
            this.radAll.Name = "radAll";
            this.radAll.Size = new System.Drawing.Size(294, 20);
            this.radAll.TabIndex = 11;
            this.radAll.TabStop = true;
            this.radAll.Text = "All Data";
            this.radAll.CheckedChanged += new System.EventHandler(this.radAll_CheckedChanged);
            // 
            // lbl2
            // 
            this.lbl2.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.lbl2.Location = new System.Drawing.Point(26, 25);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(210, 15);
            this.lbl2.TabIndex = 10;
            this.lbl2.Text = "Time period of Variate";
            // 
            // pnlThis2
            // 
            this.pnlThis2.BackColor = System.Drawing.Color.White;
            this.pnlThis2.bolAutoSize = false;
            this.pnlThis2.bolBorder = true;
            this.pnlThis2.colorBackGround = System.Drawing.Color.White;
            this.pnlThis2.colorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(130)))), ((int)(((byte)(132)))));
            this.pnlThis2.intBorderSize = 1;
            this.pnlThis2.Location = new System.Drawing.Point(6, 5);
            this.pnlThis2.Name = "pnlThis2";
            this.pnlThis2.Size = new System.Drawing.Size(461, 245);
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
            this.radStart.Location = new System.Drawing.Point(32, 75);
            this.radStart.Name = "radStart";
            this.radStart.Size = new System.Drawing.Size(294, 20);
            this.radStart.TabIndex = 12;
            this.radStart.Text = "Calculating with Start Day";
            this.radStart.CheckedChanged += new System.EventHandler(this.radStart_CheckedChanged);
            // 
            // radEnd
            // 
            this.radEnd.BackColor = System.Drawing.Color.Transparent;
            this.radEnd.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.radEnd.Image = ((System.Drawing.Image)(resources.GetObject("radEnd.Image")));
            this.radEnd.Location = new System.Drawing.Point(32, 100);
            this.radEnd.Name = "radEnd";
            this.radEnd.Size = new System.Drawing.Size(294, 20);
            this.radEnd.TabIndex = 13;
            this.radEnd.Text = "Calculating with End Day";
            this.radEnd.CheckedChanged += new System.EventHandler(this.radEnd_CheckedChanged);
            // 
            // radBoth
            // 
            this.radBoth.BackColor = System.Drawing.Color.Transparent;
            this.radBoth.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.radBoth.Image = ((System.Drawing.Image)(resources.GetObject("radBoth.Image")));
            this.radBoth.Location = new System.Drawing.Point(32, 121);
            this.radBoth.Name = "radBoth";
            this.radBoth.Size = new System.Drawing.Size(294, 20);
            this.radBoth.TabIndex = 14;
            this.radBoth.Text = "Calculating with Start and End Day";
            this.radBoth.CheckedChanged += new System.EventHandler(this.radBoth_CheckedChanged);
            // 
            // lblS
            // 
            this.lblS.AutoSize = true;
            this.lblS.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.lblS.Location = new System.Drawing.Point(26, 174);
            this.lblS.Name = "lblS";
            this.lblS.Size = new System.Drawing.Size(56, 14);
            this.lblS.TabIndex = 15;
            this.lblS.Text = "Start Day";
            // 
            // sltBox
            // 
            this.sltBox.BackColor = System.Drawing.Color.White;
            this.sltBox.intTableRow = 6;
            this.sltBox.Location = new System.Drawing.Point(256, 16);
            this.sltBox.Name = "sltBox";
            this.sltBox.SelectBoxFormat = vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day31;
            this.sltBox.Size = new System.Drawing.Size(150, 146);
            this.sltBox.strDisableItems = "";
            this.sltBox.strItems = "";
            this.sltBox.strSelectCellValue = "";
            this.sltBox.TabIndex = 23;
            this.sltBox.Text = "selectBox1";
            this.sltBox.TextAlign = Component.Common.enumAlign.Center;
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
            this.txtYearS.intLabelWidth = 30;
            this.txtYearS.intMaxLength = 4;
            this.txtYearS.intStringTop = 0;
            this.txtYearS.Location = new System.Drawing.Point(348, 174);
            this.txtYearS.Name = "txtYearS";
            this.txtYearS.Size = new System.Drawing.Size(105, 16);
            this.txtYearS.strLabel = "Year";
            this.txtYearS.strText = "1";
            this.txtYearS.TabIndex = 22;
            this.txtYearS.TextAlign = Component.Common.enumAlign.Left;
            this.txtYearS.TxtFormat = Component.Common.enumTxtFormat.Number;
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
            this.txtMonthS.intLabelWidth = 38;
            this.txtMonthS.intMaxLength = 2;
            this.txtMonthS.intStringTop = 0;
            this.txtMonthS.Location = new System.Drawing.Point(225, 174);
            this.txtMonthS.Name = "txtMonthS";
            this.txtMonthS.Size = new System.Drawing.Size(123, 16);
            this.txtMonthS.strLabel = "Month";
            this.txtMonthS.strText = "1";
            this.txtMonthS.TabIndex = 21;
            this.txtMonthS.TextAlign = Component.Common.enumAlign.Left;
            this.txtMonthS.TxtFormat = Component.Common.enumTxtFormat.Number;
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
            this.txtDayS.intLabelWidth = 25;
            this.txtDayS.intMaxLength = 2;
            this.txtDayS.intStringTop = 0;
            this.txtDayS.Location = new System.Drawing.Point(102, 174);
            this.txtDayS.Name = "txtDayS";
            this.txtDayS.Size = new System.Drawing.Size(118, 16);
            this.txtDayS.strLabel = "Day";
            this.txtDayS.strText = "1";
            this.txtDayS.TabIndex = 20;
            this.txtDayS.Tag = "";
            this.txtDayS.TextAlign = Component.Common.enumAlign.Left;
            this.txtDayS.TxtFormat = Component.Common.enumTxtFormat.Number;
            this.txtDayS.geventClickedButton += new System.EventHandler(this.txtDayS_geventClickedButton);
            // 
            // pnlS
            // 
            this.pnlS.bolAutoSize = false;
            this.pnlS.bolBorder = true;
            this.pnlS.colorBackGround = System.Drawing.Color.White;
            this.pnlS.colorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(130)))), ((int)(((byte)(132)))));
            this.pnlS.intBorderSize = 1;
            this.pnlS.Location = new System.Drawing.Point(100, 166);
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
            this.txtYearE.intLabelWidth = 30;
            this.txtYearE.intMaxLength = 4;
            this.txtYearE.intStringTop = 0;
            this.txtYearE.Location = new System.Drawing.Point(348, 216);
            this.txtYearE.Name = "txtYearE";
            this.txtYearE.Size = new System.Drawing.Size(105, 16);
            this.txtYearE.strLabel = "Year";
            this.txtYearE.strText = "2010";
            this.txtYearE.TabIndex = 28;
            this.txtYearE.TextAlign = Component.Common.enumAlign.Left;
            this.txtYearE.TxtFormat = Component.Common.enumTxtFormat.Number;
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
            this.txtMonthE.intLabelWidth = 38;
            this.txtMonthE.intMaxLength = 2;
            this.txtMonthE.intStringTop = 0;
            this.txtMonthE.Location = new System.Drawing.Point(225, 216);
            this.txtMonthE.Name = "txtMonthE";
            this.txtMonthE.Size = new System.Drawing.Size(123, 16);
            this.txtMonthE.strLabel = "Month";
            this.txtMonthE.strText = "12";
            this.txtMonthE.TabIndex = 27;
            this.txtMonthE.TextAlign = Component.Common.enumAlign.Left;
            this.txtMonthE.TxtFormat = Component.Common.enumTxtFormat.Number;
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
            this.txtDayE.intLabelWidth = 25;
            this.txtDayE.intMaxLength = 2;
            this.txtDayE.intStringTop = 0;
            this.txtDayE.Location = new System.Drawing.Point(102, 216);
            this.txtDayE.Name = "txtDayE";
            this.txtDayE.Size = new System.Drawing.Size(118, 16);
            this.txtDayE.strLabel = "Day";
            this.txtDayE.strText = "31";
            this.txtDayE.TabIndex = 26;
            this.txtDayE.Tag = "";
            this.txtDayE.TextAlign = Component.Common.enumAlign.Left;
            this.txtDayE.TxtFormat = Component.Common.enumTxtFormat.Number;
            this.txtDayE.geventClickedButton += new System.EventHandler(this.txtDayE_geventClickedButton);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.label1.Location = new System.Drawing.Point(26, 216);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 14);
            this.label1.TabIndex = 25;
            this.label1.Text = "End Day";
            // 
            // pnlE
            // 
            this.pnlE.bolAutoSize = false;
            this.pnlE.bolBorder = true;
            this.pnlE.colorBackGround = System.Drawing.Color.White;
            this.pnlE.colorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(130)))), ((int)(((byte)(132)))));
            this.pnlE.intBorderSize = 1;
            this.pnlE.Location = new System.Drawing.Point(100, 208);
            this.pnlE.Name = "pnlE";
            this.pnlE.Size = new System.Drawing.Size(358, 32);
            this.pnlE.strInf = "";
            this.pnlE.strLabelText = "";
            this.pnlE.TabIndex = 29;
            this.pnlE.Text = "filletPanel1";
            // 
            // district1
            // 
            this.district1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(130)))), ((int)(((byte)(132)))));
            this.district1.Location = new System.Drawing.Point(225, 166);
            this.district1.Name = "district1";
            this.district1.Size = new System.Drawing.Size(2, 32);
            this.district1.TabIndex = 30;
            this.district1.TabStop = false;
            this.district1.Text = "district1";
            // 
            // district2
            // 
            this.district2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(130)))), ((int)(((byte)(132)))));
            this.district2.Location = new System.Drawing.Point(348, 166);
            this.district2.Name = "district2";
            this.district2.Size = new System.Drawing.Size(1, 32);
            this.district2.TabIndex = 31;
            this.district2.TabStop = false;
            this.district2.Text = "district2";
            // 
            // district3
            // 
            this.district3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(130)))), ((int)(((byte)(132)))));
            this.district3.Location = new System.Drawing.Point(225, 208);
            this.district3.Name = "district3";
            this.district3.Size = new System.Drawing.Size(2, 32);
            this.district3.TabIndex = 32;
            this.district3.TabStop = false;
            this.district3.Text = "district3";
            // 
            // district4
            // 
            this.district4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(130)))), ((int)(((byte)(132)))));
            this.district4.Location = new System.Drawing.Point(348, 208);
            this.district4.Name = "district4";
            this.district4.Size = new System.Drawing.Size(1, 32);
            this.district4.TabIndex = 33;
            this.district4.TabStop = false;
            this.district4.Text = "district4";
            // 
            // BtnPrint
            // 
            this.BtnPrint.ActiveImage = ((System.Drawing.Image)(resources.GetObject("BtnPrint.ActiveImage")));
            this.BtnPrint.BackColor = System.Drawing.Color.Transparent;
            this.BtnPrint.ButtonState = System.Windows.Forms.ButtonState.Normal;
            this.BtnPrint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.BtnPrint.FeedBackImage = ((System.Drawing.Image)(resources.GetObject("BtnPrint.FeedBackImage")));
            this.BtnPrint.InactiveImage = ((System.Drawing.Image)(resources.GetObject("BtnPrint.InactiveImage")));
            this.BtnPrint.Location = new System.Drawing.Point(184, 339);
            this.BtnPrint.Name = "BtnPrint";
            this.BtnPrint.Size = new System.Drawing.Size(75, 28);
            this.BtnPrint.TabIndex = 34;
            this.BtnPrint.Text = "roundConnerButton1";
            this.BtnPrint.Click += new System.EventHandler(this.BtnPrint_Click);
            // 
            // lblSimpleVaraite
            // 
            this.lblSimpleVaraite.AutoSize = true;
            this.lblSimpleVaraite.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.lblSimpleVaraite.Location = new System.Drawing.Point(164, 280);
            this.lblSimpleVaraite.Name = "lblSimpleVaraite";
            this.lblSimpleVaraite.Size = new System.Drawing.Size(0, 14);
            this.lblSimpleVaraite.TabIndex = 45;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.label2.Location = new System.Drawing.Point(31, 280);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(128, 16);
            this.label2.TabIndex = 46;
            this.label2.Text = "Simple Variation = ";
            // 
            // SimpleVariateDialogBox
            // 
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(473, 387);
            this.Controls.Add(this.sltBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblSimpleVaraite);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.BtnPrint);
            this.Controls.Add(this.district4);
            this.Controls.Add(this.district3);
            this.Controls.Add(this.district2);
            this.Controls.Add(this.district1);
            this.Controls.Add(this.pnlThis1);
            this.Controls.Add(this.lblS);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.radBoth);
            this.Controls.Add(this.radEnd);
            this.Controls.Add(this.radStart);
            this.Controls.Add(this.radAll);
            this.Controls.Add(this.lbl2);
            this.Controls.Add(this.txtYearE);
            this.Controls.Add(this.txtMonthE);
            this.Controls.Add(this.txtDayE);
            this.Controls.Add(this.txtYearS);
            this.Controls.Add(this.txtMonthS);
            this.Controls.Add(this.txtDayS);
            this.Controls.Add(this.pnlE);
            this.Controls.Add(this.pnlS);
            this.Controls.Add(this.pnlThis2);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "SimpleVariateDialogBox";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "calculate simple variation";
            this.Load += new System.EventHandler(this.SimpleVariateDialogBox_Load);
            this.ResumeLayout(false);

        }

        private void SimpleVariateDialogBox_Load(object sender, EventArgs e)
        {
            // Under Mono the windows are not stacked in the order of the Controls.Add lines, which
            // left the date lists and this caption under the panels. Raising the caption once the
            // handles exist restacks every child in that order.
            label2.BringToFront();
            // Restores the range choice and the date fields from the stored arguments and
            // measures.
            SetArgumentsToUI();
        }

        /// <summary>
        /// Every radio's CheckedChanged re-evaluates all four buttons through SetDateUI, so the
        /// button turning off and the one turning on both lead to the same final state.
        /// </summary>
        private void radAll_CheckedChanged(object sender, EventArgs e)
        {
            SetDateUI();

        }
        private void radStart_CheckedChanged(object sender, EventArgs e)
        {
            SetDateUI();
        }
        private void radEnd_CheckedChanged(object sender, EventArgs e)
        {
            SetDateUI();
        }
        private void radBoth_CheckedChanged(object sender, EventArgs e)
        {
            SetDateUI();
        }

        /// <summary>
        /// Writes the cell picked in the pop-up back into the field that opened it, then hides the
        /// pop-up. Text S targets the start row and any other text the end row; the four day
        /// formats go to the day field and Month12 to the month field. An empty strSelectCellValue
        /// leaves the field unchanged.
        /// </summary>
        private void sltBox_MouseLeave(object sender, EventArgs e)
        {
            if (sltBox.Text == "S")
            {
                switch (sltBox.SelectBoxFormat)
                {
                    case vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day31:
                        if (sltBox.strSelectCellValue != "")
                            txtDayS.strText = sltBox.strSelectCellValue;
                        break;
                    case vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day30:
                        if (sltBox.strSelectCellValue != "")
                            txtDayS.strText = sltBox.strSelectCellValue;
                        break;
                    case vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day29:
                        if (sltBox.strSelectCellValue != "")
                            txtDayS.strText = sltBox.strSelectCellValue;
                        break;
                    case vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day28:
                        if (sltBox.strSelectCellValue != "")
                            txtDayS.strText = sltBox.strSelectCellValue;
                        break;
                    case vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Month12:
                        if (sltBox.strSelectCellValue != "")
                            txtMonthS.strText = sltBox.strSelectCellValue;
                        break;
                }
            }
            else
            {
                switch (sltBox.SelectBoxFormat)
                {
                    case vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day31:
                        if (sltBox.strSelectCellValue != "")
                            txtDayE.strText = sltBox.strSelectCellValue;
                        break;
                    case vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day30:
                        if (sltBox.strSelectCellValue != "")
                            txtDayE.strText = sltBox.strSelectCellValue;
                        break;
                    case vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day29:
                        if (sltBox.strSelectCellValue != "")
                            txtDayE.strText = sltBox.strSelectCellValue;
                        break;
                    case vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day28:
                        if (sltBox.strSelectCellValue != "")
                            txtDayE.strText = sltBox.strSelectCellValue;
                        break;
                    case vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Month12:
                        if (sltBox.strSelectCellValue != "")
                            txtMonthE.strText = sltBox.strSelectCellValue;
                        break;
                }
            }
            sltBox.Visible = false;
        }
        /// <summary>
        /// Opens the day list for the start row, sized to the month already entered. For example,
        /// year 2024 and month 2 give DaysInMonth 29, so the Day29 list is shown; a length other
        /// than 28, 29 or 30 shows Day31.
        /// </summary>
        private void txtDayS_geventClickedButton(object sender, EventArgs e)
        {
            sltBox.Text = "S";

            int intMaxDay = 31;
            RedSEyymmdd();
            if (syy > 0 && smm > 0)
            {
                intMaxDay = DateTime.DaysInMonth(syy, smm);
            }

            switch (intMaxDay)
            {
                case 28:
                    sltBox.SelectBoxFormat = vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day28;
                    break;
                case 29:
                    sltBox.SelectBoxFormat = vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day29;
                    break;
                case 30:
                    sltBox.SelectBoxFormat = vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day30;
                    break;
                default:
                    sltBox.SelectBoxFormat = vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day31;
                    break;
            }
            // The pop-up's right and bottom edges line up with the field's, so it extends up and
            // to the left; a field with Right 220 and Bottom 190 puts the 150 by 146 list at Left
            // 70, Top 44.
            sltBox.Left = txtDayS.Right - sltBox.Width;
            sltBox.Top = txtDayS.Bottom - sltBox.Height;
            sltBox.Visible = true;
        }
        /// <summary>
        /// Same as the start-day button, but marks the pop-up with E and takes the month length
        /// from the end year and month.
        /// </summary>
        private void txtDayE_geventClickedButton(object sender, EventArgs e)
        {
            sltBox.Text = "E";

            int intMaxDay = 31;
            RedSEyymmdd();
            if (eyy > 0 && emm > 0)
            {
                intMaxDay = DateTime.DaysInMonth(eyy, emm);
            }


            switch (intMaxDay)
            {
                case 28:
                    sltBox.SelectBoxFormat = vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day28;
                    break;
                case 29:
                    sltBox.SelectBoxFormat = vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day29;
                    break;
                case 30:
                    sltBox.SelectBoxFormat = vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day30;
                    break;
                default:
                    sltBox.SelectBoxFormat = vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Day31;
                    break;
            }
            sltBox.Left = txtDayE.Right - sltBox.Width;
            sltBox.Top = txtDayE.Bottom - sltBox.Height;
            sltBox.Visible = true;
        }
        /// <summary>
        /// A month list always has twelve entries, so no dates are read before showing it.
        /// </summary>
        private void txtMonthS_geventClickedButton(object sender, EventArgs e)
        {
            sltBox.Text = "S";
            sltBox.SelectBoxFormat = vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Month12;
            sltBox.Left = txtMonthS.Right - sltBox.Width;
            sltBox.Top = txtMonthS.Bottom - sltBox.Height;
            sltBox.Visible = true;
        }
        private void txtMonthE_geventClickedButton(object sender, EventArgs e)
        {
            sltBox.Text = "E";
            sltBox.SelectBoxFormat = vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Month12;
            sltBox.Left = txtMonthE.Right - sltBox.Width;
            sltBox.Top = txtMonthE.Bottom - sltBox.Height;
            sltBox.Visible = true;
        }

        /// <summary>
        /// Leaving a month or year field reclamps both rows, since the number of valid days depends
        /// on both month and year.
        /// </summary>
        private void txtMonthS_Leave(object sender, EventArgs e)
        {
            CheckSEtxtday();
        }
        private void txtMonthE_Leave(object sender, EventArgs e)
        {
            CheckSEtxtday();
        }

        private void txtYearS_Leave(object sender, EventArgs e)
        {
            CheckSEtxtday();
        }
        private void txtYearE_Leave(object sender, EventArgs e)
        {
            CheckSEtxtday();
        }


        /// <summary>
        /// OnResize Event
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ControlsLocation();
        }
        /// <summary>
        /// OnPaint Event
        /// </summary>
        /// <param name="pe">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        /// <summary>
        /// release all resources
        /// </summary>
        /// <param name="disposing">disposing</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Create the simple variate dialog and store the ui values when confirmed
        /// </summary>
        /// <returns>DialogResult</returns>
        public static DialogResult MessageBox()
        {
            // A new dialog is created on every call, so Load re-reads the stored arguments and
            // measures each time.
            SimpleVariateDialogBox f = new SimpleVariateDialogBox();
            f.TopMost = false;
            DialogResult dr = f.ShowDialog();
            // Any other result, or design mode, leaves Argument.gSimpleVariate.RankType as it was.
            if (dr == DialogResult.Yes && !Argument.gbolDesignMode)
            {
                f.SetUIToArguments();
            }
            return dr;
        }

        /// <summary>
        /// set date state
        /// </summary>
        private void SetDateUI()
        {
            // The checks are separate ifs, so if more than one button were on, the last one in
            // this order would decide which date rows are enabled.
            if (radAll.Checked == true)
            {
                SetDateUIS(false);
                SetDateUIE(false);
            }
            if (radStart.Checked == true)
            {
                SetDateUIS(true);
                SetDateUIE(false);
            }
            if (radEnd.Checked == true)
            {
                SetDateUIS(false);
                SetDateUIE(true);
            }
            if (radBoth.Checked == true)
            {
                SetDateUIS(true);
                SetDateUIE(true);
            }
        }
        /// <summary>
        /// set date state
        /// </summary>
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
        /// The funcation will set the UI
        /// </summary>
        private void SetArgumentsToUI()
        {
            // A missing RankType is stored back as All, so the default also stays in Argument.
            if (Argument.gSimpleVariate.RankType == null)
            {
                Argument.gSimpleVariate.RankType = "All";
            }
            // Matching ignores case; any value other than all, start or end selects radBoth.
            switch (Argument.gSimpleVariate.RankType.ToLower())
            {
                case "all":
                    radAll.Checked = true;
                    break;
                case "start":
                    radStart.Checked = true;
                    break;
                case "end":
                    radEnd.Checked = true;
                    break;
                default:
                    radBoth.Checked = true;
                    break;

            }

            // MeasureManager.arryMeasures must hold at least one entry here; the start row gets
            // the first measure's date and the end row the last measure's date.
            MeasureManager.ReSetMeasureManager();
            Argument.gMeasure = (MeasureInf)MeasureManager.arryMeasures[0];
            txtDayS.strText = Argument.gMeasure.DayMeasure.Day.ToString();
            txtMonthS.strText = Argument.gMeasure.DayMeasure.Month.ToString();
            txtYearS.strText = Argument.gMeasure.DayMeasure.Year.ToString();
            // Argument.gMeasure is left pointing at the last measure after this.
            Argument.gMeasure = (MeasureInf)MeasureManager.arryMeasures[MeasureManager.arryMeasures.Count - 1];
            txtDayE.strText = Argument.gMeasure.DayMeasure.Day.ToString();
            txtMonthE.strText = Argument.gMeasure.DayMeasure.Month.ToString();
            txtYearE.strText = Argument.gMeasure.DayMeasure.Year.ToString();

        }

        /// <summary>
        /// The function will store ui values to the Arguments
        /// </summary>
        private void SetUIToArguments()
        {
            // Writes the same four names that SetArgumentsToUI reads back; if no button is
            // checked, RankType keeps its previous value.
            if (radAll.Checked)
            {
                Argument.gSimpleVariate.RankType = "All";
            }
            if (radStart.Checked)
            {
                Argument.gSimpleVariate.RankType = "Start";
            }
            if (radEnd.Checked)
            {
                Argument.gSimpleVariate.RankType = "End";
            }
            if (radBoth.Checked)
            {
                Argument.gSimpleVariate.RankType = "Both";
            }
        }

        #region Self function
        /// <summary>
        /// Parses all six date fields into the shared fields; only the lower bound is enforced
        /// here, so a month of 13 or a day of 40 passes through for CheckSEtxtday to clamp.
        /// </summary>
        private void RedSEyymmdd()
        {
            // An empty field, one that holds no number, and 0 all read as 1.
            if (!int.TryParse(txtDayS.strText, out sdd) || sdd < 1)
            {
                sdd = 1;
            }
            if (!int.TryParse(txtMonthS.strText, out smm) || smm < 1)
            {
                smm = 1;
            }
            if (!int.TryParse(txtYearS.strText, out syy) || syy < 1)
            {
                syy = 1;
            }
            if (!int.TryParse(txtDayE.strText, out edd) || edd < 1)
            {
                edd = 1;
            }
            if (!int.TryParse(txtMonthE.strText, out emm) || emm < 1)
            {
                emm = 1;
            }
            if (!int.TryParse(txtYearE.strText, out eyy) || eyy < 1)
            {
                eyy = 1;
            }
        }

        /// <summary>
        /// Clamps both rows in place: the day to the length of the entered month, the month to 12,
        /// and the year to 1900 through one past the current year, writing corrected values back.
        /// Day and month texts change only when too large; the year text is always rewritten.
        /// Example: day 31, month 2, year 2023 gives DaysInMonth 28, so the day field becomes 28.
        /// </summary>
        private void CheckSEtxtday()
        {
            // Years and months are at least 1 after RedSEyymmdd.
            int intMaxDay = 28;
            RedSEyymmdd();
            if (syy > 0 && smm > 0)
            {
                // Math.Min keeps DaysInMonth valid for months above 12; month 13 is measured as
                // December, matching the 12 written below.
                intMaxDay = DateTime.DaysInMonth(syy, Math.Min(smm, 12));
            }
            if (sdd > intMaxDay)
            {
                txtDayS.strText = intMaxDay.ToString();
            }
            if (smm > 12)
            {
                txtMonthS.strText = "12";
            }
             
            // A year above the current one becomes the current year plus one, so the largest year
            // kept is next year.
            if (syy > DateTime.Now.Year)
            {
                syy = DateTime.Now.Year + 1;
            }
            if (syy < 1900)
            {
                syy = 1900;
            }
            txtYearS.strText = syy.ToString();

            // The end row repeats the same steps; intMaxDay is recomputed here because eyy and emm
            // are at least 1 after RedSEyymmdd.
            if (eyy > 0 && emm > 0)
            {
                intMaxDay = DateTime.DaysInMonth(eyy, Math.Min(emm, 12));
            }
            if (edd > intMaxDay)
            {
                txtDayE.strText = intMaxDay.ToString();
            }
            if (emm > 12)
            {
                txtMonthE.strText = "12";
            }

            if (eyy > DateTime.Now.Year)
            {
                eyy = DateTime.Now.Year + 1;
            }
            if (eyy < 1900)
            {
                eyy =1900;
            }
            txtYearE.strText = eyy.ToString();
        }
        #endregion

        private void BtnPrint_Click(object sender, EventArgs e)
        {
            // The day fields have no Leave handler, so both rows are clamped here as well before
            // the dates are built.
            CheckSEtxtday();
            // Re-reading after the clamp picks up the corrected texts, so the DateTime
            // constructors receive a day that is valid for its month instead of throwing.
            RedSEyymmdd();
            mdtDayStart = new DateTime(syy, smm, sdd);
            mdtDayEnd = new DateTime(eyy, emm, edd);
            // Zero in both accumulators means no reading has been found yet, which ComparePEF
            // relies on.
            mintPEFmin = 0;
            mintPEFmax = 0;

            for (int i = 0; i < MeasureManager.arryMeasures.Count; i++)
            {
                // ComparePEF reads the shared Argument.gMeasure, so it must be set before each
                // call; it holds the last measure when the loop ends.
                Argument.gMeasure = (MeasureInf)MeasureManager.arryMeasures[i];

                if (radAll.Checked)
                {
                    ComparePEF();
                }
                else if (radStart.Checked)
                {
                    // Only the calendar day is compared, so a measure taken at any time on the
                    // start day is included.
                    if (Argument.gMeasure.DayMeasure.Date >= mdtDayStart.Date)
                    {
                        ComparePEF();
                    }
                }
                else if (radEnd.Checked)
                {
                    if (Argument.gMeasure.DayMeasure.Date <= mdtDayEnd.Date)
                    {
                        ComparePEF();
                    }
                }
                else if (radBoth.Checked)
                {
                    if (Argument.gMeasure.DayMeasure.Date >= mdtDayStart.Date && Argument.gMeasure.DayMeasure.Date <= mdtDayEnd.Date)
                    {
                        ComparePEF();
                    }
                }
            }
            // A zero or negative spread gives NA, and so do no morning or no afternoon readings,
            // or an afternoon maximum that does not exceed the morning minimum.
            if (mintPEFmax - mintPEFmin <= 0 || mintPEFmin == 0)
            {
                lblSimpleVaraite.Text = " NA";
                return;
            }

            // The spread is divided by the mean of the two values and given as a percent rounded
            // to two places; the float cast on the mean makes the division floating-point.
            // Example: morning minimum 380 and afternoon maximum 450 give 70 / 415 × 100 = 16.87.
            float fltSimpleVaraite = (float)Math.Round(((mintPEFmax - mintPEFmin) / (((float)mintPEFmax + (float)mintPEFmin)/2)) * 100, 2);
            lblSimpleVaraite.Text = " " + fltSimpleVaraite.ToString() + " %";
        }

        /// <summary>
        /// Folds the current Argument.gMeasure into the accumulators: readings before hour 12 can
        /// lower mintPEFmin, and readings at hour 12 or later can raise mintPEFmax.
        /// </summary>
        private void ComparePEF()
        {
            if (Argument.gMeasure.DayMeasure.Hour < 12)
            {
                // A mintPEFmin of 0 means nothing is stored yet, so the first morning reading is
                // always taken.
                if (Argument.gMeasure.PEFValue < mintPEFmin || mintPEFmin == 0)
                {
                    mintPEFmin = Argument.gMeasure.PEFValue;
                }
            }
            if (Argument.gMeasure.DayMeasure.Hour >= 12)
            {
                // mintPEFmax starts at 0, so any positive afternoon reading replaces it.
                if (Argument.gMeasure.PEFValue > mintPEFmax)
                {
                    mintPEFmax = Argument.gMeasure.PEFValue;
                }
            }
        }
    }
}
