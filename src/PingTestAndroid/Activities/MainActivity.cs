/*
 * Sets up the launcher screen in full screen and fills the test-duration and ping-interval
 * spinners from string-array resources. One shared selection handler records each choice as
 * seconds. Pressing start packs the two stored values into named settings and hands them to the
 * chart activity, then finishes this screen.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using PingTestAndroid.Utils;
using System;
using PingTestAndroid.Activities.Utils;

namespace PingTestAndroid.Activities
{
    [Activity(Label = "@string/app_name", ScreenOrientation = ScreenOrientation.SensorPortrait, MainLauncher = true, Theme = "@style/AppTheme")]
    public class MainActivity : Activity
    {
        /// <summary>
        /// Both hold 0 until ItemSelected first sets them, so 0 is what gets sent if start is
        /// pressed before that.
        /// </summary>
        private int _testDuration;
        private int _pingInterval;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Immersive = true;

            Window.DecorView.HideSystemBars();
            Window.SetWindowFlags(Android.Views.WindowManagerFlags.Fullscreen, Android.Views.WindowManagerFlags.WatchOutsideTouch);
            SetContentView(Resource.Layout.activity_main);

            FindViewById<Button>(Resource.Id.startButton).Click += OnStartButtonPressed;
            InitializeChartSpinner();
        }

        private void InitializeChartSpinner()
        {
            SetSpinnerAdapter(Resource.Id.spinnerTest, Resource.Array.testSpinnerItems).ItemSelected += Spinner_ItemSelected;
            SetSpinnerAdapter(Resource.Id.spinnerInterval, Resource.Array.intervalSpinnerItems).ItemSelected += Spinner_ItemSelected;
        }

        /// <summary>
        /// Binds the array resource to the spinner with custom item and dropdown layouts, and
        /// returns the spinner so the caller can attach its handler.
        /// </summary>
        private Spinner SetSpinnerAdapter(int spinnerId, int itemArrayId)
        {
            Spinner spinner = FindViewById<Spinner>(spinnerId);
            ArrayAdapter adapter = ArrayAdapter.CreateFromResource(this, itemArrayId, Resource.Layout.spinner_item);
            adapter.SetDropDownViewResource(Resource.Layout.spinner_dropdown_item);
            spinner.Adapter = adapter;
            
            return spinner;
        }

        private void Spinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            string selectedItem = e.Parent.GetItemAtPosition(e.Position).ToString();

            // Both spinners share this handler, so the item text picks the target field: any text
            // containing "every" is treated as an interval.
            if (selectedItem.Contains("every"))
            {
                // Drops the first six characters before parsing, so an item reading "every 5
                // seconds" would be parsed as "5 seconds".
                _pingInterval = selectedItem.Remove(0, "every ".Length).ParseSpinnerItemToSeconds();
            }
            else
            {
                _testDuration = selectedItem.ParseSpinnerItemToSeconds();
            }
        }

        private void OnStartButtonPressed(object sender, EventArgs e)
        {
            // The names become intent extra keys, so the receiving activity must read "Duration"
            // and "Interval" exactly.
            TestSettings[] testData = new TestSettings[] {
                    new TestSettings("Duration", _testDuration),
                    new TestSettings("Interval", _pingInterval)
            };

            this.MoveToActivity(typeof(LivechartActivity), testData);
        }
    }
}
