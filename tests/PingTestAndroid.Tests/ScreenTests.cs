using Android.App;
using Android.Widget;
using MikePhil.Charting.Charts;
using PingTestAndroid.Activities;
using PingTestAndroid.Activities.Utils;
using PingTestAndroid.Data;
using PingTestAndroid.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;

namespace PingTestAndroid.Tests
{
    // The three screens on the device stand-in, joined as the app joins them
    public class ScreenTests
    {
        readonly Device _device = new Device();

        public ScreenTests()
        {
            // The ping address is set in the process environment before the app is launched.
            Environment.SetEnvironmentVariable("PING_ADDRESS", "127.0.0.1");
            _device.Launch(typeof(MainActivity).Assembly);
            WaitFor<MainActivity>();
        }

        T WaitFor<T>(Func<T, bool> condition = null) where T : Activity
        {
            // Polls every 50 ms for up to 30 s, and on timeout the exception carries the screen
            // print.
            for (var until = DateTime.Now.AddSeconds(30); DateTime.Now < until; Thread.Sleep(50))
            {
                // Both Current and the condition are read on the looper. A finishing activity is
                // passed over, so a live screen that a stop has just finished is not taken for the
                // next one. With no condition, the type alone is enough.
                if (_device.Run(() => _device.Current) is T activity && !activity.IsFinishing && _device.Run(() => condition?.Invoke(activity) ?? true))
                    return activity;
            }
            throw new TimeoutException($"no {typeof(T).Name}: {_device.Run(_device.Screen)}");
        }

        void Command(string line) => _device.Run(() => _device.Command(line));

        string Text(Activity activity, int id) => _device.Run(() => activity.FindViewById<TextView>(id).Text);

        int Bars(Activity activity, int chartId) => _device.Run(() => activity.FindViewById<BarChart>(chartId).Data.EntryCount);

        // A 2 s test pinging every second, started from the start screen as its Start button does
        void StartTwoSecondTest()
        {
            var main = WaitFor<MainActivity>();
            // Run needs a result, hence the unused 0.
            _device.Run(() => { main.MoveToActivity(typeof(LivechartActivity), new[] { new TestSettings("Duration", 2), new TestSettings("Interval", 1) }); return 0; });
        }

        [Fact]
        public void StartCarriesTheChosenDurationAndInterval()
        {
            Command("select spinnerTest 1m");
            Command("select spinnerInterval every 2s");
            Command("tap startButton");

            var extras = WaitFor<LivechartActivity>().Intent.Extras;
            // The spinner item 1m arrives as 60 seconds, and "every 2s" arrives as 2.
            Assert.Equal(60, extras.GetInt("Duration"));
            Assert.Equal(2, extras.GetInt("Interval"));
            Command("tap live_btn_stop");
        }

        [Fact]
        public void StopBeforeTheFirstPingReturnsToTheStartScreen()
        {
            Command("tap startButton");
            var extras = WaitFor<LivechartActivity>().Intent.Extras;
            // The first layout pass reported item 0 of each spinner
            Assert.Equal(10, extras.GetInt("Duration"));
            Assert.Equal(1, extras.GetInt("Interval"));

            Command("tap live_btn_stop");
            WaitFor<MainActivity>();
        }

        [Fact]
        public void CompletedTestOpensTheResultOfEveryPing()
        {
            StartTwoSecondTest();

            var live = WaitFor<LivechartActivity>(a => a.FindViewById<TextView>(Resource.Id.live_tv_calculating).Text != null);
            Assert.Equal("Calculating results…", Text(live, Resource.Id.live_tv_calculating));
            Assert.False(_device.Run(() => live.FindViewById<ImageButton>(Resource.Id.live_btn_stop).Enabled));

            var result = WaitFor<ResultActivity>();
            Assert.Equal(2, Bars(result, Resource.Id.resultChart));
            Assert.Equal("0", Text(result, Resource.Id.failures));
            Assert.Equal("0.0%", Text(result, Resource.Id.packetloss));
        }

        [Fact]
        public void StopAfterSomePingsOpensTheResultOfWhatWasGathered()
        {
            // A one-minute test cannot end by itself while two pings are awaited, so the result
            // comes from the stop.
            Command("select spinnerTest 1m");
            Command("tap startButton");
            var live = WaitFor<LivechartActivity>(a => a.FindViewById<BarChart>(Resource.Id.live_bar_chart).Data.EntryCount >= 2);
            Command("tap live_btn_stop");
            // The bars are counted after the stop, so any ping that landed between the wait and
            // the tap is included.
            var gathered = Bars(live, Resource.Id.live_bar_chart);

            var result = WaitFor<ResultActivity>();
            Assert.Equal(gathered, Bars(result, Resource.Id.resultChart));
        }

        [Fact]
        public void BackDuringTheTestStopsItsPingsAndOpensNoResult()
        {
            StartTwoSecondTest();
            var live = WaitFor<LivechartActivity>(a => a.FindViewById<BarChart>(Resource.Id.live_bar_chart).Data.EntryCount >= 1);
            Command("back");
            var gathered = Bars(live, Resource.Id.live_bar_chart);

            // The whole test and the result's delay would have ended by now
            Thread.Sleep(4000);
            // Current changes only when an activity is started, so the finished live screen still
            // being current shows that no result screen was started.
            Assert.Same(live, _device.Run(() => _device.Current));
            Assert.Equal(gathered, Bars(live, Resource.Id.live_bar_chart));
        }

        [Fact]
        public void ResultScreenShowsTheChartAndStatisticsThenReturns()
        {
            var main = WaitFor<MainActivity>();
            // This is one failed ping among four, so failures is 1 and packet loss is 1 / 4 =
            // 25.0%. The median of 12, 40 and 130 is 40, and the average is 182 / 3 = 60.7. Jitter
            // is 90.0, from 40 to 130 only, since the steps into and out of the failure are left
            // out.
            var entries = new List<float[]> { new[] { 0f, 12 }, new[] { 1f, -1 }, new[] { 2f, 40 }, new[] { 3f, 130 } };
            // The high and low shown on the screen come from the 130 and -1 passed here.
            _device.Run(() => { main.MoveToActivity(typeof(ResultActivity), new TestResult(entries, 130, -1)); return 0; });

            var result = WaitFor<ResultActivity>();
            // Bar colours follow the latency bands, with the failed -1 bar taking chart_high.
            Assert.Contains("resultChart: 4 bars, y axis 0 to 130: 12ms chart_low, -1ms chart_high, 40ms chart_low, 130ms chart_very_high", _device.Run(_device.Screen));
            Assert.Equal(
                new[] { "130ms", "-1ms", "1", "25.0%", "40ms", "60.7ms", "90.0ms" },
                new[] { Resource.Id.high, Resource.Id.low, Resource.Id.failures, Resource.Id.packetloss, Resource.Id.median, Resource.Id.average, Resource.Id.jitter }
                    .Select(id => Text(result, id)));

            Command("tap returnButton");
            WaitFor<MainActivity>();
        }
    }
}
