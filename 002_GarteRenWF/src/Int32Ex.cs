using System;

namespace GarteRen.WF
{
    public static class Int32Ex
    {
        /// <summary>
        /// The value in upper-case hexadecimal, e.g. 10 gives "A".
        /// </summary>
        public static string ToHex(int value)
        {
            return ToHex(value, false);
        }

        /// <summary>
        /// With completeZero a single digit gets a leading zero, e.g. 10 gives "0A".
        /// </summary>
        public static string ToHex(int value, bool completeZero)
        {
            return value.ToString(completeZero ? "X2" : "X");
        }
    }
}
