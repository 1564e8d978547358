/*
 * Parses strings into numbers: a spinner label with a unit suffix into seconds, and a line of ping
 * output into its round-trip time.
 */
using System;
using System.Globalization;

namespace PingTestAndroid.Utils
{
    public static class StringExtensions
    {
        /// <summary>
        /// Drops the last character and multiplies by 60 if an "m" appears anywhere. For example,
        /// "5m" gives 300 and "30s" gives 30. Text that is not numeric throws.
        /// </summary>
        public static int ParseSpinnerItemToSeconds(this string item)
        {
            var multiplier = item.Contains("m") ? 60 : 1;
            item = item.Remove((item.Length - 1), 1);
            return int.Parse(item) * multiplier;
        }

        public static bool TryFilterRoundTripTime(this string s, out double roundTripTime)
        {
            roundTripTime = -1;

            if (string.IsNullOrEmpty(s))
                return false;


            // For example, "... time=12.3 ms" yields "12.3 " between the markers, which trims to
            // 12.3.
            var timeStartPosition = s.IndexOf("time=");
            if (timeStartPosition == -1)
                return false;
            timeStartPosition += "time=".Length;

            var timeEndPosition = s.IndexOf("ms", timeStartPosition);
            if (timeEndPosition == -1)
                return false;

            var roundTripTimeLength = timeEndPosition - timeStartPosition;
            if (roundTripTimeLength == 0)
                return false;

            var rttString = s.Substring(timeStartPosition, roundTripTimeLength).Trim();
            // The invariant culture reads "." as the decimal point on any locale. A failed parse
            // leaves roundTripTime at 0, not -1.
            if (!double.TryParse(rttString, NumberStyles.Float, CultureInfo.InvariantCulture, out roundTripTime))
                return false;

            return true;
        }
    }
}
