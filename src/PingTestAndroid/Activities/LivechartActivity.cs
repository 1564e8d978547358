/*
 * Runs a live ping test. On creation it sets up a full-screen bar chart, reads the test duration
 * and ping interval from the launching intent, and starts an async loop that pings PING_ADDRESS
 * and plots each round-trip time as one bar. The loop stops when the summed intervals reach the
 * duration, or when the shared cancellation source is triggered by the stop button or by
 * OnDestroy. It reports how it ended through the _testEnded event. OnTestEnded then either returns
 * to MainActivity when nothing was plotted, or builds a TestResult from the chart data and moves
 * to ResultActivity.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using MikePhil.Charting.Charts;
using PingTestAndroid.Activities.Utils;
using PingTestAndroid.Charts.Extensions;
using PingTestAndroid.Data;
using PingTestAndroid.Utils;
using PingTestAndroid.Utils.Android;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace PingTestAndroid.Activities
{
    [Activity(Label = "LivechartActivity", ScreenOrientation = ScreenOrientation.SensorPortrait)]
    public class LivechartActivity : Activity
    {
        static readonly string PING_ADDRESS = Environment.GetEnvironmentVariable("PING_ADDRESS") ?? "8.8.8.8";

        public enum PlottingState { Play, Stop }
        public enum TestCancelState { CancelNoData, Cancel, Completed }

        /// <summary>
        /// Shared by the stop button, OnDestroy and the plot loop. Cancelling it ends the loop at
        /// its next check or interrupts the ping that is waiting.
        /// </summary>
        CancellationTokenSource _ctStop;

        BarChart _barChart;

        TextView _tvCalculating;
        ImageButton _btnStop;

        event EventHandler<TestCancelState> _testEnded;
        PlottingState _chartPlotState;
        /// <summary>
        /// Both stay 0 when the intent has no extras. A duration of 0 skips the loop and raises
        /// Completed at once. An interval of 0 never advances the timer, so only cancellation ends
        /// the loop.
        /// </summary>
        int _testDuration;
        int _pingInterval;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_livechart);

            //Fullscreen
            Immersive = true;
            Window.DecorView.HideSystemBars();
            Window.SetWindowFlags(new[] { WindowManagerFlags.Fullscreen, WindowManagerFlags.KeepScreenOn, WindowManagerFlags.TranslucentNavigation });

            //Chart Design
            _barChart = FindViewById<BarChart>(Resource.Id.live_bar_chart);
            _barChart.CreateBarData();
            _barChart.DesignLiveBarChart();
            _btnStop = FindViewById<ImageButton>(Resource.Id.live_btn_stop);
            _btnStop.Click += OnStopButtonPressed;
            _tvCalculating = FindViewById<TextView>(Resource.Id.live_tv_calculating);

            //Create Cancel Token
            _ctStop = new CancellationTokenSource();
            // Subscribed before StartPlot so that a handler is attached when the loop raises its
            // end state.
            _testEnded += OnTestEnded;

            CollectBundleExtras();

            StartPlot();
        }

        //Leaving the screen cancels the test without a result
        protected override void OnDestroy()
        {
            // The handler is removed before cancelling, so the Cancel or CancelNoData that the
            // loop then raises invokes nothing and no navigation starts from a destroyed activity.
            _testEnded -= OnTestEnded;
            _ctStop.Cancel();
            base.OnDestroy();
        }

        void CollectBundleExtras()
        {
            var extras = Intent.Extras;
            if (extras != null)
            {
                _testDuration = extras.GetInt("Duration");
                _pingInterval = extras.GetInt("Interval");
            }
        }

        //Cancels the test
        void OnStopButtonPressed(object sender, EventArgs e)
        {
            _btnStop.Enabled = false;
            _ctStop.Cancel();
        }

        /// <summary>
        /// Setting Stop first keeps the loop condition false. When nothing was plotted it returns
        /// to MainActivity without building a result.
        /// </summary>
        async void OnTestEnded(object sender, TestCancelState e)
        {
            _chartPlotState = PlottingState.Stop;

            if (e == TestCancelState.CancelNoData)
            {
                this.MoveToActivity(typeof(MainActivity));
                return;
            }

            // On Cancel the button was already disabled by OnStopButtonPressed, so only Completed
            // needs it here.
            if (e == TestCancelState.Completed)
                _btnStop.Enabled = false;

            _tvCalculating.Text = this.Resources.GetString(Resource.String.calculating);

            // High and low come from the chart's YMax and YMin, and the entries from data set 0.
            // The work runs on a thread-pool task, and the rest continues after it finishes.
            var result = await Task.Run(() => new TestResult(_barChart.BarData.GetBarDataEntries(0), _barChart.YMax, _barChart.YMin));

            this.MoveToActivityDelayed(typeof(ResultActivity), result, 2000);
        }

        void StartPlot()
        {
            _chartPlotState = PlottingState.Play;
            PlotData(_ctStop.Token);
        }

        /// <summary>
        /// Each pass checks cancellation, pings with the interval converted to milliseconds as the
        /// argument, adds the interval to the timer and plots the result. Example: duration 10 and
        /// interval 2 give timer values 0, 2, 4, 6 and 8, so five pings run and then Completed is
        /// raised.
        /// </summary>
        async void PlotData(CancellationToken ct)
        {
            var timer = 0;

            while (_chartPlotState == PlottingState.Play && timer < _testDuration)
            {
                try
                {
                    if (ct.IsCancellationRequested)
                    {
                        //Case: cancelation without a single ping
                        if (_barChart.BarData.EntryCount == 0)
                        {
                            _testEnded?.Invoke(this, TestCancelState.CancelNoData);
                            return;
                        }

                        _testEnded?.Invoke(this, TestCancelState.Cancel);
                        return;
                    }

                    var ping = new AndroidPing(PING_ADDRESS);
                    // Passing ct to Task.Run makes a cancellation before the task starts throw
                    // OperationCanceledException. The catch below handles that only while the
                    // token is cancelled.
                    var rtt = await Task.Run(() => ping.SendPing(_pingInterval.ToMilliseconds(), ct), ct);

                    // The timer grows by the interval regardless of how long the ping actually
                    // took.
                    timer += _pingInterval;
                    AddEntry(rtt);
                }
                catch (OperationCanceledException) when (ct.IsCancellationRequested)
                {
                    //Case: cancelation without a single ping
                    if (_barChart.BarData.EntryCount == 0)
                    {
                        _testEnded?.Invoke(this, TestCancelState.CancelNoData);
                        return;
                    }

                    _testEnded?.Invoke(this, TestCancelState.Cancel);
                    return;
                }
            }

            _testEnded?.Invoke(this, TestCancelState.Completed);
        }

        void AddEntry(int roundTripTime)
        {
            if (_barChart.Data == null)
                _barChart.CreateBarData();

            // The x value is the current entry count, so bars get consecutive x values 0, 1, 2 and
            // so on.
            _barChart.AddBarEntry((_barChart.Data.GetDataSetByIndex(0) as MikePhil.Charting.Data.BarDataSet).EntryCount, roundTripTime);
            _barChart.UpdateBarChartAxisRange();
            // Scrolls so the view starts 7 entries before the total. For example, 30 entries start
            // the view at x = 23.
            _barChart.MoveViewTo(_barChart.Data.EntryCount - 7, 0, MikePhil.Charting.Components.YAxis.AxisDependency.Left);
        }
    }
}
