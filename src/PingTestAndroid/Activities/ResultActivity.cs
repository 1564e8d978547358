/*
 * Shows result values in a full-screen landscape screen: a bar chart filled from the intent's
 * extras, and text fields for high, low, failures, packet loss, median, average and jitter.
 * OnCreate sets the layout, wires the return button, fills the chart, then fills the text fields.
 * All values come from the same Intent.Extras bundle, looked up by ResultKey names.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using PingTestAndroid.Charts.Extensions;
using MikePhil.Charting.Charts;
using PingTestAndroid.Activities.Utils;
using PingTestAndroid.Utils;
using Android.Views;
using Android.Widget;
using System;

namespace PingTestAndroid.Activities
{
    [Activity(Label = "ResultActivity", ScreenOrientation = ScreenOrientation.SensorLandscape)]
    public class ResultActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout must be set first, since every FindViewById call below searches it.
            SetContentView(Resource.Layout.activity_resultchart);

            Immersive = true;

            // set fullscreen mode
            Window.DecorView.HideSystemBars();
            Window.SetWindowFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.WatchOutsideTouch);

            FindViewById<Button>(Resource.Id.returnButton).Click += OnButtonReturnClicked;

            var barchart = FindViewById<BarChart>(Resource.Id.resultChart);

            // if result data was successfully applied, the chart design can be adjusted
            if(barchart.PopulateBarData(Intent.Extras))
            {
                barchart.DesignResultBarChart();
            }
            
            AssignResultValuesToTextViews();
        }

        private void AssignResultValuesToTextViews()
        {
            FindViewById<TextView>(Resource.Id.high).Text = $"{Intent.Extras.GetFloat(ResultKey.HIGH)}ms";
            FindViewById<TextView>(Resource.Id.low).Text = $"{Intent.Extras.GetFloat(ResultKey.LOW)}ms";
            FindViewById<TextView>(Resource.Id.failures).Text = $"{Intent.Extras.GetFloat(ResultKey.FAILURES)}";
            // F1 rounds to one decimal, so 12.345 shows as "12.3%".
            FindViewById<TextView>(Resource.Id.packetloss).Text = $"{Intent.Extras.GetFloat(ResultKey.PACKETLOSS):F1}%";
            FindViewById<TextView>(Resource.Id.median).Text = Intent.GetValueString(ResultKey.MEDIAN);
            FindViewById<TextView>(Resource.Id.average).Text = Intent.GetValueString(ResultKey.AVERAGE, "F1");
            FindViewById<TextView>(Resource.Id.jitter).Text = Intent.GetValueString(ResultKey.JITTER, "F1");
        }

        /// <summary>
        /// Disabling the button stops further taps from starting another move to MainActivity.
        /// </summary>
        private void OnButtonReturnClicked(object sender, EventArgs e)
        {
            (sender as Button).Enabled = false;
            this.MoveToActivity(typeof(MainActivity));
        }
    }
}
