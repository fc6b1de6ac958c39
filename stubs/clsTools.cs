// Stand-in for clsTools, the helper class of the drive board's driver library, which can't be
// had here.
using System;

namespace TEST.View
{
    public static class clsTools
    {
        /// <summary>
        /// The number in text, or 0 when it is not a number.
        /// </summary>
        public static int StringToInt(string text)
        {
            int.TryParse(text, out int value);
            return value;
        }

        /// <summary>
        /// The time in milliseconds.
        /// </summary>
        public static long GetStamp(DateTime time)
        {
            return time.Ticks / TimeSpan.TicksPerMillisecond;
        }
    }
}
