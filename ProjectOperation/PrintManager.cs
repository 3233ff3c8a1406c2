/*
 * Sets up a PrintDocument and wires its begin, page and end events once, in the constructor. When
 * printing starts, the printable rectangle is recomputed from the default page bounds.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace vallerix.AA3_0.ProjectOperation
{
    public class PrintManager
    {
        #region - Attribute -
        PrintDocument pdoc = new PrintDocument();
        Rectangle mPrintArea = new Rectangle(0, 0, 0, 0);
        #endregion

        #region - Construction -
        public PrintManager()
        {
            PrintDocumentHandlerSetting();
        }
        #endregion

        #region - Properties -
        public Rectangle PrintArea
        {
            get { return mPrintArea; }
            set
            {
                if (mPrintArea != value)
                {
                    mPrintArea = value;
                }
            }
        }
        #endregion

        #region - Methods -
        void PrintDocumentHandlerSetting()
        {
            pdoc.BeginPrint += new PrintEventHandler(BeginToPrint);
            pdoc.PrintPage += new PrintPageEventHandler(PrintOnePage);
            pdoc.EndPrint += new PrintEventHandler(EndToPrint);
        }
        #endregion

        #region - PrintDocument 的三個 Event Handler -
        void BeginToPrint(Object sender, PrintEventArgs pe)
        {
            PrintArea = pdoc.DefaultPageSettings.Bounds;
            // Inflate with negative amounts moves every edge inward. A page of 850 by 1100 at 0,0
            // becomes x 80, y 60, width 690, height 980, in the page's hundredths of an inch.
            PrintArea = Rectangle.Inflate(PrintArea, -80, -60);
        }
        void PrintOnePage(Object sender, PrintPageEventArgs ppe)
        {
        }
        void EndToPrint(Object sender, PrintEventArgs pe)
        {
        }
        #endregion

    }
}
