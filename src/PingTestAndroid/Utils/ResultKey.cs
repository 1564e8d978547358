/*
 * Names the keys under which ResultActivity reads chart data and each result value from its intent
 * extras.
 */
namespace PingTestAndroid.Utils
{
    public struct ResultKey
    {
        public const string CHARTDATA = "Chartdata";
        public const string HIGH = "High";
        public const string LOW = "Low";
        public const string AVERAGE = "Average";
        public const string MEDIAN = "Median";
        public const string FAILURES = "Failures";
        public const string PACKETLOSS = "Packetloss";
        public const string JITTER = "Jitter";
    }
}
