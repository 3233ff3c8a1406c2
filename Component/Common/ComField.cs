/*
 * Loads a fixed set of UI images from the assembly's embedded resources into static fields of
 * ComField, and ComMethod paints a rounded-corner rectangle onto a Graphics surface. Each
 * DrawFilletRectangle overload copies its arguments, or fixed defaults, into private static fields
 * and then calls DrawFilletRectangleOver. That method reads only those fields, so every call
 * overwrites the same shared state and the drawing always reflects the values set just before it.
 * Struct is an empty class with only a constructor.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
namespace vallerix.AA3_0.Component.Common
{
	/// <summary>
	/// Field Class，all public static Field are defined here.(读取控件图片)
	/// </summary>
	#region Static field
   public class ComField
   {
      /// <summary>
      /// All members are static, so callers use the fields through the type name and never need an
      /// instance.
      /// </summary>
      public ComField()
      {
      }      
      //bitmaps
      public static string gstrPath = Application.StartupPath + "\\imageST\\";

      /// <summary>
      /// Static field initializers run in textual order, so this manager must stay declared above
      /// every image field that uses it. Its base name equals this class's full name, and it looks
      /// in the executing assembly. If that resource set cannot be found, GetObject throws
      /// MissingManifestResourceException, which surfaces as a TypeInitializationException on first
      /// use of ComField.
      /// </summary>
      private static ResourceManager m_ResourceManager = new ResourceManager("vallerix.AA3_0.Component.Common.ComField", Assembly.GetExecutingAssembly());

      /// <summary>
      /// Each image is fetched by its exact resource key and cast to Image, so a key must match the
      /// embedded name character for character. This key, for example, carries no extension.
      /// </summary>
      public static Image gbmpPrintFeedBack = (Image)m_ResourceManager.GetObject("printFeedback");                  //通过读文件资源图片
      public static Image gbmpScrollThumb = (Image)m_ResourceManager.GetObject("thumb.gif");                    //通过读文件资源图片
      public static Image gbmpScrollArrowRight = (Image)m_ResourceManager.GetObject("scrollRight.gif");         //通过读文件资源图片
      public static Image gbmpScrollArrowLeft = (Image)m_ResourceManager.GetObject("scrollLeft.gif");           //通过读文件资源图片
      public static Image gbmpScrollArrowDown = (Image)m_ResourceManager.GetObject("scrollDown.gif");           //通过读文件资源图片
      public static Image gbmpScrollArrowUp = (Image)m_ResourceManager.GetObject("scrollUp.gif");               //通过读文件资源图片

      public static Image gbmpStartsite = (Image)m_ResourceManager.GetObject("startsite.gif");                 //通过读文件资源图片
      public static Image gbmpComboBoxArrowDown = (Image)m_ResourceManager.GetObject("comboBoxArrowDown.gif");  //通过读文件资源图片
      public static Image gbmpComboBoxArrowUp = (Image)m_ResourceManager.GetObject("comboBoxArrowUp.gif");      //通过读文件资源图片
      public static Image gbmppatientBackground = (Image)m_ResourceManager.GetObject("patientBackground.gif"); //通过读文件资源图片

	   public static Image gbmpOkActive = (Image)m_ResourceManager.GetObject("okActive.gif");                   //通过读文件资源图片
      public static Image gbmpOkFeedBack = (Image)m_ResourceManager.GetObject("okFeedback.gif");               //通过读文件资源图片
      /// <summary>
      /// The inactive OK image reads the same key as the active one, and so do the inactive Cancel,
      /// Yes and No images further down.
      /// </summary>
      public static Image gbmpOkInactive = (Image)m_ResourceManager.GetObject("okActive.gif");                 //通过读文件资源图片
	
	   public static Image gbmpCancelActive = (Image)m_ResourceManager.GetObject("cancelActive.gif");           //通过读文件资源图片
      public static Image gbmpCancelFeedBack = (Image)m_ResourceManager.GetObject("cancelFeedback.gif");       //通过读文件资源图片
      public static Image gbmpCancelInactive = (Image)m_ResourceManager.GetObject("cancelActive.gif");         //通过读文件资源图片
	
      public static Image gbmpYesActive = (Image)m_ResourceManager.GetObject("yesActive.gif");                 //通过读文件资源图片
      public static Image gbmpYesFeedBack = (Image)m_ResourceManager.GetObject("yesFeedback.gif");             //通过读文件资源图片
      public static Image gbmpYesInactive = (Image)m_ResourceManager.GetObject("yesActive.gif");               //通过读文件资源图片

      public static Image gbmpNoActive = (Image)m_ResourceManager.GetObject("noActive.gif");                   //通过读文件资源图片
      public static Image gbmpNoFeedBack = (Image)m_ResourceManager.GetObject("noFeedback.gif");               //通过读文件资源图片
      public static Image gbmpNoInactive = (Image)m_ResourceManager.GetObject("noActive.gif");                 //通过读文件资源图片

      /// <summary>
      /// The four comment sets (plain, selected, active, feedback), and the two delete sets below,
      /// share the same suffix order 0 to 3 for blue, yellow, orange and gray keys. A single colour
      /// index therefore picks the matching image in every set.
      /// </summary>
      public static Image gbmpComment0 = (Image)m_ResourceManager.GetObject("blueicon.gif");                   //通过读文件资源图片
      public static Image gbmpComment1 = (Image)m_ResourceManager.GetObject("yellowicon.gif");                 //通过读文件资源图片
      public static Image gbmpComment2 = (Image)m_ResourceManager.GetObject("orangeicon.gif");                //通过读文件资源图片
      public static Image gbmpComment3 = (Image)m_ResourceManager.GetObject("grayicon.gif");                   //通过读文件资源图片

      public static Image gbmpCommentSelected0 = (Image)m_ResourceManager.GetObject("bluerollover.gif");       //通过读文件资源图片
      public static Image gbmpCommentSelected1 = (Image)m_ResourceManager.GetObject("yellowrollover.gif");     //通过读文件资源图片
      public static Image gbmpCommentSelected2 = (Image)m_ResourceManager.GetObject("orangerollover.gif");    //通过读文件资源图片
      public static Image gbmpCommentSelected3 = (Image)m_ResourceManager.GetObject("grayrollover.gif");       //通过读文件资源图片

      public static Image gbmpCommentActive0 = (Image)m_ResourceManager.GetObject("bluebuttonr.gif");          //通过读文件资源图片
      public static Image gbmpCommentActive1 = (Image)m_ResourceManager.GetObject("yellowbuttonr.gif");        //通过读文件资源图片
      public static Image gbmpCommentActive2 = (Image)m_ResourceManager.GetObject("orangebuttonr.gif");        //通过读文件资源图片
      public static Image gbmpCommentActive3 = (Image)m_ResourceManager.GetObject("graybuttonr.gif");          //通过读文件资源图片

      public static Image gbmpCommentFeedBack0 = (Image)m_ResourceManager.GetObject("bluebuttonp.gif");        //通过读文件资源图片
      public static Image gbmpCommentFeedBack1 = (Image)m_ResourceManager.GetObject("yellowbuttonp.gif");      //通过读文件资源图片
      public static Image gbmpCommentFeedBack2 = (Image)m_ResourceManager.GetObject("orangebuttonp.gif");      //通过读文件资源图片
      public static Image gbmpCommentFeedBack3 = (Image)m_ResourceManager.GetObject("graybuttonp.gif");        //通过读文件资源图片

      public static Image gbmpCommentDelActive0 = (Image)m_ResourceManager.GetObject("blueDCButtonr.gif");     //通过读文件资源图片
      public static Image gbmpCommentDelActive1 = (Image)m_ResourceManager.GetObject("yellowDCButtonr.gif");   //通过读文件资源图片
      public static Image gbmpCommentDelActive2 = (Image)m_ResourceManager.GetObject("orangeDCButtonr.gif");   //通过读文件资源图片
      public static Image gbmpCommentDelActive3 = (Image)m_ResourceManager.GetObject("grayDCButtonr.gif");     //通过读文件资源图片

      public static Image gbmpCommentDelFeedBack0 = (Image)m_ResourceManager.GetObject("blueDCButtonp.gif");   //通过读文件资源图片
      public static Image gbmpCommentDelFeedBack1 = (Image)m_ResourceManager.GetObject("yellowDCButtonp.gif"); //通过读文件资源图片
      public static Image gbmpCommentDelFeedBack2 = (Image)m_ResourceManager.GetObject("orangeDCButtonp.gif"); //通过读文件资源图片
      public static Image gbmpCommentDelFeedBack3 = (Image)m_ResourceManager.GetObject("grayDCButtonp.gif");   //通过读文件资源图片

      /// <summary>
      /// The disabled comment and delete-comment states have one image each rather than one per
      /// colour.
      /// </summary>
      public static Image gbmpCommentDisabled = (Image)m_ResourceManager.GetObject("inaktivNCButton.gif");     //通过读文件资源图片
      public static Image gbmpCommentDelDisabled = (Image)m_ResourceManager.GetObject("inaktivDCButton.gif");  //通过读文件资源图片

      public static Image gbmpMagnifier = (Image)m_ResourceManager.GetObject("glass.gif");                     //通过读文件资源图片

      public static Image gbmpPrintLogo = (Image)m_ResourceManager.GetObject("printlogo.gif");                 //通过读文件资源图片

      public static Image gbmpImportActive = (Image)m_ResourceManager.GetObject("importActive.gif");           //通过读文件资源图片
      public static Image gbmpImportFeedBack = (Image)m_ResourceManager.GetObject("importFeedback.gif");       //通过读文件资源图片
      public static Image gbmpImportInactive = (Image)m_ResourceManager.GetObject("importInactive.gif");       //通过读文件资源图片
	
      public static Image gbmpExportActive = (Image)m_ResourceManager.GetObject("exportActive.gif");           //通过读文件资源图片
      public static Image gbmpExportFeedBack = (Image)m_ResourceManager.GetObject("exportFeedback.gif");       //通过读文件资源图片
      public static Image gbmpExportInactive = (Image)m_ResourceManager.GetObject("exportInactive.gif");       //通过读文件资源图片
	
      public static Image gbmpFolder = (Image)m_ResourceManager.GetObject("folder.gif");                       //通过读文件资源图片
      public static Image gbmpFolderS = (Image)m_ResourceManager.GetObject("folderS.gif");                     //通过读文件资源图片
      public static Image gbmpHardDisk = (Image)m_ResourceManager.GetObject("hd.gif");                         //通过读文件资源图片
      public static Image gbmpHome = (Image)m_ResourceManager.GetObject("home.gif");                           //通过读文件资源图片
      public static Image gbmpUperFolder = (Image)m_ResourceManager.GetObject("uperFolder.gif");               //通过读文件资源图片
      public static Image gbmpDatFile = (Image)m_ResourceManager.GetObject("datFile.gif");                     //通过读文件资源图片


      public static Image gbmpSendActive = (Image)m_ResourceManager.GetObject("sendActive.gif");               //通过读文件资源图片
      public static Image gbmpSendFeedBack = (Image)m_ResourceManager.GetObject("sendFeedback.gif");           //通过读文件资源图片
      /// <summary>
      /// This key follows its own naming pattern, with an underscore and no capital letter, so it
      /// must be spelled exactly as shown.
      /// </summary>
      public static Image gbmpSendInactive = (Image)m_ResourceManager.GetObject("send_inaktiv.gif");           //通过读文件资源图片        
   }
   #endregion
   /// <summary>
   /// ComMethod Class
   /// ComMethod 的摘要说明。
   /// </summary>
   public class ComMethod
   {		
	 /// <summary>
	 /// These fields hold the settings for the next rounded rectangle. The overloads overwrite them
	 /// before each draw, and the values given here apply only to settings an overload leaves
	 /// untouched.
	 /// </summary>
	 private static bool mbolBorder	  = true;				     //边界是否画出来
	 private static bool mbolFilletBackGround   = true;				     //是否需要填充背景
	 /// <summary>
	 /// Opaque gray, the same colour the simplest overload sets explicitly.
	 /// </summary>
	 private static Color mBorderColor = Color.FromArgb(255,132,130,132);	     //边界的颜色
	 private static Color mFilletBackGroundColor =Color.FromArgb(255,255,255,255);//填充背景的颜色
	 private static float mfltThisLeft  = 0;					     //矩形的左上角点的坐标
	 private static float mfltThisTop   = 0;
	 private static float mfltBorderWidth = 2;					     //边界的宽度
	 /// <summary>
	 /// Only the overload that takes fltRadius writes this field. Every other overload draws with
	 /// whatever radius was set last, or 5 if none was ever set.
	 /// </summary>
	 private static float mfltRadius		 = 5.0f;			     //小圆弧的半径
	
	 #region Draw a Fillet Rectangle function and it's variable
	 /// <summary>
	 /// Scratch values recomputed from the settings on every DrawFilletRectangleOver call. They
	 /// carry nothing meaningful between calls.
	 /// </summary>
	 private static float mfltThisWidth;
	 private static float mfltThisHeight;
	 private static float mfltRadiusLeft;
	 private static float mfltRadiusTop;
	 private static float mfltRadiusRight;
	 private static float mfltRadiusBottom;
	 private static float mfltSaccateLeft;
	 private static float mfltSaccateTop;
	 private static float mfltSaccateRight;
	 private static float mfltSaccateBottom;
	 private static float mfltSaccateSingleWidth;
	 private static float mfltSaccateSingleHeigt;
	 #endregion
	
	
         //画一个圆角矩形，传入画图面板g，圆角矩形的左上角坐标，宽度，高度，是否画边界，背景是否填充，
         //边界线条宽度，圆角半径，边界线条的颜色，填充的颜色
         public static void DrawFilletRectangle(Graphics g,float fltThisLeft,float fltThisTop,float fltThisWidth,float fltThisHeight,bool bolBorder,bool bolFilletBackGround,float fltBorderWidth,Color BorderColor,Color FilletBackGroundColor,float fltRadius)
         {
             // Copies every setting, including the radius, into the shared fields, then draws.
             mfltThisWidth  = fltThisWidth;
             mfltThisHeight = fltThisHeight;
             mfltThisLeft   = fltThisLeft;
             mfltThisTop    = fltThisTop;
             mbolBorder     = bolBorder;
             mfltBorderWidth= fltBorderWidth;
             mbolFilletBackGround = bolFilletBackGround;
             mBorderColor   = BorderColor;
             mFilletBackGroundColor = FilletBackGroundColor;
             mfltRadius = fltRadius;	
             DrawFilletRectangleOver(g);
         }		
         //画一个圆角矩形，传入画图面板g，圆角矩形的左上角坐标，宽度，高度，是否画边界，背景是否填充，
         //边界线条宽度，边界线条的颜色，填充的颜色
         public static void DrawFilletRectangle(Graphics g,float fltThisLeft,float fltThisTop,float fltThisWidth,float fltThisHeight,bool bolBorder,bool bolFilletBackGround,float fltBorderWidth,Color BorderColor,Color FilletBackGroundColor)
         {
             // Same as the overload above except the radius, which keeps its previous value.
             mfltThisWidth  = fltThisWidth;
             mfltThisHeight = fltThisHeight;
             mfltThisLeft   = fltThisLeft;
             mfltThisTop    = fltThisTop;
             mbolBorder     = bolBorder;
             mfltBorderWidth= fltBorderWidth;
             mbolFilletBackGround = bolFilletBackGround;
             mBorderColor   = BorderColor;
             mFilletBackGroundColor = FilletBackGroundColor;
             DrawFilletRectangleOver(g);
         }
	
         //画一个圆角矩形，传入画图面板g，矩形的宽度和高度，是否画边界，背景是否填充，
         //边界线条宽度，边界线条的颜色，填充的颜色
         public static void DrawFilletRectangle(Graphics g,float fltThisWidth,float fltThisHeight,bool bolBorder,bool bolFilletBackGround,Color BorderColor,Color FilletBackGroundColor)
         {
             // The origin is forced to 0,0, so the shape sits at the Graphics origin. The border
             // width is reset to 2, and the radius is left as it was.
             mfltThisWidth  = fltThisWidth;
             mfltThisHeight = fltThisHeight;
             mfltThisLeft   = 0;
             mfltThisTop    = 0;
             mbolBorder     = bolBorder;
             mfltBorderWidth= 2;
             mbolFilletBackGround = bolFilletBackGround;
             mBorderColor   = BorderColor;
             mFilletBackGroundColor = FilletBackGroundColor;
             DrawFilletRectangleOver(g);
         }
		
         //画一个圆角矩形，传入画图面板g，圆角矩形的宽度，高度，是否画边界，边界线条的颜色
         public static void DrawFilletRectangle(Graphics g,float fltThisWidth,float fltThisHeight,bool bolBorder,Color BorderColor)
         {
             // The background is always filled, in white, with a border width of 2.
             mfltThisWidth  = fltThisWidth;
             mfltThisHeight = fltThisHeight;
             mfltThisLeft   = 0;
             mfltThisTop    = 0;
             mbolBorder     = bolBorder;
             mfltBorderWidth= 2;
             mbolFilletBackGround =true;
             mBorderColor   = BorderColor;
             mFilletBackGroundColor = Color.White;
             DrawFilletRectangleOver(g);
         }
	
	
         //画一个圆角矩形，传入画图面板g，圆角矩形的宽度，高度，是否画边界
         public static void DrawFilletRectangle(Graphics g,float fltThisWidth,float fltThisHeight,bool bolBorder)
         {
             // The border is always the default gray, over a white fill.
             mfltThisWidth  = fltThisWidth;
             mfltThisHeight = fltThisHeight;
             mfltThisLeft   = 0;
             mfltThisTop    = 0;
             mbolBorder     = bolBorder;
             mfltBorderWidth= 2;
             mbolFilletBackGround =true;
             mBorderColor   = Color.FromArgb(255,132,130,132);
             mFilletBackGroundColor = Color.White;
             DrawFilletRectangleOver(g);
         }
		
	// 画一个圆角矩形,函数的实现代码
	public static void DrawFilletRectangleOver(Graphics g)
         {
		// Corner geometry is derived from the radius. For width 100, height 30 and radius 5, the
		// left and top offsets are 5, the right offset is 95 and the bottom offset is 25.
		mfltRadiusLeft	  = mfltRadius;
		mfltRadiusTop   = mfltRadius;
		mfltRadiusRight   = mfltThisWidth  - mfltRadius;
		mfltRadiusBottom  = mfltThisHeight - mfltRadius;

		mfltSaccateLeft   = mfltRadiusLeft;
		// These offsets take a fixed fraction of the height. For height 30, the top is 30 × 0.286
		// = 8.58 and the bottom is 21.42.
		mfltSaccateTop    = mfltThisHeight * 0.286f;
		mfltSaccateRight  = mfltRadiusRight;
		mfltSaccateBottom = mfltThisHeight - mfltSaccateTop;

		// These clamps change a value only when the height is negative, which makes the computed
		// top negative and the bottom larger than the height.
		if (mfltSaccateTop < 0)
			mfltSaccateTop = 0;
		if (mfltSaccateBottom > mfltThisHeight)
			mfltSaccateBottom = mfltThisHeight;

		// This is the straight span between the two corners. With width 100 and radius 5 it is 90;
		// in the same example the span height is 21.42 − 8.58 = 12.84.
		mfltSaccateSingleWidth = mfltThisWidth - mfltRadius  * 2;
		mfltSaccateSingleHeigt  = mfltSaccateBottom - mfltSaccateTop;


		// A new brush and pen are made per call. The pen is built from the fill brush, and its
		// colour is then replaced by the border colour, so the pen strokes in the border colour at
		// the border width.
		SolidBrush mSolidBrush = new SolidBrush(mFilletBackGroundColor);           //背景画刷
		Pen mPen = new Pen(mSolidBrush, mfltBorderWidth);                          //边界画笔
		mPen.Color = mBorderColor;                                                 //设置画笔颜色

		//friend 0 left corner
		float mfltLeft =	mfltThisLeft;
		// All pieces are positioned relative to the stored top-left corner.
		float mfltTop = mfltThisTop;
		// This is the corner diameter, twice the radius, used as the bounding size of each corner
		// pie and arc.
		float mfltWidth = mfltRadius * 2;
		// The fill is made of four quarter pies plus five rectangles, several shifted one unit up
		// or left and widened, so neighbouring pieces overlap. Angles run clockwise from the
		// positive x axis. Top-left sweeps 180 to 270, top-right 270 to 360, bottom-left 90
		// through 194, and bottom-right 0 to 90. For left 0, top 0, width 100, height 30 and
		// radius 5, the pies have bounds (0,0,10,10), (90,0,9,10), (0,20,10,9) and (90,20,9,9).
		// The rectangles are mid (4,4,92,22), top (4,−1,91,6), bottom (4,25,91,5), left
		// (−1,4,6,21) and right (95,4,5,22).
		float mfltPoint = 1;

		//填充背景
		if(mbolFilletBackGround)
		{
			//friend 1 left angle
			g.FillPie(mSolidBrush,mfltLeft,mfltTop,mfltWidth,mfltWidth,180,90);

			//friend 2 right angle
			g.FillPie(mSolidBrush,mfltLeft + mfltThisWidth-mfltWidth,mfltTop,mfltWidth-mfltPoint,mfltWidth,270,90);

			//friend 3 left down
			g.FillPie(mSolidBrush,mfltLeft,mfltTop+mfltThisHeight-mfltWidth,mfltWidth,mfltWidth-mfltPoint,90,104);			

			//friend 4 right down
			g.FillPie(mSolidBrush,mfltLeft+mfltThisWidth-mfltWidth,mfltTop+mfltThisHeight-mfltWidth,mfltWidth-mfltPoint,mfltWidth-mfltPoint,0,90);			

			//friend 5 mid
			g.FillRectangle(mSolidBrush,
				mfltLeft  + mfltRadiusLeft -mfltPoint,
				mfltTop   + mfltRadius -mfltPoint,
				mfltSaccateSingleWidth + mfltPoint * 2,
				mfltThisHeight - mfltRadius * 2 + (mfltPoint*2)
				);
			//friend 6 top
			g.FillRectangle(mSolidBrush,
				mfltLeft  + mfltRadiusLeft -mfltPoint,
				mfltTop - mfltPoint,
				mfltSaccateSingleWidth + mfltPoint,
				mfltRadius +mfltPoint	
				);
		

			//friend 7 bottom
			g.FillRectangle(mSolidBrush,	
				mfltLeft  + mfltRadiusLeft -mfltPoint,
				mfltTop   + mfltRadiusBottom,		
				mfltSaccateSingleWidth + mfltPoint,
				mfltRadius
				);
	
			//friend 8 saccate left
			g.FillRectangle(mSolidBrush,			 
				mfltLeft  -mfltPoint,
				mfltTop   + mfltRadiusTop - mfltPoint,			 
				mfltRadius  + mfltPoint,
				mfltThisHeight - mfltRadius *  2 + mfltPoint);
			//friend 9 saccate right
			g.FillRectangle(mSolidBrush,
				mfltLeft  + mfltRadiusRight,
				mfltTop   + mfltRadiusTop - mfltPoint,
				mfltRadius,
				mfltThisHeight - mfltRadius *  2 + mfltPoint *  2
				);
		}

		//边界画线
		if(mbolBorder)
		{
			// The border is drawn after the fill so it lies on top. Left and top pieces are inset
			// by a quarter of the pen width, right pieces by the full width, and the bottom by
			// half. With width 100, height 30, radius 5 and pen width 2, the arcs have bounds
			// (0.5,0.5,10,10), (88,0.5,9.5,10), (0.5,19,10,9.5) and (88,19,9.5,9.5). The top line
			// runs at y 0 from x 5.5 to 94.5, and the bottom at y 29. The left edge is at x 0.5
			// and the right at x 98, both from y 5 to 25.
			float mfltBorderWidthForDrawRectangle = mfltBorderWidth / 2;
			// A pen width of 2 gives an inset of 0.5 here and 1 above.
			float mfltBorderWidthForDrawCurve = mfltBorderWidth / 4;
			//角1
			g.DrawArc(mPen,
			mfltLeft   + mfltBorderWidthForDrawCurve,
			mfltTop    + mfltBorderWidthForDrawCurve,
			mfltWidth,
			mfltWidth,		
			180,
			90);
			//角2
			g.DrawArc(mPen,
			mfltLeft   + mfltThisWidth - mfltWidth - mfltBorderWidth,
			mfltTop    + mfltBorderWidthForDrawCurve,
			mfltWidth - mfltBorderWidthForDrawCurve,
			mfltWidth,		
			270,
			90);
			//角3
			g.DrawArc(mPen,
			mfltLeft   + mfltBorderWidthForDrawCurve,
			mfltTop    + mfltThisHeight - mfltWidth - mfltBorderWidthForDrawRectangle,
			mfltWidth,
			mfltWidth - mfltBorderWidthForDrawCurve,		
			90,
			104);			
			//角4
			g.DrawArc(mPen,
			mfltLeft    + mfltThisWidth - mfltWidth - mfltBorderWidth,
			mfltTop     + mfltThisHeight - mfltWidth - mfltBorderWidthForDrawRectangle ,
			mfltWidth - mfltBorderWidthForDrawCurve,
			mfltWidth - mfltBorderWidthForDrawCurve,		
			0,
			90);
			//top
			g.DrawLine(mPen,
			mfltLeft + mfltRadiusLeft + mfltBorderWidthForDrawCurve,
			mfltTop,
			mfltLeft + mfltRadiusRight - mfltBorderWidthForDrawCurve,
			mfltTop
			);
			//buttom
			g.DrawLine(mPen,
			mfltLeft + mfltRadiusLeft + mfltBorderWidthForDrawCurve,		        
			mfltTop +mfltThisHeight - mfltBorderWidthForDrawRectangle,
			mfltLeft + mfltRadiusRight - mfltBorderWidthForDrawCurve,		        
			mfltTop + mfltThisHeight - mfltBorderWidthForDrawRectangle
			);
			//left
			g.DrawLine(mPen,
			mfltLeft   + mfltBorderWidthForDrawCurve,			
			mfltTop    + mfltRadiusTop,
			mfltLeft   + mfltBorderWidthForDrawCurve,			
			mfltTop    + mfltRadiusBottom
			);
			//right
			g.DrawLine(mPen,
			mfltLeft   + mfltThisWidth - mfltBorderWidth,			
			mfltTop    + mfltRadiusTop,
			mfltLeft   + mfltThisWidth - mfltBorderWidth,	
			mfltTop    + mfltRadiusBottom
			);
		}
		// The brush and pen exist only for this call and are released here once both sections have
		// drawn.
		mSolidBrush.Dispose();		
		mPen.Dispose();		
	}
}
    /// <summary>
    /// Struct Class
    /// </summary>
    public class Struct
    {
        /// <summary>
        /// The class has no members besides this empty constructor.
        /// </summary>
        public Struct()
        {
        }
    }
}
