/*
 * Shows a modal dialog for choosing one of the installed printers and passes the choice to the
 * shared print object Argument.gPrint. On load, the read-only text box shows the name from the
 * shared settings or from this dialog's own PrinterSettings. If no printer can be listed, the text
 * box shows a "none" message and is disabled instead. The text box's button shows the select box,
 * which fills itself with the printer names as it becomes visible. Moving the mouse off it copies
 * the chosen name into the text box and into mCurrentPrinterSetting, which the static MessageBox
 * method hands on after Yes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using System.Drawing.Printing;

using vallerix.AA3_0.Component.Common;
using vallerix.AA3_0.Component;
using vallerix.AA3_0.Control;
using vallerix.AA3_0.ProjectOperation;

namespace vallerix.AA3_0.Container
{
	/// <summary>
	/// Summary description for SetPrinterDialogBox.
	/// </summary>
	public class SetPrinterDialogBox : DialogBox
	{
        private SelectBox selectBox;
        private FilletTextBox txtPrinter;
    
        private System.ComponentModel.Container components = null;

        private FilletPanel filletPanel;
        /// <summary>
        /// Row count and form Top recorded in Load and used to resize and move the form when the
        /// list has more than three rows.
        /// </summary>
        private int mintDefaultRow = 0;
        private int mintDefaultTop = 0;

        /// <summary>
        /// The settings object this dialog edits; PrinterSetting exposes it and MessageBox copies
        /// it to the shared print object.
        /// </summary>
        private PrinterSettings mCurrentPrinterSetting=new PrinterSettings();

        public SetPrinterDialogBox()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            txtPrinter.strLabel = globalDefinition.SetPrint_Printer;

            this.Text = globalDefinition.SetPrint_Printer_Setting; 
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SetPrinterDialogBox));
            this.selectBox = new vallerix.AA3_0.Component.SelectBox();
            this.txtPrinter = new vallerix.AA3_0.Control.FilletTextBox();
            this.filletPanel = new vallerix.AA3_0.Component.FilletPanel();
            this.SuspendLayout();
            // 
            // btnYes
            // 
            this.btnYes.ActiveImage = ((System.Drawing.Image)(resources.GetObject("btnYes.ActiveImage")));
            this.btnYes.FeedBackImage = ((System.Drawing.Image)(resources.GetObject("btnYes.FeedBackImage")));
            this.btnYes.InactiveImage = ((System.Drawing.Image)(resources.GetObject("btnYes.InactiveImage")));
            this.btnYes.Location = new System.Drawing.Point(395, 153);
            this.btnYes.Size = new System.Drawing.Size(58, 28);
            this.btnYes.Visible = true;
            // 
            // selectBox
            // 
            this.selectBox.BackColor = System.Drawing.Color.Transparent;
            this.selectBox.intTableRow = 1;
            this.selectBox.Location = new System.Drawing.Point(31, 56);
            this.selectBox.Name = "selectBox";
            this.selectBox.SelectBoxFormat = vallerix.AA3_0.Component.Common.enumSelectBoxFormat.Combox;
            this.selectBox.Size = new System.Drawing.Size(35, 34);
            this.selectBox.strDisableItems = "";
            this.selectBox.strItems = "";
            this.selectBox.strSelectCellValue = "";
            this.selectBox.TabIndex = 5;
            this.selectBox.Text = "selectBox1";
            this.selectBox.TextAlign = vallerix.AA3_0.Component.Common.enumAlign.Left;
            this.selectBox.Visible = false;
            this.selectBox.VisibleChanged += new EventHandler(selectBox_VisibleChanged);
            this.selectBox.MouseLeave += new EventHandler(selectBox_MouseLeave);

            // 
            // txtPrinter
            // 
            this.txtPrinter.BackColor = System.Drawing.Color.Transparent;
            this.txtPrinter.bolButton = true;
            this.txtPrinter.bolLabel = true;
            this.txtPrinter.bolTextBox = true;
            this.txtPrinter.bolTextBoxReadOnly=true;
            this.txtPrinter.BorderColor = System.Drawing.Color.White;
            this.txtPrinter.ForeColor = System.Drawing.Color.Black;
            this.txtPrinter.intLabelWidth = 40;
            this.txtPrinter.intMaxLength = 2;
            this.txtPrinter.intStringTop = 0;
            this.txtPrinter.Location = new System.Drawing.Point(41, 22);
            this.txtPrinter.Name = "txtPrinter";
            this.txtPrinter.Size = new System.Drawing.Size(317, 16);
            this.txtPrinter.strLabel="Printer";
            this.txtPrinter.strText="";
            this.txtPrinter.TabIndex = 10;
            this.txtPrinter.Tag = "";
            this.txtPrinter.TextAlign = vallerix.AA3_0.Component.Common.enumAlign.Left;
            this.txtPrinter.TxtFormat = vallerix.AA3_0.Component.Common.enumTxtFormat.NoFormat;
            this.txtPrinter.geventClickedButton += new System.EventHandler(this.txtPrinter_geventClickedButton);

            // 
            // filletPanel
            // 
            this.filletPanel.BackColor = System.Drawing.Color.White;
            this.filletPanel.bolAutoSize = false;
            this.filletPanel.bolBorder = true;
            this.filletPanel.colorBackGround = System.Drawing.Color.White;
            this.filletPanel.colorBorder = System.Drawing.Color.FromArgb(((System.Byte)(132)), ((System.Byte)(130)), ((System.Byte)(132)));
            this.filletPanel.intBorderSize = 1;
            this.filletPanel.Location = new System.Drawing.Point(31, 16);
            this.filletPanel.Name = "filletPanel";
            this.filletPanel.Size = new System.Drawing.Size(338, 33);
            this.filletPanel.strInf = "";
            this.filletPanel.strLabelText = "";
            this.filletPanel.TabIndex = 64;
            this.filletPanel.Text = "filletPanel1";

            // 
            // SetPrinterDialogBox
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(494, 201);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {							 this.btnYes,
																		  this.txtPrinter,
																		  this.selectBox,
																		  this.filletPanel});
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "SetPrinterDialogBox";
            this.ShowInTaskbar = false;
            this.Text = "Printer Setting";
            this.Load += new System.EventHandler(this.SetPrinterDialogBox_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void SetPrinterDialogBox_Load(object sender, System.EventArgs e)
        {
            // Reading the installed printers can throw; the error is shown and loading goes on as
            // with no printer.
            int intPrinterCount = 0;
            try
            {
                intPrinterCount = PrinterSettings.InstalledPrinters.Count;
            }
            catch ( Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message);
            }

            
            // mintDefaultTop stays 0 until this branch records Top, so it marks that sizing has
            // not run yet.
            if (!Argument.gbolDesignMode && mintDefaultTop == 0 && intPrinterCount > 0)
            {
                // The division is integer division done before the cast, so the result is
                // truncated; e.g. a Height of 300 with filletPanel.Bottom 49 gives 145 / 18 = 8.
                mintDefaultRow = (int)Math.Ceiling((decimal)((this.Height - 70 - filletPanel.Bottom - 36) / 18));
                mintDefaultTop = this.Top;

                if (Argument.gPrint.PrinterSettings == null)
                {                        
                    // The shared settings now hold this same object, so later name changes made in
                    // the dialog also reach them.
                    Argument.gPrint.PrinterSettings= mCurrentPrinterSetting;                        
                }
				
                if(Argument.gPrint.PrinterSettings.PrinterName.Length>0)
                {
                   txtPrinter.strText=Argument.gPrint.PrinterSettings.PrinterName;
                }
                else
                {
                    txtPrinter.strText = mCurrentPrinterSetting.PrinterName;
                }

                if (selectBox.intTableRow > 3)
                {
                    // E.g. with 5 table rows and a default of 8, Height becomes 222 - 54 = 168 and
                    // Top moves down by 4 * 18 = 72.
                    this.Height = 222 + (selectBox.intTableRow - mintDefaultRow) * 18;
                    this.Top = mintDefaultTop + (mintDefaultRow / 2) * 18;
                }
            }
            else
            {
                txtPrinter.strText = globalDefinition.SetPrint_Printer_Setting + ": " + globalDefinition.SetPrint_none;
                txtPrinter.Enabled = false;
            }
        }

        private void selectBox_VisibleChanged(object sender, System.EventArgs e)
        {
            if (selectBox.Visible == false)
                return;

            string strPrinterName="";
                     
            // Printer names are read again each time the list is shown.
            for (int i=0;i<PrinterSettings.InstalledPrinters.Count ;i++)
            {
                strPrinterName =strPrinterName+ PrinterSettings.InstalledPrinters[i].ToString()+",";
            }
            
            // Drops the trailing comma, so "A,B," becomes "A,B".
            selectBox.strItems = strPrinterName.Substring(0, strPrinterName.Length-1);

        }

        private void selectBox_MouseLeave(object sender, System.EventArgs e)
        {
            //select machine
            txtPrinter.strText = selectBox.strSelectCellValue;
            
            // An empty selection keeps the current printer name rather than blanking it.
            if (txtPrinter.strText.Length == 0)
            {
                txtPrinter.strText =mCurrentPrinterSetting.PrinterName;
            }

            mCurrentPrinterSetting.PrinterName = txtPrinter.strText;

        }

        private void txtPrinter_geventClickedButton(object sender, System.EventArgs e)
        {
            // Showing the select box raises VisibleChanged, which fills its items.
            selectBox.Visible = true;
        }

        public PrinterSettings PrinterSetting
        {
            set 
            {
                mCurrentPrinterSetting = value;
            }
            get
            {
                return mCurrentPrinterSetting;
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        public static DialogResult MessageBox()
        {
            SetPrinterDialogBox dialogBox = new SetPrinterDialogBox();
            dialogBox.TopMost = false;
            // Any result other than Yes leaves the shared settings as they were, apart from a null
            // one that Load has already set.
            DialogResult result = dialogBox.ShowDialog();
            // The printer picked is taken as the preview's handlers take it.
            if (result == DialogResult.Yes)
            {
                Argument.gPrint.PrinterSettings = dialogBox.PrinterSetting;
            }
            return result;

        }

    }

}
