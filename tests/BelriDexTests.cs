/*
 * Checks two BelriDex helpers: that BirdMath.RoundUp rounds a negative half toward positive
 * infinity, and that BirdString.TurnOneLineToCertainWidth keeps a word's trailing space before an
 * inserted line break.
 */
using System.Drawing;
using BelriDex;
using Xunit;

namespace PeakFlow.Tests
{
	/// <summary>The shared arithmetic and text helpers that the layouts and reports rest on.</summary>
	public class BelriDexTests
	{
		[Fact]
		public void ANegativeFractionIsRoundedUpToTheNextInteger()
		{
			// -2.5 must give -2, which is up toward positive infinity and not away from zero.
			Assert.Equal(-2, BirdMath.RoundUp(-2.5));
		}

		[Fact]
		public void AWordWrappedToANewLineStaysApartFromTheWordAfterIt()
		{
			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bitmap))
			using (Font font = new Font("Arial", 9))
			{
				// The width fits "gamma delta " with its trailing space plus one pixel, so the
				// test expects "alpha beta " on the first line and "gamma delta " at the start of
				// the second.
				int width = (int)g.MeasureString("gamma delta ", font).Width + 1;
				string text = BirdString.TurnOneLineToCertainWidth(g, "alpha beta gamma delta epsilon", width, font);
				Assert.StartsWith("alpha beta " + BirdString.LineBreak + "gamma delta ", text);
			}
		}
	}
}
