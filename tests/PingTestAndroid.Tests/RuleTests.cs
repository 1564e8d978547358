/*
 * Checks the rules under the screens: the statistics a TestResult derives from its latencies,
 * reading a round-trip time out of ping output, spinner items as seconds, the latency bands that
 * pick a bar's colours, and what a failed ping returns. Throughout, -1 stands for a failed ping or
 * for a statistic with no data.
 */
using AndroidX.Core.Content;
using PingTestAndroid.Activities;
using PingTestAndroid.Charts.Utils;
using PingTestAndroid.Data;
using PingTestAndroid.Utils;
using PingTestAndroid.Utils.Android;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace PingTestAndroid.Tests
{
    // The rules the screens rest on
    public class RuleTests
    {
        /// <summary>
        /// Builds one [index, latency] entry per ping, in order, and passes 0 for the other two
        /// constructor arguments.
        /// </summary>
        static TestResult Result(params float[] latencies)
        {
            var entries = new List<float[]>();
            for (int i = 0; i < latencies.Length; i++)
                entries.Add(new[] { i, latencies[i] });
            return new TestResult(entries, 0, 0);
        }

        [Fact]
        public void TestResultLeavesFailedPingsOutOfTheLatencies()
        {
            var result = Result(30, 10, -1, 20, 50, -1, -1, -1);

            Assert.Equal(20, result.Median); // the lower of the two middle values
            // Only the four answered pings count: (30 + 10 + 20 + 50) / 4 = 27.5.
            Assert.Equal(27.5f, result.Average);
            Assert.Equal(25, result.Jitter); // |30-10| and |20-50|: no step across a failure
            Assert.Equal(4, result.Failures);
            // Four failures out of eight pings give 50 percent.
            Assert.Equal(50, result.PacketLoss);
        }

        [Fact]
        public void TestResultGivesMinusOneWhereThereIsNoData()
        {
            // A single answered ping gives -1 for median, average and jitter alike, not 25.
            var single = Result(-1, 25, -1);
            Assert.Equal(-1, single.Median);
            Assert.Equal(-1, single.Average);
            Assert.Equal(-1, single.Jitter);

            var failed = Result(-1, -1);
            Assert.Equal(100, failed.PacketLoss);
            Assert.Equal(-1, failed.Jitter);
        }

        [Fact]
        public void RoundTripTimeIsReadFromAPingReplyOnly()
        {
            Assert.True("64 bytes from 127.0.0.1: icmp_seq=1 ttl=64 time=0.045 ms\n".TryFilterRoundTripTime(out var rtt));
            Assert.Equal(0.045, rtt);

            // A summary line also contains "time", but it is no reply, so it is refused and the
            // out value is set to -1.
            Assert.False("1 packets transmitted, 0 received, 100% packet loss, time 0ms".TryFilterRoundTripTime(out rtt));
            Assert.Equal(-1, rtt);
        }

        [Theory]
        [InlineData("30s", 30)]
        [InlineData("5m", 300)]
        public void SpinnerItemsGiveSeconds(string item, int seconds)
        {
            // Minutes are multiplied out: 5m is 5 × 60 = 300.
            Assert.Equal(seconds, item.ParseSpinnerItemToSeconds());
        }

        /// <summary>
        /// Each band's edges are tested on both sides, 50 and 51, 110 and 111, and a failed ping of
        /// -1 takes the high colours.
        /// </summary>
        [Theory]
        [InlineData(-1, Resource.Color.chart_high, Resource.Color.chart_high_extension)]
        [InlineData(0, Resource.Color.chart_low, Resource.Color.chart_low_extension)]
        [InlineData(50, Resource.Color.chart_low, Resource.Color.chart_low_extension)]
        [InlineData(51, Resource.Color.chart_medium, Resource.Color.chart_medium_extension)]
        [InlineData(110, Resource.Color.chart_medium, Resource.Color.chart_medium_extension)]
        [InlineData(111, Resource.Color.chart_very_high, Resource.Color.chart_very_high_extension)]
        public void BarColourFollowsTheLatencyBand(int latency, int start, int end)
        {
            // The activity is created directly, without being launched on a device, only as the
            // context whose resources hold the colours.
            var context = new MainActivity();
            var colour = ChartColorHelper.GetGradientColorValueBased(context, latency);

            Assert.Equal(ContextCompat.GetColor(context, start), colour.StartColor);
            Assert.Equal(ContextCompat.GetColor(context, end), colour.EndColor);
        }

        [Fact]
        public async Task PingToAnAddressThatFailsGivesMinusOne()
        {
            // An empty address cannot be pinged, so the failure value -1 comes back.
            Assert.Equal(-1, await new AndroidPing("").SendPing(0, CancellationToken.None));
        }
    }
}
