/*
 * Provides a WinForms user control with four image buttons for new, delete, send and data, each
 * with a caption label below it. A click raises geventpatientModeChange with a code from 1 to 4,
 * but only when a handler is attached. On load, only the new button stays in its normal state, and
 * host code re-enables the others through the write-only bool properties or through
 * SetButtonState. On every resize, ControlsLocation rescales the button positions and keeps each
 * caption centered under its button.
 */
#region using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using vallerix.AA3_0.Component.Common;
using vallerix.AA3_0.Container.Common;

#endregion

namespace vallerix.AA3_0.Container
{
    public class patientButtonPanel : UserControl
    {
        //Events
        public event SelectEventHandler geventpatientModeChange;

        //Constructor
        public patientButtonPanel()
        {
            // With ResizeRedraw set, the whole control repaints on every size change, and double
            // buffering with all painting done in WM_PAINT keeps that from flickering.
            SetStyle(ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer
                , true);

            // Captions must be assigned after InitializeComponent, because the labels only exist
            // from then on and the designer assigns its own default texts, which these lines
            // replace. The labels are AutoSize, so their widths follow these texts, and
            // ControlsLocation uses those widths for centering.
            InitializeComponent();
            LblNew.Text = globalDefinition.PatientBtn_New;
            LblDelete.Text = globalDefinition.PatientBtn_Delete;
            LblSend.Text = globalDefinition.PatientBtn_Send;
            LblData.Text = globalDefinition.PatientBtn_Data;
        }

        //Methods
        #region Initialize Components-Close:
        //Required designer variable.
       
        private Label LblNew;
        private Label LblDelete;
        private Label LblSend;
        private Label LblData;
        private Component.RoundCornerButton BtnData;
        private Component.RoundCornerButton BtnSend;
        private Component.RoundCornerButton BtnDelete;
        private Component.RoundCornerButton BtnNew;

