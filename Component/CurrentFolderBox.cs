/*
 * Displays the current folder as a rounded box with a drive or folder icon, the folder's name and
 * a drop-down arrow on the right. Setting strCurrentPath works out the name and whether the path
 * is a drive root, then repaints. Positions are computed on each resize, which also fixes the
 * height at 40. Pressing inside the arrow area draws the arrow one pixel further right and down
 * and raises geventClickedButton; mouse up restores the arrow.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using vallerix.AA3_0.Component.Common;

namespace vallerix.AA3_0.Component
{
	public class CurrentFolderBox : System.Windows.Forms.Control
	{

		#region 变量

		///	1）当前文件夹路径
		private string	mstrCurrentPath = "C:\\";
		///	2）当前文件夹名称
		private string	mstrCurrentFolder = "";
		/// 3）图标大小
		private int mintIconWidth = ComField.gbmpFolder.Width;
		///	4）按钮的区
		private Rectangle  mretExtinct;
		///	5）是否需要重绘按钮
		private bool	mbolReDrawButton;
		///	6) 是否是驱动器
		private bool mbolRootDriver;
		///	7）间隔
		private const int mintGap = 5;
		/// 8）文件夹名称
		private int		mintFolderNameLeft;
		/// 9）文本框按钮的Left
		private int		mintGbmpComboBoxLeft;
		/// 10) 文件夹名称高度
		private const int mintStringTop = 14;

		#endregion

		#region 事件
		public event System.EventHandler geventClickedButton;
		#endregion
 
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CurrentFolderBox()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();

			SetStyle(ControlStyles.UserPaint				//自绘
				| ControlStyles.ResizeRedraw				//一旦控件发生了缩放则强制执行重绘
				| ControlStyles.SupportsTransparentBackColor, true);//使控件支持透明背景颜色
			this.BackColor = Color.Transparent;		
		}

		private void InitializeComponent()
		{
			// 
			// CurrentFolderBox
			// 
			this.Name = "CurrentFolderBox";
		}

		/// <summary>
		/// 当前文件夹路径
		/// </summary>
		public string strCurrentPath
		{
			get 
			{
					return mstrCurrentPath;		
			}
			set
			{
				mstrCurrentPath = value;
				// A null path is stored but returns before anything is derived or repainted, so
				// the previous name and icon stay on screen.
				if (mstrCurrentPath == null)
				{
					return;
				}
				DirectoryInfo iDirectoryInfo = new DirectoryInfo(mstrCurrentPath);
				
				// A path equal to its own root string, such as "C:\\", counts as a drive and shows
				// the disk icon; "C:\\Temp" shows the folder icon with the name "Temp".
				if (mstrCurrentPath == iDirectoryInfo.Root.ToString())
				{
					mbolRootDriver = true;
				}
				else
				{
					mbolRootDriver = false;
				}				
				mstrCurrentFolder = iDirectoryInfo.Name;

				this.Invalidate();
				this.Update();
			}
		}

		//重载函数
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			ControlsLocation();
			this.Invalidate();
			this.Update();
		}

		

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			// The hit area is the arrow's icon-sized square including its right and bottom edges;
			// with Width 200 and a 16-pixel icon it spans x 174 to 190 and y 13 to 29.
			if (e.X >= mintGbmpComboBoxLeft   && e.X <= mintGbmpComboBoxLeft + mintIconWidth 
				&& e.Y >= mintStringTop - 1 &&  e.Y <= mintStringTop + mintIconWidth - 1)
			{
				mbolReDrawButton = true;
				this.Invalidate(mretExtinct);
				this.Update();
				// The event fires during the press, after the pressed arrow has already been
				// painted.
				if (geventClickedButton != null)
				{
					geventClickedButton(this,new EventArgs());
				}
			}
			else
			{
				mbolReDrawButton = false;
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);
			mbolReDrawButton = false;
			this.Invalidate(mretExtinct);
			this.Update();
		}
		
		
		protected override void OnPaint(PaintEventArgs e)
		{
			System.Drawing.Graphics iGraphics = e.Graphics;
			iGraphics.SmoothingMode = SmoothingMode.HighQuality;
			ComMethod.DrawFilletRectangle(e.Graphics,0,0,this.Width,this.Height,true,true,1,Color.FromArgb(132,130,132),Color.White);
			if (mbolRootDriver)
			{
				iGraphics.DrawImage(ComField.gbmpHardDisk,new Point(mintGap,10));
			}
			else
			{
				iGraphics.DrawImage(ComField.gbmpFolder,new Point(mintGap,10));
			}
			using (SolidBrush brush = new SolidBrush(ForeColor))
				iGraphics.DrawString(mstrCurrentFolder,Font,brush,mintFolderNameLeft,mintStringTop);
			if (mbolReDrawButton)
			{
				iGraphics.DrawImage(ComField.gbmpComboBoxArrowDown,new Point(mintGbmpComboBoxLeft + 1,mintStringTop));
			}
			else
			{
				iGraphics.DrawImage(ComField.gbmpComboBoxArrowDown,new Point(mintGbmpComboBoxLeft,mintStringTop - 1));
			}
		}
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		///	<summary>
		/// 用于确定各个控件的位置
		/// </summary>
		private void ControlsLocation()
		{
			//文件夹名称开始的X轴坐标
			mintFolderNameLeft = mintGap + mintIconWidth + mintGap;
			//按钮图片的X轴坐标
			mintGbmpComboBoxLeft = this.Width - mintGap  - mintIconWidth - mintGap;

			mretExtinct.X = mintGbmpComboBoxLeft - 2;
			mretExtinct.Y = mintStringTop - 2;
			mretExtinct.Width = mintIconWidth;
			mretExtinct.Height = mintIconWidth;
			this.Height = 40;
		}
	}
}
