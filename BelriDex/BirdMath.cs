/*
 * Rounds a double up to an int: 2.3 gives 3, while a whole value such as 4.0 stays 4.
 */
using System;

namespace BelriDex
{
    public class BirdMath
    {
        public static int RoundUp(double value)
        {
            if (value - Math.Floor(value) > 0)
            {
                value = Math.Floor(value) + 1.00;
            }
            return (int)value;
        }
    }
}
