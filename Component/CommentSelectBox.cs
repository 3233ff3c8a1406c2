/*
 * Shows four comment images stacked in a column and lets the user pick one with the mouse. When
 * the pointer is over a row, that row is drawn again with its selected image. A mouse press stores
 * that row's index as the chosen degree, and releasing the button hides the control. Each resize
 * pins the control to 18 by 86 pixels on a white background, and every paint draws a grey frame
 * over the images.
 */
using System;

using System.Windows.Forms;
using System.Drawing;

using vallerix.AA3_0.Component.Common;

namespace vallerix.AA3_0.Component
{
	public class CommentSelectBox : System.Windows.Forms.Control
	{
		private int mintCommentDegree = 0;
		/// <summary>
		/// Row pitch for both hit testing and drawing, taken from the first comment image's width,
		/// so each row is treated as a square of that size.
		/// </summary>
		private int mintCommentWidth = ComField.gbmpComment0.Width;

		/// <summary>
		/// Row under the pointer, 0 to 3, or -1 when the pointer is outside every row; the mouse
		/// handlers repaint only when this value changes.
		/// </summary>
		private int mintCommentOnMouseMove = -1;

		public CommentSelectBox()
		{
			SetStyle(ControlStyles.UserPaint
				| ControlStyles.ResizeRedraw
				| ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = Color.Transparent;	
		}

		private void InitializeComponent()
		{
		}
        /// <summary>
        /// 返回当前用户评价
        /// </summary>
		public int intCommentDegree
		{
			get
			{
				return mintCommentDegree;
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			CalculateLocation();
			this.Invalidate();
			this.Update();

		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			int lintCommentOnMouseMove =  mintCommentOnMouseMove;
			mintCommentOnMouseMove = CheckMouseCoordinates(e.X,e.Y);
			if (lintCommentOnMouseMove != mintCommentOnMouseMove)
			{
				this.Invalidate();
				this.Update();
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Every press overwrites the degree, so a press outside the four rows sets it to -1.
			mintCommentDegree = CheckMouseCoordinates(e.X,e.Y);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			this.Visible = false;
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			int lintCommentOnMouseMove =  mintCommentOnMouseMove;
			mintCommentOnMouseMove = -1;
			if (lintCommentOnMouseMove != mintCommentOnMouseMove)
			{
				this.Invalidate();
				this.Update();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			System.Drawing.Graphics iGraphics = e.Graphics;
			
			DrawComments(iGraphics);
			Pen iPen = new Pen(Color.FromArgb(132,130,132),3f);
			iGraphics.DrawLine(iPen,0,1,this.Width,1);
			iGraphics.DrawLine(iPen,1,0,1,this.Height);
			iGraphics.DrawLine(iPen,this.Width - 2,0,this.Width - 2,this.Height);
			iGraphics.DrawLine(iPen,0,this.Height - 2,this.Width,this.Height - 2);
			iPen.Dispose();
		}

		private void CalculateLocation()
		{
			this.Width = 18;
			this.Height = 86;
			BackColor = Color.White;
		}
		
		private int CheckMouseCoordinates(int x,int y)
		{
			Rectangle iRectangle = new Rectangle(0,0,0,0);
			// Row i is hit when x lies in [2, 2 + w) and y lies in [w*i, w*i + w); for example,
			// with w = 20, y = 45 falls in row 2.
			for(int i = 0; i < 4; i++)
			{
				iRectangle = new Rectangle(4 - 2,mintCommentWidth * i,mintCommentWidth,mintCommentWidth);
				if (iRectangle.Contains(x,y))
					return i;
			}
			return -1;
		}

		private void	DrawComments(System.Drawing.Graphics g)
		{
			int lintDrawX = 6;
			g.DrawImage(ComField.gbmpComment0,new Point(4 - lintDrawX,2  + 0));
			g.DrawImage(ComField.gbmpComment1,new Point(4 - lintDrawX,2  + mintCommentWidth));
			g.DrawImage(ComField.gbmpComment2,new Point(4 - lintDrawX,2  + mintCommentWidth*2));
			g.DrawImage(ComField.gbmpComment3,new Point(4 - lintDrawX,2  + mintCommentWidth*3));		
		
			if (mintCommentOnMouseMove > -1)
			{
				switch (mintCommentOnMouseMove)
				{
					case 0:
						g.DrawImage(ComField.gbmpCommentSelected0,new Point(4 - lintDrawX,2 + 0));
						break;
					case 1:
						g.DrawImage(ComField.gbmpCommentSelected1,new Point(4 - lintDrawX,2 + mintCommentWidth));
						break;
					case 2:
						g.DrawImage(ComField.gbmpCommentSelected2,new Point(4 - lintDrawX,2 + mintCommentWidth*2));
						break;
					case 3:
						g.DrawImage(ComField.gbmpCommentSelected3,new Point(4 - lintDrawX,2 + mintCommentWidth*3));
						break;
					default:
						break;
				}
			}			
		
		}

	}
}
