using System;

namespace vallerix.AA3_0.Component.Common
{
	/// <summary>
	/// The length fields are set independently of Head and Tail; nothing here keeps them in
	/// agreement.
	/// </summary>
	public struct StageInf
	{
		/// <summary>
		/// Start date of the stage
		/// </summary>
		public DateTime Head;

		/// <summary>
		/// End date of the stage
		/// </summary>
		public DateTime Tail;

		/// <summary>
		/// Days length of the stage
		/// </summary>
		public int intDays;

		/// <summary>
		/// Month length of the stage
		/// </summary>
		public int intMonths;

		/// <summary>
		/// years length of the stage
		/// </summary>
		public int intYears;
	}
}
