/*
 * Declares dialog button layouts as an enum, in which the later PascalCase names are aliases that
 * reuse the values of earlier members.
 */
namespace vallerix.AA3_0.Control.Common
{
	public class ComEnum
    {
		public ComEnum()
        {
        }
    }
   public  enum enumDialogFormat
    {
        yesNo=0,
        okCancel=1,
        yesCancel=2,
        sendCancel=3,
        ok=4,
        yes=5,
        import=6,
        export=7,
        settingForm=8,
        okNoIcon =9,
        none=10,
        /// <summary>
        /// Aliases share values, so MessageBox, Information and OK all equal ok (4).
        /// </summary>
        OK=ok,
        YesNo=yesNo,
        MessageBox=ok,
        Information=ok,
        Vallerix=export



    }
}
