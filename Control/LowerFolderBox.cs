using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.IO;
using vallerix.AA3_0.Component.Common;
using vallerix.AA3_0.ProjectOperation;
using  vallerix.AA3_0.Control.Common;

namespace vallerix.AA3_0.Control
{
	/// <summary>
	/// Lists the sub folders and data files of the current path.
	/// </summary>
	public class LowerFolderBox : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		#region
		private System.Windows.Forms.TextBox txtReName;
		/// <summary>
		/// Row layout: row i has its top at i*30+10. OnPaint, the rename box and SelectNewItem all
		/// use these constants.
		/// </summary>
		private const int mintGap = 10;
		private const int mintItemHeight = 30;
		/// <summary>
		/// Static, so it is shared by every LowerFolderBox. Setting DialogFormat on one changes all
		/// of them.
		/// </summary>
		private static enumDialogFormat menumDialogFormat = enumDialogFormat.export;
		private string mstrCurrentPath = @"C:\";
		private string mstrPortPath = "";//that user selected
		private string mstrPortFileFolder= "";//that user selected
		/// <summary>
		/// One row per item, [name, full path, "folder" or "file"]. Folders come first, then data
		/// files. Null means nothing to show or click.
		/// </summary>
		private string[,] mstrArrayItem = null;//that user selected
		/// <summary>
		/// -1 means no row is selected.
		/// </summary>
		private int mintSelectedIndex = -1;
		private System.ComponentModel.Container components = null;
		#endregion
		#region EventDefine
		public event EventHandler geventChangeCurrentPath;
		public event EventHandler geventSelectedItem;
		#endregion EventDefine

