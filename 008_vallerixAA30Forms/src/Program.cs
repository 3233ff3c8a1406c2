using System;

namespace vallerix.AA3_0.Forms
{
	/// <summary>
	/// The program's start.
	/// </summary>
	public class Program
	{
	}
}
