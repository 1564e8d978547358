/*
 * Switches to another activity by building an explicit Intent and optionally copying test settings
 * or result values into its extras. It then starts the target and finishes the caller so the
 * caller leaves the back stack. The delayed overloads wait the given number of milliseconds with
 * Task.Delay, then run the matching immediate overload.
 */
using Android.App;
using Android.Content;
using PingTestAndroid.Data;
using PingTestAndroid.Utils;
using System;
using System.Threading.Tasks;

namespace PingTestAndroid.Activities.Utils
{
    public static class ActivityExtensions
    {
        public static void MoveToActivity(this Activity activity, Type newActivity)
        {
            Intent intent = new Intent(activity, newActivity);

            activity.StartActivity(intent);
            activity.Finish();
        }

        public static void MoveToActivity(this Activity activity, Type newActivity, TestSettings[] extras)
        {
            Intent intent = new Intent(activity, newActivity);

            // Each setting's Name is its extra key, so a repeated name overwrites the earlier
            // value, and a null array throws before anything starts.
            for (int i = 0; i < extras.Length; i++)
            {
                intent.PutExtra(extras[i].Name, extras[i].Value);
            }

            activity.StartActivity(intent);
            activity.Finish();
        }

        public static void MoveToActivity(this Activity activity, Type newActivity, TestResult result)
        {
            Intent intent = new Intent(activity, newActivity);

            // The chart data is stored in serialized form. IntentExtensions.GetValueString reads
            // the statistics back by key with GetFloat, so those values must be stored as floats
            // to come back.
            intent.PutExtra(ResultKey.CHARTDATA, result.GetChartDataSerialized());
            intent.PutExtra(ResultKey.HIGH, result.High);
            intent.PutExtra(ResultKey.LOW, result.Low);
            intent.PutExtra(ResultKey.MEDIAN, result.Median);
            intent.PutExtra(ResultKey.AVERAGE, result.Average);
            intent.PutExtra(ResultKey.FAILURES, result.Failures);
            intent.PutExtra(ResultKey.PACKETLOSS, result.PacketLoss);
            intent.PutExtra(ResultKey.JITTER, result.Jitter);

            activity.StartActivity(intent);
            activity.Finish();
        }

        public static async Task MoveToActivityDelayed(this Activity activity, Type newActivity, int delay)
        {
            await Task.Delay(delay);
            MoveToActivity(activity, newActivity);
        }

        public static async Task MoveToActivityDelayed(this Activity activity, Type newActivity, TestSettings[] extras, int delay)
        {
            await Task.Delay(delay);
            MoveToActivity(activity, newActivity, extras);
        }

        public static async Task MoveToActivityDelayed(this Activity activity, Type newActivity, TestResult result, int delay)
        {
            await Task.Delay(delay);
            MoveToActivity(activity, newActivity, result);
        }
    }
}
