/*
 * A folder browser dialog that either exports patient files into the chosen folder or imports from
 * a chosen entry, depending on a static dialog format. Three navigation controls share one path,
 * mstrCurrentPath: the breadcrumb box, a dropdown of ancestor folders and the lower folder list,
 * and each navigation handler updates the field and then pushes it to the others. The static
 * MessageBox sets the format before the form is built, because Load reads it to pick the title and
 * button mode. Selecting an entry in the lower list enables either btnYes (export) or btnImport,
 * and each of those calls PortManager.DataManager and reports the result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace vallerix.AA3_0.Container
{
    /// <summary>
    /// btnYes, intBtnTop and DialogFormat are not declared here and come from the DialogBox base.
    /// </summary>
    public class PortDialogBox : vallerix.AA3_0.Control.DialogBox
    {
        private vallerix.AA3_0.Component.CurrentFolderBox currentFolderBox;
        private vallerix.AA3_0.Control.LowerFolderSelector lowerFolderSelector;
        private vallerix.AA3_0.Control.UpperFolderSelector upperFolderSelector;
        private System.Windows.Forms.PictureBox mbmpUpperFolder;
        private System.Windows.Forms.PictureBox mbmpHome;
        private System.Windows.Forms.PictureBox mbmpFolder;
        /// <summary>
        /// Pixel spacing used both as a left margin and as the gap between the breadcrumb, the
        /// selectors and the toolbar icons.
        /// </summary>
        private const int mintGap = 10;
        private vallerix.AA3_0.Component.RoundCornerButton btnImport;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Shared current folder; the starting value is replaced in Load by ComeBackToHomePath.
        /// </summary>
        string mstrCurrentPath = "C:\\";
        /// <summary>
        /// Raised only after an import finishes, so subscribers can react to the new data.
        /// </summary>
        public event EventHandler geventImported;
        public PortDialogBox()
        {
            this.SetStyle(ControlStyles.UserPaint|ControlStyles.ResizeRedraw|ControlStyles.SupportsTransparentBackColor|ControlStyles.AllPaintingInWmPaint|ControlStyles.DoubleBuffer,true);
            InitializeComponent();
            // Overrides the designer's title; ControlsLocation sets it again according to the
            // mode.
            this.Text = vallerix.AA3_0.Component.Common.globalDefinition.PortDia_Title;
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所必需的方法 - 不要使用代码编辑器
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PortDialogBox));
            this.currentFolderBox = new vallerix.AA3_0.Component.CurrentFolderBox();
            this.upperFolderSelector = new vallerix.AA3_0.Control.UpperFolderSelector();
            this.mbmpUpperFolder = new System.Windows.Forms.PictureBox();
            this.mbmpHome = new System.Windows.Forms.PictureBox();
            this.mbmpFolder = new System.Windows.Forms.PictureBox();
            this.lowerFolderSelector = new vallerix.AA3_0.Control.LowerFolderSelector();
            this.btnImport = new vallerix.AA3_0.Component.RoundCornerButton();
            this.SuspendLayout();
            // 
            // btnYes
            // 
            this.btnYes.ActiveImage = ((System.Drawing.Image)(resources.GetObject("btnYes.ActiveImage")));
            this.btnYes.FeedBackImage = ((System.Drawing.Image)(resources.GetObject("btnYes.FeedBackImage")));
            this.btnYes.InactiveImage = ((System.Drawing.Image)(resources.GetObject("btnYes.InactiveImage")));
            this.btnYes.Location = new System.Drawing.Point(568, 316);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(58, 28);
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // currentFolderBox
            // 
            this.currentFolderBox.BackColor = System.Drawing.Color.Transparent;
            this.currentFolderBox.Location = new System.Drawing.Point(mintGap, 8);
            this.currentFolderBox.Name = "currentFolderBox";
            this.currentFolderBox.Size = new System.Drawing.Size(441, 40);
            this.currentFolderBox.strCurrentPath = "C:\\";
            this.currentFolderBox.TabIndex = 4;
            this.currentFolderBox.Text = "currentFolderBox";
            this.currentFolderBox.geventClickedButton += new System.EventHandler(this.currentFolderBox_geventClickedButton);
            // 
            // upperFolderSelector
            // 
            this.upperFolderSelector.BackColor = System.Drawing.Color.Transparent;
            this.upperFolderSelector.Location = new System.Drawing.Point(mintGap, 304);
            this.upperFolderSelector.Name = "upperFolderSelector";
            this.upperFolderSelector.Size = new System.Drawing.Size(420, 180);
            this.upperFolderSelector.strCurrentPath = "C:\\";
            this.upperFolderSelector.TabIndex = 5;
            this.upperFolderSelector.Visible = false;
            this.upperFolderSelector.geventClickItem += new System.EventHandler(this.upperFolderSelector_geventClickItem);
            // 
            // mbmpUpperFolder
            // 
            this.mbmpUpperFolder.Location = new System.Drawing.Point(481, 16);
            this.mbmpUpperFolder.Name = "mbmpUpperFolder";
            this.mbmpUpperFolder.Size = new System.Drawing.Size(26, 20);
            this.mbmpUpperFolder.TabIndex = 6;
            this.mbmpUpperFolder.TabStop = false;
            this.mbmpUpperFolder.Click += new System.EventHandler(this.mbmpUpperFolder_Click);
            // 
            // mbmpHome
            // 
            this.mbmpHome.Image = ((System.Drawing.Image)(resources.GetObject("mbmpHome.Image")));
            this.mbmpHome.Location = new System.Drawing.Point(522, 16);
            this.mbmpHome.Name = "mbmpHome";
            this.mbmpHome.Size = new System.Drawing.Size(26, 20);
            this.mbmpHome.TabIndex = 7;
            this.mbmpHome.TabStop = false;
            this.mbmpHome.Click += new System.EventHandler(this.mbmpHome_Click);
            // 
            // mbmpFolder
            // 
            this.mbmpFolder.Image = ((System.Drawing.Image)(resources.GetObject("mbmpFolder.Image")));
            this.mbmpFolder.Location = new System.Drawing.Point(573, 16);
            this.mbmpFolder.Name = "mbmpFolder";
            this.mbmpFolder.Size = new System.Drawing.Size(26, 20);
            this.mbmpFolder.TabIndex = 8;
            this.mbmpFolder.TabStop = false;
            this.mbmpFolder.Click += new System.EventHandler(this.mbmpFolder_Click);
            // 
            // lowerFolderSelector
            // 
            this.lowerFolderSelector.BackColor = System.Drawing.Color.Transparent;
            this.lowerFolderSelector.DialogFormat = vallerix.AA3_0.Control.Common.enumDialogFormat.Vallerix;
            this.lowerFolderSelector.Location = new System.Drawing.Point(20, 56);
            this.lowerFolderSelector.Name = "lowerFolderSelector";
            this.lowerFolderSelector.Size = new System.Drawing.Size(584, 240);
            this.lowerFolderSelector.strCurrentPath = "C:\\";
            this.lowerFolderSelector.TabIndex = 9;
            this.lowerFolderSelector.geventChangeCurrentPath += new System.EventHandler(this.lowerFolderSelector_geventChangeCurrentPath);
            this.lowerFolderSelector.geventSelectedItem += new System.EventHandler(this.lowerFolderSelector_geventSelectedItem);
            // 
            // btnImport
            // 
            this.btnImport.ActiveImage = ((System.Drawing.Image)(resources.GetObject("btnImport.ActiveImage")));
            this.btnImport.BackColor = System.Drawing.Color.Transparent;
            this.btnImport.ButtonState = System.Windows.Forms.ButtonState.Normal;
            this.btnImport.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnImport.FeedBackImage = ((System.Drawing.Image)(resources.GetObject("btnImport.FeedBackImage")));
            this.btnImport.InactiveImage = ((System.Drawing.Image)(resources.GetObject("btnImport.InactiveImage")));
            this.btnImport.Location = new System.Drawing.Point(527, 306);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(58, 28);
            this.btnImport.TabIndex = 11;
            this.btnImport.Text = "roundConnerButton1";
            this.btnImport.Visible = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // PortDialogBox
            // 
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(632, 359);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.upperFolderSelector);
            this.Controls.Add(this.lowerFolderSelector);
            this.Controls.Add(this.mbmpFolder);
            this.Controls.Add(this.mbmpHome);
            this.Controls.Add(this.mbmpUpperFolder);
            this.Controls.Add(this.currentFolderBox);
            this.intBtnTop = 316;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "PortDialogBox";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Export patient files";
            this.Resize += new System.EventHandler(this.PortDialogBox_Resize);
            this.Load += new System.EventHandler(this.PortDialogBox_Load);
            this.Controls.SetChildIndex(this.currentFolderBox, 0);
            this.Controls.SetChildIndex(this.mbmpUpperFolder, 0);
            this.Controls.SetChildIndex(this.mbmpHome, 0);
            this.Controls.SetChildIndex(this.mbmpFolder, 0);
            this.Controls.SetChildIndex(this.lowerFolderSelector, 0);
            this.Controls.SetChildIndex(this.upperFolderSelector, 0);
            this.Controls.SetChildIndex(this.btnYes, 0);
            this.Controls.SetChildIndex(this.btnImport, 0);
            this.ResumeLayout(false);

        }
        #endregion
        private void PortDialogBox_Load(object sender, System.EventArgs e)
        {
            // btnImport is placed over btnYes, so that one spot holds whichever action the mode
            // offers.
            btnImport.Left = btnYes.Left;
            btnImport.Top = btnYes.Top;
            // The static format is copied to the base property and the lower list before
            // ControlsLocation reads it to choose the title.
            this.DialogFormat = menumDialogFormat;
            this.lowerFolderSelector.DialogFormat = menumDialogFormat;
            this.ComeBackToHomePath();
            this.ControlsLocation();
        }

        private void PortDialogBox_Resize(object sender, System.EventArgs e)
        {
            this.ControlsLocation();
        }

        /// <summary>
        /// Moves one level up, for example from C:\Users\a to C:\Users. At a root it returns with
        /// nothing changed, because dir.Parent would be null there.
        /// </summary>
        private void mbmpUpperFolder_Click(object sender, System.EventArgs e)
        {
            this.upperFolderSelector.Visible = false;
            System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(mstrCurrentPath);
            if (mstrCurrentPath == dir.Root.ToString())
            {
                return;
            }
            this.mstrCurrentPath = dir.Parent.FullName;
            this.currentFolderBox.strCurrentPath = this.mstrCurrentPath;
            this.lowerFolderSelector.strCurrentPath = this.mstrCurrentPath;
        }

        private void mbmpHome_Click(object sender, System.EventArgs e)
        {
            this.upperFolderSelector.Visible = false;
            this.ComeBackToHomePath();
        }

        private void mbmpFolder_Click(object sender, System.EventArgs e)
        {
            this.upperFolderSelector.Visible = false;
            string strDirectory;
            System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(mstrCurrentPath);
            // A root such as "C:\" or "/" already ends with a separator, so no extra one is added
            // there.
            if (mstrCurrentPath == dir.Root.ToString())
            {
                // A new folder is always made in the current folder, named NewFolder or a numbered
                // variant of it.
                strDirectory = mstrCurrentPath + "NewFolder";
            }
            else
            {
                strDirectory = mstrCurrentPath + System.IO.Path.DirectorySeparatorChar + "NewFolder";
            }
            try
            {
                string[] directories = System.IO.Directory.GetDirectories(mstrCurrentPath);
                // Counts every subfolder whose full path starts with the candidate, ignoring case,
                // so NewFolderX also counts. With NewFolder and NewFolder (2) present, the count
                // is 2 and becomes 3, giving NewFolder (3). With only NewFolder present, the
                // result is NewFolder (2).
                int intSameNameCount = 0;
                foreach (string str in directories)
                {
                    if (str.Length >= strDirectory.Length)
                        if (str.Substring(0, strDirectory.Length).ToUpper() == strDirectory.ToUpper())
                        {
                            intSameNameCount++;
                        }
                }
                if (intSameNameCount > 0)
                {
                    intSameNameCount++;
                    // A number that a folder already holds, left by a gap, is passed over.
                    while (System.IO.Directory.Exists(strDirectory + " (" + intSameNameCount.ToString() + ")"))
                        intSameNameCount++;
                    strDirectory = strDirectory + " (" + intSameNameCount.ToString() + ")";
                }
                // If listing or creating fails, the empty catch swallows the error and the dialog
                // is left as it was.
                System.IO.Directory.CreateDirectory(strDirectory);
                this.lowerFolderSelector.strCurrentPath = this.mstrCurrentPath;
            }
            catch { }
        }

        private void btnYes_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // When csvstate is "OK", only a CSV for Argument.gPatient.ID is written and the ID
            // array is not used. Otherwise each ID in the array is exported to the selected port
            // path.
            string[] strID = vallerix.AA3_0.ProjectOperation.PatientManager.ReadPatient();
            if (vallerix.AA3_0.ProjectOperation.DialogManager.csvstate == "OK")
            {
                vallerix.AA3_0.ProjectOperation.PortManager.DataManager.CSVFile(this.lowerFolderSelector.strPortPath, vallerix.AA3_0.ProjectOperation.Argument.gPatient.ID);
                vallerix.AA3_0.Control.DialogBox.MessageBox(vallerix.AA3_0.Component.Common.globalDefinition.PortDia_OK_Title, vallerix.AA3_0.Component.Common.globalDefinition.PortDia_OK_Content, vallerix.AA3_0.Control.Common.enumDialogFormat.Information);
                return;
            }
            else
            {
                int i;
                for (i = 0; i < strID.Length; i++)
                {
                    vallerix.AA3_0.ProjectOperation.PortManager.DataManager.ExportFile(this.lowerFolderSelector.strPortPath, strID[i]);
                }
                // After the loop, i equals strID.Length, so no message appears when there are no
                // IDs.
                if (i > 0)
                {
                    // The noun ending is chosen by count for the message text. Counts above 20 take
                    // the ending of 20 plus their last digit, save 11 to 19 of each hundred; the
                    // base form is kept for 1, 21, 31 and so on.
                    int n = i % 100;
                    // Worked cases: i = 123 gives n = 23 and the first ending; i = 100 gives n =
                    // 0, which maps to 20 and the second ending; i = 21 stays 21, falls in no
                    // range and keeps the base form.
                    if (n > 20 || n == 0)
                        n = n % 10 + 20;
                    string strID_Content = "файл";
                    if(n >= 2 &&n <= 4)
                    {
                        strID_Content = strID_Content + "а";
                    }
                    else if(n >= 5 && n <= 20)
                    {
                        strID_Content = strID_Content + "ов";
                    }
                    if(n >= 22 && n <= 24)
                    {
                        strID_Content = strID_Content + "а";
                    }
                    else if(n >= 25 && n <= 30)
                    {
                        strID_Content = strID_Content + "ов";
                    }
                    strID_Content = strID_Content + " экспортировано";
                    vallerix.AA3_0.Control.DialogBox.MessageBox(vallerix.AA3_0.Component.Common.globalDefinition.PortDia_OK_E_Title, i.ToString() + " " + strID_Content, vallerix.AA3_0.Control.Common.enumDialogFormat.MessageBox);
                }
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The import uses the folder and the entry selected in the lower list. btnImport is hidden
        /// first and is shown again only by a later selection in that list.
        /// </summary>
        private void btnImport_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            this.btnImport.Visible = false;
            vallerix.AA3_0.ProjectOperation.PortManager.DataManager.Import(this.lowerFolderSelector.strPortPath, this.lowerFolderSelector.strPortFileFolder);
            vallerix.AA3_0.Control.DialogBox.MessageBox(vallerix.AA3_0.Component.Common.globalDefinition.PortDia_OK_I_Title, this.lowerFolderSelector.strPortFileFolder + " " + vallerix.AA3_0.Component.Common.globalDefinition.PortDia_OK_I_Content, vallerix.AA3_0.Control.Common.enumDialogFormat.MessageBox);
            if (geventImported != null)
                geventImported(this, new System.EventArgs());
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Opens the ancestor dropdown just below the breadcrumb, slightly wider than it and capped
        /// at 186 pixels high.
        /// </summary>
        private void currentFolderBox_geventClickedButton(object sender, System.EventArgs e)
        {
            this.upperFolderSelector.strCurrentPath = this.mstrCurrentPath;
            this.upperFolderSelector.Width = this.currentFolderBox.Width + mintGap;
            this.upperFolderSelector.Top = this.currentFolderBox.Bottom + mintGap;
            if (this.upperFolderSelector.Height > 186)
            {
                this.upperFolderSelector.Height = 186;
            }
            this.upperFolderSelector.Visible = true;
        }

        private void upperFolderSelector_geventClickItem(object sender, System.EventArgs e)
        {
            // The path is cleared first, so the assignment that follows always differs from the
            // value the list held, even when the path is unchanged.
            this.lowerFolderSelector.strCurrentPath = "";
            this.mstrCurrentPath = this.upperFolderSelector.strCurrentPath;
            this.currentFolderBox.strCurrentPath = this.mstrCurrentPath;
            this.lowerFolderSelector.strCurrentPath = this.mstrCurrentPath;
            // Export stays disabled until a selection in the lower list enables it again.
            this.btnYes.ButtonState = ButtonState.Inactive;
            this.upperFolderSelector.Visible = false;
        }

        /// <summary>
        /// In Vallerix (export) mode, a selected target enables btnYes. In any other mode, the
        /// import button is shown and btnYes is disabled. When nothing is selected, both are turned
        /// off.
        /// </summary>
        private void lowerFolderSelector_geventSelectedItem(object sender, System.EventArgs e)
        {
            if (this.lowerFolderSelector.strPortPath.Length > 0)
            {
                if (menumDialogFormat == vallerix.AA3_0.Control.Common.enumDialogFormat.Vallerix)
                {
                    this.btnImport.Visible = false;
                    this.btnYes.ButtonState = ButtonState.Normal;
                }
                else
                {
                    // The button is realigned with btnYes every time it appears.
                    this.btnImport.Top = this.btnYes.Top;
                    this.btnImport.Visible = true;
                    this.btnYes.ButtonState = ButtonState.Inactive;
                }
            }
            else
            {
                this.btnImport.Visible = false;
                this.btnYes.ButtonState = ButtonState.Inactive;
            }
        }

        /// <summary>
        /// Navigation inside the lower list is fed back to the shared path and the breadcrumb. The
        /// dropdown picks it up the next time it is opened.
        /// </summary>
        private void lowerFolderSelector_geventChangeCurrentPath(object sender, System.EventArgs e)
        {
            this.mstrCurrentPath = this.lowerFolderSelector.strCurrentPath;
            this.currentFolderBox.strCurrentPath = this.mstrCurrentPath;
        }
        /// <summary>
        /// 提示显示的内容的格式
        /// </summary>
        public vallerix.AA3_0.Control.Common.enumDialogFormat enumDialogFormat
        {
            // Both accessors go through the static menumDialogFormat, so setting the mode on one
            // instance changes it for every PortDialogBox, including ones opened later.
            get
            {
                return menumDialogFormat;
            }
            set
            {
                menumDialogFormat = value;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 每次都更改Dialog中包涵的Control的位置以适应不同的尺寸
        /// </summary>
        private void ControlsLocation()
        {
            // Icons are laid out right to left, each one icon width plus mintGap from the next.
            // With Width 640: folder at 604, home at 568, up at 532, and the breadcrumb 512 wide.
            this.mbmpFolder.Left = this.Width - this.mbmpFolder.Width - mintGap;
            this.mbmpHome.Left = this.mbmpFolder.Left - this.mbmpFolder.Width - mintGap;
            this.mbmpUpperFolder.Left = this.mbmpHome.Left - this.mbmpFolder.Width - mintGap;
            this.currentFolderBox.Left = 5;
            this.upperFolderSelector.Left = this.currentFolderBox.Left;
            this.currentFolderBox.Width = this.mbmpUpperFolder.Left - 20;
            this.mbmpFolder.Top = 20;
            this.mbmpHome.Top = this.mbmpFolder.Top;
            this.mbmpUpperFolder.Top = this.mbmpFolder.Top;
            this.lowerFolderSelector.Left = this.currentFolderBox.Left;
            this.lowerFolderSelector.Width = this.Width - 20;
            this.lowerFolderSelector.Top = this.currentFolderBox.Bottom + mintGap;
            // The lower list fills the form down to 55 pixels above the client bottom, which
            // leaves room for the button row.
            this.lowerFolderSelector.Height = this.ClientSize.Height - this.lowerFolderSelector.Top - 55;
            if (menumDialogFormat == vallerix.AA3_0.Control.Common.enumDialogFormat.Vallerix)
            {
                this.Text = vallerix.AA3_0.Component.Common.globalDefinition.PortDia_Title;
            }
            else
            {
                this.Text = vallerix.AA3_0.Component.Common.globalDefinition.PortDia_Title_I;
            }
        }
        /// <summary>
        /// 使currentFolderBox回到它的Home位置
        /// </summary>
        private void ComeBackToHomePath()
        {
            string appPath = Application.LocalUserAppDataPath;
            int intSeparatorCount = 0;
            for (int i = 0; i < appPath.Length; i++)
            {
                // Both a backslash and the platform separator count as separators.
                if (appPath.Substring(i, 1) == "\\" || appPath[i] == System.IO.Path.DirectorySeparatorChar)
                {
                    intSeparatorCount++;
                }
                this.mstrCurrentPath = appPath.Substring(0, i);
                if (intSeparatorCount == 3)
                {
                    break;
                }
            }
            this.currentFolderBox.strCurrentPath = this.mstrCurrentPath;
            this.lowerFolderSelector.strCurrentPath = this.mstrCurrentPath;
        }
        /// <summary>
        /// Hides the base MessageBox. The format is set before construction so that Load sees it,
        /// and the ShowDialog result is returned.
        /// </summary>
        public static new DialogResult MessageBox(vallerix.AA3_0.Control.Common.enumDialogFormat thisDialogFormat)
        {
            menumDialogFormat = thisDialogFormat;
            PortDialogBox dialogBox = new PortDialogBox();
            dialogBox.TopMost = false;
            return dialogBox.ShowDialog();
        }
        /// <summary>
        /// Defaults to Vallerix (export) and persists between calls until it is set again.
        /// </summary>
        private static vallerix.AA3_0.Control.Common.enumDialogFormat menumDialogFormat = vallerix.AA3_0.Control.Common.enumDialogFormat.Vallerix;
    }
}
