using System;

namespace BelriDex
{
    public class Draw
    {
    }
    public class BirdMath
    {
        /// <summary>
        /// Rounds a fraction up toward positive infinity: 2.3 gives 3, 4.0 stays 4, -2.5 gives -2.
        /// </summary>
        public static int SkipAbsolutely(double CalculateValue)
        {
            if (CalculateValue - Math.Floor(CalculateValue) > 0)
            {
                CalculateValue = Math.Floor(CalculateValue) + 1.00;
            }
            else
            {
                CalculateValue = CalculateValue;
            }
            return (int)(CalculateValue);
        }
    }
}
