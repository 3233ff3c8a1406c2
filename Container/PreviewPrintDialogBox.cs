/*
 * Builds a print preview of one of five patient reports (the PEF graph, the FEV1 graph, comments,
 * ranking or profile) and sends it to the printer. The report is named by txtType.strLabel. Load
 * and the select box set it, SetRadioState picks the matching Argument.gPrint settings, and
 * Preview makes a new PrintDocument, counts its pages through DefinePrintType and hands it to the
 * PrintPreviewControl. Each page runs pd_PrintPage, which dispatches on the label to the chart,
 * comment, ranking or profile drawing and then draws the shared frame, header and footer with
 * PrintFix. Layout is written in design units and scaled by mfltPaperRate, mfltPaperRate2, rx and
 * ry. The paging counters that PrintComment and PrintRanking advance are shared fields, which
 * DefinePrintType resets before every preview and print.
 */
namespace vallerix.AA3_0.Container
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    using vallerix.AA3_0;
    using vallerix.AA3_0.Component.Common;
    using vallerix.AA3_0.Control;
    using vallerix.AA3_0.ProjectOperation;
    using BelriDex;

    #endregion

    /// <summary>
    /// Preview Print function
    /// </summary>
    public class PreviewPrintDialogBox : DialogBox
    {
        #region Variable Declarations
        /// <summary>
        /// Matches the PrintPageEventHandler signature, so a subscriber to CallPrintFunc draws onto
        /// the same PrintPageEventArgs; PrintOnePage raises it with this dialog as sender.
        /// </summary>
        public delegate void CallBackPrintFunction(object sender, PrintPageEventArgs ppe);

        public event CallBackPrintFunction CallPrintFunc;

        /// <summary>
        /// Toggles the green, yellow and red bands behind the PEF graph. AutoCheck is off, so
        /// radTraffic_Click flips Checked itself, and DrawTrafficLight reads it when a page is
        /// drawn.
        /// </summary>
        private vallerix.AA3_0.Component.RadioButton radTraffic;

        /// <summary>
        /// When checked, PrintFix adds the text from Argument.gPhysician.Inf, wrapped to width, to
        /// the footer of every page.
        /// </summary>
        private vallerix.AA3_0.Component.RadioButton radAddress;

        /// <summary>
        /// Drop-down of the five report names, shown by txtType's button; the choice is taken over
        /// only when the mouse leaves the list.
        /// </summary>
        private vallerix.AA3_0.Component.SelectBox sltBox;

        /// <summary>
        /// Its strLabel names the current report. pd_PrintPage, DefinePrintType, SetRadioState,
        /// PrintFix and the chart helpers compare it with globalDefinition strings, so it must hold
        /// one of those localized texts exactly.
        /// </summary>
        private FilletTextBox txtType;

        /// <summary>
        /// Print PrintDialog controls
        /// </summary>
        private PrintPreviewControl printPreviewControl;

        /// <summary>
        /// Printer Setting DialogBox
        /// </summary>
        private SetPrinterDialogBox gdSetPrinter = new SetPrinterDialogBox();

        /// <summary>
        /// Steps printPreviewControl.StartPage back; the page label is rebuilt from the zero-based
        /// StartPage plus one.
        /// </summary>
        private vallerix.AA3_0.Component.RoundButton btnPreviousPage;
        private vallerix.AA3_0.Component.RoundButton btnNextPage;
        /// <summary>
        /// Filled from the PrePrint_lblPageInf template, whose {1} takes the current page and {2}
        /// the total from mintSumPages.
        /// </summary>
        private Label lblPageInf;
        /// <summary>
        /// Toggles the daily variation bars and percent axis, which PrintMeasure draws only for the
        /// PEF style.
        /// </summary>
        private vallerix.AA3_0.Component.RadioButton radVariant;
        private vallerix.AA3_0.Component.RoundCornerButton BtnPrint;
        /// <summary>
        /// Hidden by the designer; its text still carries the current printer name, updated on Load
        /// and after each printer change.
        /// </summary>
        private vallerix.AA3_0.Component.RadioButton radSetPrint;
        private vallerix.AA3_0.Component.RoundCornerButton btnSetPrint;

        /// <summary>
        /// Document rebuilt by every Preview. It stays null until a Preview runs with at least one
        /// printer installed, and BtnPrint_Click does nothing while it is null.
        /// </summary>
        private System.Drawing.Printing.PrintDocument mpd;

        /// <summary>
        /// Scratch region replaced by each band or mask fill in DrawTrafficLight and DrawMask.
        /// </summary>
        private System.Drawing.Region mr;

        /// <summary>
        /// Shared font that most drawing steps reassign before use. DrawTrafficLight measures its
        /// axis gap with whatever font the step before left here, so reordering the steps can move
        /// the chart's left edge.
        /// </summary>
        private System.Drawing.Font mfontTemp;

        /// <summary>
        /// Chart Location X
        /// </summary>
        private const int mintChartLocationX = 25;

        /// <summary>
        /// Scratch text for dates and captions, overwritten before each use.
        /// </summary>
        private string mstrTemp = string.Empty;

        #region mfltPaperRate
        /// <summary>
        /// mfltPaperRate
        /// </summary>
        private float mfltPaperRate = 1.875F;

        /// <summary>
        /// mfltPaperRate2
        /// </summary>
        private float mfltPaperRate2 = 1.5F;

        /// <summary>
        /// Y of the first grid row for comments and ranking, in design units; DefinePrintType and
        /// PrintPatient set it from mintYTop plus 25.
        /// </summary>
        private int mintTopBegin = 0;

        /// <summary>
        /// Horizontal step between grid columns in design units, derived from the dialog's own
        /// Width in DefinePrintType.
        /// </summary>
        private int mintColWidth = 0;

        private int mintCols = 0;

        /// <summary>
        /// Grid size per page. Both are 0 for the graphs and the profile, which makes Preview
        /// report a single page.
        /// </summary>
        private int mintRows = 0;

        /// <summary>
        /// Number of comments or ranking lines to lay out; 0 when there are none.
        /// </summary>
        private int mintSumItems = 0;

        /// <summary>
        /// Index of the next comment or ranking line to draw. It carries over from one PrintPage
        /// call to the next, so each page continues where the last stopped, and DefinePrintType
        /// must reset it before a new pass.
        /// </summary>
        private int mintCurrentItem = 0;

        /// <summary>
        /// Pages already drawn in the current pass; subtracting mintCurrentPage times the grid size
        /// turns a global index into a slot on the page.
        /// </summary>
        private int mintCurrentPage = 0;

        /// <summary>
        /// Total shown in lblPageInf, computed in Preview and reused by the page buttons.
        /// </summary>
        private int mintSumPages = 0;

        /// <summary>
        /// Lines from MeasureManager.ExportMeasureRank; null means no ranking data, and
        /// PrintRanking then prints the no-values text.
        /// </summary>
        private string[] mstrArrRank = null;

        /// <summary>
        /// Chart bounds in design units, set in Preview to 10, 582, 100 and 310. The drawing code
        /// multiplies them by mfltPaperRate, so at 1.875 the chart spans y 187.5 to 581.25.
        /// </summary>
        private int mintXLeft = 0;

        private int mintXRight = 0;

        private int mintYTop = 0;

        private int mintYBottom = 0;

        /// <summary>
        /// Left edge, width and right edge of the plot area in page units. DrawTrafficLight sets
        /// them, and DrawGraduationV, DrawMask and DrawMeasureCoordinate read them.
        /// </summary>
        private int mintTrafficXHead = 0;

        private int mintTrafficXWidth = 0;

        private int mintTrafficXTail = 0;
        /// <summary>
        /// One-shot timer that re-activates the dialog 200 ms after each Preview.
        /// </summary>
        private System.Windows.Forms.Timer timerActivate;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Horizontal scale from the stored chart width to the printed plot, set in PrintMeasure;
        /// for example a width of 711 gives 555 / 711 / 0.78, about 1.0.
        /// </summary>
        private float rx;

        /// <summary>
        /// Vertical scale, 295 divided by the stored chart height; a height of 295 gives 1.
        /// </summary>
        private float ry;

        /// <summary>
        /// Top of the variation percent axis.
        /// </summary>
        private float mfltPercentMax = 100.0F;

        /// <summary>
        /// Offset of the 0 % line above the chart bottom, in page units; the pillar heights and the
        /// axis label positions add it in.
        /// </summary>
        private float mfltPercentZero = 0F;

        /// <summary>
        /// Page units per percent, computed in DrawGraduationVariation; at rate 1.875 it is 210 /
        /// 100 × 1.875 = 3.9375.
        /// </summary>
        private float mfltPercentLong = 0F;
        #endregion
        #endregion

        public PreviewPrintDialogBox()
        {
            // User paint with double buffering keeps redraws of the dialog from flickering.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor |
            ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // Controls exist only after InitializeComponent, and the localized texts below replace
            // the designer's English ones.
            this.InitializeComponent();

            radTraffic.Text = globalDefinition.PrePrint_RadTraffic;
            radAddress.Text = globalDefinition.PrePrint_radAddress;
            txtType.strLabel = globalDefinition.PrePrint_txtType;
            // Comma-separated list; the five entries match the five labels pd_PrintPage and
            // DefinePrintType recognize.
            sltBox.strItems = globalDefinition.PrePrint_Graph_of_PEF
                                     + "," + globalDefinition.PrePrint_Graph_of_FEV1
                                     + "," + globalDefinition.PrePrint_Comment
                                     + "," + globalDefinition.PrePrint_Ranking
                                     + "," + globalDefinition.PrePrint_Patient_Profile;
            lblPageInf.Text = globalDefinition.PrePrint_lblPageInf;
            radVariant.Text = globalDefinition.PrePrint_radVariant;
            radSetPrint.Text = globalDefinition.PrePrint_radSetPrint;
            this.Text = globalDefinition.PrePrint_Title;
        }

        #region Windows Form Design
        /// <summary>
        /// Designer layout. The inherited btnYes is hidden and BtnPrint sits in its place. The
        /// radio buttons have AutoCheck off, so their click handlers toggle Checked and rebuild the
        /// preview.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewPrintDialogBox));
            this.radTraffic = new vallerix.AA3_0.Component.RadioButton();
            this.radAddress = new vallerix.AA3_0.Component.RadioButton();
            this.txtType = new vallerix.AA3_0.Control.FilletTextBox();
            this.printPreviewControl = new System.Windows.Forms.PrintPreviewControl();
            this.sltBox = new vallerix.AA3_0.Component.SelectBox();
            this.btnPreviousPage = new vallerix.AA3_0.Component.RoundButton();
            this.btnNextPage = new vallerix.AA3_0.Component.RoundButton();
            this.lblPageInf = new System.Windows.Forms.Label();
            this.radVariant = new vallerix.AA3_0.Component.RadioButton();
            this.BtnPrint = new vallerix.AA3_0.Component.RoundCornerButton();
            this.radSetPrint = new vallerix.AA3_0.Component.RadioButton();
            this.btnSetPrint = new vallerix.AA3_0.Component.RoundCornerButton();
            this.timerActivate = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // btnYes
            // 
            this.btnYes.ActiveImage = ((System.Drawing.Image)(resources.GetObject("btnYes.ActiveImage")));
            this.btnYes.FeedBackImage = ((System.Drawing.Image)(resources.GetObject("btnYes.FeedBackImage")));
            this.btnYes.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.btnYes.InactiveImage = ((System.Drawing.Image)(resources.GetObject("btnYes.InactiveImage")));
            this.btnYes.Location = new System.Drawing.Point(522, 551);
            this.btnYes.Size = new System.Drawing.Size(58, 28);
            this.btnYes.Visible = false;
            // 
            // radTraffic
            // 
            this.radTraffic.AutoCheck = false;
            this.radTraffic.BackColor = System.Drawing.Color.Transparent;
            this.radTraffic.Checked = true;
            this.radTraffic.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.radTraffic.Location = new System.Drawing.Point(16, 544);
            this.radTraffic.Name = "radTraffic";
            this.radTraffic.Size = new System.Drawing.Size(200, 24);
            this.radTraffic.TabIndex = 8;
            this.radTraffic.Text = "Add traffic light";
            this.radTraffic.UseVisualStyleBackColor = false;
            this.radTraffic.Click += new System.EventHandler(this.radTraffic_Click);
            // 
            // radAddress
            // 
            this.radAddress.AutoCheck = false;
            this.radAddress.BackColor = System.Drawing.Color.Transparent;
            this.radAddress.Checked = true;
            this.radAddress.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.radAddress.Location = new System.Drawing.Point(16, 520);
            this.radAddress.Name = "radAddress";
            this.radAddress.Size = new System.Drawing.Size(200, 24);
            this.radAddress.TabIndex = 9;
            this.radAddress.Text = "Add physician address";
            this.radAddress.UseVisualStyleBackColor = false;
            this.radAddress.Click += new System.EventHandler(this.radAddress_Click);
            // 
            // txtType
            // 
            this.txtType.BackColor = System.Drawing.Color.Transparent;
            this.txtType.bolButton = true;
            this.txtType.bolLabel = true;
            this.txtType.bolTextBox = false;
            this.txtType.bolTextBoxReadOnly = false;
            this.txtType.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(130)))), ((int)(((byte)(132)))));
            this.txtType.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtType.ForeColor = System.Drawing.Color.Black;
            this.txtType.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtType.intLabelWidth = 80;
            this.txtType.intMaxLength = 2;
            this.txtType.intStringTop = 5;
            this.txtType.Location = new System.Drawing.Point(40, 16);
            this.txtType.Name = "txtType";
            this.txtType.ReadOnly = false;
            this.txtType.Size = new System.Drawing.Size(145, 26);
            this.txtType.strLabel = "Patient Profile";
            this.txtType.strText = "";
            this.txtType.TabIndex = 11;
            this.txtType.Tag = "";
            this.txtType.TextAlign = vallerix.AA3_0.Component.Common.enumAlign.left;
            this.txtType.TxtFormat = vallerix.AA3_0.Component.Common.enumTxtFormat._string;
            this.txtType.geventClickedButton += new System.EventHandler(this.txtType_geventClickedButton);
            // 
            // printPreviewControl
            // 
            this.printPreviewControl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.printPreviewControl.AutoZoom = false;
            this.printPreviewControl.BackColor = System.Drawing.Color.WhiteSmoke;
            this.printPreviewControl.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.printPreviewControl.Location = new System.Drawing.Point(16, 72);
            this.printPreviewControl.Name = "printPreviewControl";
            this.printPreviewControl.Size = new System.Drawing.Size(592, 440);
            this.printPreviewControl.TabIndex = 12;
            this.printPreviewControl.UseAntiAlias = true;
            this.printPreviewControl.Zoom = 1;
            // 
            // sltBox
            // 
            this.sltBox.BackColor = System.Drawing.Color.White;
            this.sltBox.intTableRow = 5;
            this.sltBox.Location = new System.Drawing.Point(40, 45);
            this.sltBox.Name = "sltBox";
            this.sltBox.SelectBoxFormat = vallerix.AA3_0.Component.Common.enumSelectBoxFormat.One;
            this.sltBox.Size = new System.Drawing.Size(102, 114);
            this.sltBox.strDisableItems = "";
            this.sltBox.strItems = "Graph of PEF,Graph of FEV1,Comment,Ranking,Patient Profile";
            this.sltBox.strSelectCellValue = "";
            this.sltBox.TabIndex = 20;
            this.sltBox.Text = "selectBox";
            this.sltBox.TextAlign = vallerix.AA3_0.Component.Common.enumAlign.right;
            this.sltBox.Visible = false;
            this.sltBox.MouseLeave += new System.EventHandler(this.sltBox_MouseLeave);
            // 
            // btnPreviousPage
            // 
            this.btnPreviousPage.ActiveImage = ((System.Drawing.Image)(resources.GetObject("btnPreviousPage.ActiveImage")));
            this.btnPreviousPage.BackColor = System.Drawing.Color.Transparent;
            this.btnPreviousPage.ButtonState = System.Windows.Forms.ButtonState.Normal;
            this.btnPreviousPage.ButtonStyle = vallerix.AA3_0.Component.Common.enumButtonStyle.Trigon;
            this.btnPreviousPage.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPreviousPage.FeedBackImage = ((System.Drawing.Image)(resources.GetObject("btnPreviousPage.FeedBackImage")));
            this.btnPreviousPage.InactiveImage = ((System.Drawing.Image)(resources.GetObject("btnPreviousPage.InactiveImage")));
            this.btnPreviousPage.Location = new System.Drawing.Point(248, 24);
            this.btnPreviousPage.Name = "btnPreviousPage";
            this.btnPreviousPage.Size = new System.Drawing.Size(17, 17);
            this.btnPreviousPage.TabIndex = 24;
            this.btnPreviousPage.Text = "mlRoundButton2";
            this.btnPreviousPage.Click += new System.EventHandler(this.btnPreviousPage_Click);
            // 
            // btnNextPage
            // 
            this.btnNextPage.ActiveImage = ((System.Drawing.Image)(resources.GetObject("btnNextPage.ActiveImage")));
            this.btnNextPage.BackColor = System.Drawing.Color.Transparent;
            this.btnNextPage.ButtonState = System.Windows.Forms.ButtonState.Normal;
            this.btnNextPage.ButtonStyle = vallerix.AA3_0.Component.Common.enumButtonStyle.Trigon;
            this.btnNextPage.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnNextPage.FeedBackImage = ((System.Drawing.Image)(resources.GetObject("btnNextPage.FeedBackImage")));
            this.btnNextPage.InactiveImage = ((System.Drawing.Image)(resources.GetObject("btnNextPage.InactiveImage")));
            this.btnNextPage.Location = new System.Drawing.Point(389, 24);
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(17, 17);
            this.btnNextPage.TabIndex = 25;
            this.btnNextPage.Text = "mlRoundButton2";
            this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
            // 
            // lblPageInf
            // 
            this.lblPageInf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPageInf.Location = new System.Drawing.Point(264, 24);
            this.lblPageInf.Name = "lblPageInf";
            this.lblPageInf.Size = new System.Drawing.Size(128, 16);
            this.lblPageInf.TabIndex = 26;
            this.lblPageInf.Text = "1 Page of 1Page(s)";
            this.lblPageInf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPageInf.UseMnemonic = false;
            // 
            // radVariant
            // 
            this.radVariant.AutoCheck = false;
            this.radVariant.BackColor = System.Drawing.Color.Transparent;
            this.radVariant.Checked = true;
            this.radVariant.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.radVariant.Location = new System.Drawing.Point(16, 568);
            this.radVariant.Name = "radVariant";
            this.radVariant.Size = new System.Drawing.Size(200, 24);
            this.radVariant.TabIndex = 27;
            this.radVariant.Text = "Add variant pillar";
            this.radVariant.UseVisualStyleBackColor = false;
            this.radVariant.Click += new System.EventHandler(this.radVariant_Click);
            // 
            // BtnPrint
            // 
            this.BtnPrint.ActiveImage = ((System.Drawing.Image)(resources.GetObject("BtnPrint.ActiveImage")));
            this.BtnPrint.BackColor = System.Drawing.Color.Transparent;
            this.BtnPrint.ButtonState = System.Windows.Forms.ButtonState.Normal;
            this.BtnPrint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.BtnPrint.FeedBackImage = ((System.Drawing.Image)(resources.GetObject("BtnPrint.FeedBackImage")));
            this.BtnPrint.InactiveImage = ((System.Drawing.Image)(resources.GetObject("BtnPrint.InactiveImage")));
            this.BtnPrint.Location = new System.Drawing.Point(520, 552);
            this.BtnPrint.Name = "BtnPrint";
            this.BtnPrint.Size = new System.Drawing.Size(58, 28);
            this.BtnPrint.TabIndex = 29;
            this.BtnPrint.Text = "roundConnerButton1";
            this.BtnPrint.Click += new System.EventHandler(this.BtnPrint_Click);
            // 
            // radSetPrint
            // 
            this.radSetPrint.AutoCheck = false;
            this.radSetPrint.BackColor = System.Drawing.Color.Transparent;
            this.radSetPrint.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.radSetPrint.Location = new System.Drawing.Point(416, 39);
            this.radSetPrint.Name = "radSetPrint";
            this.radSetPrint.Size = new System.Drawing.Size(216, 32);
            this.radSetPrint.TabIndex = 31;
            this.radSetPrint.Text = "Printer Setting:";
            this.radSetPrint.UseVisualStyleBackColor = false;
            this.radSetPrint.Visible = false;
            this.radSetPrint.MouseDown += new System.Windows.Forms.MouseEventHandler(this.radSetPrint_MouseDown);
            // 
            // btnSetPrint
            // 
            this.btnSetPrint.ActiveImage = ((System.Drawing.Image)(resources.GetObject("btnSetPrint.ActiveImage")));
            this.btnSetPrint.BackColor = System.Drawing.Color.Transparent;
            this.btnSetPrint.ButtonState = System.Windows.Forms.ButtonState.Normal;
            this.btnSetPrint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSetPrint.FeedBackImage = ((System.Drawing.Image)(resources.GetObject("btnSetPrint.FeedBackImage")));
            this.btnSetPrint.InactiveImage = ((System.Drawing.Image)(resources.GetObject("btnSetPrint.InactiveImage")));
            this.btnSetPrint.Location = new System.Drawing.Point(480, 20);
            this.btnSetPrint.Name = "btnSetPrint";
            this.btnSetPrint.Size = new System.Drawing.Size(58, 28);
            this.btnSetPrint.TabIndex = 32;
            this.btnSetPrint.Text = "roundConnerButton1";
            this.btnSetPrint.Click += new System.EventHandler(this.btnSetPrint_Click);
            // 
            // timerActivate
            // 
            this.timerActivate.Tick += new System.EventHandler(this.timerActivate_Tick);
            // 
            // PreviewPrintDialogBox
            // 
            this.ClientSize = new System.Drawing.Size(604, 599);
            this.Controls.Add(this.sltBox);
            this.Controls.Add(this.printPreviewControl);
            this.Controls.Add(this.btnSetPrint);
            this.Controls.Add(this.radSetPrint);
            this.Controls.Add(this.BtnPrint);
            this.Controls.Add(this.radVariant);
            this.Controls.Add(this.btnNextPage);
            this.Controls.Add(this.btnPreviousPage);
            this.Controls.Add(this.radTraffic);
            this.Controls.Add(this.txtType);
            this.Controls.Add(this.radAddress);
            this.Controls.Add(this.lblPageInf);
            this.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.intBtnTop = 551;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "PreviewPrintDialogBox";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "preview Print";
            this.Load += new System.EventHandler(this.PreviewPrintDialogBox_Load);
            this.Controls.SetChildIndex(this.btnYes, 0);
            this.Controls.SetChildIndex(this.lblPageInf, 0);
            this.Controls.SetChildIndex(this.radAddress, 0);
            this.Controls.SetChildIndex(this.txtType, 0);
            this.Controls.SetChildIndex(this.radTraffic, 0);
            this.Controls.SetChildIndex(this.btnPreviousPage, 0);
            this.Controls.SetChildIndex(this.btnNextPage, 0);
            this.Controls.SetChildIndex(this.radVariant, 0);
            this.Controls.SetChildIndex(this.BtnPrint, 0);
            this.Controls.SetChildIndex(this.radSetPrint, 0);
            this.Controls.SetChildIndex(this.btnSetPrint, 0);
            this.Controls.SetChildIndex(this.printPreviewControl, 0);
            this.Controls.SetChildIndex(this.sltBox, 0);
            this.ResumeLayout(false);
        }
		#endregion

		#region Events
        /// <summary>
        /// Called when [load].
        /// </summary>
        private void PreviewPrintDialogBox_Load(object sender, System.EventArgs e)
        {
            // Variation bars start unchecked each time the dialog loads, although the designer
            // sets them checked.
            radVariant.Checked = false;
            // Aligns the print button with the inherited button row at intBtnTop.
            BtnPrint.Top = intBtnTop;
            // In PEF main state the label is reset to PrePrint_txtType, and the select box lists
            // PrePrint_PEF and PrePrint_FEV1 as disabled. Otherwise the measure style picks the
            // PEF or FEV1 label, and the matching settings object becomes Argument.gPrint.
            if (Argument.gMainState.Inf == enumMainState.PEF)
            {
                txtType.strLabel = globalDefinition.PrePrint_txtType;
                sltBox.strDisableItems = globalDefinition.PrePrint_PEF
                                               + "," + globalDefinition.PrePrint_FEV1;
            }
            else
            {
                sltBox.strDisableItems = "";
                if (Argument.gMeasureStyle.Inf == enumMeasureStyle.PEF)
                {
                    txtType.strLabel = globalDefinition.PrePrint_PEF;
                    Argument.gPrint = Argument.gPrintPEF;
                }
                else
                {
                    txtType.strLabel = globalDefinition.PrePrint_FEV1;
                    Argument.gPrint = Argument.gPrintFEV1;
                }
            }

            // A freshly made PrinterSettings describes the system default printer, so each load
            // replaces the settings gPrint held with the default.
            PrinterSettings PSettings = new PrinterSettings();
            Argument.gPrint.PrinterSettings = PSettings;

            // With no printer the label shows the None text. Preview then returns early, mpd stays
            // null and printing does nothing.
            if (PrinterSettings.InstalledPrinters.Count > 0)
            {
                radSetPrint.Text = globalDefinition.PrePrint_radSetPrint + " " + Argument.gPrint.PrinterSettings.PrinterName;
            }
            else
            {
                radSetPrint.Text = globalDefinition.PrePrint_radSetPrint + " " + globalDefinition.PatientPanel_None;
            }


            // SetRadioState runs first because it sets Argument.gPrint, whose PrinterSettings and
            // chart sizes Preview and the drawing code read.
            SetRadioState();
            Preview();
        }

        /// <summary>
        /// Called when [geventClickedButton].
        /// </summary>
        private void txtType_geventClickedButton(object sender, System.EventArgs e)
        {
            // Only shows the list; sltBox_MouseLeave applies the choice.
            sltBox.Visible = true;
        }

        /// <summary>
        /// Called when [MouseLeave].
        /// </summary>
        private void sltBox_MouseLeave(object sender, System.EventArgs e)
        {
            // An empty selection leaves the report unchanged. Otherwise the chosen name becomes
            // the label, gPrint and the check boxes follow it, and the document is rebuilt.
            if (sltBox.strSelectCellValue != "")
            {
                txtType.strLabel = sltBox.strSelectCellValue;
                SetRadioState();
                Preview();
            }
        }

        /// <summary>
        /// Called when [Click].
        /// </summary>
        private void btnPreviousPage_Click(object sender, System.EventArgs e)
        {
            // Stops StartPage at 0. The label shows StartPage + 1, so StartPage 2 reads as page 3.
            if (printPreviewControl.StartPage >= 1)
            {
                printPreviewControl.StartPage -= 1;
            }
            string str = globalDefinition.PrePrint_lblPageInf;
            str = str.Replace("{1}", System.Convert.ToString(printPreviewControl.StartPage + 1));
            str = str.Replace("{2}", mintSumPages.ToString());
            lblPageInf.Text = str;
        }

        /// <summary>
        /// Called when [Click].
        /// </summary>
        private void btnNextPage_Click(object sender, System.EventArgs e)
        {
            // Advances the zero-based StartPage and rebuilds the label with the total computed by
            // the last Preview.
            printPreviewControl.StartPage += 1;
            string str = globalDefinition.PrePrint_lblPageInf;
            str = str.Replace("{1}", System.Convert.ToString(printPreviewControl.StartPage + 1));
            str = str.Replace("{2}", mintSumPages.ToString());
            lblPageInf.Text = str;
        }

        private void radTraffic_Click(object sender, EventArgs e)
        {
            // AutoCheck is off, so the click flips Checked here; the rebuilt document reads the
            // new state when its pages are drawn.
            radTraffic.Checked = !radTraffic.Checked;
            Preview();
        }

        private void radVariant_Click(object sender, EventArgs e)
        {
            // Same toggle-and-rebuild pattern; PrintMeasure reads radVariant only for the PEF
            // style.
            radVariant.Checked = !radVariant.Checked;
            Preview();
        }

        private void radAddress_Click(object sender, EventArgs e)
        {
            // Same toggle-and-rebuild pattern; PrintFix reads radAddress on every page.
            radAddress.Checked = !radAddress.Checked;
            Preview();
        }

        private void BtnPrint_Click(object sender, EventArgs e)
        {
            if (mpd == null)
            {
                return;
            }

            // The preview pass moved mintCurrentItem and mintCurrentPage to the end of the list.
            // Resetting them here makes the printed comments or ranking start again from the first
            // item.
            this.DefinePrintType();
            // The printer's own paper and Landscape are set again on the same document before
            // printing, so the printout keeps the orientation it was previewed in.
            mpd.DefaultPageSettings.PaperSize = mpd.PrinterSettings.DefaultPageSettings.PaperSize;
            mpd.DefaultPageSettings.Landscape = true;
            // Under Mono the document keeps the preview's print controller, which sends nothing
            // to the printer.
            mpd.PrintController = new StandardPrintController();
            // Print renders every page through pd_PrintPage. With the standard controller
            // IsPreview is false, so the pages take the bitmap path there.
            mpd.Print();

            // Stops a pending activation tick before the dialog closes.
            this.Activate();
            timerActivate.Enabled = false;
            this.Close();
        }

        private void radSetPrint_MouseDown(object sender, MouseEventArgs e)
        {
            // Without printers Preview never created mpd, so returning here also keeps the mpd
            // assignment below from running on null.
            if (PrinterSettings.InstalledPrinters.Count == 0)
            {
                return;
            }

            radSetPrint.Checked = true;
            gdSetPrinter = new SetPrinterDialogBox();
            // Only a Yes result replaces gPrint's settings. The document then always takes
            // gPrint's current settings, so after a cancel it gets the old ones again.
            if (gdSetPrinter.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
            {
                Argument.gPrint.PrinterSettings = gdSetPrinter.PrinterSetting;
            }
            this.mpd.PrinterSettings = Argument.gPrint.PrinterSettings;
            radSetPrint.Text = globalDefinition.PrePrint_radSetPrint + " " + Argument.gPrint.PrinterSettings.PrinterName;
            radSetPrint.Checked = false;

        }

        /// <summary>
        /// Called when [Click].
        /// </summary>
        private void btnSetPrint_Click(object sender, System.EventArgs e)
        {
            // TopMost is cleared so the printer dialog can come in front, and set again after it
            // closes.
            this.TopMost = false;
            if (PrinterSettings.InstalledPrinters.Count == 0)
            {
                return;
            }

            // Same flow as radSetPrint_MouseDown: a Yes result replaces gPrint's settings, and the
            // document and the printer label follow.
            gdSetPrinter = new SetPrinterDialogBox();
            if (gdSetPrinter.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
            {
                Argument.gPrint.PrinterSettings = gdSetPrinter.PrinterSetting;
            }
            this.mpd.PrinterSettings = Argument.gPrint.PrinterSettings;
            radSetPrint.Text = globalDefinition.PrePrint_radSetPrint + " " + Argument.gPrint.PrinterSettings.PrinterName;
            this.TopMost = true;
        }
		#endregion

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

		#region Private Functions

		#region public static System.Windows.Forms.DialogResult MessageBox()
		/// <summary>
		/// Displays a MessageBox dialog box.
		/// </summary>
		/// <returns>DialogResult</returns>
		public static System.Windows.Forms.DialogResult MessageBox()
		{
            // Creates a new dialog on each call and shows it modally above other windows,
            // returning the result it closes with.
            PreviewPrintDialogBox previewPrintDialogBox = new PreviewPrintDialogBox();
            previewPrintDialogBox.TopMost = true;
			return previewPrintDialogBox.ShowDialog();
        }
		#endregion

        #region Preview
        private void Preview()
        {
            // With no printer installed nothing is built; mpd keeps its previous value, which is
            // null on the first call.
            if (PrinterSettings.InstalledPrinters.Count == 0)
            {
                return;
            }

            mpd = new PrintDocument();
            // The new document prints to the printer chosen for this dialog.
            mpd.PrinterSettings = Argument.gPrint.PrinterSettings;
            // Landscape is set on the printer's own paper before its size is read below.
            mpd.DefaultPageSettings.Landscape = true;

            int intPaperWidth = mpd.DefaultPageSettings.PaperSize.Width;
            int intPaperHeight = mpd.DefaultPageSettings.PaperSize.Height;
            // PaperSize is in hundredths of an inch, in portrait order. Paper narrower than 827 or
            // shorter than 1169 switches both rates to 97 % of 1.875 and 1.5 (1.81875 and 1.455),
            // which shrinks the whole layout.
            if (intPaperWidth < 827)
            {
                mfltPaperRate = 1.81875F;
                mfltPaperRate2 = 1.455F;
            }
            else
            {
                if (intPaperHeight < 1169)
                {
                    mfltPaperRate = 1.81875F;
                    mfltPaperRate2 = 1.455F;
                }
            }

            // Mono's preview makes its page image from PaperSize and ignores Landscape, so the
            // preview gets the paper turned on its side; BtnPrint_Click gives the printer's paper
            // back before printing.
            PaperSize paper = mpd.DefaultPageSettings.PaperSize;
            mpd.DefaultPageSettings.PaperSize = new PaperSize(paper.PaperName, paper.Height, paper.Width);
            mpd.DefaultPageSettings.Landscape = false;

            // Fills mintRows, mintCols and mintSumItems for the page count, and resets the
            // counters that pd_PrintPage will advance.
            DefinePrintType();

            if (mintRows * mintCols != 0)
            {
                // Page count is the whole-page quotient plus one, so an exact multiple still
                // reports one extra page. For example, 32 comments on an 8 x 2 grid give 32 / 16 =
                // 2, shown as 3 pages. BirdMath.RoundUp is applied to the integer quotient.
                mintSumPages = BirdMath.RoundUp(mintSumItems / (mintRows * mintCols)) + 1;
            }
            else
            {
                // Graphs and the profile have a 0 × 0 grid and count as one page.
                mintSumPages = 1;
            }

            // StartPage is not reset here, so the label keeps the page the control was showing.
            string str = globalDefinition.PrePrint_lblPageInf;
            str = str.Replace("{1}", System.Convert.ToString(printPreviewControl.StartPage + 1));
            str = str.Replace("{2}", mintSumPages.ToString());
            lblPageInf.Text = str;
            // Handlers go only on the new document, so each document carries one set; BeginToPrint
            // and EndToPrint do nothing.
            mpd.BeginPrint += new PrintEventHandler(this.BeginToPrint);
            mpd.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);
            mpd.EndPrint += new PrintEventHandler(this.EndToPrint);
            printPreviewControl.Document = mpd;
            // Half size scaled by the font ratio. InvalidatePreview makes the control render the
            // document again, calling pd_PrintPage with a preview controller.
            printPreviewControl.Zoom = 0.5F * Argument.FontRatio;
            printPreviewControl.InvalidatePreview();

            // Font the chart code starts from if no other step has set one: 9 pt × FontRatio ×
            // mfltPaperRate2, for example 13.5 pt at ratio 1 and rate 1.5.
            mfontTemp = new System.Drawing.Font("Arial", 9 * Argument.FontRatio * mfltPaperRate2);

            mintXLeft = 10;
            mintXRight = 582;
            mintYTop = 100;
            mintYBottom = 310;

            // The Tick handler disables the timer, so the dialog is re-activated once, 200 ms
            // after each rebuild.
            timerActivate.Interval = 200;
            timerActivate.Enabled = true;

        }
        #endregion

        /// <summary>
        /// Called when [PrintPage].
        /// </summary>
        private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {

            // g starts as the page graphics. For a real print it is swapped for a bitmap's
            // graphics below, and all report code draws through g.
            Graphics g = ev.Graphics;
            // Under Mono the printer's graphics draw lines in hundredths of an inch but place text
            // as if its coordinates were points, 100/72 times farther out. So a printed page is
            // drawn as the preview draws it, on a bitmap of three pixels to the hundredth of an
            // inch (300 dpi), and that bitmap is printed. The page is landscape, which Mono's
            // PageBounds does not show.
            Bitmap bmpPage = null;
            // Long side first: PageBounds of 850 × 1100 give sizePage 1100 × 850. When printing,
            // that makes a 3300 × 2550 bitmap whose ScaleTransform(3, 3) lets the drawing use the
            // same units as the preview.
            Size sizePage = new Size(Math.Max(ev.PageBounds.Width, ev.PageBounds.Height), Math.Min(ev.PageBounds.Width, ev.PageBounds.Height));
            if (!mpd.PrintController.IsPreview)
            {
                bmpPage = new Bitmap(sizePage.Width * 3, sizePage.Height * 3);
                g = Graphics.FromImage(bmpPage);
                g.Clear(System.Drawing.Color.White);
                g.ScaleTransform(3, 3);
            }

            // The localized label is mapped to a fixed English key so the switch works in every
            // language. A label matching none of the five leaves strTitle empty, and only PrintFix
            // draws.
            string strTitle = "";
            if (txtType.strLabel == globalDefinition.PrePrint_Graph_of_PEF)
            {
                strTitle = "Graph of PEF";
            }

            if (txtType.strLabel == globalDefinition.PrePrint_Graph_of_FEV1)
            {
                strTitle = "Graph of FEV1";
            }

            if (txtType.strLabel == globalDefinition.PrePrint_Comment)
            {
                strTitle = "Comment";
            }

            if (txtType.strLabel == globalDefinition.PrePrint_Ranking)
            {
                strTitle = "Ranking";
            }

            if (txtType.strLabel == globalDefinition.PrePrint_Patient_Profile)
            {
                strTitle = "Patient Profile";
            }

            switch (strTitle)
            {
                case "Graph of PEF":
                    // gPrint must point at the PEF settings before PrintMeasure reads its chart
                    // sizes. Bands are offered only on the PEF graph; the FEV1 graph always passes
                    // false.
                    Argument.gPrint = Argument.gPrintPEF;
                    PrintMeasure(g, enumMeasureStyle.PEF, radTraffic.Checked);
                    break;


                case "Graph of FEV1":
                    Argument.gPrint = Argument.gPrintFEV1;
                    PrintMeasure(g, enumMeasureStyle.FEV1, false);
                    break;

                case "Comment":
                    PrintComment(g, ev);
                    break;

                case "Ranking":
                    PrintRanking(g, ev);
                    break;

                case "Patient Profile":
                    PrintPatient(g);
                    break;

            }
            // Frame, header, patient name and footer are drawn after the report content, on every
            // page of every report.
            PrintFix(g);
            if (bmpPage != null)
            {
                // The bitmap is scaled down onto the real page at sizePage, and then its graphics
                // and the bitmap are released. In preview, g is the page graphics and nothing is
                // disposed.
                ev.Graphics.DrawImage(bmpPage, 0, 0, sizePage.Width, sizePage.Height);
                g.Dispose();
                bmpPage.Dispose();
            }
        }


        #region Printing
        private void PrintFix(Graphics g)
        {
            Pen pen = new Pen(new SolidBrush(System.Drawing.Color.FromArgb(198, 195, 198)), 1);
            // Design units form a 592 × 420 frame, so at rate 1.875 the outer box is 1110 × 787.5
            // page units. The inner box ends at 350, leaving the strip below for footer and logo.
            // A 33-unit band at the top holds PrePrint_Asthma_Analyser and today's date.
            ComMethod.DrawFilletRectangle(g, 0 * mfltPaperRate, 0 * mfltPaperRate, 592 * mfltPaperRate, 420 * mfltPaperRate, true, false, 1F, System.Drawing.Color.FromArgb(132, 130, 132), System.Drawing.Color.White);
            ComMethod.DrawFilletRectangle(g, 5 * mfltPaperRate, 5 * mfltPaperRate, 582 * mfltPaperRate, 345 * mfltPaperRate, true, false, 1F, System.Drawing.Color.FromArgb(198, 195, 198), System.Drawing.Color.White);

            ComMethod.DrawFilletRectangle(g, 5 * mfltPaperRate, 5 * mfltPaperRate, 582 * mfltPaperRate, 33 * mfltPaperRate, false, true, 0F, System.Drawing.Color.FromArgb(8, 56, 132), System.Drawing.Color.FromArgb(8, 56, 132));

            // Recreated per page at 9 pt × mfltPaperRate, without FontRatio, and left in mfontTemp
            // for the next steps.
            mfontTemp = new System.Drawing.Font("Arial", 9 * mfltPaperRate);
            g.DrawString(globalDefinition.PrePrint_Asthma_Analyser, mfontTemp, Brushes.White, mintXLeft * 2 * mfltPaperRate, 15 * mfltPaperRate, new StringFormat());
            mstrTemp = BirdDateTime.DateTimeFormat(System.DateTime.Today, Argument.gSettingsSetting.DateFormat);
            g.DrawString(mstrTemp, mfontTemp, Brushes.White, 510 * mfltPaperRate, 15 * mfltPaperRate, new StringFormat());

            // The profile report moves name and ID right to 25 design units and omits the report
            // label, which the other reports print at x 480.
            if (txtType.strLabel == globalDefinition.PrePrint_Patient_Profile)
            {
                g.DrawString(Argument.gPatient.GivenName + " " + Argument.gPatient.FamilyName, mfontTemp,
                     Brushes.Black, mintXLeft * 2.5F * mfltPaperRate, 50 * mfltPaperRate, new StringFormat());

                g.DrawString(Argument.gPatient.SelectedID, mfontTemp,
                    Brushes.Black, mintXLeft * 2.5F * mfltPaperRate, 75 * mfltPaperRate, new StringFormat());
            }
            else
            {

                g.DrawString(Argument.gPatient.GivenName + " " + Argument.gPatient.FamilyName, mfontTemp,
                    Brushes.Black, mintXLeft * mfltPaperRate, 50 * mfltPaperRate, new StringFormat());

                g.DrawString(Argument.gPatient.SelectedID, mfontTemp,
                    Brushes.Black, mintXLeft * mfltPaperRate, 75 * mfltPaperRate, new StringFormat());

                g.DrawString(txtType.strLabel, mfontTemp, Brushes.Black, 480 * mfltPaperRate, 60 * mfltPaperRate, new StringFormat());
            }

            if (radAddress.Checked)
            {
                // The footer uses Arial9N, and the physician text is cut to fit 465 design units,
                // the x where the logo begins.
                mfontTemp = Argument.Arial9N;
                string str = Argument.gPhysician.Inf;
                str = BirdString.TurnOneLineToCertainWidth(g, str, (int)(465 * mfltPaperRate), mfontTemp);

                g.DrawString(str, mfontTemp, Brushes.Black, 5 * mfltPaperRate, 365.5F * mfltPaperRate, new StringFormat());
            }

            // The logo is drawn at a third of its pixel size times mfltPaperRate, right of the
            // address.
            g.DrawImage(ComField.gbmpPrintLogo, (int)(465 * mfltPaperRate), (int)(365.5F * mfltPaperRate), ComField.gbmpPrintLogo.Width / 3 * mfltPaperRate, ComField.gbmpPrintLogo.Height / 3 * mfltPaperRate);
        }
        #endregion

        #region Printing
        private void PrintMeasure(Graphics g, enumMeasureStyle lenumMeasureStyle, bool bolTrafficLight)
        {
            #region Init
            // Drawing order matters. Bands and grid lines come first, then the optional variation
            // bars, a white left mask, value labels over it, the measurement line, a bottom mask,
            // day labels and a right mask, so anything the line plot draws past the chart edges is
            // covered.
            rx = 555F / Argument.gPrint.intMeasureChartWidth / 0.78F;
            ry = 295f / Argument.gPrint.intMeasureChartHeight;
            #endregion

            #region DrawTrafficLight
            // Runs even when bands are off, because it sets mintTrafficXHead, mintTrafficXWidth
            // and mintTrafficXTail, which the later steps need.
            DrawTrafficLight(g);
            #endregion

            #region DrawGraduationV
            // The first pass draws only the horizontal grid lines. The second pass, after the left
            // mask, draws the value labels so the mask does not cover them.
            DrawGraduationV(g, true);
            #endregion

            #region DrawGraduationVariation
            if (lenumMeasureStyle == enumMeasureStyle.PEF)
            {
                if (radVariant.Checked)
                {
                    DrawGraduationVariation(g);
                    DrawVariationPillar(g);
                }
            }
            #endregion

            #region DrawMask - Left
            DrawMask(g, enumPosition.Left);
            #endregion

            #region DrawGraduationV
            DrawGraduationV(g, false);
            #endregion

            #region MeasureCoordinate
            DrawMeasureCoordinate(g);
            #endregion

            #region DrawMask - Bottom
            DrawMask(g, enumPosition.Bottom);
            #endregion

            #region DrawGraduationH
            DrawGraduationH(g);
            #endregion

            #region DrawMask - Right
            DrawMask(g, enumPosition.Right);
            #endregion

        }

        /// <summary>
        /// TrafficLights
        /// </summary>
        /// <param name="g"></param>
        private void DrawTrafficLight(Graphics g)
        {
            // The plot starts after the left margin, plus the width of "123" in the current font,
            // plus 2 units, leaving room for the value labels. At rate 1.875 the right edge is 582
            // × 1.875 = 1091.
            mintTrafficXHead = (int)(mintXLeft * mfltPaperRate) + (int)g.MeasureString("123", mfontTemp).Width + 2;
            mintTrafficXWidth = (int)(mintXRight * mfltPaperRate - mintTrafficXHead);
            mintTrafficXTail = (int)(mintXRight * mfltPaperRate);

            // An unchecked box or the FEV1 label draws no bands, but the extents above are already
            // set.
            if (!radTraffic.Checked || txtType.strLabel == globalDefinition.PrePrint_FEV1)
            {
                return;
            }

            // Zero rates fall back to 80 % and 60 %.
            if (Argument.gTrafficSetting.RateH == 0 || Argument.gTrafficSetting.RateL == 0)
            {
                Argument.gTrafficSetting.RateH = 80;
                Argument.gTrafficSetting.RateL = 60;
            }

            if (Argument.gPatient.ID == "632003-452")
            {
                Argument.gTrafficSetting.BestValue = 290;
                Argument.gTrafficSetting.ValueH = Argument.gTrafficSetting.BestValue * Argument.gTrafficSetting.RateH / 100;
                Argument.gTrafficSetting.ValueL = Argument.gTrafficSetting.BestValue * Argument.gTrafficSetting.RateL / 100;
            }

            int intMeasureValueH = Argument.gTrafficSetting.ValueH;
            int intMeasureValueL = Argument.gTrafficSetting.ValueL;

            // Thresholds as y positions: a higher value gives a smaller y, so the high line sits
            // above the low line.
            int intYFromMeasureH = (int)GetYFromMeasure(intMeasureValueH);
            int intYFromMeasureL = (int)GetYFromMeasure(intMeasureValueL);

            // Color.FromArgb(206, 231, 189) 
            System.Drawing.SolidBrush brush = new SolidBrush(Color.FromArgb(206, 231, 189));
            brush.Color = Color.FromArgb(206, 231, 189);
            // The whole plot is filled first. The yellow band then covers from the high line to
            // the low line and the red band from the low line to the chart bottom, leaving the
            // first colour above the high line.
            mr = new Region(new Rectangle(mintTrafficXHead, (int)(mintYTop * mfltPaperRate), mintTrafficXWidth, (int)((mintYBottom - mintYTop) * mfltPaperRate)));
            g.FillRegion(brush, mr);
            System.Drawing.Pen pen = new Pen(brush, 1);
            // A high value above the page top clamps to y 0, and a low value below the chart
            // clamps to the chart bottom.
            if (intYFromMeasureH < 0)
            {
                intYFromMeasureH = 0;
            }
            // Color.Green
            pen.Color = Color.Green;
            brush.Color = Color.FromArgb(255, 243, 181);
            if (intYFromMeasureL > mintYBottom * mfltPaperRate)
            {
                intYFromMeasureL = (int)(mintYBottom * mfltPaperRate);
            }

            //Color.Yellow 
            mr = new Region(new Rectangle(mintTrafficXHead, intYFromMeasureH, mintTrafficXWidth, intYFromMeasureL - intYFromMeasureH));
            g.FillRegion(brush, mr); 
            brush.Color = Color.FromArgb(255, 199, 181);
            mr = new Region(new Rectangle(mintTrafficXHead, intYFromMeasureL, mintTrafficXWidth, (int)(mintYBottom * mfltPaperRate - intYFromMeasureL)));
            g.FillRegion(brush, mr); 
       }

        /// <summary>
        ///  DrawGraduationH
        /// </summary>
        /// <param name="g"></param>
        private void DrawGraduationH(Graphics g)
        {
            // Draws the date axis. Each displayed day gets a vertical line and, when it is wide
            // enough, its number; then month and year captions go below the chart. The layout is
            // read from Argument.gPrint with the scales rx and mfltPaperRate2.
            Pen pen = new Pen(new SolidBrush(Color.FromArgb(198, 195, 198)), 1);
            DateTime dtTemp = Argument.gPrint.dtBarDayDisplayStart;

            Font font = new System.Drawing.Font("Arial", 9 * Argument.FontRatio * mfltPaperRate2);
            // intWidth starts as the width of "88". It is later replaced by each day number's
            // width, which the next day's test then uses.
            int intWidth = (int)(g.MeasureString("88", font).Width);
            int intXOffset = 0;
            string strTemp = "";
            int intCacheW = 0;
            int intM = 0;

            int intLastMonthX = 0;
            bool bolMonthLabelsFit = true;

            bool bolLeftEdgeYear = false;
            bool bolLeftEdgeMonth = false;

            int intCountYear = 0;

            DateTime dtLeftEdgeMonth = Argument.gPrint.dtBarDayDisplayStart;
            DateTime dtLeftEdgeYear = Argument.gPrint.dtBarDayDisplayStart;
            for (int i = 0; i < Argument.gPrint.intBarDaysDisplay; i++)
            {

                #region Vertical Line
                int intDay = dtTemp.Day;
                // Right edge of day i in design units, then scaled: with day width 20, i = 0, rate
                // 1.5 and rx 1, (10 + 25 + 20) × 1.5 gives 82.
                int intX = mintXLeft + mintChartLocationX + (i + 1) * Argument.gPrint.intGraduationDayW;
                intX = (int)(intX * mfltPaperRate2 * rx);
                pen.Color = Color.FromArgb(198, 195, 198);

                // Uses the mean of both rates: a 20-unit day at rx 1 gives 20 × 3.375 / 2 = 33.75,
                // which is compared with the label width. Narrower days get only a line at each
                // month's first day.
                if (Argument.gPrint.intGraduationDayW * (mfltPaperRate2 + mfltPaperRate) * rx / 2 > intWidth)
                {
                    if (dtTemp.DayOfWeek == DayOfWeek.Sunday)
                    {
                        // Sundays get a 3-unit line, and weekend numbers a bold font.
                        pen.Width = 3;
                    }
                    else
                    {
                        pen.Width = 1;
                    }
                    g.DrawLine(pen, intX, mintYTop * mfltPaperRate, intX, mintYBottom * mfltPaperRate);
                    if (dtTemp.DayOfWeek == DayOfWeek.Saturday || dtTemp.DayOfWeek == DayOfWeek.Sunday)
                    {
                        font = new System.Drawing.Font("Arial", 9 * Argument.FontRatio * mfltPaperRate2, System.Drawing.FontStyle.Bold);
                    }
                    mstrTemp = dtTemp.Day.ToString();
                    intWidth = (int)(g.MeasureString(mstrTemp, font).Width);
                    // Centres the number in day i: the offset is half of the scaled day width
                    // minus the text width, added to the day's left edge.
                    intXOffset = (int)(Argument.gPrint.intGraduationDayW * mfltPaperRate2 * rx - intWidth) / 2;
                    intX = mintXLeft + mintChartLocationX + (i) * Argument.gPrint.intGraduationDayW;
                    intX = (int)(intX * mfltPaperRate2 * rx) + intXOffset;
                    g.DrawString(mstrTemp, font, new System.Drawing.SolidBrush(ForeColor), intX, mintYBottom * mfltPaperRate);
                    font = new System.Drawing.Font("Arial", 9 * Argument.FontRatio * mfltPaperRate2);
                }
                else
                {
                    if (dtTemp.Day == 1)
                    {
                        pen.Width = 1;
                        g.DrawLine(pen, intX, mintYTop * mfltPaperRate, intX, mintYBottom * mfltPaperRate);
                    }
                }

                #endregion

                #region MON YEAR 

                // At each month's first day, intM holds its offset in design units, and
                // intCountYear counts the month starts seen so far.
                if (intDay == 1)
                {
                    intM = i * Argument.gPrint.intGraduationDayW;

                    intCountYear++;

                    if (intLastMonthX > 0)
                    {
                        // If two month starts are closer than the last measured caption width, the
                        // captions would overlap. Once bolMonthLabelsFit turns false, it stays
                        // false for the rest of the loop.
                        if (intM - intLastMonthX < intCacheW)
                        {
                            bolMonthLabelsFit = false;
                        }
                    }

                    // In the crowded case only the year is printed, at each January, and the left
                    // edge gets the year before the first month start.
                    if (bolMonthLabelsFit == false)
                    {
                        bolLeftEdgeYear = true;
                        dtLeftEdgeYear = dtTemp.AddYears(-1);
                        if (dtTemp.Month == 1)
                        {
                            string strTemp2 = dtTemp.Year.ToString();
                            g.DrawString(strTemp2, font, new System.Drawing.SolidBrush(ForeColor),
                            mintXLeft * 2.5F * mfltPaperRate * 1.2F + intM * mfltPaperRate2 * rx, (mintYBottom + 10) * mfltPaperRate);
                        }
                    }
                    else
                    {
                        strTemp = BirdDateTime.DateTimeFormat(dtTemp, "MMMM") + "  " + dtTemp.Year.ToString();
                        intCacheW = (int)(g.MeasureString(strTemp, font).Width);
                        // Only for the first month start: if it lies farther in than its caption
                        // is wide, the partial month before it gets a caption at the left edge,
                        // named one month earlier.
                        if (intM > intCacheW && intCountYear == 1)
                        {
                            bolLeftEdgeMonth = true;
                            dtLeftEdgeMonth = dtTemp.AddMonths(-1);
                        }
                    }

                    intLastMonthX = intM;
                }


                #endregion

                dtTemp = dtTemp.AddDays(1);
            }

            dtTemp = Argument.gPrint.dtBarDayDisplayStart;

            // The second pass prints "Month  Year" at every first of the month. Each caption
            // starts at an offset of 25 × rate × 1.2 (56.25 page units at rate 1.875) plus the
            // scaled intM.
            if (bolMonthLabelsFit)
            {
                for (int i = 0; i < Argument.gPrint.intBarDaysDisplay; i++)
                {
                    if (dtTemp.Day.ToString() == "1")
                    {
                        strTemp = BirdDateTime.DateTimeFormat(dtTemp, "MMMM") + "  " + dtTemp.Year.ToString();
                        intM = i * Argument.gPrint.intGraduationDayW;
                        intCacheW = (int)(g.MeasureString(strTemp, font).Width);
                        g.DrawString(strTemp, font, new System.Drawing.SolidBrush(ForeColor),
                            mintXLeft * 2.5F * mfltPaperRate * 1.2F + intM * mfltPaperRate2 * rx, (mintYBottom + 10) * mfltPaperRate);
                    }
                    dtTemp = dtTemp.AddDays(1);
                }
            }

            dtTemp = Argument.gPrint.dtBarDayDisplayStart;
            // The left-edge month caption pairs the earlier month's name with the year of the
            // display start.
            if (bolLeftEdgeMonth)
            {
                strTemp = BirdDateTime.DateTimeFormat(dtLeftEdgeMonth, "MMMM") + "  " + dtTemp.Year.ToString();
                g.DrawString(strTemp, font, new System.Drawing.SolidBrush(ForeColor),
                    mintXLeft * 2.5F * mfltPaperRate * 1.2F, (mintYBottom + 10) * mfltPaperRate);
            }

            // Both left-edge captions use the same position.
            if (bolLeftEdgeYear)
            {
                string strTemp3 = dtLeftEdgeYear.Year.ToString();
                g.DrawString(strTemp3, font, new System.Drawing.SolidBrush(ForeColor),
                mintXLeft * 2.5F * mfltPaperRate * 1.2F, (mintYBottom + 10) * mfltPaperRate);
            }

            // DRAW LINE
            g.DrawLine(pen, mintXLeft * 2.5F * mfltPaperRate * 1.2F, 335 * mfltPaperRate, mintXRight * mfltPaperRate, 335 * mfltPaperRate);

        }

        /// <summary>
        /// DrawGraduationV
        /// </summary>
        /// <param name="g"></param>
        private void DrawGraduationV(Graphics g, bool bolDrawGaugeLine)
        {
            // Both passes fill a 26-unit strip at x −1 with BackColor and write the unit caption
            // at the chart top. bolDrawGaugeLine chooses between grid lines and value labels.
            SolidBrush brush = new SolidBrush(BackColor);

            Pen pen = new Pen(brush, 1);
            mfontTemp = new System.Drawing.Font("Arial", 9 * Argument.FontRatio * mfltPaperRate2);

            if (BackColor == Color.Transparent)
            {
                brush.Color = BackColor;
            }
            g.FillRectangle(brush, -1, 0, 26, this.Height);

            brush.Color = ForeColor;
            // The PEF label shows Setting_label10 as unit caption; every other label shows
            // PrePrint_l.
            if (txtType.strLabel == globalDefinition.PrePrint_PEF)
            {
                g.DrawString(globalDefinition.Setting_label10,
                mfontTemp, brush, mintXLeft * mfltPaperRate2 * 1.5F, mintYTop * mfltPaperRate);
            }
            else
            {
                g.DrawString(globalDefinition.PrePrint_l,
                mfontTemp, brush, mintXLeft * mfltPaperRate2 * 1.5F, mintYTop * mfltPaperRate);
            }

            float fltUnitDistance;
            // Iterates from intCurrentSectionV to 20 sections past intSectionsV; the y tests
            // inside drop what falls above the chart.
            for (int i = Argument.gPrint.intCurrentSectionV; i < Argument.gPrint.intSectionsV + 20; i++)
            {
                int intHeight = (int)(g.MeasureString("88", this.Font).Height);
                // Same mapping as GetYFromMeasure for the value i × fltUnitDistance. The baseline
                // is the dialog's Height, and each section above intCurrentSectionV moves up by
                // fltSectionLong × rate2 × ry.
                float fltYForLine = Height - ((Argument.gPrint.fltBaseLong + i * Argument.gPrint.fltSectionLong) * mfltPaperRate2 * ry) + Argument.gPrint.intCurrentSectionV * Argument.gPrint.fltSectionLong * mfltPaperRate2 * ry;
                if (bolDrawGaugeLine)
                {
                    pen.Color = Color.FromArgb(198, 195, 198);
                    // Lines above the chart top are skipped. Lines below the chart bottom are
                    // drawn, and the later bottom mask paints over that area.
                    if (fltYForLine >= (int)(mintYTop * mfltPaperRate))
                    {
                        g.DrawLine(pen, mintTrafficXHead, (int)(fltYForLine), this.mintTrafficXTail, (int)(fltYForLine));
                    }
                }
                else
                {
                    // Values rise as i grows, so the first label that would overlap the caption
                    // ends the loop.
                    if (fltYForLine < (mintYTop * mfltPaperRate) + g.MeasureString(globalDefinition.Setting_label10, mfontTemp).Height)
                    {
                        return;
                    }
                    // The label value is i × fltUnitDistance; with a unit of 50, i = 4 prints 200,
                    // raised by half a line so it centres on its grid line.
                    fltUnitDistance = i * Argument.gPrint.fltUnitDistance;
                    brush.Color = ForeColor;
                    fltYForLine = fltYForLine - intHeight / 2;
                    if (txtType.strLabel == globalDefinition.PrePrint_PEF)
                    {
                        // PEF labels are whole numbers with group separators; others get one
                        // decimal and shift 12 units right.
                        g.DrawString(fltUnitDistance.ToString("#,0"), mfontTemp, brush,
                            mintXLeft * mfltPaperRate2 * rx, fltYForLine - 2 * mfltPaperRate * ry);
                    }
                    else
                    {
                        g.DrawString(fltUnitDistance.ToString("#,0.0"), mfontTemp, brush,
                            mintXLeft * mfltPaperRate2 * rx + 12, fltYForLine - 2 * mfltPaperRate * ry);
                    }

                }

            }

        }

        /// <summary>
        /// DrawMeasureCoordinate
        /// </summary>
        /// <param name="g"></param>
        private void DrawMeasureCoordinate(Graphics g)
        {
            // Init

            SolidBrush brush = new SolidBrush(ForeColor);

            // Plots every reading in MeasureManager.arryMeasures as a small square, joined in list
            // order by a blue line, and clips both to the band between y 187 and intMaxY.
            // Argument.gMeasure is overwritten with each reading.
            Pen pen = new Pen(brush, 1);
            pen.Color = Color.Red;

            #region Int
            float fltX;
            float fltY;
            float fltK;
            float fltXCache = 0;
            float fltYCache = 0;
            int intXCache = 0;
            int intYCache = 0;
            int intKCache = 0;
            TimeSpan tsBarDays;
            DateTime dtTemp;
            #endregion

            // The year-1 date marks that no reading has been joined yet, so the first segment's
            // gap test passes.
            dtTemp = new DateTime(1, 1, 1);

            pen.Color = Color.FromArgb(49, 109, 173);

            for (int i = 0; i < MeasureManager.arryMeasures.Count; i++)
            {
                #region set
                Argument.gMeasure = (MeasureInf)MeasureManager.arryMeasures[i];

                // intKCache counts the readings up to and including the first plotted one; the
                // index test below skips the line into that first point, which has no predecessor.
                if (intXCache == 0)
                {
                    intKCache++;
                }
                fltX = GetXFromDatePix(Argument.gMeasure.DayMeasure);
                // The y value comes from PEFValue for the PEF label and from FEV1Value for every
                // other label.
                if (txtType.strLabel == globalDefinition.PrePrint_PEF)
                {
                    fltY = GetYFromMeasure(Argument.gMeasure.PEFValue);
                }
                else
                {
                    fltY = GetYFromMeasure(Argument.gMeasure.FEV1Value);
                }
                int intXOffset = (int)(Argument.gPrint.intMeasurePixW / 2 * mfltPaperRate2);

                // Slope from the last kept point, used to find where a segment crosses the top or
                // bottom clip line.
                fltK = (fltY - intYCache) / (fltX - intXCache);
                #endregion

                #region Paint
                // Readings left of x 50 are skipped. A reading at the display start maps to (25 +
                // 10) × 1.5 × rx = 52.5 at rx 1, and one a day earlier with day width 20 maps to
                // 22.5.
                if (fltX > 50)
                {
                    if (txtType.strLabel == globalDefinition.PrePrint_PEF || txtType.strLabel == globalDefinition.PrePrint_FEV1)
                    {
                        // On the PEF or FEV1 label, readings from 12 o'clock on are gray and
                        // earlier ones black.
                        if (Argument.gMeasure.DayMeasure.Hour >= 12)
                        {
                            brush.Color = Color.Gray;
                        }
                        else
                        {
                            brush.Color = Color.Black;
                        }
                    }
                    else
                    {
                        brush.Color = Color.Black;
                    }


                    //not outside of frame
                    int intMaxY = 580;
                    if (mfltPaperRate != 1.875)
                    {
                        intMaxY = 532;
                    }
                    // A point past a clip line is moved along the segment to where it crosses that
                    // line, and the real point is kept in fltXCache and fltYCache. The square is
                    // then filled with Color.Empty, whose alpha is 0, so it does not show.
                    if (fltY > intMaxY)
                    {
                        fltXCache = fltX;
                        fltYCache = fltY;
                        fltY = intMaxY;
                        fltX = intXCache + Math.Abs((intYCache - intMaxY) / fltK);
                        brush.Color = Color.Empty;
                    }
                    if (fltY < 187)
                    {
                        fltXCache = fltX;
                        fltYCache = fltY;
                        fltY = 187;
                        fltX = intXCache + Math.Abs((intYCache - 187) / fltK);
                        brush.Color = Color.Empty;
                    }
                    // If the previous point lies past a clip line, it is moved along the current
                    // segment to that line, so the drawn line starts at the edge.
                    if (intYCache > intMaxY)
                    {
                        intYCache = intMaxY;
                        intXCache = (int)(fltX - (fltY - intMaxY) / fltK);
                    }
                    if (intYCache < 187)
                    {
                        intYCache = 187;
                        intXCache = (int)(fltX - (fltY - 187) / fltK);
                    }


                    g.FillRectangle(brush, (int)(fltX - intXOffset), (int)(fltY - intXOffset),
                        (int)(Argument.gPrint.intMeasurePixW * mfltPaperRate), (int)(Argument.gPrint.intMeasurePixW * mfltPaperRate));

                    tsBarDays = Argument.gMeasure.DayMeasure.Date - dtTemp;
                    // Consecutive readings are joined only when they are less than 7 calendar days
                    // apart.
                    if ((i > intKCache - 1) && (i < MeasureManager.arryMeasures.Count))
                    {
                        if (tsBarDays.Days < 7 || dtTemp == new DateTime(1, 1, 1))
                        {
                            g.DrawLine(pen, intXCache, intYCache, fltX, fltY);
                        }
                    }
                    // After a clipped point, its real position becomes the start of the next
                    // segment, which is then clipped in turn.
                    if (fltY == intMaxY || fltY == 187)
                    {
                        intXCache = (int)fltXCache;
                        intYCache = (int)fltYCache;
                    }
                    else
                    {
                        intXCache = (int)fltX;
                        intYCache = (int)fltY;
                    }
                    dtTemp = Argument.gMeasure.DayMeasure.Date;
                }
                #endregion

            }

            #region best value
            // The best-value caption prints whenever intBestValue is positive. The red reference
            // line is added only on the PEF label, and only when it falls between 187 and 580.
            if (Argument.gPrint.intBestValue > 0)
            {
                mfontTemp = new System.Drawing.Font("Arial", 9 * mfltPaperRate);
                mstrTemp = globalDefinition.PrePrint_BestValue
                           + " " + Argument.gPrint.intBestValue.ToString()
                           + " " + globalDefinition.PrePrint_lmin;
                g.DrawString(mstrTemp, mfontTemp, Brushes.Black,
                    220 * mfltPaperRate * rx, 75 * mfltPaperRate, new StringFormat());

                if (txtType.strLabel == globalDefinition.PrePrint_PEF)
                {
                    Pen penBest = new Pen(new SolidBrush(Color.Red), 1);
                    fltY = (int)GetYFromMeasure(Argument.gPrint.intBestValue);
                    if (fltY < 580 && fltY > 187)
                    {
                        g.DrawLine(penBest, mintTrafficXHead, fltY, mintTrafficXTail, fltY);
                    }
                }
            }
            #endregion

        }

        /// <summary>
        /// Maps a measured value to page y. From the dialog's Height it subtracts the base length,
        /// then fltSectionLong for each fltUnitDistance above the scrolled section, all times
        /// mfltPaperRate2 × ry. With Height 626, base 20, section 30, unit 50, no scroll, rate 1.5
        /// and ry 1, the value 200 gives 626 − 30 − 180 = 416; larger values give smaller y.
        /// </summary>
        public float GetYFromMeasure(float fltMeasure)
        {
            return (Height - (Argument.gPrint.fltBaseLong * mfltPaperRate2 * ry)
                    - (Argument.gPrint.fltSectionLong * (fltMeasure / Argument.gPrint.fltUnitDistance - Argument.gPrint.intCurrentSectionV) * mfltPaperRate2 * ry));
        }

        /// <summary>
        /// Maps a time to page x by its fractional day count from dtBarDayDisplayStart, so the time
        /// of day moves a point inside its day. With day width 20, rate 1.5 and rx 1, noon of the
        /// second day (1.5 days) gives (25 + 30 + 10) × 1.5 = 97.5.
        /// </summary>
        public float GetXFromDatePix(DateTime dt)
        {
            TimeSpan ts = dt - Argument.gPrint.dtBarDayDisplayStart;
            return ((25 + (float)ts.TotalDays * Argument.gPrint.intGraduationDayW + mintXLeft)) * mfltPaperRate2 * rx;
        }

        /// <summary>
        /// DrawMask
        /// </summary>
        /// <param name="g"></param>
        /// <param name="Position"></param>
        private void DrawMask(Graphics g, enumPosition Position)
        {
            // Each case paints a white rectangle over one side of the plot. Left runs from 0 to
            // mintTrafficXHead, Right from mintTrafficXTail, Bottom from the chart bottom, and Top
            // covers above the chart top; the far extents are 600 or 450 design units scaled by
            // the rates.
            SolidBrush brush = new SolidBrush(ForeColor);
            switch (Position)
            {
                case enumPosition.Top:
                    brush = new SolidBrush(Color.White);
                    mr = new Region(new Rectangle(0, 0, (int)(600 * mfltPaperRate * rx), (int)(mintYTop * mfltPaperRate)));
                    g.FillRegion(brush, mr);
                    break;

                case enumPosition.Bottom:
                    brush = new SolidBrush(Color.White);
                    mr = new Region(new Rectangle(0, (int)(mintYBottom * mfltPaperRate), (int)(600 * rx * mfltPaperRate), (int)(450 * mfltPaperRate)));
                    g.FillRegion(brush, mr);
                    break;

                case enumPosition.Left:
                    brush = new SolidBrush(Color.White);
                    mr = new Region(new Rectangle(0, 0, mintTrafficXHead, (int)(450 * mfltPaperRate * rx)));
                    g.FillRegion(brush, mr);
                    break;

                case enumPosition.Right:
                    brush = new SolidBrush(Color.White);
                    mr = new Region(new Rectangle(mintTrafficXTail, 0, (int)(600 * mfltPaperRate * rx), (int)(450 * mfltPaperRate)));
                    g.FillRegion(brush, mr);
                    break;

            }

        }


        /// <summary>
        /// PrintComment
        /// </summary>
        /// <param name="g"></param>
        /// <param name="ev"></param>
        private void PrintComment(Graphics g, PrintPageEventArgs ev)
        {
            // With no comments, a red no-values text is drawn and HasMorePages keeps its default
            // of false, so one page results.
            if (CommentManager.arryComments.Count == 0)
            {
                mfontTemp = new System.Drawing.Font("Arial", 9 * Argument.FontRatio * mfltPaperRate2);
                g.DrawString(globalDefinition.PrePrint_No_Values, mfontTemp, Brushes.Red, 240 * mfltPaperRate,
                                175 * mfltPaperRate, new StringFormat());
                return;
            }

            mfontTemp = Argument.Arial9N;

            int intIndex = 0;
            int intEnd = 0;
            // A start index not on a page boundary is moved on by one; after a full page it is a
            // multiple of 16 and stays as it is.
            if (mintCurrentItem % (mintCols * mintRows) != 0)
            {
                mintCurrentItem++;
            }
            // The page ends at the list end or 16 items later, whichever comes first, so 20
            // comments give pages of 0–15 and 16–19.
            if (mintSumItems - (mintCurrentItem + mintCols * mintRows) <= 0)
            {
                intEnd = mintSumItems;
            }
            else
            {
                intEnd = mintCurrentItem + mintCols * mintRows;
            }

            for (int i = mintCurrentItem; i < intEnd; i++)
            {
                // intItem is the slot on this page: on the second page (mintCurrentPage 1), index
                // 20 becomes 4.
                int intItem = (i - mintCols * mintRows * mintCurrentPage);
                // The row is intItem % 8, 36 design units apart, and the column comes from intItem
                // / 8 through BirdMath.RoundUp, times mintColWidth. Slot 10 lands in row 2, at y =
                // mintTopBegin + 72.
                int intX = mintXLeft + mintColWidth * BirdMath.RoundUp(intItem / mintRows);
                int intY = mintTopBegin + 36 * (intItem % mintRows);

                Argument.gCommentPrint = (CommentInf)CommentManager.arryComments[i];

                // Each entry is a 90 × 30 box with the From and To captions and dates inside and
                // the comment text to its right at +105.
                ComMethod.DrawFilletRectangle(g, intX * mfltPaperRate2, intY * mfltPaperRate2, 90 * mfltPaperRate2, 30 * mfltPaperRate2, true, false, 1, Color.FromArgb(132, 130, 132), Color.White);

                g.DrawString(globalDefinition.PrePrint_From, mfontTemp, Brushes.Black, (intX + 5) * mfltPaperRate2, (intY + 5) * mfltPaperRate2, new StringFormat());

                g.DrawString(globalDefinition.PrePrint_To, mfontTemp, Brushes.Black, (intX + 5) * mfltPaperRate2, (intY + 20) * mfltPaperRate2, new StringFormat());

                mstrTemp = BirdDateTime.DateTimeFormat(Argument.gCommentPrint.DayStart, Argument.gSettingsSetting.DateFormat);
                g.DrawString(mstrTemp, mfontTemp, Brushes.Black, (intX + 35) * mfltPaperRate2, (intY + 5) * mfltPaperRate2, new StringFormat());

                mstrTemp = BirdDateTime.DateTimeFormat(Argument.gCommentPrint.DayEnd, Argument.gSettingsSetting.DateFormat);
                g.DrawString(mstrTemp, mfontTemp, Brushes.Black, (intX + 35) * mfltPaperRate2, (intY + 20) * mfltPaperRate2, new StringFormat());

                g.DrawString(Argument.gCommentPrint.Inf, mfontTemp, Brushes.Black, (intX + 105) * mfltPaperRate2, (intY) * mfltPaperRate2, new StringFormat());
                intIndex = i + 1;
            }
            // The counters move on for the next PrintPage call; HasMorePages stays true until the
            // last comment has been drawn.
            mintCurrentPage++;
            mintCurrentItem = intIndex;
            if (mintCurrentItem == mintSumItems || (mintCurrentItem == 0 && mintSumItems == 0))
            {
                ev.HasMorePages = false;
            }
            else
            {
                ev.HasMorePages = true;
            }

        }

        /// <summary>
        /// PrintRanking
        /// </summary>
        /// <param name="g"></param>
        /// <param name="ev"></param>
        private void PrintRanking(Graphics g, PrintPageEventArgs ev)
        {
            // With no ranking data, the page carries only the red no-values text.
            if (mstrArrRank == null)
            {
                mfontTemp = new System.Drawing.Font("Arial", 9 * Argument.FontRatio * mfltPaperRate2);
                g.DrawString(globalDefinition.PrePrint_No_Values, mfontTemp, Brushes.Red,
                                240 * mfltPaperRate, 175 * mfltPaperRate, new StringFormat());
                return;
            }

            mfontTemp = Argument.Arial9N;
            int intIndex = 0;

            int intEnd = 0;

            // Same paging as PrintComment, with a 22 × 5 grid (110 lines per page) and rows one
            // font height apart. An empty but non-null list draws nothing and stops after one
            // page.
            if (mintCurrentItem % (mintCols * mintRows) != 0)
            {
                mintCurrentItem++;
            }

            if ((mintSumItems - (mintCurrentItem + mintCols * mintRows)) <= 0)
            {
                intEnd = mintSumItems;
            }
            else
            {
                intEnd = mintCurrentItem + mintCols * mintRows;
            }

            for (int i = mintCurrentItem; i < intEnd; i++)
            {
                int intItem = (i - mintCols * mintRows * mintCurrentPage);
                int intX = mintXLeft + mintColWidth * BirdMath.RoundUp(intItem / mintRows);
                int intY = mintTopBegin + mfontTemp.Height * (intItem % mintRows);

                g.DrawString(mstrArrRank[i], mfontTemp, Brushes.Black,
                    (intX * mfltPaperRate2), (intY) * mfltPaperRate2, new StringFormat());
                intIndex = i + 1;
            }
            mintCurrentPage++;
            mintCurrentItem = intIndex;
            if (mintCurrentItem == mintSumItems || (mintCurrentItem == 0 && mintSumItems == 0))
            {
                ev.HasMorePages = false;
            }
            else
            {
                ev.HasMorePages = true;
            }
        }

        #endregion

        #region Event
        /// <summary>
        /// BeginToPrint
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="pe"></param>
        private void BeginToPrint(Object sender, PrintEventArgs pe)
        {

        }

        /// <summary>
        /// PrintOnePage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ppe"></param>
        private void PrintOnePage(Object sender, PrintPageEventArgs ppe)
        {
            // Forwards the page event to CallPrintFunc subscribers; with none attached nothing
            // happens.
            if (CallPrintFunc != null)
            {
                CallPrintFunc(this, ppe);
            }
        }

        /// <summary>
        /// EndToPrint
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="pe"></param>
        private void EndToPrint(Object sender, PrintEventArgs pe)
        {

        }
        #endregion

        #region PrintPatient
        /// <summary>
        /// Draws the profile as a two-column table of boxes in design units scaled by
        /// mfltPaperRate, with labels in an 85-wide column at x 200 and values in a 290-wide column
        /// at x 290. Rows at 70, 95 and 120 hold the names and ID. Rows at 150 to 225 (6 to 9 × 25)
        /// hold address, phone, birthday, and the transfer date with sex and age. A 100-tall notes
        /// box sits at 250.
        /// </summary>
        private void PrintPatient(Graphics g)
        {
            mfontTemp = Argument.Arial9B;

            mintTopBegin = mintYTop + mintChartLocationX;
            ComMethod.DrawFilletRectangle(g, 200 * mfltPaperRate, 1 * 70F * mfltPaperRate,
                                          85 * mfltPaperRate, 70 * mfltPaperRate, true, false, 1F,
                                          System.Drawing.Color.FromArgb(132, 130, 132), System.Drawing.Color.White);
            ComMethod.DrawFilletRectangle(g, 290 * mfltPaperRate, 1 * 70F * mfltPaperRate,
                                          290 * mfltPaperRate, 20 * mfltPaperRate, true, false, 1F,
                                          System.Drawing.Color.FromArgb(132, 130, 132), System.Drawing.Color.White);

            ComMethod.DrawFilletRectangle(g, 290 * mfltPaperRate, 95F * mfltPaperRate,
                                          290 * mfltPaperRate, 20 * mfltPaperRate, true, false, 1F,
                                          System.Drawing.Color.FromArgb(132, 130, 132), System.Drawing.Color.White);

            ComMethod.DrawFilletRectangle(g, 290 * mfltPaperRate, 120F * mfltPaperRate,
                                          290 * mfltPaperRate, 20 * mfltPaperRate, true, false, 1F,
                                          System.Drawing.Color.FromArgb(132, 130, 132), System.Drawing.Color.White);

            g.DrawString(globalDefinition.PrePrint_Family_Name, mfontTemp, Brushes.Black,
                            210 * mfltPaperRate, 75 * mfltPaperRate, new StringFormat());

            g.DrawString(globalDefinition.PrePrint_Given_Name, mfontTemp, Brushes.Black,
                            210 * mfltPaperRate, 100 * mfltPaperRate, new StringFormat());

            g.DrawString(globalDefinition.PrePrint_ID, mfontTemp, Brushes.Black,
                            210 * mfltPaperRate, 125 * mfltPaperRate, new StringFormat());

            g.DrawString(Argument.gPatient.FamilyName, mfontTemp, Brushes.Black,
                            295 * mfltPaperRate, 75 * mfltPaperRate, new StringFormat());

            g.DrawString(Argument.gPatient.GivenName, mfontTemp, Brushes.Black,
                            295 * mfltPaperRate, 100 * mfltPaperRate, new StringFormat());

            g.DrawString(Argument.gPatient.SelectedID, mfontTemp, Brushes.Black,
                            295 * mfltPaperRate, 125 * mfltPaperRate, new StringFormat());

            ComMethod.DrawFilletRectangle(g, 200 * mfltPaperRate, 6 * 25F * mfltPaperRate,
                                          85 * mfltPaperRate, 95 * mfltPaperRate, true, false, 1F,
                                          System.Drawing.Color.FromArgb(132, 130, 132), System.Drawing.Color.White);

            ComMethod.DrawFilletRectangle(g, 290 * mfltPaperRate, 6 * 25F * mfltPaperRate,
                                            290 * mfltPaperRate, 20 * mfltPaperRate, true, false, 1F,
                                            System.Drawing.Color.FromArgb(132, 130, 132), System.Drawing.Color.White);

            ComMethod.DrawFilletRectangle(g, 290 * mfltPaperRate, 7 * 25F * mfltPaperRate,
                                            290 * mfltPaperRate, 20 * mfltPaperRate, true, false, 1F,
                                            System.Drawing.Color.FromArgb(132, 130, 132), System.Drawing.Color.White);

            ComMethod.DrawFilletRectangle(g, 290 * mfltPaperRate, 8 * 25F * mfltPaperRate,
                                            290 * mfltPaperRate, 20 * mfltPaperRate, true, false, 1F,
                                            System.Drawing.Color.FromArgb(132, 130, 132), System.Drawing.Color.White);

            ComMethod.DrawFilletRectangle(g, 290 * mfltPaperRate, 9 * 25F * mfltPaperRate,
                                            93 * mfltPaperRate, 20 * mfltPaperRate, true, false, 1F,
                                            System.Drawing.Color.FromArgb(132, 130, 132), System.Drawing.Color.White);

            ComMethod.DrawFilletRectangle(g, 388 * mfltPaperRate, 9 * 25F * mfltPaperRate,
                                            93 * mfltPaperRate, 20 * mfltPaperRate, true, false, 1F,
                                            System.Drawing.Color.FromArgb(132, 130, 132), System.Drawing.Color.White);

            ComMethod.DrawFilletRectangle(g, 486 * mfltPaperRate, 9 * 25F * mfltPaperRate,
                                            93 * mfltPaperRate, 20 * mfltPaperRate, true, false, 1F,
                                            System.Drawing.Color.FromArgb(132, 130, 132), System.Drawing.Color.White);

            g.DrawString(globalDefinition.PatientPanel_lblB1, mfontTemp, Brushes.Black,
                210 * mfltPaperRate, (6 * 25F + 5) * mfltPaperRate, new StringFormat());

            g.DrawString(globalDefinition.PatientPanel_lblB2, mfontTemp, Brushes.Black,
                210 * mfltPaperRate, (7 * 25F + 5) * mfltPaperRate, new StringFormat());

            g.DrawString(globalDefinition.PatientPanel_lblB3, mfontTemp, Brushes.Black,
                210 * mfltPaperRate, (8 * 25F + 5) * mfltPaperRate, new StringFormat());

            StringFormat stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Near;
            stringFormat.FormatFlags = StringFormatFlags.LineLimit;
            // The B4 caption is drawn into a 73 × 20 box with LineLimit, so only lines that fit
            // wholly are shown.
            Rectangle rectangle = new Rectangle((int)(210 * mfltPaperRate), (int)((9 * 25F + 5) * mfltPaperRate), (int)(73 * mfltPaperRate), (int)(20 * mfltPaperRate));

            g.DrawString(globalDefinition.PatientPanel_lblB4, mfontTemp, Brushes.Black,
                rectangle, stringFormat);

            g.DrawString(globalDefinition.PatientPanel_Sex, mfontTemp, Brushes.Black,
                393 * mfltPaperRate, (9 * 25F + 5) * mfltPaperRate, new StringFormat());

            g.DrawString(globalDefinition.PatientPanel_Age, mfontTemp, Brushes.Black,
                491 * mfltPaperRate, (9 * 25F + 5) * mfltPaperRate, new StringFormat());

            mstrTemp = BirdDateTime.DateTimeFormat(Argument.gPatient.Birthday, Argument.gSettingsSetting.DateFormat);

            g.DrawString(Argument.gPatient.Address, mfontTemp, Brushes.Black,
                295 * mfltPaperRate, (6 * 25F + 5) * mfltPaperRate, new StringFormat());

            g.DrawString(Argument.gPatient.Phone, mfontTemp, Brushes.Black,
                295 * mfltPaperRate, (7 * 25F + 5) * mfltPaperRate, new StringFormat());

            g.DrawString(mstrTemp, mfontTemp, Brushes.Black,
                295 * mfltPaperRate, (8 * 25F + 5) * mfltPaperRate, new StringFormat());

            mstrTemp = BirdDateTime.DateTimeFormat(Argument.gTransfer.DayTransfer, Argument.gSettingsSetting.DateFormat);

            g.DrawString(mstrTemp, mfontTemp, Brushes.Black,
                295 * mfltPaperRate, (9 * 25F + 5) * mfltPaperRate, new StringFormat());


            mstrTemp = BirdString.SexTransfer(Argument.gPatient.Sex);

            g.DrawString(mstrTemp, mfontTemp, Brushes.Black,
                420 * mfltPaperRate, (9 * 25F + 5) * mfltPaperRate, new StringFormat());


            // Age counts started 365-day periods minus one, so 4000 days gives ceil(10.96) − 1 =
            // 10.
            TimeSpan spanBirthday = DateTime.Now - Argument.gPatient.Birthday;
            mstrTemp = System.Convert.ToString((int)Math.Ceiling(spanBirthday.TotalDays / 365) - 1);

            g.DrawString(mstrTemp, mfontTemp, Brushes.Black,
                520 * mfltPaperRate, (9 * 25F + 5) * mfltPaperRate, new StringFormat());

            ComMethod.DrawFilletRectangle(g, 200 * mfltPaperRate, 10 * 25F * mfltPaperRate,
                85 * mfltPaperRate, 20 * mfltPaperRate, true, false, 1F,
                System.Drawing.Color.FromArgb(132, 130, 132), System.Drawing.Color.White);


            ComMethod.DrawFilletRectangle(g, 290 * mfltPaperRate, 10 * 25F * mfltPaperRate,
                                            290 * mfltPaperRate, 100 * mfltPaperRate, true, false, 1F,
                                            System.Drawing.Color.FromArgb(132, 130, 132), System.Drawing.Color.White);


            g.DrawString(globalDefinition.PatientPanel_pnlC, mfontTemp, Brushes.Black,
                210 * mfltPaperRate, (10 * 25F + 5) * mfltPaperRate, new StringFormat());

            g.DrawString(Argument.gPatient.PatientNotes, mfontTemp, Brushes.Black,
                295 * mfltPaperRate, (10 * 25F + 5) * mfltPaperRate, new StringFormat());

        }

        private void PrintAll(Graphics g)
        {
        }
        #endregion

        /// <summary>
        /// Maps the label to the same English keys as pd_PrintPage and resets the paging state for
        /// that report. It must run before each render pass, because PrintComment and PrintRanking
        /// advance the counters as they draw.
        /// </summary>
        private void DefinePrintType()
        {
            // Cleared first, so the graphs, the profile and unmatched labels count no items.
            mintSumItems = 0;
            string strTitle = "";
            if (txtType.strLabel == globalDefinition.PrePrint_Graph_of_PEF)
            {
                strTitle = "Graph of PEF";
            }

            if (txtType.strLabel == globalDefinition.PrePrint_Graph_of_FEV1)
            {
                strTitle = "Graph of FEV1";
            }

            if (txtType.strLabel == globalDefinition.PrePrint_Comment)
            {
                strTitle = "Comment";
            }

            if (txtType.strLabel == globalDefinition.PrePrint_Ranking)
            {
                strTitle = "Ranking";
            }

            if (txtType.strLabel == globalDefinition.PrePrint_Patient_Profile)
            {
                strTitle = "Patient Profile";
            }

            switch (strTitle)
            {
                case "Graph of PEF":
                    {
                        // Graphs and the profile use no grid: 0 rows and columns make Preview show
                        // one page, and their drawing code does not read the item and page
                        // counters.
                        mintCurrentItem = 1;
                        mintRows = 0;
                        mintCols = 0;
                        mintCurrentPage = 1;
                        break;
                    }

                case "Graph of FEV1":
                    {
                        mintCurrentItem = 0;
                        mintRows = 0;
                        mintCols = 0;
                        mintCurrentPage = 0;
                        break;
                    }


                case "Comment":
                    {
                        mintCurrentItem = 0;
                        mintRows = 8;
                        mintCols = 2;
                        mintTopBegin = mintYTop + mintChartLocationX;
                        // Two columns in design units from the dialog's own Width; a Width of 620
                        // gives 310 + 75 = 385.
                        mintColWidth = this.Width / mintCols + 75;
                        // CommentManager.ReSetCommentManager runs before the count is read.
                        CommentManager.ReSetCommentManager();
                        mintSumItems = CommentManager.arryComments.Count;
                        mintCurrentPage = 0;
                        break;
                    }

                case "Ranking":
                    {
                        mintCurrentItem = 0;
                        mintRows = 22;
                        mintCols = 5;
                        mintTopBegin = mintYTop + mintChartLocationX;
                        // Five columns from (Width + 125) / 5, for example 149 at a Width of 620.
                        mintColWidth = (this.Width + 125) / mintCols;
                        mstrArrRank = MeasureManager.ExportMeasureRank();
                        // Without ranking data the method returns with mintSumItems at 0 and
                        // mintCurrentPage left as it was.
                        if (mstrArrRank == null)
                        {
                            mintSumItems = 0;
                            return;
                        }
                        mintSumItems = mstrArrRank.Length;
                        mintCurrentPage = 0;
                        break;
                    }

                case "Patient Profile":
                    {
                        mintCurrentItem = 1;
                        mintRows = 0;
                        mintCols = 0;
                        mintCurrentPage = 1;
                        break;
                    }

                // An unmatched label leaves every other counter unchanged.
                default:
                    break;
            }

        }

        /// <summary>
        /// DrawGraduationVariation
        /// </summary>
        private void DrawGraduationVariation(Graphics g)
        {
            // 100 % spans the chart height, so the percent axis fits the same band as the value
            // axis.
            mfltPercentLong = (mintYBottom - mintYTop) / mfltPercentMax * mfltPaperRate;
            mfontTemp = new System.Drawing.Font("Arial", 9 * Argument.FontRatio * mfltPaperRate2);

            int intHeight;
            // Labels go every 10 %, 23 units left of the right edge. When i is 0 and
            // mfltPercentZero is below 5, i jumps to 9 and the loop's increment makes the first
            // label 10 %.
            for (int i = 0; i < mfltPercentMax; i++)
            {
                if (i == 0 && mfltPercentZero < 5)
                {
                    i = i + 9;
                }
                else
                {
                    // Label height is measured from the chart bottom: at rate 1.875, 50 % sits at
                    // 581 − 196 = 385 before half the label height is taken off.
                    intHeight = (int)(mintYBottom * mfltPaperRate) - (int)(mfltPercentZero + mfltPercentLong * i);

                    int intLabelHeight = (int)(g.MeasureString("88", mfontTemp).Height);

                    intHeight = intHeight - intLabelHeight / 2;

                    if (i % 10 == 0)
                    {
                        g.DrawString(i.ToString(), mfontTemp, new SolidBrush(Color.FromArgb(250, 99, 146, 198)), mintXRight * mfltPaperRate - 23, intHeight);
                    }
                }

                // The % sign goes at the chart top on the last pass.
                if (i == mfltPercentMax - 1)
                {
                    g.DrawString("%", mfontTemp, new SolidBrush(Color.FromArgb(250, 99, 146, 198)), mintXRight * mfltPaperRate - 23, mintYTop * mfltPaperRate);
                }
            }
        }

        /// <summary>
        /// DrawVariationPillar
        /// </summary>
        private void DrawVariationPillar(Graphics g)
        {
            #region Init
            // Draws one bar per day for the spread of that day's PEF readings: the lowest reading
            // up to hour 12 against the highest after it. A day's bar is drawn when the next day
            // starts, at that day's x stored in fltX.
            System.DateTime dtMeasure = new DateTime();
            System.DateTime dtPrevious = new DateTime();
            float fltX = 0;
            float fltTemp = 0;
            float fltHigh = 0;
            float fltLow = 0;
            int intPercent = 0;
            System.Drawing.Color colorPillar = System.Drawing.Color.FromArgb(230, 250, 255);
            #endregion

            // One pass more than there are readings closes the last day's bar as well.
            for (int i = 0; i <= MeasureManager.arryMeasures.Count; i++)
            {
                #region Init
                // On the extra pass Argument.gMeasure still holds the last reading.
                if (i < MeasureManager.arryMeasures.Count)
                    Argument.gMeasure = (MeasureInf)MeasureManager.arryMeasures[i];
                dtMeasure = Argument.gMeasure.DayMeasure;
                float fltX1 = GetXFromDatePix(Argument.gMeasure.DayMeasure.Date);
                #endregion

                #region DrawPillar
                // A bar is closed when the calendar day changes, or after the last reading.
                if ((dtMeasure.Day != dtPrevious.Day && i != 0) || i == MeasureManager.arryMeasures.Count)
                {
                    // A day missing a morning or an afternoon value, or with low above high, gets
                    // a pale bar of height mfltPercentZero × rates, which is 0 while that field is
                    // 0.
                    if (fltLow == 0 || fltHigh == 0 || fltLow > fltHigh)
                    {
                        g.FillRectangle(new SolidBrush(Color.FromArgb(255, 255, 214)),
                                fltX, mintYBottom * mfltPaperRate, Argument.gPrint.intGraduationDayW * mfltPaperRate2 * rx,
                                mfltPercentZero * mfltPaperRate2 * ry);
                    }
                    else
                    {
                        // Spread as a percent of the mean, floored: low 300 and high 360 give 60 /
                        // 330 × 100 = 18.18, so 18.
                        intPercent = (int)Math.Floor((float)Math.Round(((fltHigh - fltLow) / ((fltHigh + fltLow) / 2) * 100), 2));
                        // Opacity grows with the spread: 50 at 0 %, 100 above 0, 150 above
                        // gVariateSetting.RateL and 200 above RateH, all in the same blue.
                        if (intPercent == 0)
                        {
                            colorPillar = Color.FromArgb(50, 99, 146, 198);
                        }
                        if (intPercent > 0)
                        {
                            colorPillar = Color.FromArgb(100, 99, 146, 198);
                        }
                        if (intPercent > Argument.gVariateSetting.RateL)
                        {
                            colorPillar = Color.FromArgb(150, 99, 146, 198);
                        }
                        if (intPercent > Argument.gVariateSetting.RateH)
                        {
                            colorPillar = Color.FromArgb(200, 99, 146, 198);
                        }
                        // Bar top as a page y from the percent scale; a 0 % bar is raised 2 units
                        // so it keeps some height.
                        float fltHeight = mintYBottom * mfltPaperRate - (mfltPercentZero + mfltPercentLong * intPercent);
                        if (intPercent == 0)
                        {
                            fltHeight -= 2;
                        }
                        g.FillRectangle(new SolidBrush(colorPillar),
                                        fltX, fltHeight, Argument.gPrint.intGraduationDayW * mfltPaperRate2 * rx,
                                        mintYBottom * mfltPaperRate - fltHeight);
                    }

                    #region ResInt
                    // Low and high are reset, so the next day starts empty.
                    fltLow = 0;
                    fltHigh = 0;
                    intPercent = 0;
                    #endregion
                }

                fltTemp = Argument.gMeasure.PEFValue;
                // Readings up to hour 12 feed the low and later ones the high; a value of 0 counts
                // as unset.
                if (Argument.gMeasure.DayMeasure.Hour <= 12)
                {
                    if (fltLow > fltTemp || fltLow == 0)
                    {
                        fltLow = fltTemp;
                    }
                }
                else
                {
                    if (fltHigh < fltTemp || fltHigh == 0)
                    {
                        fltHigh = fltTemp;
                    }
                }
                dtPrevious = dtMeasure;

                // fltX keeps this reading's day position for the bar drawn when the day changes.
                fltX = fltX1;

                #endregion
            }
        }

        /// <summary>
        /// BtnState
        /// </summary>
        private void SetRadioState()
        {
            // Here only the PEF graph label selects gPrintPEF and shows the band box, and the
            // variation box only in the Home area. Every other label selects gPrintFEV1 and hides
            // both boxes.
            if (txtType.strLabel == globalDefinition.PrePrint_Graph_of_PEF)
            {
                Argument.gPrint = Argument.gPrintPEF;
                radTraffic.Visible = true;
                if (Argument.gVersionInf.SuitableArea == enumVersionArea.Home)
                {
                    radVariant.Visible = true;
                }
            }
            else
            {
                Argument.gPrint = Argument.gPrintFEV1;
                radVariant.Visible = false;
                radTraffic.Visible = false;
            }

            // The Hospital area hides the variation box whatever the label.
            if (Argument.gVersionInf.SuitableArea == enumVersionArea.Hospital)
            {
                radVariant.Visible = false;
            }
        }


        #endregion

        private void timerActivate_Tick(object sender, EventArgs e)
        {
            // Brings the dialog to the front once, then stops the timer.
            this.Activate();
            timerActivate.Enabled = false;
        }

    }
}
