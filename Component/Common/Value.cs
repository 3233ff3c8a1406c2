namespace vallerix.AA3_0.Component.Common
{
	/// <summary>
	/// Text alignment
	/// </summary>
	public enum enumAlign
	{
		/// <summary>
		/// Left align
		/// </summary>
		Left = 0,

		/// <summary>
		///  Right align
		/// </summary>
		Right = 1,

		/// <summary>
		///  Center align
		/// </summary>
		Center = 2,
		left = Left,
		right = Right
	}

	/// <summary>
	/// ButtonStyle definition, which have two type button: normal button, and command button
	/// </summary>
	public enum enumButtonStyle
	{
		PushButton = 0,
		CommandButton = 1,
		SwitchButton = PushButton,
		RECT = CommandButton,
		Trigon = CommandButton
	}

	/// <summary>
	/// Define ruler value
	/// </summary>
	public enum enumDirection
	{
		Up = 0,
		Down = 1,
		Left = 2,
		Right = 3,
		/// <summary>
		/// None is 4, after the four directions, so those keep 0 to 3.
		/// </summary>
		None = 4
	}

	/// <summary>
	/// Define draw inf style, which have two type: PEF trend and Common variant
	/// </summary>
	public enum enumDrawInfStyle
	{
		PEF = 0,
		Variant = 1,
		Measure = PEF
	}

	/// <summary>
	/// Define scrollbar format
	/// </summary>
	public enum enumScrollFormat
	{
		Horizontal = 0,
		Vertical = 1,
		vertical = Vertical,
		vax = Vertical,
		Simple = Vertical,
		style64 = Vertical,
		bottom = Vertical,
		horizental = Horizontal,
		hax = Horizontal
	}
	/// <summary>
	/// Define sections' size in legendsread
	/// </summary>
	public enum enumSectionSize
	{
		/// <summary>
		/// None is 2, not 0, so an unset field of this type defaults to Large.
		/// </summary>
		Large = 0,
		Small = 1,
		None = 2
	}

	/// <summary>
	/// Define Section type , which have three types: Increase type, Reduce type, Balance type
	/// </summary>
	public enum enumSectionType
	{
		Increase = 0,
		Reduce = 1,
		Balance = 2
	}

	/// <summary>
	/// Define select box formate
	/// </summary>
	public enum enumSelectBoxFormat
	{
		/// <summary>
		/// Every value is explicit, so reordering members keeps their numbers; a new member needs
		/// an unused value, 20 or above.
		/// </summary>
		oneColumnFreedom = 0,

		days31 = 1,
		days30 = 2,
		days29 = 3,
		days28 = 4,
		month = 5,

		sex = 6,
		bln = 7,

		showRank = 8,
		showTraffic = 9,
		showVariate = 10,
		hideRank = 11,
		hideTraffic = 12,
		hideVariate = 13,

		dataFormat = 14,
		timeFormat = 15,
		searchType = 16,

		printPEF = 17,
		printFEV1 = 18,
		printNoMeasure = 19,
		Day31 = days31,
		Day30 = days30,
		Day29 = days29,
		Day28 = days28,
		Month12 = month,
		daySet1 = days31,
		daySet2 = days30,
		daySet3 = days29,
		daySet4 = days28,
		months = month,
		One = oneColumnFreedom,
		Combox = oneColumnFreedom
	}

	/// <summary>
	/// Define text format
	/// </summary>
	public enum enumTxtFormat
	{
		/// <summary>
		/// Normal is 0, the value an unset enumTxtFormat field holds.
		/// </summary>
		Normal = 0,
		Numeral = 1,
		NoNumeral = 2,
		NoSpecial = 3,
		normal = Normal,
		number = Numeral,
		noneNumberic = NoNumeral,
		isolateName = NoSpecial,
		Number = Numeral,
		General = Numeral,
		IntFormat = Numeral,
		NoFormat = 4,
		TimeFormat = 5,
		ShortTimeFormat = 6,
		_string = 7
	}
}