		///<summary>
		///LowerFolderBox() is constructor function.
		///</summary> 
		public LowerFolderBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//user self paint. and back color is transparent
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);		

			this.BackColor = Color.Transparent;		
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.txtReName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtReName
            // 
            this.txtReName.BackColor = System.Drawing.Color.White;
            this.txtReName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtReName.Font = Argument.Arial9B;
            this.txtReName.Location = new System.Drawing.Point(88, 120);
            this.txtReName.Name = "txtReName";
            this.txtReName.Size = new System.Drawing.Size(176, 14);
            this.txtReName.TabIndex = 0;
            this.txtReName.Text = "textBox";
            this.txtReName.Visible = false;
            this.txtReName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtReName_KeyDown);
            // 
            // LowerFolderBox
            // 
            this.Controls.Add(this.txtReName);
            this.Name = "LowerFolderBox";
            this.Size = new System.Drawing.Size(424, 336);
            this.Resize += new System.EventHandler(this.LowerFolderBox_Resize);
            this.DoubleClick += new System.EventHandler(this.LowerFolderBox_DoubleClick);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LowerFolderBox_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LowerFolderBox_MouseDown);
            this.ResumeLayout(false);

        }

		#endregion
		#region EventProcess
		private void LowerFolderBox_Resize(object sender, EventArgs e)
		{
			// Leaves room for the folder icon, the gap and a 20 px margin, so the rename box sits
			// beside the icon.
			this.txtReName.Width = this.Width - (mintGap + ComField.gbmpFolder.Width + 20);
		}

		private void LowerFolderBox_MouseMove(object sender, MouseEventArgs e)
		{
		}

		private void LowerFolderBox_MouseDown(object sender, MouseEventArgs e)
		{
			//use current mouse`s pos calculate short name,long name,and file path
			SelectNewItem(e);
			// SelectNewItem has already set mintSelectedIndex and mstrCurrentPath from the click.
			if(this.mstrArrayItem == null)
				return;
			// A click on a folder row opens the rename box over that row. Any click while the box
			// is open, or a click on a file row, closes it.
			if(this.txtReName.Visible == false && mstrArrayItem[this.mintSelectedIndex,2] == "folder")
			{
				this.txtReName.Visible = true;
				this.txtReName.Text = mstrArrayItem[this.mintSelectedIndex,0];
				// Matches the text top drawn in OnPaint. Example: row 2 → 2*30+10 = 70.
				this.txtReName.Top = this.mintSelectedIndex * mintItemHeight + mintGap;
				this.txtReName.Left = mintGap + ComField.gbmpFolder.Width;
				
			}
			else
			{
				this.txtReName.Visible = false;				
			}

			// In export, the target is the path just clicked. In import, only a file row gives a
			// result; a folder row clears both values.
			if(menumDialogFormat == enumDialogFormat.export)
			{
				mstrPortPath = this.mstrCurrentPath;
				mstrPortFileFolder = "";
			}
			else if(mstrArrayItem[this.mintSelectedIndex,2] == "file")
			{
				// strPortPath gets the file's full path and strPortFileFolder gets its name.
				mstrPortPath = mstrArrayItem[mintSelectedIndex,1];
				mstrPortFileFolder = mstrArrayItem[this.mintSelectedIndex,0];
			}
			else
			{
				mstrPortPath = "";
				mstrPortFileFolder = "";
			}
			
			//give control parents signal
			if(geventSelectedItem != null)
			{
				geventSelectedItem(this,new EventArgs());
			}
			// Invalidate plus Update repaints now, so the highlight shows before the handler
			// returns.
			this.Invalidate();
			this.Update();
		}

		private void LowerFolderBox_DoubleClick(object sender, EventArgs e)
		{
			this.txtReName.Visible = false;
			if(this.mstrArrayItem == null)
				return;
			// With no selection, a double click opens the first row.
			if(mintSelectedIndex == -1)
			{
				mintSelectedIndex = 0;
			}
			string strPath = mstrArrayItem[mintSelectedIndex,1];
			System.Console.WriteLine("index="+mintSelectedIndex);
			if(mstrArrayItem[mintSelectedIndex,2] == "folder")
			{
				try
				{
					DirectoryInfo dirInfo = new DirectoryInfo(strPath);
					// A folder is entered only if it has subfolders or, in import only, data
					// files. DatFilesInThisFolder is always 0 in export.
					if(dirInfo.GetDirectories().Length != 0 || DatFilesInThisFolder(strPath)>0)
					{												
						strCurrentPath = strPath;
					
						if(geventChangeCurrentPath != null)
						{
							geventChangeCurrentPath(this,new EventArgs());
						}  
						// The new list starts with no row selected.
						mintSelectedIndex = -1;
						this.Invalidate();
						this.Update();
					}

				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				finally
				{
					// Entered here only when the try above did not enter it already.
					if(strCurrentPath != strPath && DatFilesInThisFolder(strPath)>0)
					{
						
						strCurrentPath = strPath;
					
						if(geventChangeCurrentPath != null)
						{
							geventChangeCurrentPath(this,new EventArgs());
						}  
						mintSelectedIndex = -1;
						this.Invalidate();
						this.Update();

					}
					
				}
			}
		}

		private void txtReName_KeyDown(object sender, KeyEventArgs e)
		{
			string strKey = e.KeyCode.ToString();
			if(strKey == "Enter")//Enter
			{						
				if(this.mintSelectedIndex > -1)
				{
					// Renames only within the same parent. The typed text is used as entered.
					string oldPath = mstrArrayItem[this.mintSelectedIndex,1];
					DirectoryInfo thisDirInfo = new DirectoryInfo(oldPath);
					string newPath = thisDirInfo.Parent.FullName + "\\" +this.txtReName.Text;
					try
					{
						Directory.Move(oldPath,newPath);
					}
					catch
					{
					}
					// The list is rebuilt from the parent whether or not the move succeeded, so
					// the shown names match the disk.
					this.txtReName.Visible = false;

					this.strCurrentPath = thisDirInfo.Parent.FullName;

					// Clears the chosen path so the parent does not keep a path under the old
					// name.
					this.mstrPortPath = "";
					//give control parents signal
					if(geventSelectedItem != null)
					{
						geventSelectedItem(this,new EventArgs());
					}
				}
			}
		}
		private void txtReName_Enter(object sender, EventArgs e)
		{
			this.txtReName.SelectAll(); 
		}
		#endregion
//================
//region:public property
//================
		#region Public Property
		///<summary>
		/// Set or get the export or import dialog`s statu.
		///</summary> 
		public enumDialogFormat DialogFormat
		{
			get
			{
				return LowerFolderBox.menumDialogFormat;
			}
			set
			{
				LowerFolderBox.menumDialogFormat = value;
			}
		}

		///<summary>
		/// Set or get the current item`s path.
		///</summary> 
		public string strCurrentPath
		{
			get
			{
				return this.mstrCurrentPath;
			}
			// Hides the rename box because its row may no longer exist. A null path stops before
			// the rebuild, so the old rows remain.
			set
			{
				this.txtReName.Visible = false;
				this.mstrCurrentPath = value;
				if(this.mstrCurrentPath == null) 
					return;
				if( this.mstrCurrentPath == "")
				{
					this.Invalidate();
					this.Update();
				}
				// Cleared before the rebuild so no index points past the new rows.
				this.mintSelectedIndex = -1;
				CalculateItems();				
			}
		}
		/// <summary>
		/// Set or get that user selected value:Port
		/// only when a directory is export format selected,the return value good
		/// only when a .datAA3XML file is import format selected,the return value good
		/// </summary>
		public string strPortPath
		{
			get
			{
				return this.mstrPortPath;
			}
		}
		/// <summary>
		/// Set or get user select file only when import format
		/// </summary>
		public string strPortFileFolder
		{
			get
			{
				return this.mstrPortFileFolder;
			}

		}
		/// <summary>
		/// Get the item`s height.It is a fixed value.
		/// </summary>
		public int intItemHeight
		{
			get
			{
				return LowerFolderBox.mintItemHeight;
			}
		}
		/// <summary>
		/// Get how many item have in this control now, plus one: LowerFolderSelector's scroll range
		/// needs the extra row to bring the last row into view.
		/// </summary>
		public int intItemsCount
		{
			get
			{
				if(this.mstrArrayItem == null) 
					return 0;
				else
					return this.mstrArrayItem.Length/3+1;
			}
		}

		#endregion Public Property

//================
//================

		#region Events
        /// <summary>
        /// overwrite the onpaint event function.
        /// </summary>
        /// <param name="pe"></param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			if(this.mstrArrayItem == null) 
				return;
			Graphics g = pe.Graphics;
			g.SmoothingMode = SmoothingMode.HighQuality;//for drawing lines smooth

			// Length of a [rows,3] array counts every cell. Example: 5 rows → 15 → 5.
			int intItemsCount = this.mstrArrayItem.Length/3;

			for(int i=0;i<intItemsCount;i++)
			{
				int y = mintItemHeight * i + LowerFolderBox.mintGap;//one item`s top
//文件夹或文件图标
				if(this.mstrArrayItem[i,2] == "file")
				{
					g.DrawImage(ComField.gbmpDatFile,new Point(LowerFolderBox.mintGap,y-4));
				}
				else
				{
					g.DrawImage(ComField.gbmpFolder,new Point(LowerFolderBox.mintGap,y-4));
				}
				//calculate this short floder name left and top.
				int x2 = LowerFolderBox.mintGap + ComField.gbmpFolder.Width + LowerFolderBox.mintGap;
				g.DrawString(mstrArrayItem[i,0],this.Font,new SolidBrush(this.ForeColor),x2,y);//文件夹或文件名
			
			}			
			//drawing the selected rectangle.
			if(this.mintSelectedIndex != -1)
			{
                g.SmoothingMode = SmoothingMode.AntiAlias;
				// The highlight starts 1 px into the row and is 28 px tall, so it stays inside the
				// 30 px row.
				ComMethod.DrawFilletRectangle(g,0,this.mintSelectedIndex * mintItemHeight+1,this.Width,28,true,false,1,Color.FromArgb(255,255,243,0),Color.White);
			}

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
		
//================
//================
		#region UserDefineMethod
		///<summary>
		/// Use the current path calcluate sub-items which belong to current path.
		///</summary> 
		private void CalculateItems()
		{
			// Export lists only subfolders. Import lists subfolders, then data files. If there is
			// nothing to list, it returns before mstrArrayItem is replaced.
			try
			{
				DirectoryInfo thisDir = new DirectoryInfo(this.mstrCurrentPath);
				DirectoryInfo[] theseDirs = thisDir.GetDirectories();
				int Count = DatFilesInThisFolder(this.mstrCurrentPath);
				
				if(menumDialogFormat == enumDialogFormat.export)
				{					
					if(theseDirs.Length == 0 || theseDirs == null) 
						return;
				}
				else
				{
					if(theseDirs.Length == 0 || theseDirs == null)
					{
						if(Count <= 0)
							return;
					}
					
				}
					
				
				FileInfo[] theseFiles = null;
				// Empty by default, so file rows are read only when Count > 0.
				string[,] arrayFiles = new string[0,2];
				
				int countIndex = 0;
				if(menumDialogFormat == enumDialogFormat.import && Count>0)
				{
					theseFiles = thisDir.GetFiles();//AA3000 other file

					countIndex = 0;
					// Sized from the earlier count. Both places use the same case-sensitive
					// ".datAA3XML" extension test, so the count and the fill agree.
					arrayFiles = new string[Count,2];					
					foreach(FileInfo fileInfo in theseFiles)
					{
						if(fileInfo.Extension == ".datAA3XML")
						{
							arrayFiles[countIndex,0] = fileInfo.Name;
							arrayFiles[countIndex,1] = fileInfo.FullName;
							countIndex ++;
						}
					}
				}

				countIndex = 0;
				this.mstrArrayItem = new string[(theseDirs.Length+Count),3];
				foreach(DirectoryInfo dir in theseDirs)
				{
					this.mstrArrayItem[countIndex,0] = dir.Name;
					this.mstrArrayItem[countIndex,1] = dir.FullName;
					this.mstrArrayItem[countIndex,2] = "folder";
					countIndex ++;
				}
				
				if(Count>0)
				{
					countIndex = 0;
					// File rows fill from just after the last folder row to the end.
					for(int i=theseDirs.Length;i<this.mstrArrayItem.Length/3;i++)
					{
						this.mstrArrayItem[i,0] = arrayFiles[countIndex,0];
						this.mstrArrayItem[i,1] = arrayFiles[countIndex,1];
						this.mstrArrayItem[i,2] = "file";
						countIndex ++;
					}
				}
				if(this.mstrArrayItem != null)
				{
					// The box is as tall as all its rows, and the selector scrolls it by moving
					// it. Example: 12 rows → 360 px.
					this.Height = mintItemHeight * (this.mstrArrayItem.Length/3);
				}

			
				this.Invalidate();
				this.Update();

			}
			catch
			{
				// If listing fails, the rows are kept if the folder has data files. Otherwise they
				// are cleared, so nothing is drawn or clickable.
				if(DatFilesInThisFolder(mstrCurrentPath)>0)
				{
					this.Height = mintItemHeight*(this.mstrArrayItem.Length/3);
					this.Invalidate();
					this.Update();
				}
				else
				{
					this.mstrArrayItem = null;
				}
			}
		}

		///<summary>
		/// Select a item number based on the user`s current mouse pos,and add value in the mintSelectedIndex.
		///</summary> 
		private void SelectNewItem(MouseEventArgs e)
		{
			//calculate file and short name
			if(this.mstrArrayItem == null) 
				return;
			// Row from the click height. Example: y=75 → 75/30 = row 2. Clicks below the last row
			// select the last row.
			this.mintSelectedIndex = e.Y / mintItemHeight;
			if(this.mintSelectedIndex >= this.mstrArrayItem.Length/3)
			{
				this.mintSelectedIndex = this.mstrArrayItem.Length/3-1;
			}
			// Writes the field directly, not strCurrentPath, so a click selects a row without
			// rebuilding the list.
			this.mstrCurrentPath = mstrArrayItem[this.mintSelectedIndex,1];
		
			this.Invalidate();
			this.Update();
		}
		/// <summary>
		/// DatFilesInThisFolder() counts the data files in the given folder when in import format.
		/// </summary>
		/// <param name="strPath"></param>
		/// <returns></returns>
		private int DatFilesInThisFolder(string strPath)
		{
			// An empty path returns 0 without touching the disk.
			if(strPath == "" ) return 0;

			if(menumDialogFormat == enumDialogFormat.import)
			{			
				DirectoryInfo thisDir = new DirectoryInfo(strPath);
				FileInfo[] theseFiles = null;

				// A folder that cannot be read holds no data file that can be imported.
				try
				{
					theseFiles = thisDir.GetFiles();//AA3000 other file
				}
				catch
				{
					return 0;
				}
                    
				int Count = 0;

				foreach(FileInfo fileInfo in theseFiles)
				{
					if(fileInfo.Extension == ".datAA3XML")
					{
						Count ++;
					}
				}
				return Count;			
			}

			return 0;

		}
		
		///<summary>
		/// Make this selcetor to return a intial statue.
		///</summary> 
		public void ReSet()//for system Caption Back
		{
			// Clears only the highlight. The rows and the chosen port values stay.
			this.mintSelectedIndex = -1;
			this.Invalidate();
			this.Update();
		}
		#endregion
	}
}
