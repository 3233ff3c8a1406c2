using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.IO;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

using vallerix.AA3_0.Component.Common;

using BelriDex;

namespace vallerix.AA3_0.Component
{
	/// <summary>
	/// Summary description for UpperFolderBox.
	/// </summary>
	public partial class UpperFolderBox : System.Windows.Forms.Control
	{
		/// <summary>
		/// Only the strCurrentPath setter builds the list. Until it runs, mstrArrayItem stays null
		/// and paint and hover do nothing; a click still raises geventClickItem.
		/// </summary>
		private string mstrCurrentPath = "C:\\";
		private string mstrCurrentPathTemp = "";
		private string mstrCurrentFolderTemp = "";
		private const int mintGap = 10;
		private const int mintItemHeight = 30;
		private int mintSelectedIndex = -1;
		/// <summary>
		/// One row per shown line: [0] indent depth as text, [1] label, [2] full path. Length / 3
		/// is the row count.
		/// </summary>
		private string[,] mstrArrayItem;
		private string[,] strArrayCurrentFolderItem;

		public event System.EventHandler geventClickItem;

		private System.ComponentModel.Container components = null;

		public UpperFolderBox()
		{
			
            InitializeComponent();

			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = Color.Transparent; 
		}

		private void InitializeComponent()
		{
			this.Name = "UpperFolderBox";
		}

		#region property

		/// <summary>
		/// 当前分级路径选择
		/// </summary>
		public string strCurrentPath
		{
			set
			{
				mstrCurrentPath = value;
				if(mstrCurrentPath == null)
					return;
				CalculateItems();
			}

			get
			{
				return mstrCurrentPath;
			}
		}

		/// <summary>
		/// 项目高度
		/// </summary>
		public int intItemHeight
		{
			get
			{
				return mintItemHeight;
			}
		}

		/// <summary>
		/// 分项目数
		/// </summary>
		public int intItemsCount
		{
			get
			{
				// Valid only after strCurrentPath has been set; before that the array is null.
				return mstrArrayItem.Length / 3;
			}
		}

		/// <summary>
		/// 缝隙
		/// </summary>
		public int intGap
		{
			get
			{
				return mintGap;
			}
		}

		#endregion

		#region override

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if(geventClickItem != null)
				geventClickItem(this,new EventArgs());
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region function

		/// <summary>
		/// 计算分级路径选择
		/// </summary>
		private void CalculateItems()
		{
			if(mstrCurrentPath == null)
				return;
			mstrArrayItem = null;
			strArrayCurrentFolderItem = null;

			DirectoryInfo directoryInfo;
			directoryInfo = new DirectoryInfo(mstrCurrentPath);
			string strRoot;
			strRoot = directoryInfo.Root.ToString();

			string[] items;
			
			//如果 mstrCurrentPath 是根目录下翻集
			if(mstrCurrentPath != strRoot)
			{
				// For C:\A\B, backslashes at 2 and 4 give "0,2,4" and three levels: C:\, then A
				// with path C:\A, then B with the full path. A path with no backslash leaves
				// strSlashPositions empty, and Substring(0, -1) throws.
				string strSlashPositions = "";
				int intPointCount = 0;
				string[] strs;
				for(int i=0;i<mstrCurrentPath.Length;i++)
				{
					if(mstrCurrentPath.Substring(i,1) == "\\" || mstrCurrentPath[i] == Path.DirectorySeparatorChar)
					{
						// The extra count for the leading 0 makes intPointCount one more than the
						// backslash count, matching strs.Length.
						if(intPointCount == 0)
						{
							strSlashPositions += "0,";
							intPointCount ++;
						}
						strSlashPositions += i.ToString() + ",";
						intPointCount ++;
					}
				}
				strSlashPositions = strSlashPositions.Substring(0,strSlashPositions.Length - 1);

				strs = strSlashPositions.Split(new char[]{','});
				strArrayCurrentFolderItem = new string[strs.Length,3];
				for(int i=0;i<intPointCount;i++)
				{
					if(i == 0)
					{
						mstrCurrentFolderTemp = strRoot;
						mstrCurrentPathTemp = strRoot;
					}
					if(i > 0 && i < intPointCount - 1)
					{
						mstrCurrentFolderTemp = mstrCurrentPath.Substring(Convert.ToInt32(strs[i]) + 1,
							Convert.ToInt32(strs[i + 1]) - Convert.ToInt32(strs[i]) - 1);
						mstrCurrentPathTemp = mstrCurrentPath.Substring(0,Convert.ToInt32(strs[i + 1]));
					}
					if(i == intPointCount - 1)
					{
						mstrCurrentFolderTemp = mstrCurrentPath.Substring(Convert.ToInt32(strs[i]) + 1,
							mstrCurrentPath.Length - Convert.ToInt32(strs[i]) - 1);
						mstrCurrentPathTemp = mstrCurrentPath;
					}

					strArrayCurrentFolderItem[i,0] = i.ToString();
					strArrayCurrentFolderItem[i,1] = mstrCurrentFolderTemp;
					strArrayCurrentFolderItem[i,2] = mstrCurrentPathTemp;
				}
			}
			//恢复到最上层
			items = Directory.GetLogicalDrives();
			// A root that is no logical drive, such as a network share, is listed after the
			// drives, so its folder levels have their rows.
			if(strArrayCurrentFolderItem != null && Array.FindIndex(items, d => string.Compare(d, strRoot, true) == 0) < 0)
				items = new System.Collections.Generic.List<string>(items) { strRoot }.ToArray();
				
			
			if(strArrayCurrentFolderItem != null)
				mstrArrayItem = new string[items.Length + strArrayCurrentFolderItem.Length / 3 - 1,3];
			else
				mstrArrayItem = new string[items.Length,3];
			int j = 0;
			foreach(string item in items)
			{
				if(strArrayCurrentFolderItem != null)
				{
					// The drive letter may differ in case, as in c:\ and C:\.
					if(string.Compare(item, strArrayCurrentFolderItem[0,2], true) == 0)
					{
						for(int i=0;i<strArrayCurrentFolderItem.Length / 3;i++)
						{
							mstrArrayItem[j,0] = strArrayCurrentFolderItem[i,0];
							mstrArrayItem[j,1] = strArrayCurrentFolderItem[i,1];
							mstrArrayItem[j,2] = strArrayCurrentFolderItem[i,2];
							j ++;
						}
					}
					else
					{
						mstrArrayItem[j,0] = "0";
						mstrArrayItem[j,1] = item;
						mstrArrayItem[j,2] = item;
						j ++;
					}
				}
				else
				{
					mstrArrayItem[j,0] = "0";
					mstrArrayItem[j,1] = item;
					mstrArrayItem[j,2] = item;
					j ++;
				}
			}
			if(mstrArrayItem != null)
				Height = mintItemHeight * mstrArrayItem.Length / 3;
			Invalidate();
			Update();
		}
		#endregion
	}
}
