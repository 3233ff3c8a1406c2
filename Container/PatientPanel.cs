/*
 * Edits patient records in a Windows Forms control. A patientSelector list on the left holds every
 * row of the Patient table, sorted by FamilyName, as display strings plus a detail array, and the
 * boxes on the right show and edit the selected row. Selecting, searching and saving pass through
 * the shared Argument.gPatient object: SetpatientSelectorToArguments copies a detail row into it,
 * SetUIToArguments copies the boxes into it, and PatientManager.SaveDatabase stores it. The date
 * of birth is spread over day, month, year and age boxes, read into the shared fields tdd, tmm,
 * tyy and tage, which each date helper rereads before use. Before the selection moves or the
 * control is disposed, edits are found by comparing the boxes with the detail row and offered for
 * saving through TreatChanges.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BelriDex;
using vallerix.AA3_0.Component;
using vallerix.AA3_0.Component.Common;
using vallerix.AA3_0.Control;
using vallerix.AA3_0.Control.Common;
using vallerix.AA3_0.ProjectOperation;
namespace vallerix.AA3_0.Container
{
    //**************************************************
    //***                  PatientPanel              ***
    //**************************************************
    public class PatientPanel : UserControl
    {
        //*********************
        //***   For Design  ***
        //*********************
        private patientSelectorPanel patientSelector;
        /// <summary>
        /// The right-hand input boxes; ControlsLocation resizes and places them on Load and on
        /// every Resize, so the designer positions are only starting values.
        /// </summary>
        private FilletTextBox txtFamily;
        private FilletTextBox txtGiven;
        private FilletTextBox txtID;
        private FilletTextBox txtAddress;
        private FilletTextBox txtPhone;
        private FilletTextBox txtDay;
        private FilletTextBox txtLast;
        private FilletTextBox txtMonth;
        private FilletTextBox txtSex;
        private FilletTextBox txtYear;
        private FilletTextBox txtAge;
        /// <summary>
        /// Multi-line notes box; it is sized to fill whatever height is left below txtLast.
        /// </summary>
        private ScrollTextBox srltxtNotes;
        private Label lblA1;
        private Label lblA2;
        private Label lblA3;
        private Label lblB1;
        private Label lblB2;
        private Label lblB3;
        private Label lblB4;
        /// <summary>
        /// pnlA, pnlB and pnlC are white backgrounds behind the label column: pnlA spans the name
        /// and ID rows, pnlB the address to last-transfer rows, pnlC sits beside the notes.
        /// </summary>
        private FilletPanel pnlA;
        /// <summary>
        /// One pop-up picker shared by the day, month and sex buttons; its SelectBoxFormat records
        /// which box opened it, and sltBox_MouseLeave reads that format to know where to write the
        /// choice.
        /// </summary>
        private SelectBox sltBox;
        /// <summary>
        /// In ControlsLocation this is the gap between patientSelector's right edge and pnlA, and
        /// it is subtracted before the width is split into four units.
        /// </summary>
        private const int mintGapC = 50;            //50  控件间距width間隔
        /// <summary>
        /// Vertical gap between pnlA and pnlB, and between txtLast and the notes box.
        /// </summary>
        private const int mintGapB = 10;			//10  控件間距height間隔
        /// <summary>
        /// Gap between side-by-side boxes, such as the day, month and year boxes, and between a
        /// panel and the boxes to its right.
        /// </summary>
        private const int mintGapS = 4;				//4   左右相連控件間距
        //*********************
        //***     For Use   ***
        //*********************
        #region For Design
        private int mintUnitRateWidth = 127;
        /// <summary>
        /// Both unit sizes are recomputed in ControlsLocation; these starting values matter only
        /// until the first layout.
        /// </summary>
        private int mintUnitRateHeight = 26;
        #endregion
        /// <summary>
        /// Tells SetTxtAge which way to compute: age derives the age box from the date boxes, year
        /// derives the year box from the age box.
        /// </summary>
        private enum enumYearAgeSetting
        {
            age,
            year
        }
        /// <summary>
        /// A label-only box (no text box), used as the "Patient Notes" caption beside the notes.
        /// </summary>
        private FilletTextBox pnlC;
        private FilletPanel pnlB;
        /// <summary>
        /// Scratch values filled by ReadTyymmddage and shared by the date helpers; day, month and
        /// year use -1 for "not entered", age uses 0.
        /// </summary>
        private int tdd, tmm, tyy, tage;
        /// <summary>
        /// Set by CheckRepIDofTxtID when the typed ID matches another row; the caller tests the
        /// marker text put into txtID rather than this flag.
        /// </summary>
        private bool mbolRepID;//
        /// <summary>
        /// The last ID typed that was not the duplicate marker text, so the duplicate message can
        /// quote what the user entered after txtID has been overwritten.
        /// </summary>
        private string mstrTxtID2;//
        /// <summary>
        /// Message text shared by the dialogs; it is reassigned before each use.
        /// </summary>
        private string strMsg;
        private System.ComponentModel.Container components = null;
        
        #region Event
        /// <summary>
        /// Raised at the end of ShowItemInfToUI, once Argument.gPatient and the boxes hold the
        /// newly shown patient.
        /// </summary>
        public event EventHandler geventSelectedItem;
        /// <summary>
        /// Raised by TreatChanges after a successful save or after edits are dropped, so the owner
        /// can refresh its command buttons.
        /// </summary>
        public event EventHandler ResetButtonState;//Reset the state of the button
        #endregion  

        #region Construction
        /// <summary>
        /// Builds the controls, then replaces the designer's fixed English texts with the
        /// globalDefinition texts.
        /// </summary>
        public PatientPanel()
        {
            this.InitializeComponent();
            // SupportsTransparentBackColor must be set before the next line, because Windows Forms
            // refuses a transparent BackColor on a control without that style.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            base.BackColor = Color.Transparent;
            // Makes sure the pop-up belongs to this control, so its Left and Top set in the button
            // handlers are in this control's coordinates.
            this.sltBox.Parent = this;

            // The labels drawn inside the date, sex and age boxes, which the designer set in
            // English.
            txtDay.strLabel = globalDefinition.PatientPanel_Day;
            txtSex.strLabel = globalDefinition.PatientPanel_Sex;
            txtYear.strLabel = globalDefinition.PatientPanel_Year;
            txtMonth.strLabel = globalDefinition.PatientPanel_Month;
            txtAge.strLabel = globalDefinition.PatientPanel_Age;

            // Captions for the left-hand label column, in the order of the boxes they sit beside.
            lblA1.Text = globalDefinition.PatientPanel_lblA1;
            lblA2.Text = globalDefinition.PatientPanel_lblA2;
            lblA3.Text = globalDefinition.PatientPanel_lblA3;
            lblB1.Text = globalDefinition.PatientPanel_lblB1;
            lblB2.Text = globalDefinition.PatientPanel_lblB2;
            lblB3.Text = globalDefinition.PatientPanel_lblB3;
            lblB4.Text = globalDefinition.PatientPanel_lblB4;

            pnlC.strLabel = globalDefinition.PatientPanel_pnlC;
        }
        #region Initialize
        /// <summary>
        /// Designer layout: creates every child control, gives it its style, size and tab order,
        /// and wires the event handlers this class relies on (selector events, Leave on the ID,
        /// date and age boxes, Enter on the year box, the three picker buttons, and MouseLeave on
        /// the pop-up).
        /// </summary>
        private void InitializeComponent()
        {
            this.patientSelector = new vallerix.AA3_0.Control.patientSelectorPanel();
            this.txtFamily = new vallerix.AA3_0.Control.FilletTextBox();
            this.txtGiven = new vallerix.AA3_0.Control.FilletTextBox();
            this.txtID = new vallerix.AA3_0.Control.FilletTextBox();
            txtAddress = new FilletTextBox();
            this.txtPhone = new vallerix.AA3_0.Control.FilletTextBox();
            this.txtDay = new vallerix.AA3_0.Control.FilletTextBox();
            this.txtLast = new vallerix.AA3_0.Control.FilletTextBox();
            this.txtMonth = new vallerix.AA3_0.Control.FilletTextBox();
            this.txtSex = new vallerix.AA3_0.Control.FilletTextBox();
            this.txtYear = new vallerix.AA3_0.Control.FilletTextBox();
            this.txtAge = new vallerix.AA3_0.Control.FilletTextBox();
            this.srltxtNotes = new vallerix.AA3_0.Control.ScrollTextBox();
            this.lblA1 = new System.Windows.Forms.Label();
            this.lblA2 = new System.Windows.Forms.Label();
            this.lblA3 = new System.Windows.Forms.Label();
            this.lblB1 = new System.Windows.Forms.Label();
            this.lblB2 = new System.Windows.Forms.Label();
            this.lblB3 = new System.Windows.Forms.Label();
            this.lblB4 = new System.Windows.Forms.Label();
            this.pnlC = new vallerix.AA3_0.Control.FilletTextBox();
            this.pnlA = new vallerix.AA3_0.Component.FilletPanel();
            this.pnlB = new vallerix.AA3_0.Component.FilletPanel();
            this.sltBox = new vallerix.AA3_0.Component.SelectBox();
            this.SuspendLayout();
            // 
            // patientSelector
            // 
            this.patientSelector.BackColor = System.Drawing.Color.Transparent;
            this.patientSelector.intSelectedIndex = -1;
            this.patientSelector.Location = new System.Drawing.Point(0, 0);
            this.patientSelector.Name = "patientSelector";
            this.patientSelector.Size = new System.Drawing.Size(186, 300);
            this.patientSelector.strArrayItem = new string[0];
            this.patientSelector.strArrayItemDetail = null;
            this.patientSelector.strSearch = "";
            this.patientSelector.TabIndex = 0;
            this.patientSelector.TabStop = false;
            this.patientSelector.geventSearchItem += new System.EventHandler(this.patientSelector_geventSearchItem);
            this.patientSelector.geventSearchClick += new System.EventHandler(this.patientSelector_geventSearchClick);
            this.patientSelector.geventSelectedItem += new System.EventHandler(this.patientSelector_geventSelectedItem);
            // 
            // txtFamily
            // 
            this.txtFamily.BackColor = System.Drawing.Color.Transparent;
            this.txtFamily.bolButton = false;
            this.txtFamily.bolLabel = false;
            this.txtFamily.bolTextBox = true;
            this.txtFamily.bolTextBoxReadOnly = false;
            this.txtFamily.BorderColor = System.Drawing.Color.White;
            this.txtFamily.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.txtFamily.ForeColor = System.Drawing.Color.Black;
            this.txtFamily.intLabelWidth = 0;
            this.txtFamily.intMaxLength = 30;
            this.txtFamily.intStringTop = 5;
            this.txtFamily.Location = new System.Drawing.Point(360, 0);
            this.txtFamily.Name = "txtFamily";
            this.txtFamily.ReadOnly = false;
            this.txtFamily.Size = new System.Drawing.Size(380, 26);
            this.txtFamily.strLabel = "";
            this.txtFamily.strText = "";
            this.txtFamily.TabIndex = 0;
            this.txtFamily.TextAlign = vallerix.AA3_0.Component.Common.enumAlign.left;
            this.txtFamily.TxtFormat = vallerix.AA3_0.Component.Common.enumTxtFormat.NoFormat;
            // 
            // txtGiven
            // 
            this.txtGiven.BackColor = System.Drawing.Color.Transparent;
            this.txtGiven.bolButton = false;
            this.txtGiven.bolLabel = false;
            this.txtGiven.bolTextBox = true;
            this.txtGiven.bolTextBoxReadOnly = false;
            this.txtGiven.BorderColor = System.Drawing.Color.White;
            this.txtGiven.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.txtGiven.ForeColor = System.Drawing.Color.Black;
            this.txtGiven.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtGiven.intLabelWidth = 0;
            this.txtGiven.intMaxLength = 30;
            this.txtGiven.intStringTop = 5;
            this.txtGiven.Location = new System.Drawing.Point(360, 32);
            this.txtGiven.Name = "txtGiven";
            this.txtGiven.ReadOnly = false;
            this.txtGiven.Size = new System.Drawing.Size(380, 26);
            this.txtGiven.strLabel = "";
            this.txtGiven.strText = "";
            this.txtGiven.TabIndex = 1;
            this.txtGiven.TextAlign = vallerix.AA3_0.Component.Common.enumAlign.left;
            this.txtGiven.TxtFormat = vallerix.AA3_0.Component.Common.enumTxtFormat.NoFormat;
            // 
            // txtID
            // 
            this.txtID.BackColor = System.Drawing.Color.Transparent;
            this.txtID.bolButton = false;
            this.txtID.bolLabel = false;
            this.txtID.bolTextBox = true;
            this.txtID.bolTextBoxReadOnly = false;
            this.txtID.BorderColor = System.Drawing.Color.White;
            this.txtID.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.txtID.ForeColor = System.Drawing.Color.Black;
            this.txtID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtID.intLabelWidth = 0;
            this.txtID.intMaxLength = 30;
            this.txtID.intStringTop = 5;
            this.txtID.Location = new System.Drawing.Point(360, 64);
            this.txtID.Name = "txtID";
            this.txtID.ReadOnly = false;
            this.txtID.Size = new System.Drawing.Size(380, 26);
            this.txtID.strLabel = "";
            this.txtID.strText = "";
            this.txtID.TabIndex = 2;
            this.txtID.TextAlign = vallerix.AA3_0.Component.Common.enumAlign.left;
            this.txtID.TxtFormat = vallerix.AA3_0.Component.Common.enumTxtFormat.ShortTimeFormat;
            this.txtID.Leave += new System.EventHandler(this.txtID_Leave);
            // 
            // txtAddress
            // 
            this.txtAddress.BackColor = System.Drawing.Color.Transparent;
            this.txtAddress.bolButton = false;
            this.txtAddress.bolLabel = false;
            this.txtAddress.bolTextBox = true;
            this.txtAddress.bolTextBoxReadOnly = false;
            this.txtAddress.BorderColor = System.Drawing.Color.White;
            this.txtAddress.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.txtAddress.ForeColor = System.Drawing.Color.Black;
            this.txtAddress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtAddress.intLabelWidth = 0;
            this.txtAddress.intMaxLength = 100;
            this.txtAddress.intStringTop = 5;
            this.txtAddress.Location = new System.Drawing.Point(360, 96);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.ReadOnly = false;
            this.txtAddress.Size = new System.Drawing.Size(380, 26);
            this.txtAddress.strLabel = "";
            this.txtAddress.strText = "";
            this.txtAddress.TabIndex = 3;
            this.txtAddress.TextAlign = vallerix.AA3_0.Component.Common.enumAlign.left;
            this.txtAddress.TxtFormat = vallerix.AA3_0.Component.Common.enumTxtFormat.NoFormat;
            // 
            // txtPhone
            // 
            this.txtPhone.BackColor = System.Drawing.Color.Transparent;
            this.txtPhone.bolButton = false;
            this.txtPhone.bolLabel = false;
            this.txtPhone.bolTextBox = true;
            this.txtPhone.bolTextBoxReadOnly = false;
            this.txtPhone.BorderColor = System.Drawing.Color.White;
            this.txtPhone.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.txtPhone.ForeColor = System.Drawing.Color.Black;
            this.txtPhone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtPhone.intLabelWidth = 0;
            this.txtPhone.intMaxLength = 100;
            this.txtPhone.intStringTop = 5;
            this.txtPhone.Location = new System.Drawing.Point(360, 128);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.ReadOnly = false;
            this.txtPhone.Size = new System.Drawing.Size(380, 26);
            this.txtPhone.strLabel = "";
            this.txtPhone.strText = "";
            this.txtPhone.TabIndex = 4;
            this.txtPhone.TextAlign = vallerix.AA3_0.Component.Common.enumAlign.left;
            this.txtPhone.TxtFormat = vallerix.AA3_0.Component.Common.enumTxtFormat.NoFormat;
            // 
            // txtDay
            // 
            this.txtDay.BackColor = System.Drawing.Color.Transparent;
            this.txtDay.bolButton = true;
            this.txtDay.bolLabel = true;
            this.txtDay.bolTextBox = true;
            this.txtDay.bolTextBoxReadOnly = false;
            this.txtDay.BorderColor = System.Drawing.Color.White;
            this.txtDay.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.txtDay.ForeColor = System.Drawing.Color.Black;
            this.txtDay.intLabelWidth = 25;
            this.txtDay.intMaxLength = 2;
            this.txtDay.intStringTop = 5;
            this.txtDay.Location = new System.Drawing.Point(360, 160);
            this.txtDay.Name = "txtDay";
            this.txtDay.ReadOnly = false;
            this.txtDay.Size = new System.Drawing.Size(118, 26);
            this.txtDay.strLabel = "Day";
            this.txtDay.strText = "";
            this.txtDay.TabIndex = 5;
            this.txtDay.Tag = "";
            this.txtDay.TextAlign = vallerix.AA3_0.Component.Common.enumAlign.left;
            this.txtDay.TxtFormat = vallerix.AA3_0.Component.Common.enumTxtFormat.IntFormat;
            this.txtDay.geventClickedButton += new System.EventHandler(this.txtDay_geventClickedButton);
            this.txtDay.Leave += new System.EventHandler(this.dateChangeFilter);
            // 
            // txtLast
            // 
            this.txtLast.BackColor = System.Drawing.Color.Transparent;
            this.txtLast.bolButton = false;
            this.txtLast.bolLabel = true;
            this.txtLast.bolTextBox = false;
            this.txtLast.bolTextBoxReadOnly = true;
            this.txtLast.BorderColor = System.Drawing.Color.White;
            this.txtLast.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.txtLast.ForeColor = System.Drawing.Color.Black;
            this.txtLast.intLabelWidth = 0;
            this.txtLast.intMaxLength = 10;
            this.txtLast.intStringTop = 5;
            this.txtLast.Location = new System.Drawing.Point(360, 192);
            this.txtLast.Name = "txtLast";
            this.txtLast.ReadOnly = false;
            this.txtLast.Size = new System.Drawing.Size(118, 26);
            this.txtLast.strLabel = "";
            this.txtLast.strText = "";
            this.txtLast.TabIndex = 8;
            this.txtLast.TextAlign = vallerix.AA3_0.Component.Common.enumAlign.left;
            this.txtLast.TxtFormat = vallerix.AA3_0.Component.Common.enumTxtFormat.NoFormat;
            // 
            // txtMonth
            // 
            this.txtMonth.BackColor = System.Drawing.Color.Transparent;
            this.txtMonth.bolButton = true;
            this.txtMonth.bolLabel = true;
            this.txtMonth.bolTextBox = true;
            this.txtMonth.bolTextBoxReadOnly = false;
            this.txtMonth.BorderColor = System.Drawing.Color.White;
            this.txtMonth.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.txtMonth.ForeColor = System.Drawing.Color.Black;
            this.txtMonth.intLabelWidth = 38;
            this.txtMonth.intMaxLength = 2;
            this.txtMonth.intStringTop = 5;
            this.txtMonth.Location = new System.Drawing.Point(488, 160);
            this.txtMonth.Name = "txtMonth";
            this.txtMonth.ReadOnly = false;
            this.txtMonth.Size = new System.Drawing.Size(118, 26);
            this.txtMonth.strLabel = "Month";
            this.txtMonth.strText = "";
            this.txtMonth.TabIndex = 6;
            this.txtMonth.TextAlign = vallerix.AA3_0.Component.Common.enumAlign.left;
            this.txtMonth.TxtFormat = vallerix.AA3_0.Component.Common.enumTxtFormat.IntFormat;
            this.txtMonth.geventClickedButton += new System.EventHandler(this.txtMonth_geventClickedButton);
            this.txtMonth.Leave += new System.EventHandler(this.dateChangeFilter);
            // 
            // txtSex
            // 
            this.txtSex.BackColor = System.Drawing.Color.Transparent;
            this.txtSex.bolButton = true;
            this.txtSex.bolLabel = true;
            this.txtSex.bolTextBox = true;
            this.txtSex.bolTextBoxReadOnly = true;
            this.txtSex.BorderColor = System.Drawing.Color.White;
            this.txtSex.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.txtSex.ForeColor = System.Drawing.Color.Black;
            this.txtSex.intLabelWidth = 25;
            this.txtSex.intMaxLength = 10;
            this.txtSex.intStringTop = 5;
            this.txtSex.Location = new System.Drawing.Point(488, 192);
            this.txtSex.Name = "txtSex";
            this.txtSex.ReadOnly = false;
            this.txtSex.Size = new System.Drawing.Size(118, 26);
            this.txtSex.strLabel = "Sex";
            this.txtSex.strText = "";
            this.txtSex.TabIndex = 9;
            this.txtSex.TextAlign = vallerix.AA3_0.Component.Common.enumAlign.left;
            this.txtSex.TxtFormat = vallerix.AA3_0.Component.Common.enumTxtFormat.TimeFormat;
            this.txtSex.geventClickedButton += new System.EventHandler(this.txtSex_geventClickedButton);
            // 
            // txtYear
            // 
            this.txtYear.BackColor = System.Drawing.Color.Transparent;
            this.txtYear.bolButton = false;
            this.txtYear.bolLabel = true;
            this.txtYear.bolTextBox = true;
            this.txtYear.bolTextBoxReadOnly = false;
            this.txtYear.BorderColor = System.Drawing.Color.White;
            this.txtYear.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.txtYear.ForeColor = System.Drawing.Color.Black;
            this.txtYear.intLabelWidth = 30;
            this.txtYear.intMaxLength = 4;
            this.txtYear.intStringTop = 5;
            this.txtYear.Location = new System.Drawing.Point(616, 160);
            this.txtYear.Name = "txtYear";
            this.txtYear.ReadOnly = false;
            this.txtYear.Size = new System.Drawing.Size(118, 26);
            this.txtYear.strLabel = "Year";
            this.txtYear.strText = "";
            this.txtYear.TabIndex = 7;
            this.txtYear.TextAlign = vallerix.AA3_0.Component.Common.enumAlign.left;
            this.txtYear.TxtFormat = vallerix.AA3_0.Component.Common.enumTxtFormat.IntFormat;
            this.txtYear.Enter += new System.EventHandler(this.txtYear_Enter);
            this.txtYear.Leave += new System.EventHandler(this.dateChangeFilter);
            // 
            // txtAge
            // 
            this.txtAge.BackColor = System.Drawing.Color.Transparent;
            this.txtAge.bolButton = false;
            this.txtAge.bolLabel = true;
            this.txtAge.bolTextBox = true;
            this.txtAge.bolTextBoxReadOnly = false;
            this.txtAge.BorderColor = System.Drawing.Color.White;
            this.txtAge.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.txtAge.ForeColor = System.Drawing.Color.Black;
            this.txtAge.intLabelWidth = 25;
            this.txtAge.intMaxLength = 3;
            this.txtAge.intStringTop = 5;
            this.txtAge.Location = new System.Drawing.Point(616, 192);
            this.txtAge.Name = "txtAge";
            this.txtAge.ReadOnly = false;
            this.txtAge.Size = new System.Drawing.Size(118, 26);
            this.txtAge.strLabel = "Age";
            this.txtAge.strText = "";
            this.txtAge.TabIndex = 10;
            this.txtAge.TextAlign = vallerix.AA3_0.Component.Common.enumAlign.left;
            this.txtAge.TxtFormat = vallerix.AA3_0.Component.Common.enumTxtFormat.IntFormat;
            this.txtAge.Leave += new System.EventHandler(this.txtAge_Leave);
            // 
            // srltxtNotes
            // 
            this.srltxtNotes.BackColor = System.Drawing.Color.Transparent;
            this.srltxtNotes.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.srltxtNotes.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.srltxtNotes.Location = new System.Drawing.Point(360, 224);
            this.srltxtNotes.Name = "srltxtNotes";
            this.srltxtNotes.Size = new System.Drawing.Size(380, 78);
            this.srltxtNotes.strText = "";
            this.srltxtNotes.TabIndex = 11;
            // 
            // lblA1
            // 
            this.lblA1.AutoSize = true;
            this.lblA1.BackColor = System.Drawing.Color.White;
            this.lblA1.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.lblA1.Location = new System.Drawing.Point(232, 8);
            this.lblA1.Name = "lblA1";
            this.lblA1.Size = new System.Drawing.Size(77, 17);
            this.lblA1.TabIndex = 20;
            this.lblA1.Text = "Family Name";
            // 
            // lblA2
            // 
            this.lblA2.AutoSize = true;
            this.lblA2.BackColor = System.Drawing.Color.White;
            this.lblA2.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.lblA2.Location = new System.Drawing.Point(232, 32);
            this.lblA2.Name = "lblA2";
            this.lblA2.Size = new System.Drawing.Size(88, 17);
            this.lblA2.TabIndex = 21;
            this.lblA2.Text = "Given Name(s)";
            // 
            // lblA3
            // 
            this.lblA3.AutoSize = true;
            this.lblA3.BackColor = System.Drawing.Color.White;
            this.lblA3.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.lblA3.Location = new System.Drawing.Point(232, 56);
            this.lblA3.Name = "lblA3";
            this.lblA3.Size = new System.Drawing.Size(17, 17);
            this.lblA3.TabIndex = 22;
            this.lblA3.Text = "ID";
            // 
            // lblB1
            // 
            this.lblB1.AutoSize = true;
            this.lblB1.BackColor = System.Drawing.Color.White;
            this.lblB1.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.lblB1.Location = new System.Drawing.Point(224, 104);
            this.lblB1.Name = "lblB1";
            this.lblB1.Size = new System.Drawing.Size(50, 17);
            this.lblB1.TabIndex = 23;
            this.lblB1.Text = "Address";
            // 
            // lblB2
            // 
            this.lblB2.AutoSize = true;
            this.lblB2.BackColor = System.Drawing.Color.White;
            this.lblB2.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.lblB2.Location = new System.Drawing.Point(224, 136);
            this.lblB2.Name = "lblB2";
            this.lblB2.Size = new System.Drawing.Size(86, 17);
            this.lblB2.TabIndex = 24;
            this.lblB2.Text = "Phone / E-Mail";
            // 
            // lblB3
            // 
            this.lblB3.AutoSize = true;
            this.lblB3.BackColor = System.Drawing.Color.White;
            this.lblB3.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.lblB3.Location = new System.Drawing.Point(224, 168);
            this.lblB3.Name = "lblB3";
            this.lblB3.Size = new System.Drawing.Size(72, 17);
            this.lblB3.TabIndex = 25;
            this.lblB3.Text = "Date of birth";
            // 
            // lblB4
            // 
            this.lblB4.AutoSize = true;
            this.lblB4.BackColor = System.Drawing.Color.White;
            this.lblB4.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.lblB4.Location = new System.Drawing.Point(224, 192);
            this.lblB4.Name = "lblB4";
            this.lblB4.Size = new System.Drawing.Size(101, 17);
            this.lblB4.TabIndex = 26;
            this.lblB4.Text = "Last data transfer";
            // 
            // pnlC
            // 
            this.pnlC.BackColor = System.Drawing.Color.Transparent;
            this.pnlC.bolButton = false;
            this.pnlC.bolLabel = true;
            this.pnlC.bolTextBox = false;
            this.pnlC.bolTextBoxReadOnly = true;
            this.pnlC.BorderColor = System.Drawing.Color.White;
            this.pnlC.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.pnlC.ForeColor = System.Drawing.Color.Black;
            this.pnlC.intLabelWidth = 78;
            this.pnlC.intMaxLength = 32767;
            this.pnlC.intStringTop = 5;
            this.pnlC.Location = new System.Drawing.Point(216, 224);
            this.pnlC.Name = "pnlC";
            this.pnlC.ReadOnly = false;
            this.pnlC.Size = new System.Drawing.Size(126, 26);
            this.pnlC.strLabel = "Patient Notes";
            this.pnlC.strText = "";
            this.pnlC.TabIndex = 27;
            this.pnlC.TabStop = false;
            this.pnlC.TextAlign = vallerix.AA3_0.Component.Common.enumAlign.left;
            this.pnlC.TxtFormat = vallerix.AA3_0.Component.Common.enumTxtFormat.NoFormat;
            // 
            // pnlA
            // 
            this.pnlA.bolAutoSize = false;
            this.pnlA.bolBorder = false;
            this.pnlA.colorBackGround = System.Drawing.Color.White;
            this.pnlA.colorBorder = System.Drawing.Color.White;
            this.pnlA.intBorderSize = 1;
            this.pnlA.Location = new System.Drawing.Point(216, 0);
            this.pnlA.Name = "pnlA";
            this.pnlA.Size = new System.Drawing.Size(126, 80);
            this.pnlA.strInf = "";
            this.pnlA.strLabelText = "";
            this.pnlA.TabIndex = 28;
            this.pnlA.TabStop = false;
            this.pnlA.Text = "filletPanel1";
            // 
            // pnlB
            // 
            this.pnlB.bolAutoSize = false;
            this.pnlB.bolBorder = false;
            this.pnlB.colorBackGround = System.Drawing.Color.White;
            this.pnlB.colorBorder = System.Drawing.Color.White;
            this.pnlB.intBorderSize = 1;
            this.pnlB.Location = new System.Drawing.Point(216, 96);
            this.pnlB.Name = "pnlB";
            this.pnlB.Size = new System.Drawing.Size(126, 120);
            this.pnlB.strInf = "";
            this.pnlB.strLabelText = "";
            this.pnlB.TabIndex = 29;
            this.pnlB.TabStop = false;
            this.pnlB.Text = "filletPanel2";
            // 
            // sltBox
            // 
            this.sltBox.BackColor = System.Drawing.Color.White;
            this.sltBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sltBox.intTableRow = 6;
            this.sltBox.Location = new System.Drawing.Point(32, 96);
            this.sltBox.Name = "sltBox";
            this.sltBox.SelectBoxFormat = vallerix.AA3_0.Component.Common.enumSelectBoxFormat.daySet1;
            this.sltBox.Size = new System.Drawing.Size(156, 146);
            this.sltBox.strDisableItems = "";
            this.sltBox.strItems = "";
            this.sltBox.strSelectCellValue = "";
            this.sltBox.TabIndex = 19;
            this.sltBox.TabStop = false;
            this.sltBox.Text = "selectBox1";
            this.sltBox.TextAlign = vallerix.AA3_0.Component.Common.enumAlign.Center;
            this.sltBox.Visible = false;
            this.sltBox.MouseLeave += new System.EventHandler(this.sltBox_MouseLeave);
            // 
            // PatientPanel
            // 
            this.Controls.Add(this.sltBox);
            this.Controls.Add(this.lblB4);
            this.Controls.Add(this.lblB3);
            this.Controls.Add(this.lblB2);
            this.Controls.Add(this.lblB1);
            this.Controls.Add(this.lblA3);
            this.Controls.Add(this.lblA2);
            this.Controls.Add(this.pnlC);
            this.Controls.Add(this.lblA1);
            this.Controls.Add(this.srltxtNotes);
            this.Controls.Add(this.txtAge);
            this.Controls.Add(this.txtYear);
            this.Controls.Add(this.txtSex);
            this.Controls.Add(this.txtMonth);
            this.Controls.Add(this.txtLast);
            this.Controls.Add(this.txtDay);
            this.Controls.Add(this.txtPhone);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.txtID);
            this.Controls.Add(this.txtGiven);
            this.Controls.Add(this.txtFamily);
            this.Controls.Add(this.patientSelector);
            this.Controls.Add(this.pnlA);
            this.Controls.Add(this.pnlB);
            this.Name = "PatientPanel";
            this.Size = new System.Drawing.Size(747, 300);
            this.Resize += new System.EventHandler(this.PatientPanel_Resize);
            this.Load += new System.EventHandler(this.PatientPanel_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        #region Event Interpretation

        /// <summary>
        /// The order matters: the list is filled first, then laid out, and the boxes start disabled
        /// and empty until a patient is selected or NewPatient runs.
        /// </summary>
        private void PatientPanel_Load(object sender, EventArgs e)
        {
            this.ImportToPatientSelectorArray();
            this.ControlsLocation();
            this.UIEnabledSetting(false);
        }

        /// <summary>
        /// Keeps the proportional layout when the host resizes this control.
        /// </summary>
        private void PatientPanel_Resize(object sender, EventArgs e)
        {
            this.ControlsLocation();
        }

        /// <summary>
        /// The selector reports a new selection; CheckCkickItem decides whether the move is allowed
        /// before the new patient is shown.
        /// </summary>
        private void patientSelector_geventSelectedItem(object sender, EventArgs e)
        {
            this.CheckCkickItem();
        }

        /// <summary>
        /// A search click goes through CheckBeforeSearchItem, which checks the current edits first.
        /// </summary>
        private void patientSelector_geventSearchClick(object sender, EventArgs e)
        {
            this.CheckBeforeSearchItem();
        }

        /// <summary>
        /// A search hit is shown at once, without the edit checks that a click runs.
        /// </summary>
        private void patientSelector_geventSearchItem(object sender, EventArgs e)
        {
            this.ShowItemInfToUI();
        }

        /// <summary>
        /// Checks the ID as soon as focus leaves the box; a duplicate is replaced by the marker
        /// text that SaveDataBase and the selection checks look for.
        /// </summary>
        private void txtID_Leave(object sender, EventArgs e)
        {
            this.CheckRepIDofTxtID(false);
        }

        /// <summary>
        /// An impossible date, such as 29/2 with an age that gives a year that is not a leap
        /// year, is refused as dateChangeFilter refuses it.
        /// </summary>
        private void txtAge_Leave(object sender, EventArgs e)
        {
            // Computes the year from the age box, keeping the day and month boxes.
            try
            {
                this.SetTxtAge(enumYearAgeSetting.year);
            }
            catch (ArgumentOutOfRangeException)
            {
                // On an impossible date the day and month are cleared, leaving year and age for
                // the user to correct.
                strMsg = globalDefinition.PatientPanel_Invalid;
                DialogBox.MessageBox(globalDefinition.Main_SelectedID_Title, strMsg,
                                     enumDialogFormat.OK);
                txtMonth.strText = "";
                txtDay.strText = "";
            }
        }

        /// <summary>
        /// Opens the day picker with as many days as the entered month holds, defaulting to 31 when
        /// year or month is missing.
        /// </summary>
        private void txtDay_geventClickedButton(object sender, EventArgs e)
        {
            int intNum = 31;
            this.ReadTyymmddage();

            // The month is range-checked because DateTime.DaysInMonth throws for a month outside 1
            // to 12.
            if ((tyy > 0) && (tmm > 0) && (tmm <= 12))
            {
                intNum = DateTime.DaysInMonth(tyy, tmm);
            }
            // For example year 2023, month 2 gives 28 and daySet4; year 2024, month 2 gives 29 and
            // daySet3; month 4 gives 30 and daySet2; month 1 or no month gives daySet1.
            switch (intNum)
            {
                case 28:
                    sltBox.SelectBoxFormat = enumSelectBoxFormat.daySet4;
                    break;
                case 29:
                    sltBox.SelectBoxFormat = enumSelectBoxFormat.daySet3;
                    break;
                case 30:
                    sltBox.SelectBoxFormat = enumSelectBoxFormat.daySet2;
                    break;
                default:
                    sltBox.SelectBoxFormat = enumSelectBoxFormat.daySet1;
                    break;
            }

            // The pop-up opens from the middle of the day box, level with its top.
            sltBox.Left = this.txtDay.Left + this.txtDay.Width / 2;
            sltBox.Top = this.txtDay.Top;
            sltBox.Visible = true;
        }


        private void txtMonth_geventClickedButton(object sender, EventArgs e)
        {
            // Month choices do not depend on the other boxes, so the month picker needs no reading
            // of the date first.
            sltBox.SelectBoxFormat = enumSelectBoxFormat.months;
            sltBox.Left = this.txtMonth.Left + this.txtMonth.Width / 2;
            sltBox.Top = this.txtMonth.Top;
            sltBox.Visible = true;
        }

        private void txtSex_geventClickedButton(object sender, EventArgs e)
        {
            sltBox.SelectBoxFormat = enumSelectBoxFormat.sex;
            // The sex picker opens a quarter of the box width in from its right edge.
            sltBox.Left = this.txtSex.Right - this.txtSex.Width / 4;
            sltBox.Top = this.txtSex.Top;
            sltBox.Visible = true;
        }

        /// <summary>
        /// Runs on Leave of the day, month and year boxes; checks the year range, then fills the
        /// age box or clears the parts that cannot stand.
        /// </summary>
        private void dateChangeFilter(object sender, EventArgs e)
        {
            this.ReadTyymmddage();
            // With no readable year there is nothing to base an age on, so the age box is cleared.
            if (tyy == -1)
            {
                txtAge.strText = "";
                return;
            }
            // Years from 1900 up to the clock year are accepted; any other year is refused below.
            if ((tyy <= DateTime.Now.Year) && (tyy >= 1900))
            {

                // With the year alone the age is the plain difference of years, e.g. year 1980
                // when the clock year is 2020 gives 40, without adjusting for month or day.
                if ((tmm == -1) || (tdd == -1))//no dateInformation
                {
                    int intTemp = DateTime.Now.Year - tyy;
                    txtAge.strText = intTemp.ToString();
                    // A box that did not parse as a number is emptied, so stray text does not stay
                    // next to a computed age.
                    if (tmm == -1) txtMonth.strText = "";
                    if (tdd == -1) txtDay.strText = "";
                }
                else
                {
                    try
                    {
                        // Building the DateTime only validates the three parts; 31 with month 4
                        // throws ArgumentOutOfRangeException and the catch below clears day and
                        // month.
                        new DateTime(tyy, tmm, tdd);
                        this.SetTxtAge(enumYearAgeSetting.age);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        strMsg = globalDefinition.PatientPanel_Invalid;
                        DialogBox.MessageBox(globalDefinition.Main_SelectedID_Title, strMsg,
                                             enumDialogFormat.OK);
                        txtMonth.strText = "";
                        txtDay.strText = "";
                    }

                }
            }
            else
            {
                // A year outside the accepted range clears both year and age, since the age came
                // from it.
                strMsg = globalDefinition.PatientPanel_Level2;
                DialogBox.MessageBox(globalDefinition.Main_SelectedID_Title, strMsg,
                                     enumDialogFormat.OK);
                txtYear.strText = "";
                txtAge.strText = "";
            }
        }

        /// <summary>
        /// Entering the year box that shows "??" puts back the year SetTxtAge saved in Tag, so the
        /// user edits the stored value instead of the placeholder.
        /// </summary>
        private void txtYear_Enter(object sender, EventArgs e)
        {
            if (txtYear.strText == "??")
            {
                txtYear.strText = this.txtYear.Tag.ToString();
            }

        }

        /// <summary>
        /// Writes the pop-up's choice into the box that opened it and hides the pop-up; an empty
        /// choice leaves the box unchanged.
        /// </summary>
        private void sltBox_MouseLeave(object sender, EventArgs e)
        {
            switch (sltBox.SelectBoxFormat)
            {
                // All four day formats differ only in the number of days offered, so each writes
                // to txtDay the same way.
                case enumSelectBoxFormat.daySet1:
                    if (sltBox.strSelectCellValue != "")
                    {
                        txtDay.strText = sltBox.strSelectCellValue;
                    }
                    break;
                case enumSelectBoxFormat.daySet2:
                    if (sltBox.strSelectCellValue != "")
                    {
                        txtDay.strText = sltBox.strSelectCellValue;
                    }
                    break;
                case enumSelectBoxFormat.daySet3:
                    if (sltBox.strSelectCellValue != "")
                    {
                        txtDay.strText = sltBox.strSelectCellValue;
                    }
                    break;
                case enumSelectBoxFormat.daySet4:
                    if (sltBox.strSelectCellValue != "")
                    {
                        txtDay.strText = sltBox.strSelectCellValue;
                    }
                    break;
                case enumSelectBoxFormat.months:
                    if (sltBox.strSelectCellValue != "")
                    {
                        txtMonth.strText = sltBox.strSelectCellValue;
                    }
                    break;
                case enumSelectBoxFormat.sex:
                    if (sltBox.strSelectCellValue != "")
                    {
                        txtSex.strText = sltBox.strSelectCellValue;
                    }
                    break;
            }
            // The pop-up is hidden whatever the format and whether or not a value was chosen.
            sltBox.Visible = false;

        }
        #endregion

        #region Property
        /// <summary>
        /// Reading returns the shared command; any assignment also calls NewPatient, which clears
        /// the boxes and puts a new-patient row at index 0.
        /// </summary>
        public enumMainCommand MainCommand
        {
            get { return Argument.genumMainCommand; }
            set
            {
                Argument.genumMainCommand = value;
                NewPatient();
            }
        }

        /// <summary>
        /// Shown as the label of txtLast, which has no text box, formatted with the date format
        /// from Argument.gSettingsSetting.
        /// </summary>
        public DateTime dtLastTransferDate
        {
            set { txtLast.strLabel = BirdDateTime.DateTimeFormat(value, Argument.gSettingsSetting.DateFormat); }
        }

        /// <summary>
        /// The selector's current item text; empty when nothing is selected, which SaveDataBase and
        /// the click checks test for.
        /// </summary>
        public string strSelectedItem
        {
            get { return this.patientSelector.strSelectedItem; }
        }
        #endregion

        #region Method

        /// <summary>
        /// Before components are released, unsaved edits to the selected row are offered for
        /// saving, so TreatChanges can show its dialog while the control is being disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.UIHadEditedWhenExit())
                {
                    this.TreatChanges();
                }
                if (disposing && (this.components != null))
                {
                    this.components.Dispose();
                }
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Rebuilds the selector list from the Patient table with no extra rows; design mode stops
        /// here because there is no database then.
        /// </summary>
        public void ImportToPatientSelectorArray()
        {
            if (Argument.gbolDesignMode)
            {
                return;
            }

            //import to patientSelector Detail                

            DataBase.DataManager.CreateTablePatient();
            // CreateTablePatient comes first so that Tables["Patient"] is filled before it is
            // read.
            DataTable dt;
            dt = DataBase.gDS.Tables["Patient"];

            //Sort By FamilyName By Ascending

            string strSortField;
            strSortField = "FamilyName ASC";

            // An empty filter returns every row, sorted by FamilyName so the list is alphabetical.
            DataRow[] dr = dt.Select("", strSortField);

            int i = dr.GetLength(0);
            string[] strTempItems = new string[i];
            // Detail columns used: 0 family, 1 given, 2 ID, 3 address, 4 phone/e-mail, 5 birthday
            // text, 6 sex code, 7 notes, 8 best value type, 9 target, 10 RateH, 11 RateL, 12 day,
            // 13 month, 14 year, 15 sex text, 16 ValueH, 17 ValueL; 18 and 19 stay null.
            string[,] strItemsDetail = new string[i, 20];
            DateTime dtBirth = new DateTime(1, 1, 1);
            string strSexText;

            for (int j = 0; j < i; j++)
            {
                // The display text is "Family, Given", e.g. "Smith, Anna".
                strTempItems[j] = dr[j]["FamilyName"] + ", " + dr[j]["GivenNames"];
                strItemsDetail[j, 0] = dr[j]["FamilyName"].ToString();
                strItemsDetail[j, 1] = dr[j]["GivenNames"].ToString();
                strItemsDetail[j, 2] = dr[j]["ID"].ToString();
                strItemsDetail[j, 3] = dr[j]["Address"].ToString();
                strItemsDetail[j, 4] = dr[j]["PhoneEmail"].ToString();
                strItemsDetail[j, 5] = dr[j]["Birthday"].ToString();
                strItemsDetail[j, 6] = dr[j]["Sex"].ToString();
                strItemsDetail[j, 7] = dr[j]["PatientNotes"].ToString();
                strItemsDetail[j, 8] = dr[j]["BestValueType"].ToString();
                strItemsDetail[j, 9] = dr[j]["BestValueTarget"].ToString();
                strItemsDetail[j, 10] = dr[j]["RateH"].ToString();
                strItemsDetail[j, 11] = dr[j]["RateL"].ToString();

                // Each row needs a Birthday that Convert.ToDateTime can parse; the day, month and
                // year are stored separately so UIHadEdited can compare them with the three date
                // boxes.
                dtBirth = Convert.ToDateTime(strItemsDetail[j, 5]);
                strItemsDetail[j, 12] = dtBirth.Day.ToString();
                strItemsDetail[j, 13] = dtBirth.Month.ToString();
                strItemsDetail[j, 14] = dtBirth.Year.ToString();
                strItemsDetail[j, 16] = dr[j]["ValueH"].ToString();
                strItemsDetail[j, 17] = dr[j]["ValueL"].ToString();
                // Sex codes 0, 1 and 2 map to the female, male and diversity texts and anything
                // else to empty; column 15 keeps that text because txtSex shows the text and is
                // compared with it.
                switch (strItemsDetail[j, 6])
                {
                    case "0":
                        strSexText = globalDefinition.SelectBox_Female;
                        break;
                    case "1":
                        strSexText = globalDefinition.SelectBox_Male;
                        break;
                    case "2":
                        strSexText = globalDefinition.SelectBox_Diversity;
                        break;
                    default:
                        strSexText = "";
                        break;
                }
                strItemsDetail[j, 15] = strSexText;
            }
            // After the arrays are handed over, each used cell is written through the selector's
            // properties for columns 0 to 17.
            this.patientSelector.strArrayItem = strTempItems;
            this.patientSelector.strArrayItemDetail = strItemsDetail;

            for (int j = 0; j < i; j++)
            {
                this.patientSelector.strArrayItem[j] = strTempItems[j];
                this.patientSelector.strArrayItemDetail[j, 0] = strItemsDetail[j, 0];
                this.patientSelector.strArrayItemDetail[j, 1] = strItemsDetail[j, 1];
                this.patientSelector.strArrayItemDetail[j, 2] = strItemsDetail[j, 2];
                this.patientSelector.strArrayItemDetail[j, 3] = strItemsDetail[j, 3];
                this.patientSelector.strArrayItemDetail[j, 4] = strItemsDetail[j, 4];
                this.patientSelector.strArrayItemDetail[j, 5] = strItemsDetail[j, 5];
                this.patientSelector.strArrayItemDetail[j, 6] = strItemsDetail[j, 6];
                this.patientSelector.strArrayItemDetail[j, 7] = strItemsDetail[j, 7];
                this.patientSelector.strArrayItemDetail[j, 8] = strItemsDetail[j, 8];
                this.patientSelector.strArrayItemDetail[j, 9] = strItemsDetail[j, 9];
                this.patientSelector.strArrayItemDetail[j, 10] = strItemsDetail[j, 10];
                this.patientSelector.strArrayItemDetail[j, 11] = strItemsDetail[j, 11];
                this.patientSelector.strArrayItemDetail[j, 12] = strItemsDetail[j, 12];
                this.patientSelector.strArrayItemDetail[j, 13] = strItemsDetail[j, 13];
                this.patientSelector.strArrayItemDetail[j, 14] = strItemsDetail[j, 14];
                this.patientSelector.strArrayItemDetail[j, 15] = strItemsDetail[j, 15];
                this.patientSelector.strArrayItemDetail[j, 16] = strItemsDetail[j, 16];
                this.patientSelector.strArrayItemDetail[j, 17] = strItemsDetail[j, 17];
            }
        }

        /// <summary>
        /// Shows the patient list with a placeholder row at index 0 and selects it, so the boxes
        /// are enabled and ready for a new patient.
        /// </summary>
        public void NewPatient()
        {
            if (Argument.gbolDesignMode)
            {
                return;
            }
            // An empty selected ID marks that no stored patient is being edited.
            Argument.gPatient.SelectedID = "";
            this.UIEnabledSetting(true);

            DataBase.DataManager.CreateTablePatient();
            DataTable dtTemp;
            dtTemp = DataBase.gDS.Tables["Patient"];


            //Sort By FamilyName

            string strSortField = "FamilyName ASC";
            DataRow[] dr = dtTemp.Select("", strSortField);
            int i = dr.GetLength(0);

            // One extra slot in both arrays holds the placeholder row, so database row k sits at
            // list index k + 1.
            string[] strTempItems = new string[i + 1];
            string[,] strItemsDetail = new string[i + 1, 20];

            DateTime dtBirth = new DateTime(1, 1, 1);
            string strSexText;

            int j = 0;
            {
                strTempItems[j] = globalDefinition.Main_newPatient;
                // The "-" in family, given and ID counts as empty in the required-field checks, so
                // the placeholder cannot be saved unchanged.
                strItemsDetail[j, 0] = "-";
                strItemsDetail[j, 1] = "-";
                strItemsDetail[j, 2] = "-";
                strItemsDetail[j, 3] = "";
                strItemsDetail[j, 4] = "";
                // A null birthday makes Convert.ToDateTime in SetpatientSelectorToArguments return
                // DateTime.MinValue, which that method turns into day, month and year 0.
                strItemsDetail[j, 5] = null;
                strItemsDetail[j, 6] = null;
                strItemsDetail[j, 7] = "";
                strItemsDetail[j, 8] = "";
                strItemsDetail[j, 9] = "";
                // New patients start with the sample patient's rates, and the ValueH and ValueL
                // currently held in Argument.gPatient.
                strItemsDetail[j, 10] = Argument.gPatientSample.RateH.ToString();
                strItemsDetail[j, 11] = Argument.gPatientSample.RateL.ToString();
                strItemsDetail[j, 12] = "";
                strItemsDetail[j, 13] = "";
                strItemsDetail[j, 14] = "";
                strItemsDetail[j, 15] = "";
                strItemsDetail[j, 16] = Argument.gPatient.ValueH.ToString();
                strItemsDetail[j, 17] = Argument.gPatient.ValueL.ToString();
            }

            int k = 0;
            for (j = 1; j <= i; j++)
            {
                // k is the database row for list index j, shifted by one past the placeholder.
                k = j - 1;
                strTempItems[j] = dr[k]["FamilyName"] + ", " + dr[k]["GivenNames"];
                strItemsDetail[j, 0] = dr[k]["FamilyName"].ToString();
                strItemsDetail[j, 1] = dr[k]["GivenNames"].ToString();
                strItemsDetail[j, 2] = dr[k]["ID"].ToString();
                strItemsDetail[j, 3] = dr[k]["Address"].ToString();
                strItemsDetail[j, 4] = dr[k]["PhoneEmail"].ToString();
                strItemsDetail[j, 5] = dr[k]["Birthday"].ToString();
                strItemsDetail[j, 6] = dr[k]["Sex"].ToString();
                strItemsDetail[j, 7] = dr[k]["PatientNotes"].ToString();
                strItemsDetail[j, 8] = dr[k]["BestValueType"].ToString();
                strItemsDetail[j, 9] = dr[k]["BestValueTarget"].ToString();
                strItemsDetail[j, 10] = dr[k]["RateH"].ToString();
                strItemsDetail[j, 11] = dr[k]["RateL"].ToString();
                //*******************
                //Separate Birth
                //*******************
                dtBirth = Convert.ToDateTime(dr[k]["Birthday"].ToString());
                strItemsDetail[j, 12] = dtBirth.Day.ToString();
                strItemsDetail[j, 13] = dtBirth.Month.ToString();
                strItemsDetail[j, 14] = dtBirth.Year.ToString();
                strItemsDetail[j, 16] = dr[k]["ValueH"].ToString();
                strItemsDetail[j, 17] = dr[k]["ValueL"].ToString();
                strSexText = dr[k]["Sex"].ToString();
                switch (strSexText)
                {
                    case "0":
                        strSexText = globalDefinition.SelectBox_Female;
                        break;
                    case "1":
                        strSexText = globalDefinition.SelectBox_Male;
                        break;
                    case "2":
                        strSexText = globalDefinition.SelectBox_Diversity;
                        break;
                    default:
                        strSexText = "";
                        break;
                }
                strItemsDetail[j, 15] = strSexText;
            }
            //**************

            this.patientSelector.strArrayItem = strTempItems;
            this.patientSelector.strArrayItemDetail = strItemsDetail;

            for (j = 0; j <= i; j++)
            {
                this.patientSelector.strArrayItem[j] = strTempItems[j];
                this.patientSelector.strArrayItemDetail[j, 0] = strItemsDetail[j, 0];
                this.patientSelector.strArrayItemDetail[j, 1] = strItemsDetail[j, 1];
                this.patientSelector.strArrayItemDetail[j, 2] = strItemsDetail[j, 2];
                this.patientSelector.strArrayItemDetail[j, 3] = strItemsDetail[j, 3];
                this.patientSelector.strArrayItemDetail[j, 4] = strItemsDetail[j, 4];
                this.patientSelector.strArrayItemDetail[j, 5] = strItemsDetail[j, 5];
                this.patientSelector.strArrayItemDetail[j, 6] = strItemsDetail[j, 6];
                this.patientSelector.strArrayItemDetail[j, 7] = strItemsDetail[j, 7];
                this.patientSelector.strArrayItemDetail[j, 8] = strItemsDetail[j, 8];
                this.patientSelector.strArrayItemDetail[j, 9] = strItemsDetail[j, 9];
                this.patientSelector.strArrayItemDetail[j, 10] = strItemsDetail[j, 10];
                this.patientSelector.strArrayItemDetail[j, 11] = strItemsDetail[j, 11];
                this.patientSelector.strArrayItemDetail[j, 12] = strItemsDetail[j, 12];
                this.patientSelector.strArrayItemDetail[j, 13] = strItemsDetail[j, 13];
                this.patientSelector.strArrayItemDetail[j, 14] = strItemsDetail[j, 14];
                this.patientSelector.strArrayItemDetail[j, 15] = strItemsDetail[j, 15];
                this.patientSelector.strArrayItemDetail[j, 16] = strItemsDetail[j, 16];
                this.patientSelector.strArrayItemDetail[j, 17] = strItemsDetail[j, 17];
            }
            // Selecting index 0 makes the placeholder the current row before it is copied into
            // Argument.gPatient and onto the boxes.
            this.patientSelector.intSelectedIndex = 0;

            // The date boxes are emptied first, because SetArgumentsToUI computes the age from
            // what these boxes hold.
            txtDay.strText = "";
            txtMonth.strText = "";
            txtYear.strText = "";
            txtAge.strText = "";
            txtLast.strLabel = "";

            // Loads the placeholder into Argument.gPatient, shows it, and puts the cursor in the
            // family name box.
            this.SetpatientSelectorToArguments();
            this.SetArgumentsToUI();
            this.txtFamily.Focus();
        }

        /// <summary>
        /// With bolSaveDataBase true, PatientManager.SaveDatabase runs and the ID synopsis,
        /// comment, measure and transfer managers are told about the deleted ID; either way the
        /// list is reloaded with no selection and the boxes disabled and cleared.
        /// </summary>
        public void DeletePatient(Boolean bolSaveDataBase)
        {
            if (bolSaveDataBase)
            {
                PatientManager.SaveDatabase();
                IDSynopsisManager.RevisePatientID(enumModifyAction.deletePateintID);
                CommentManager.RevisePatientID(enumModifyAction.deletePateintID);
                MeasureManager.RevisePatientID(enumModifyAction.deletePateintID);
                TransferManager.RevisePatientID(enumModifyAction.deletePateintID);
            }
            this.ImportToPatientSelectorArray();
            this.patientSelector.intSelectedIndex = -1;
            this.UIEnabledSetting(false);
        }
        /// <summary>
        /// Returns true only after a save in the first branch below; every refusal shows a message
        /// and returns false without saving.
        /// </summary>
        public Boolean SaveDataBase()
        {
            // The typed ID is written into Argument.gPatient before any check, so it is updated
            // even when the save is refused.
            Argument.gPatient.ID = txtID.strText;

            // The sample patient is read-only and is refused here.
            if (Argument.gPatient.SelectedID == Argument.gPatientSample.ID)//sample
            {
                DialogBox.MessageBox(globalDefinition.PatientPanel_sample_Title, globalDefinition.PatientPanel_sample_Content, enumDialogFormat.OK);
                return false;
            }

            // The marker text in txtID, or as the selected ID, means CheckRepIDofTxtID found a
            // duplicate, so the save is blocked and the user is told which ID clashed.
            if ((Argument.gPatient.SelectedID == globalDefinition.PatientPanel_ID_Already) || (txtID.strText == globalDefinition.PatientPanel_ID_Already))
            {
                CheckThenShowRepIDMsg(false);
                return false;

            }
            // Taken only when something is selected and the selection differs from the one before;
            // otherwise the else branch only checks the fields.
            if ((this.patientSelector.strSelectedItem != "") && (this.patientSelector.intSelectedIndex != this.patientSelector.intBeforeSelectedIndex))
            {
                // Family, given and ID must be filled and must not still hold the "-" of the
                // new-patient row.
                if ((txtFamily.strText.Length == 0) || (txtGiven.strText.Length == 0) || (txtID.strText.Length == 0) || (txtFamily.strText == "-") || (txtGiven.strText == "-") || (txtID.strText == "-"))
                {
                    strMsg = globalDefinition.PatientPanel_Required;
                    DialogBox.MessageBox(globalDefinition.Main_SelectedID_Title, strMsg,
                                         enumDialogFormat.OK);
                    return false;
                }

                if (txtID.strText == globalDefinition.PatientPanel_ID_Already)
                {
                    CheckThenShowRepIDMsg(false);
                    return false;
                }
                else
                {
                    // The command is kept before ReSet, because ShowItemInfToUI inside ReSet sets
                    // it to Select and the saved value decides which ID is reselected.
                    enumMainCommand enumTemp;
                    enumTemp = Argument.genumMainCommand;
                    this.SetUIToArguments();

                    PatientManager.SaveDatabase();

                    //if ID changed then fresh comment, measure and transfer data ID
                    if (Argument.gPatient.SelectedID != Argument.gPatient.ID)
                    {
                        IDSynopsisManager.RevisePatientID(enumModifyAction.editPateintID);
                        CommentManager.RevisePatientID(enumModifyAction.editPateintID);
                        MeasureManager.RevisePatientID(enumModifyAction.editPateintID);
                        TransferManager.RevisePatientID(enumModifyAction.editPateintID);

                        // After the others are updated the new ID becomes the selected one, so a
                        // second save does not revise them again.
                        Argument.gPatient.SelectedID = Argument.gPatient.ID;
                    }

                    string strSelectedIDTemp;
                    // Read before ReSet rebuilds the list, since the rebuild changes the
                    // selector's contents.
                    strSelectedIDTemp = this.patientSelector.strSelectedIDTarget;

                    // The list is rebuilt from the database, so the selection is restored by ID,
                    // not by index: the old index names another row once the rows have moved.
                    this.patientSelector.intSelectedIndex = -1;
                    this.ReSet();
                    if ((enumTemp == enumMainCommand.Select))
                    {
                        this.patientSelector.InputIDthenSetSelectedIndex(strSelectedIDTemp);
                    }
                    else
                    {
                        this.patientSelector.InputIDthenSetSelectedIndex(Argument.gPatient.ID);
                    }
                    return true;
                }
            }
            else
            {
                if ((txtFamily.strText.Length == 0) || (txtGiven.strText.Length == 0) || (txtID.strText.Length == 0) || (txtFamily.strText == "-") || (txtGiven.strText == "-") || (txtID.strText == "-"))
                {

                    strMsg = globalDefinition.PatientPanel_Required;
                    DialogBox.MessageBox(globalDefinition.Main_SelectedID_Title, strMsg,
                                         enumDialogFormat.OK);
                    return false;
                }
                else
                {
                    // Valid fields with no changed selection end the current command without
                    // saving, and the method returns false.
                    Argument.genumMainCommand = enumMainCommand.None;
                }
            }
            return false;
        }
        /// <summary>
        /// Copies detail row intSelectedIndex into Argument.gPatient and picks the rates and values
        /// Argument.gTrafficSetting uses; the index must point at a row of the detail array.
        /// </summary>
        private void SetpatientSelectorToArguments()
        {

            int iTemp = this.patientSelector.intSelectedIndex;

            Argument.gPatient.FamilyName = this.patientSelector.strArrayItemDetail[iTemp, 0];
            Argument.gPatient.GivenName = this.patientSelector.strArrayItemDetail[iTemp, 1];
            Argument.gPatient.ID = this.patientSelector.strArrayItemDetail[iTemp, 2];
            Argument.gPatient.Address = this.patientSelector.strArrayItemDetail[iTemp, 3];
            Argument.gPatient.Phone = this.patientSelector.strArrayItemDetail[iTemp, 4];
            // Convert.ToDateTime(null) gives DateTime.MinValue, so the null birthday of the
            // new-patient row compares equal below.
            Argument.gPatient.Birthday = (Convert.ToDateTime(this.patientSelector.strArrayItemDetail[iTemp, 5]));
            // A stored 1/1/1 also equals DateTime.MinValue, so it too yields day, month and year
            // 0.
            if (Argument.gPatient.Birthday == Convert.ToDateTime(null))
            {
                Argument.gPatient.Birth_Day = 0;
                Argument.gPatient.Birth_Month = 0;
                Argument.gPatient.Birth_Year = 0;
            }
            else
            {
                Argument.gPatient.Birth_Day = Argument.gPatient.Birthday.Day;
                Argument.gPatient.Birth_Month = Argument.gPatient.Birthday.Month;
                Argument.gPatient.Birth_Year = Argument.gPatient.Birthday.Year;
            }
            Argument.gPatient.Sex = this.patientSelector.strArrayItemDetail[iTemp, 6];
            Argument.gPatient.PatientNotes = this.patientSelector.strArrayItemDetail[iTemp, 7];
            Argument.gPatient.BestValueType = Argument.ReadEnumOfBestValueType(this.patientSelector.strArrayItemDetail[iTemp, 8]);
            // An empty target text gives 0 rather than failing in Convert.ToInt32.
            if (this.patientSelector.strArrayItemDetail[iTemp, 9].Length > 0)
            {
                Argument.gPatient.BestValueTarget = Convert.ToInt32(this.patientSelector.strArrayItemDetail[iTemp, 9]);
            }
            else
            {
                Argument.gPatient.BestValueTarget = 0;
            }
            Argument.gPatient.RateH = Convert.ToInt32(this.patientSelector.strArrayItemDetail[iTemp, 10]);
            Argument.gPatient.RateL = Convert.ToInt32(this.patientSelector.strArrayItemDetail[iTemp, 11]);
            // The patient's pair is used when either value is above 0, e.g. RateH 0 and RateL 5
            // copies both, including the 0; only when both are 0 or less are the sample patient's
            // rates used.
            if (Argument.gPatient.RateH > 0 || Argument.gPatient.RateL > 0)
            {
                Argument.gTrafficSetting.RateH = Argument.gPatient.RateH;
                Argument.gTrafficSetting.RateL = Argument.gPatient.RateL;
            }
            else
            {
                Argument.gTrafficSetting.RateH = Argument.gPatientSample.RateH;
                Argument.gTrafficSetting.RateL = Argument.gPatientSample.RateL;
            }
            Argument.gPatient.ValueH = Convert.ToInt32(this.patientSelector.strArrayItemDetail[iTemp, 16]);
            Argument.gPatient.ValueL = Convert.ToInt32(this.patientSelector.strArrayItemDetail[iTemp, 17]);
            // Same rule for ValueH and ValueL: the patient's pair if either is positive, else the
            // sample's.
            if ((Argument.gPatient.ValueH > 0) || (Argument.gPatient.ValueL > 0))
            {
                Argument.gTrafficSetting.ValueH = Argument.gPatient.ValueH;
                Argument.gTrafficSetting.ValueL = Argument.gPatient.ValueL;
            }
            else
            {
                Argument.gTrafficSetting.ValueH = Argument.gPatientSample.ValueH;
                Argument.gTrafficSetting.ValueL = Argument.gPatientSample.ValueL;
            }
        }

        /// <summary>
        /// Shows Argument.gPatient in the boxes; the day, month and year boxes are not written
        /// here, and the age is computed from whatever they already hold.
        /// </summary>
        private void SetArgumentsToUI()
        {

            txtFamily.strText = Argument.gPatient.FamilyName;
            txtGiven.strText = Argument.gPatient.GivenName;
            txtID.strText = Argument.gPatient.ID;
            txtAddress.strText = Argument.gPatient.Address;
            txtPhone.strText = Argument.gPatient.Phone;

            this.SetTxtAge(enumYearAgeSetting.age);

            txtSex.strText = BirdString.SexTransfer(Argument.gPatient.Sex);
            srltxtNotes.strText = Argument.gPatient.PatientNotes;
        }

        /// <summary>
        /// Copies the boxes into Argument.gPatient before PatientManager.SaveDatabase stores it.
        /// </summary>
        private void SetUIToArguments()
        {

            Argument.gPatient.FamilyName = txtFamily.strText;
            Argument.gPatient.GivenName = txtGiven.strText;
            Argument.gPatient.ID = txtID.strText;
            Argument.gPatient.Address = txtAddress.strText;
            Argument.gPatient.Phone = txtPhone.strText;

            // Birth_Day, Birth_Month and Birth_Year get -1 for any part not entered, as
            // ReadTyymmddage reports it.
            this.ReadTyymmddage();
            Argument.gPatient.Birth_Day = tdd;
            Argument.gPatient.Birth_Month = tmm;
            Argument.gPatient.Birth_Year = tyy;
            DateTime dtTemp = new DateTime(1, 1, 1);
            // A missing part stores 1/1/1 as the birthday, which ShowItemInfToUI shows as empty
            // date boxes.
            if ((tdd == -1) || (tmm == -1) || (tyy == -1))
            {
                Argument.gPatient.Birthday = dtTemp;
            }
            else
            {
                // All three parts are set here; an impossible combination such as 31 with month 4
                // would throw ArgumentOutOfRangeException, which the Leave handlers on the date
                // boxes clear beforehand.
                dtTemp = new DateTime(tyy, tmm, tdd);
                Argument.gPatient.Birthday = dtTemp;
            }
            // The box's display text is stored as Sex, while SetpatientSelectorToArguments stores
            // column 6, the code.
            Argument.gPatient.Sex = txtSex.strText;
            Argument.gPatient.PatientNotes = srltxtNotes.strText;
        }

        /// <summary>
        /// In age mode the age box is filled from the date boxes; in year mode the year box is
        /// filled from the age, month and day.
        /// </summary>
        private void SetTxtAge(enumYearAgeSetting YearAgeSetting)
        {

            this.ReadTyymmddage();

            // All three reading 0 means the boxes hold "0", and nothing is computed; empty boxes
            // read -1 and go on.
            if (((tdd == 0) && (tmm == 0) && (tyy == 0)))
            {
                return;
            }
            if (YearAgeSetting == enumYearAgeSetting.age)
            {
                // Years outside 1900 to the current year are not used for an age. A stored year
                // shows "??" and is kept in Tag, so txtYear_Enter can put it back; an empty year
                // box, as a new patient's, stays empty.
                if (tyy > DateTime.Now.Year || tyy < 1900)
                {
                    txtYear.strText = (tyy == -1) ? "" : "??";
                    txtYear.Tag = Convert.ToString(tyy);
                    return;
                }
                // Day and month are clamped to a real date first, then reread so tdd and tmm hold
                // the clamped values.
                this.CheckSetDayMonth();
                this.ReadTyymmddage();
                DateTime dtBirth = new DateTime(1, 1, 1);
                // The date is built only from the parts present, falling back to the first of the
                // month or of the year; without a year nothing is computed.
                if ((tdd > 0) && (tmm > 0) && (tyy > 0))
                {
                    dtBirth = new DateTime(tyy, tmm, tdd);
                }
                else if (tmm > 0 && tyy > 0)
                {
                    dtBirth = new DateTime(tyy, tmm, 1);
                }
                else if (tyy > 0)
                {
                    dtBirth = new DateTime(tyy, 1, 1);
                }
                else return;

                // Born day 15, month 6, year 1980 with the clock at day 10, month 6, year 2020:
                // tage starts at 40, the month matches and 15 > 10, so the age becomes 39.
                tage = DateTime.Now.Year - tyy;
                if (tmm == DateTime.Now.Month)
                {
                    if (tdd > DateTime.Now.Day)
                    {
                        // An age of 0 with the birthday later in the year means a birth date after
                        // today: the year box is cleared, the error shown, the year kept in Tag,
                        // and tage becomes -1 so no age is written.
                        if (tage == 0)
                        {
                            txtYear.strText = "";
                            strMsg = globalDefinition.PatientPanel_Birthday_Error;
                            DialogBox.MessageBox(globalDefinition.Main_SelectedID_Title, strMsg,
                                                 enumDialogFormat.OK);
                            txtYear.Tag = Convert.ToString(tyy);
                            tage -= 1;
                        }
                        else tage -= 1;
                    }
                }
                // A birth month after the current month means the birthday has not come yet this
                // year, so one year comes off.
                if (tmm > DateTime.Now.Month)
                {
                    if (tage == 0)
                    {
                        txtYear.strText = "";
                        strMsg = globalDefinition.PatientPanel_Birthday_Error;
                        DialogBox.MessageBox(globalDefinition.Main_SelectedID_Title, strMsg,
                                             enumDialogFormat.OK);
                        txtYear.Tag = Convert.ToString(tyy);
                        tage -= 1;
                    }
                    else tage -= 1;
                }

                // A negative age, from a future birth date, leaves the age box as it was.
                if (tage >= 0)
                    txtAge.strText = tage.ToString();
            }
            // Year mode: the year box is derived from the age, the reverse of the branch above.
            if ((YearAgeSetting == enumYearAgeSetting.year))
            {
                if (tyy == 0) txtYear.strText = Convert.ToString(1);
                this.CheckSetDayMonth();
                this.ReadTyymmddage();
                DateTime dtBirth = new DateTime(1, 1, 1);
                // The year the age gives; an impossible date throws, and txtAge_Leave refuses it.
                if ((tdd > 0) && (tmm > 0) && (tage > 0))
                {
                    // Age 40, day 15, month 6 with the clock at day 10, month 6, year 2020 gives
                    // 1980 here, and the adjustment below makes it 1979, as the birthday is still
                    // to come.
                    dtBirth = new DateTime(DateTime.Now.Year - tage, tmm, tdd);
                }
                else if (tmm > 0 && tage > 0)
                {
                    dtBirth = new DateTime(DateTime.Now.Year - tage, tmm, 1);
                }
                else
                {
                    // Without a month the year is just the clock year minus the age, e.g. 40 gives
                    // 1980 in 2020; an age of 0 leaves the year box alone.
                    if (tage > 0)
                    {
                        int intTemp = DateTime.Now.Year - tage;
                        txtYear.strText = Convert.ToString(intTemp);
                    }
                    return;
                }
                tyy = DateTime.Now.Year - tage;
                if (tmm == DateTime.Now.Month)
                {
                    if (tdd > DateTime.Now.Day)
                    {
                        tyy -= 1;
                    }
                }
                if (tmm > DateTime.Now.Month)
                {
                    tyy -= 1;
                }
                txtYear.strText = Convert.ToString(tyy);
            }
        }

        /// <summary>
        /// Stops at once while the year box holds "??", so tdd, tmm, tyy and tage keep their
        /// previous values. Day, month or year boxes that are empty or hold no number read as -1,
        /// and such an age box reads as 0. Callers test for -1 to mean "not entered".
        /// </summary>
        private void ReadTyymmddage()
        {
            if (this.txtYear.strText == "??") return;

            if (!int.TryParse(txtDay.strText, out tdd))
            {
                tdd = -1;
            }
            if (!int.TryParse(txtMonth.strText, out tmm))
            {
                tmm = -1;
            }
            if (!int.TryParse(txtYear.strText, out tyy))
            {
                tyy = -1;
            }
            if (!int.TryParse(txtAge.strText, out tage))
            {
                tage = 0;
            }
        }

        /// <summary>
        /// Enabling leaves the texts as they are; disabling also empties every box, so a disabled
        /// panel shows no patient. txtLast and the labels are not touched.
        /// </summary>
        public void UIEnabledSetting(bool bol)
        {
            if (bol)
            {
                this.txtFamily.Enabled = true;
                this.txtGiven.Enabled = true;
                this.txtID.Enabled = true;
                this.txtAddress.Enabled = true;
                this.txtPhone.Enabled = true;
                this.txtDay.Enabled = true;
                this.txtMonth.Enabled = true;
                this.txtYear.Enabled = true;
                this.txtAge.Enabled = true;
                this.txtSex.Enabled = true;
                this.srltxtNotes.Enabled = true;
            }
            else
            {
                this.txtFamily.Enabled = false;
                this.txtGiven.Enabled = false;
                this.txtID.Enabled = false;
                this.txtAddress.Enabled = false;
                this.txtPhone.Enabled = false;
                this.txtDay.Enabled = false;
                this.txtMonth.Enabled = false;
                this.txtYear.Enabled = false;
                this.txtAge.Enabled = false;
                this.txtSex.Enabled = false;
                this.srltxtNotes.Enabled = false;
                txtFamily.strText = "";
                txtGiven.strText = "";
                txtID.strText = "";
                txtAddress.strText = "";
                txtPhone.strText = "";
                txtDay.strText = "";
                txtMonth.strText = "";
                txtYear.strText = "";
                txtAge.strText = "";
                txtSex.strText = "";
                srltxtNotes.strText = "";

            }
        }
        /// <summary>
        /// Compares the boxes with the detail row of the previous selection
        /// (intBeforeSelectedIndex); an index outside the list or the sample patient's row counts
        /// as not edited.
        /// </summary>
        public Boolean UIHadEdited()
        {
            int intTemp = this.patientSelector.intBeforeSelectedIndex;
            if ((intTemp < this.patientSelector.intItems) && (intTemp >= 0))
            {
                if (this.patientSelector.strArrayItemDetail[intTemp, 2] == Argument.gPatientSample.ID)
                {
                    return false;
                }
                // Text is compared exactly, so a day box with "05" against a stored "5" counts as
                // an edit; date parts count only when all three boxes are non-empty, so clearing a
                // date part alone does not.
                if ((txtFamily.strText != (this.patientSelector.strArrayItemDetail[intTemp, 0])) ||
                    (txtGiven.strText != (this.patientSelector.strArrayItemDetail[intTemp, 1])) ||
                    (txtID.strText != (this.patientSelector.strArrayItemDetail[intTemp, 2])) ||
                    (txtAddress.strText != (this.patientSelector.strArrayItemDetail[intTemp, 3])) ||
                    (txtPhone.strText != (this.patientSelector.strArrayItemDetail[intTemp, 4])) ||
                    (txtSex.strText != (this.patientSelector.strArrayItemDetail[intTemp, 15])) ||
                    (srltxtNotes.strText != (this.patientSelector.strArrayItemDetail[intTemp, 7])) ||
                    (((txtDay.strText != (this.patientSelector.strArrayItemDetail[intTemp, 12])) ||
                        (txtMonth.strText != (this.patientSelector.strArrayItemDetail[intTemp, 13])) ||
                        (txtYear.strText != (this.patientSelector.strArrayItemDetail[intTemp, 14])))
                        && (txtDay.strText != "") && (txtMonth.strText != "") && (txtYear.strText != "")))
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Same comparison as UIHadEdited, but against the current selection (intSelectedIndex),
        /// for use when leaving the panel or starting a search.
        /// </summary>
        private Boolean UIHadEditedWhenExit()
        {
            int intTemp = this.patientSelector.intSelectedIndex;
            if ((intTemp < this.patientSelector.intItems) && (intTemp >= 0))
            {
                if (this.patientSelector.strArrayItemDetail[intTemp, 2] == Argument.gPatientSample.ID)
                {
                    return false;
                }
                if ((txtFamily.strText != (this.patientSelector.strArrayItemDetail[intTemp, 0])) ||
                    (txtGiven.strText != (this.patientSelector.strArrayItemDetail[intTemp, 1])) ||
                    (txtID.strText != (this.patientSelector.strArrayItemDetail[intTemp, 2])) ||
                    (txtAddress.strText != (this.patientSelector.strArrayItemDetail[intTemp, 3])) ||
                    (txtPhone.strText != (this.patientSelector.strArrayItemDetail[intTemp, 4])) ||
                    (txtSex.strText != (this.patientSelector.strArrayItemDetail[intTemp, 15])) ||
                    (srltxtNotes.strText != (this.patientSelector.strArrayItemDetail[intTemp, 7])) ||
                    (((txtDay.strText != (this.patientSelector.strArrayItemDetail[intTemp, 12])) ||
                        (txtMonth.strText != (this.patientSelector.strArrayItemDetail[intTemp, 13])) ||
                        (txtYear.strText != (this.patientSelector.strArrayItemDetail[intTemp, 14])))
                        && (txtDay.strText != "") && (txtMonth.strText != "") && (txtYear.strText != "")))
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Checks txtID against the IDs in the list and, on a duplicate, replaces the text with the
        /// marker that the save and selection checks test for.
        /// </summary>
        private void CheckRepIDofTxtID(Boolean bolTriggerInPatientSelector)
        {
            // The marker itself is never remembered, so the message keeps quoting the ID the user
            // typed.
            if (txtID.strText != globalDefinition.PatientPanel_ID_Already)
            {
                mstrTxtID2 = txtID.strText;
            }

            mbolRepID = false;
            int intRepCount = 0;
            // From the selector, an ID equal to the row being left is that patient's own ID and is
            // not a duplicate.
            if (bolTriggerInPatientSelector == true && this.patientSelector.intBeforeSelectedIndex != -1 && txtID.strText == this.patientSelector.strArrayItemDetail[this.patientSelector.intBeforeSelectedIndex, 2])
            {
                mbolRepID = false;
                return;
            }

            // The comparison ignores case, e.g. "ab12" matches a stored "AB12"; when the ID equals
            // the selected row's own ID no search is made. intSelectedIndex must point at a row
            // here.
            if (txtID.strText != this.patientSelector.strArrayItemDetail[this.patientSelector.intSelectedIndex, 2])
            {
                for (int i = 0; i < this.patientSelector.strArrayItem.Length; i++)
                {
                    if (txtID.strText.ToUpper() == this.patientSelector.strArrayItemDetail[i, 2].ToUpper())
                    {
                        intRepCount += 1;
                    }
                }
            }
            if (intRepCount >= 1)
            {
                mbolRepID = true;
            }
            // From the selector, an ID equal to the newly selected row's ID belongs to another
            // patient, so it is a duplicate.
            if (bolTriggerInPatientSelector == true && this.patientSelector.intSelectedIndex != -1 && txtID.strText == this.patientSelector.strArrayItemDetail[this.patientSelector.intSelectedIndex, 2])
            {
                mbolRepID = true;
            }

            // The "-" of the new-patient row is never replaced by the marker.
            if (mbolRepID && txtID.strText != "-")
            {
                txtID.strText = globalDefinition.PatientPanel_ID_Already;
            }
        }
        /// <summary>
        /// Shows the duplicate-ID message with the remembered ID; from the selector it also puts
        /// the selection back on the row that was being edited.
        /// </summary>
        private void CheckThenShowRepIDMsg(Boolean bolTriggerInPatientSelector)
        {
            strMsg = globalDefinition.PatientPanel_Same_ID_1 + mstrTxtID2 + globalDefinition.PatientPanel_Same_ID_2;

            DialogBox.MessageBox(globalDefinition.Main_SelectedID_Title, strMsg,
                                 enumDialogFormat.OK);

            if (bolTriggerInPatientSelector)
            {
                this.patientSelector.intSelectedIndex = this.patientSelector.intBeforeSelectedIndex;
            }
        }

        /// <summary>
        /// Clamps the month and day boxes to a real date, only when day, month and year are all
        /// positive.
        /// </summary>
        private void CheckSetDayMonth()
        {
            this.ReadTyymmddage();
            if (tdd > 0 && tmm > 0 && tyy > 0)
            {
                // A month above 12 becomes 12 and is written back below; e.g. "13" becomes "12".
                if (tmm > 12) tmm = 12;
                new DateTime(tyy, tmm, 1);
                // Days in the month: 30 with month 2 in 2024 becomes 29, 31 with month 2 in 2023
                // becomes 28, 31 with month 4 becomes 30.
                int intDaysInMonth = 28;
                if (DateTime.IsLeapYear(tyy) && tmm == 2)
                {
                    intDaysInMonth = 29;
                }
                else if (tmm == 2)
                {
                    intDaysInMonth = 28;
                }
                if (tmm == 1 || tmm == 3 || tmm == 5 || tmm == 7 || tmm == 8 || tmm == 10 || tmm == 12)
                {
                    intDaysInMonth = 31;
                }
                if (tmm == 4 || tmm == 6 || tmm == 9 || tmm == 11)
                {
                    intDaysInMonth = 30;
                }
                // The month is written back even when unchanged, which also rewrites a typed "05"
                // as "5".
                txtMonth.strText = tmm.ToString();
                if (tdd > intDaysInMonth) txtDay.strText = intDaysInMonth.ToString();
            }
        }

        /// <summary>
        /// Splits the space right of patientSelector into four equal width units and ten height
        /// units; panels take one width unit, text boxes three.
        /// </summary>
        private void ControlsLocation()
        {
            this.patientSelector.Height = this.Height;
            // With the designer width 747 and selector width 186, (747 - 186 - 50 - 4) / 4 is
            // 126.75 before BirdMath.RoundUp.
            mintUnitRateWidth = BirdMath.RoundUp((this.Width - this.patientSelector.Width - mintGapC - mintGapS) / 4d);
            // 20 pixels are kept at both top and bottom; with height 300 that is (300 - 40) / 10 =
            // 26.
            mintUnitRateHeight = BirdMath.RoundUp((this.Height - 20 - 20) / 10d);

            pnlA.Width = mintUnitRateWidth;
            pnlB.Width = mintUnitRateWidth;
            pnlC.Width = mintUnitRateWidth;

            pnlA.Left = this.patientSelector.Right + mintGapC;
            pnlB.Left = pnlA.Left;
            pnlC.Left = pnlA.Left;

            lblA1.Left = pnlA.Left + 10;
            lblA2.Left = lblA1.Left;
            lblA3.Left = lblA1.Left;

            lblB1.Left = lblA1.Left;
            lblB2.Left = lblA1.Left;
            lblB3.Left = lblA1.Left;
            lblB4.Left = lblA1.Left;

            txtFamily.Width = mintUnitRateWidth * 3;
            txtGiven.Width = mintUnitRateWidth * 3;
            txtID.Width = mintUnitRateWidth * 3;
            txtAddress.Width = mintUnitRateWidth * 3;
            txtPhone.Width = mintUnitRateWidth * 3;
            this.srltxtNotes.Width = mintUnitRateWidth * 3;

            // The date row holds three boxes and two gaps within the three-unit width, e.g. (381 -
            // 8) / 3 is 124.33 before rounding; the month box takes what is left, so the row ends
            // level with the wider boxes.
            txtDay.Width = BirdMath.RoundUp((txtFamily.Width - 2 * mintGapS) / 3d);
            txtLast.Width = txtDay.Width;
            txtMonth.Width = txtFamily.Width - txtDay.Width * 2 - 2 * mintGapS;
            txtSex.Width = txtMonth.Width;
            txtYear.Width = txtDay.Width;
            txtAge.Width = txtDay.Width;

            txtFamily.Left = this.pnlA.Right + mintGapS;
            txtGiven.Left = txtFamily.Left;
            txtID.Left = txtFamily.Left;
            txtAddress.Left = txtFamily.Left;
            txtPhone.Left = txtFamily.Left;
            this.srltxtNotes.Left = txtFamily.Left;

            txtDay.Left = txtFamily.Left;
            txtLast.Left = txtDay.Left;
            txtMonth.Left = txtDay.Right + mintGapS;
            txtSex.Left = txtMonth.Left;
            txtYear.Left = txtMonth.Right + mintGapS;
            txtAge.Left = txtYear.Left;

            // pnlA covers three rows plus their two 4-pixel gaps (3 units + 8); pnlB covers four
            // rows plus three gaps (4 units + 12).
            pnlA.Height = (mintUnitRateHeight * 3) + 8;
            pnlB.Height = (mintUnitRateHeight * 4) + 12;

            pnlA.Top = 0;
            pnlB.Top = pnlA.Bottom + mintGapB;


            txtFamily.Height = mintUnitRateHeight;
            txtGiven.Height = mintUnitRateHeight;
            txtID.Height = mintUnitRateHeight;
            txtAddress.Height = mintUnitRateHeight;
            txtPhone.Height = mintUnitRateHeight;
            txtDay.Height = mintUnitRateHeight;
            txtMonth.Height = mintUnitRateHeight;
            txtYear.Height = mintUnitRateHeight;
            txtLast.Height = mintUnitRateHeight;
            txtSex.Height = mintUnitRateHeight;
            txtAge.Height = mintUnitRateHeight;

            txtFamily.Top = 0;
            txtGiven.Top = txtFamily.Bottom + 4;
            txtID.Top = txtGiven.Bottom + 4;
            txtAddress.Top = pnlB.Top;
            txtPhone.Top = txtAddress.Bottom + 4;

            txtDay.Top = txtPhone.Bottom + 4;
            txtMonth.Top = txtDay.Top;
            txtYear.Top = txtDay.Top;
            txtLast.Top = txtDay.Bottom + 4;
            txtSex.Top = txtLast.Top;
            txtAge.Top = txtLast.Top;

            // Each label is moved down by the box's intStringTop so its text lines up with the
            // text inside the box.
            lblA1.Top = txtFamily.Top + txtFamily.intStringTop;
            lblA2.Top = txtGiven.Top + txtGiven.intStringTop;
            lblA3.Top = txtID.Top + txtID.intStringTop;
            lblB1.Top = txtAddress.Top + txtAddress.intStringTop;
            lblB2.Top = txtPhone.Top + txtPhone.intStringTop;
            lblB3.Top = txtDay.Top + txtDay.intStringTop;
            lblB4.Top = txtLast.Top + txtLast.intStringTop;

            // The notes box takes all height below txtLast less mintGapB and sits against the
            // bottom edge; pnlC is placed level with its top.
            this.srltxtNotes.Height = this.Height - txtLast.Bottom - mintGapB;
            this.srltxtNotes.Top = this.Height - this.srltxtNotes.Height;
            pnlC.Height = txtFamily.Height;
            pnlC.Top = srltxtNotes.Top;

        }

        /// <summary>
        /// Reloads the list from the database and shows the current selection, if the selector
        /// still reports one.
        /// </summary>
        public void ReSet()
        {
            this.ImportToPatientSelectorArray();
            ShowItemInfToUI();
        }

        /// <summary>
        /// Runs when the user picks another row; refuses the move while the row being left has
        /// missing fields or a duplicate ID, and offers to save edits before showing the new row.
        /// </summary>
        private void CheckCkickItem()
        {
            string strTemp = "";

            if ((this.patientSelector.strSelectedItem != "") && (this.patientSelector.intSelectedIndex != this.patientSelector.intBeforeSelectedIndex))
            {
                if ((this.patientSelector.intBeforeSelectedIndex != -1))
                {
                    // The ID of the row being left; leaving the sample patient skips every check.
                    strTemp = this.patientSelector.strArrayItemDetail[this.patientSelector.intBeforeSelectedIndex, 2];
                }
                //usefull --the first item is not necessary show message
                if (strTemp != Argument.gPatientSample.ID)
                {
                    if ((Argument.genumMainCommand != enumMainCommand.None) || (Argument.genumMainCommand == enumMainCommand.Search))
                    {
                        // The marker is tested both as the literal text and as the
                        // globalDefinition value.
                        if ((txtFamily.strText.Length == 0) || (txtGiven.strText.Length == 0) || (txtID.strText.Length == 0) || (txtFamily.strText == "-") || (txtGiven.strText == "-") || (txtID.strText == "-")
                           || txtID.strText == "this ID already exists!")
                        {
                            if (txtID.strText == globalDefinition.PatientPanel_ID_Already)
                            {
                                CheckThenShowRepIDMsg(true);
                                return;
                            }
                            else
                            {
                                strMsg = globalDefinition.PatientPanel_Need_fill;
                                DialogBox.MessageBox(globalDefinition.Main_SelectedID_Title, strMsg,
                                                     enumDialogFormat.OK);

                                // Refusing the move puts the selection back on the row being left
                                // and clears the remembered previous index.
                                this.patientSelector.intSelectedIndex = this.patientSelector.intBeforeSelectedIndex;
                                this.patientSelector.intBeforeSelectedIndex = -1;

                                return;
                            }
                        }
                    }
                    // Called with true so the IDs of both the row being left and the new row are
                    // taken into account.
                    this.CheckRepIDofTxtID(true);
                    if (txtID.strText == globalDefinition.PatientPanel_ID_Already)

                    {
                        CheckThenShowRepIDMsg(true);
                        return;
                    }
                    if (this.UIHadEdited())
                    {
                        this.TreatChanges();
                    }
                }
                ShowItemInfToUI();

            }
        }

        //before added
        private void CheckBeforeSearchItem()
        {

            if ((this.patientSelector.strSelectedItem != ""))
            {
                if (this.patientSelector.strSelectedItem != Argument.gPatientSample.ID)
                {
                    if (Argument.genumMainCommand != enumMainCommand.None || Argument.genumMainCommand == enumMainCommand.Search)
                    {
                        if ((txtFamily.strText.Length == 0) || (txtGiven.strText.Length == 0) || (txtID.strText.Length == 0) || (txtFamily.strText == "-")
                            || (txtGiven.strText == "-") || (txtID.strText == "-"))
                        {
                            strMsg = globalDefinition.PatientPanel_Required;
                            DialogBox.MessageBox(globalDefinition.Main_SelectedID_Title, strMsg,
                                                 enumDialogFormat.OK);
                            return;
                        }
                    }
                    this.CheckRepIDofTxtID(false);
                    if (txtID.strText == globalDefinition.PatientPanel_ID_Already)
                    {
                        CheckThenShowRepIDMsg(false);
                        return;
                    }
                    // In Search mode TreatChanges is asked every time; otherwise only when
                    // UIHadEditedWhenExit finds an edit.
                    if (Argument.genumMainCommand == enumMainCommand.Search || this.UIHadEditedWhenExit())
                    {
                        this.TreatChanges();
                    }
                }
                ShowItemInfToUI();
            }
        }

        /// <summary>
        /// Loads the selected row into Argument.gPatient and the boxes, sets the command to Select,
        /// and raises geventSelectedItem; does nothing when nothing is selected.
        /// </summary>
        private void ShowItemInfToUI()
        {
            if (this.patientSelector.intSelectedIndex < 0)
            {
                return;
            }

            string strTemp = "";
            string strSexText = "";
            int intTemp = this.patientSelector.intSelectedIndex;

            Argument.genumMainCommand = enumMainCommand.Select;
            // SelectedID keeps the ID the row had when selected; SaveDataBase compares it with the
            // edited ID to find an ID change.
            Argument.gPatient.SelectedID = this.patientSelector.strArrayItemDetail[intTemp, 2];
            this.UIEnabledSetting(true);
            this.SetpatientSelectorToArguments();

            txtFamily.strText = Argument.gPatient.FamilyName;
            txtGiven.strText = Argument.gPatient.GivenName;
            txtID.strText = Argument.gPatient.ID;
            txtAddress.strText = Argument.gPatient.Address;
            txtPhone.strText = Argument.gPatient.Phone;

            TransferManager.ReSetTransferManager();
            if (TransferManager.arryTransfers.Count > 0)
            {
                TransferManager.ReSetTransferManager();
                // The transfer list is reset for the current patient and its last entry gives the
                // last transfer date; an empty list shows the "none" text.
                Argument.gTransfer = (TransferInf)TransferManager.arryTransfers[TransferManager.arryTransfers.Count - 1];
                txtLast.strLabel = BirdDateTime.DateTimeFormat(Argument.gTransfer.DayTransfer,
                                                           Argument.gSettingsSetting.DateFormat);

            }
            else
            {
                txtLast.strLabel = globalDefinition.PatientPanel_None;
            }
            strTemp = this.patientSelector.strArrayItemDetail[intTemp, 5];
            if (strTemp != null && strTemp.Length > 0)
            {
                DateTime dtBirth = Convert.ToDateTime(strTemp);
                // 1/1/1 is how SetUIToArguments stores a birthday with a missing part, so it shows
                // as empty date and age boxes.
                if (dtBirth == new DateTime(1, 1, 1))
                {
                    txtDay.strText = "";
                    txtMonth.strText = "";
                    txtYear.strText = "";
                    txtAge.strText = "";
                }
                else
                {
                    txtDay.strText = dtBirth.Day.ToString();
                    txtMonth.strText = dtBirth.Month.ToString();
                    txtYear.strText = dtBirth.Year.ToString();
                    // The date boxes are filled first because SetTxtAge reads them to compute the
                    // age.
                    this.SetTxtAge(enumYearAgeSetting.age);
                }


            }
            else
            {
                txtDay.strText = "";
                txtMonth.strText = "";
                txtYear.strText = "";
                txtAge.strText = "";
            }
            strTemp = this.patientSelector.strArrayItemDetail[intTemp, 6];
            switch (strTemp)
            {
                case "0":
                    strSexText = globalDefinition.SelectBox_Female;
                    break;
                case "1":
                    strSexText = globalDefinition.SelectBox_Male;
                    break;
                case "2":
                    strSexText = globalDefinition.SelectBox_Diversity;
                    break;
                default:
                    strSexText = "";
                    break;
            }
            txtSex.strText = strSexText;
            srltxtNotes.strText = this.patientSelector.strArrayItemDetail[intTemp, 7];

            Argument.gPatient.BestValueType = Argument.ReadEnumOfBestValueType(this.patientSelector.strArrayItemDetail[intTemp, 8]);

            // BestValue is zeroed before Argument.SetBestValue runs for the patient just loaded.
            Argument.gTrafficSetting.BestValue = 0;
            Argument.SetBestValue();

            if (geventSelectedItem != null)
            {
                geventSelectedItem(this, new EventArgs());
            }
        }

        /// <summary>
        /// Lets the owner select a patient by ID, as SaveDataBase does after rebuilding the list.
        /// </summary>
        public void InputIDthenSetSelectedIndex(string strID)
        {
            this.patientSelector.InputIDthenSetSelectedIndex(strID);

        }

        /// <summary>
        /// Asks whether to save edits. Yes saves and, once saved, resets the mode. No rebuilds the
        /// list from the database, which drops unsaved text and any new-patient row at index 0.
        /// Both raise ResetButtonState, unless the save was refused.
        /// </summary>
        private void TreatChanges()
        {
            // The answer decides between saving the edits and dropping them by reloading the list.
            strMsg = globalDefinition.PatientPanel_TreatChange;
            DialogResult dr;
            dr = DialogBox.MessageBox(globalDefinition.Main_SelectedID_Title, strMsg,
                                      enumDialogFormat.YesNo);

            if (dr == DialogResult.Yes)
            {

                // A refused save keeps the mode, so the edit can still be completed and saved.
                if (this.SaveDataBase())
                {
                    Argument.genumMainCommand = enumMainCommand.None;
                    if (ResetButtonState != null)
                    {
                        ResetButtonState(this, new EventArgs());
                    }
                }
            }
            else//no
            {
                // Same rebuild as ImportToPatientSelectorArray, without a placeholder row, so the
                // detail array again matches the database.
                DataBase.DataManager.CreateTablePatient();
                DataTable dtTemp;
                dtTemp = DataBase.gDS.Tables["Patient"];


                //Sort By FamilyName

                string strSortField = "FamilyName ASC";
                DataRow[] dr1 = dtTemp.Select("", strSortField);
                int i = dr1.GetLength(0);

                string[] strTempItems = new string[i];
                string[,] strItemsDetail = new string[i, 20];

                DateTime dtBirth = new DateTime(1, 1, 1);
                string strSexText;

                int j = 0;
                for (int k = 0; k < i; k++)
                {
                    j = k;
                    strTempItems[k] = dr1[j]["FamilyName"] + ", " + dr1[j]["GivenNames"];
                    strItemsDetail[k, 0] = dr1[j]["FamilyName"].ToString();
                    strItemsDetail[k, 1] = dr1[j]["GivenNames"].ToString();
                    strItemsDetail[k, 2] = dr1[j]["ID"].ToString();
                    strItemsDetail[k, 3] = dr1[j]["Address"].ToString();
                    strItemsDetail[k, 4] = dr1[j]["PhoneEmail"].ToString();
                    strItemsDetail[k, 5] = dr1[j]["Birthday"].ToString();
                    strItemsDetail[k, 6] = dr1[j]["Sex"].ToString();
                    strItemsDetail[k, 7] = dr1[j]["PatientNotes"].ToString();
                    strItemsDetail[k, 8] = dr1[j]["BestValueType"].ToString();
                    strItemsDetail[k, 9] = dr1[j]["BestValueTarget"].ToString();
                    strItemsDetail[k, 10] = dr1[j]["RateH"].ToString();
                    strItemsDetail[k, 11] = dr1[j]["RateL"].ToString();
                    //*******************
                    //Separate Birth
                    //*******************
                    dtBirth = Convert.ToDateTime(dr1[j]["Birthday"].ToString());
                    strItemsDetail[k, 12] = dtBirth.Day.ToString();
                    strItemsDetail[k, 13] = dtBirth.Month.ToString();
                    strItemsDetail[k, 14] = dtBirth.Year.ToString();
                    strItemsDetail[k, 16] = dr1[j]["ValueH"].ToString();
                    strItemsDetail[k, 17] = dr1[j]["ValueL"].ToString();
                    strSexText = dr1[j]["Sex"].ToString();
                    switch (strSexText)
                    {
                        case "0":
                            strSexText = globalDefinition.SelectBox_Female;
                            break;
                        case "1":
                            strSexText = globalDefinition.SelectBox_Male;
                            break;
                        case "2":
                            strSexText = globalDefinition.SelectBox_Diversity;
                            break;
                        default:
                            strSexText = "";
                            break;
                    }
                    strItemsDetail[k, 15] = strSexText;
                }
                //**************

                this.patientSelector.strArrayItem = strTempItems;
                this.patientSelector.strArrayItemDetail = strItemsDetail;

                for (int k = 0; k < i; k++)
                {
                    this.patientSelector.strArrayItem[k] = strTempItems[k];
                    this.patientSelector.strArrayItemDetail[k, 0] = strItemsDetail[k, 0];
                    this.patientSelector.strArrayItemDetail[k, 1] = strItemsDetail[k, 1];
                    this.patientSelector.strArrayItemDetail[k, 2] = strItemsDetail[k, 2];
                    this.patientSelector.strArrayItemDetail[k, 3] = strItemsDetail[k, 3];
                    this.patientSelector.strArrayItemDetail[k, 4] = strItemsDetail[k, 4];
                    this.patientSelector.strArrayItemDetail[k, 5] = strItemsDetail[k, 5];
                    this.patientSelector.strArrayItemDetail[k, 6] = strItemsDetail[k, 6];
                    this.patientSelector.strArrayItemDetail[k, 7] = strItemsDetail[k, 7];
                    this.patientSelector.strArrayItemDetail[k, 8] = strItemsDetail[k, 8];
                    this.patientSelector.strArrayItemDetail[k, 9] = strItemsDetail[k, 9];
                    this.patientSelector.strArrayItemDetail[k, 10] = strItemsDetail[k, 10];
                    this.patientSelector.strArrayItemDetail[k, 11] = strItemsDetail[k, 11];
                    this.patientSelector.strArrayItemDetail[k, 12] = strItemsDetail[k, 12];
                    this.patientSelector.strArrayItemDetail[k, 13] = strItemsDetail[k, 13];
                    this.patientSelector.strArrayItemDetail[k, 14] = strItemsDetail[k, 14];
                    this.patientSelector.strArrayItemDetail[k, 15] = strItemsDetail[k, 15];
                    this.patientSelector.strArrayItemDetail[k, 16] = strItemsDetail[k, 16];
                    this.patientSelector.strArrayItemDetail[k, 17] = strItemsDetail[k, 17];
                }
                // In Search mode the previous index is cleared, the selected index is lowered by
                // one, and the command returns to None.
                if (Argument.genumMainCommand == enumMainCommand.Search)
                {
                    this.patientSelector.intBeforeSelectedIndex = -1;
                    this.patientSelector.intSelectedIndex = this.patientSelector.intSelectedIndex - 1;
                    Argument.genumMainCommand = enumMainCommand.None;
                }
                if (ResetButtonState != null)
                {
                    ResetButtonState(this, new EventArgs());
                }
            }
        }
        #endregion Method

        /// <summary>
        /// Lets the owner offer the save dialog before leaving the panel, when the selected row's
        /// boxes differ from the stored row.
        /// </summary>
        public void CheckEditWhenExit()
        {
            if (this.UIHadEditedWhenExit())
            {
                TreatChanges();
            }
        }
    }
}