        /// <summary>
        /// The variable designs the collection of components
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Initialises this Instance.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(patientButtonPanel));
            this.LblNew = new System.Windows.Forms.Label();
            this.LblDelete = new System.Windows.Forms.Label();
            this.LblSend = new System.Windows.Forms.Label();
            this.LblData = new System.Windows.Forms.Label();
            this.BtnData = new vallerix.AA3_0.Component.RoundCornerButton();
            this.BtnSend = new vallerix.AA3_0.Component.RoundCornerButton();
            this.BtnDelete = new vallerix.AA3_0.Component.RoundCornerButton();
            this.BtnNew = new vallerix.AA3_0.Component.RoundCornerButton();
            this.SuspendLayout();
            this.LblNew.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.LblNew.AutoSize = true;
            this.LblNew.BackColor = System.Drawing.Color.FromArgb(156, 182, 214);
            this.LblNew.Font = vallerix.AA3_0.ProjectOperation.Argument.Arial9N;
            this.LblNew.ForeColor = System.Drawing.Color.FromArgb(8, 97, 173);
            this.LblNew.Location = new System.Drawing.Point(400, 56);
            this.LblNew.Name = "LblNew";
            this.LblNew.Size = new System.Drawing.Size(68, 14);
            this.LblNew.TabIndex = 6;
            this.LblNew.Text = "new patient";
            this.LblDelete.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.LblDelete.AutoSize = true;
            this.LblDelete.BackColor = System.Drawing.Color.FromArgb(156, 182, 214);
            this.LblDelete.Font = vallerix.AA3_0.ProjectOperation.Argument.Arial9N;
            this.LblDelete.ForeColor = System.Drawing.Color.FromArgb(8, 97, 173);
            this.LblDelete.Location = new System.Drawing.Point(504, 56);
            this.LblDelete.Name = "LblDelete";
            this.LblDelete.Size = new System.Drawing.Size(38, 14);
            this.LblDelete.TabIndex = 7;
            this.LblDelete.Text = "delete";
            this.LblSend.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.LblSend.AutoSize = true;
            this.LblSend.BackColor = System.Drawing.Color.FromArgb(156, 182, 214);
            this.LblSend.Font = vallerix.AA3_0.ProjectOperation.Argument.Arial9N;
            this.LblSend.ForeColor = System.Drawing.Color.FromArgb(8, 97, 173);
            this.LblSend.Location = new System.Drawing.Point(576, 56);
            this.LblSend.Name = "LblSend";
            this.LblSend.Size = new System.Drawing.Size(47, 14);
            this.LblSend.TabIndex = 8;
            this.LblSend.Text = "send ID";
            this.LblData.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.LblData.AutoSize = true;
            this.LblData.BackColor = System.Drawing.Color.FromArgb(156, 182, 214);
            this.LblData.Font = vallerix.AA3_0.ProjectOperation.Argument.Arial9N;
            this.LblData.ForeColor = System.Drawing.Color.FromArgb(8, 97, 173);
            this.LblData.Location = new System.Drawing.Point(632, 56);
            this.LblData.Name = "LblData";
            this.LblData.Size = new System.Drawing.Size(74, 14);
            this.LblData.TabIndex = 9;
            this.LblData.Text = "data transfer";
            this.BtnData.ActiveImage = (Image)(resources.GetObject("BtnData.ActiveImage"));
            this.BtnData.BackColor = System.Drawing.Color.Transparent;
            this.BtnData.ButtonState = System.Windows.Forms.ButtonState.Normal;
            this.BtnData.DialogResult = System.Windows.Forms.DialogResult.None;
            this.BtnData.FeedBackImage = (Image)(resources.GetObject("BtnData.FeedBackImage"));
            this.BtnData.InactiveImage = (Image)(resources.GetObject("BtnData.InactiveImage"));
            this.BtnData.Location = new System.Drawing.Point(648, 8);
            this.BtnData.Name = "BtnData";
            this.BtnData.Size = new System.Drawing.Size(34, 33);
            this.BtnData.TabIndex = 18;
            this.BtnData.Text = "mlRoundConnerButton4";
            this.BtnData.Click += new System.EventHandler(this.BtnData_Click);
            this.BtnSend.ActiveImage = (Image)(resources.GetObject("BtnSend.ActiveImage"));
            this.BtnSend.BackColor = System.Drawing.Color.Transparent;
            this.BtnSend.ButtonState = System.Windows.Forms.ButtonState.Normal;
            this.BtnSend.DialogResult = System.Windows.Forms.DialogResult.None;
            this.BtnSend.FeedBackImage = (Image)(resources.GetObject("BtnSend.FeedBackImage"));
            this.BtnSend.InactiveImage = (Image)(resources.GetObject("BtnSend.InactiveImage"));
            this.BtnSend.Location = new System.Drawing.Point(584, 8);
            this.BtnSend.Name = "BtnSend";
            this.BtnSend.Size = new System.Drawing.Size(34, 33);
            this.BtnSend.TabIndex = 17;
            this.BtnSend.Text = "mlRoundConnerButton3";
            this.BtnSend.Click += new System.EventHandler(this.BtnSend_Click);
            this.BtnDelete.ActiveImage = (Image)(resources.GetObject("BtnDelete.ActiveImage"));
            this.BtnDelete.BackColor = System.Drawing.Color.Transparent;
            this.BtnDelete.ButtonState = System.Windows.Forms.ButtonState.Normal;
            this.BtnDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this.BtnDelete.FeedBackImage = (Image)(resources.GetObject("BtnDelete.FeedBackImage"));
            this.BtnDelete.InactiveImage = (Image)(resources.GetObject("BtnDelete.InactiveImage"));
            this.BtnDelete.Location = new System.Drawing.Point(504, 8);
            this.BtnDelete.Name = "BtnDelete";
            this.BtnDelete.Size = new System.Drawing.Size(34, 33);
            this.BtnDelete.TabIndex = 16;
            this.BtnDelete.Text = "mlRoundConnerButton2";
            this.BtnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
            this.BtnNew.ActiveImage = (Image)(resources.GetObject("BtnNew.ActiveImage"));
            this.BtnNew.BackColor = System.Drawing.Color.Transparent;
            this.BtnNew.ButtonState = System.Windows.Forms.ButtonState.Normal;
            this.BtnNew.DialogResult = System.Windows.Forms.DialogResult.None;
            this.BtnNew.FeedBackImage = (Image)(resources.GetObject("BtnNew.FeedBackImage"));
            this.BtnNew.InactiveImage = (Image)(resources.GetObject("BtnNew.InactiveImage"));
            this.BtnNew.Location = new System.Drawing.Point(416, 8);
            this.BtnNew.Name = "BtnNew";
            this.BtnNew.Size = new System.Drawing.Size(34, 33);
            this.BtnNew.TabIndex = 15;
            this.BtnNew.Text = "mlRoundConnerButton1";
            this.BtnNew.Click += new System.EventHandler(this.BtnNew_Click);
            this.Controls.Add(this.BtnData);
            this.Controls.Add(this.BtnSend);
            this.Controls.Add(this.BtnDelete);
            this.Controls.Add(this.BtnNew);
            this.Controls.Add(this.LblData);
            this.Controls.Add(this.LblSend);
            this.Controls.Add(this.LblDelete);
            this.Controls.Add(this.LblNew);
            this.Name = "patientButtonPanel";
            this.Size = new System.Drawing.Size(800, 84);
            this.Resize += new System.EventHandler(this.this_Resize);
            this.Load += new System.EventHandler(this.this_Load);
            this.ResumeLayout(false);
        }

        #endregion

        #region Event Handler-Close:

        /// <summary>
        /// Handles the Load event of the this Control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void this_Load(object sender, EventArgs e)
        {
            // 设置控件的状态
            BtnDelete.ButtonState = ButtonState.Inactive;
            // Delete, send and data start inactive, while new keeps the Normal state the designer
            // gave it.
            BtnSend.ButtonState = ButtonState.Inactive;
            BtnData.ButtonState = ButtonState.Inactive;
        }

        /// <summary>
        /// Handles the Resize event of the this Control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void this_Resize(object sender, EventArgs e)
        {
            // The Resize handler is attached after InitializeComponent sets the size, so the
            // designer positions stay in place until the first real resize.
            ControlsLocation();
        }


        /// <summary>
        /// Handles the Click event of the BtnNew Control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BtnNew_Click(object sender, EventArgs e)
        {
            // The check skips the click when no handler is subscribed, which avoids invoking a
            // null delegate.
            if (geventpatientModeChange != null)
            {
                // Code 1 stands for the new button; delete sends 2, send sends 3 and data sends 4,
                // so subscribers tell the buttons apart by this value alone.
                geventpatientModeChange(1);
            }
        }

        /// <summary>
        /// Handles the Click event of the BtnDelete Control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BtnDelete_Click(object sender, EventArgs e)
        {
            if (geventpatientModeChange != null)
            {
                geventpatientModeChange(2);
            }
        }

        /// <summary>
        /// Handles the Click event of the BtnSend Control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BtnSend_Click(object sender, EventArgs e)
        {
            if (geventpatientModeChange != null)
            {
                geventpatientModeChange(3);
            }
        }

        /// <summary>
        /// Handles the Click event of the BtnData Control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BtnData_Click(object sender, EventArgs e)
        {
            if (geventpatientModeChange != null)
            {
                geventpatientModeChange(4);
            }
        }
        #endregion

        #region Properties-Close:
        /// <summary>
        /// Gets or sets a value indicating whether the Enable New button or not.
        /// </summary>
        /// <value><c>true</c> if Enable</value>
        public bool bolBtnNewEnable
        {
            set
            {
                if (value == true)
                {
                    BtnNew.ButtonState = ButtonState.Normal;
                }
                else
                {
                    BtnNew.ButtonState = ButtonState.Inactive;
                }
            }
            get
            {
                // Returns true only for Normal, so Inactive or any other ButtonState value, such
                // as Pushed, reads as disabled.
                if (BtnNew.ButtonState == ButtonState.Normal)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Sets a value indicating whether the Enable Delete button or not.
        /// </summary>
        /// <value><c>true</c> if Enable</value>
        public bool bolBtnDeleteEnable
        {
            // Unlike bolBtnNewEnable, this property has no getter, and the same holds for the send
            // and data properties, so callers cannot read these states back.
            set
            {
                if (value == true)
                {
                    BtnDelete.ButtonState = ButtonState.Normal;
                }
                else
                {
                    BtnDelete.ButtonState = ButtonState.Inactive;
                }
            }
        }
        /// <summary>
        /// Sets a value indicating whether the Enable Send button or not.
        /// </summary>
        /// <value><c>true</c> if Enable</value>
        public bool bolBtnSendEnable
        {
            set
            {
                if (value == true)
                {
                    BtnSend.ButtonState = ButtonState.Normal;
                }
                else
                {
                    BtnSend.ButtonState = ButtonState.Inactive;
                }
            }
        }
        /// <summary>
        /// Sets a value indicating whether the Enable Data button or not.
        /// </summary>
        /// <value><c>true</c> if Enable</value>
        public bool bolBtnDataEnable
        {
            set
            {
                if (value == true)
                {
                    BtnData.ButtonState = ButtonState.Normal;
                }
                else
                {
                    BtnData.ButtonState = ButtonState.Inactive;
                }
            }
        }
        #endregion

        #region override/private method-close:
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The components container is never created in this class, so it stays null and
                // the check prevents a NullReferenceException.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        private void ControlsLocation()
        {
            // Positions scale against an 800-pixel design width, and the multiplication comes
            // first so integer division loses less. For example, at Width 1000, 419*1000/800 =
            // 523. Even at 800 these values differ from the designer positions, so the layout
            // shifts on the first resize.
            BtnNew.Left = 419 * Width / 800;
            BtnDelete.Left = 520 * Width / 800;
            BtnSend.Left = 621 * Width / 800;
            BtnData.Left = 724 * Width / 800;

            // Captions sit at 62% of the height, truncated toward zero: at Height 84 this gives
            // 52.
            LblNew.Top = (int)(Height * 0.62);

            LblDelete.Top = LblNew.Top;
            LblSend.Top = LblNew.Top;
            LblData.Top = LblNew.Top;

            int intCaptionGap = 0;
            // The gap grows by 4 pixels per 68 of height: at Height 84, 336/68 = 4.
            intCaptionGap = 4 * Height / 68;

            // Buttons are placed above the caption row by their own unscaled height. At Height 84
            // that is 52 - 4 - 33 = 15.
            BtnNew.Top = LblNew.Top - intCaptionGap - BtnNew.Height;
            BtnDelete.Top = BtnNew.Top;
            BtnSend.Top = BtnNew.Top;
            BtnData.Top = BtnNew.Top;

            // Writes the computed top to standard output on every resize, without a newline.
            Console.Write(BtnNew.Top.ToString());

            //标签左右位置调整
            int intButtonWidth = BtnNew.Width;
            // Centers the label under the button by moving it left by half the width difference.
            // With a label width of 68 and a button width of 34, the label starts 17 pixels left
            // of the button. A label narrower than the button gives a negative difference, which
            // moves it right. Odd differences truncate, for example 13/2 = 6.
            LblNew.Left = BtnNew.Left - (LblNew.Width - intButtonWidth) / 2;
            LblDelete.Left = BtnDelete.Left - (LblDelete.Width - intButtonWidth) / 2;
            LblSend.Left = BtnSend.Left - (LblSend.Width - intButtonWidth) / 2;
            LblData.Left = BtnData.Left - (LblData.Width - intButtonWidth) / 2;
        }

        /// <summary>
        /// Changes the state of the button BtnDelete .
        /// </summary>
        public void SetButtonState()
        {
            // An empty selected ID disables delete and any non-empty one enables it. SelectedID is
            // read directly through Length, so it must not be null when this is called.
            if (ProjectOperation.Argument.gPatient.SelectedID.Length > 0)
            {
                this.BtnDelete.ButtonState = ButtonState.Normal;
            }
            else
            {
                this.BtnDelete.ButtonState = ButtonState.Inactive;
            }

        }
    }
}
