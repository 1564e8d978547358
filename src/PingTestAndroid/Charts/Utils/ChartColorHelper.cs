using Android.Content;
using AndroidX.Core.Content;
using MikePhil.Charting.Model;

namespace PingTestAndroid.Charts.Utils
{
    public static class ChartColorHelper
    {
        const int LOW_MAX = 50;
        const int MEDIUM_MAX = 110;

        public static GradientColor GetGradientColorValueBased(Context context, int value)
        {
            if (value < 0) //A value of smaller then 0 indicates a fail therefore always RED
                return new GradientColor(ContextCompat.GetColor(context, Resource.Color.chart_high), ContextCompat.GetColor(context, Resource.Color.chart_high_extension));
            if (value <= LOW_MAX) //Values of 0-50 ms are considered GREEN
                return new GradientColor(ContextCompat.GetColor(context, Resource.Color.chart_low), ContextCompat.GetColor(context, Resource.Color.chart_low_extension));
            if (value <= MEDIUM_MAX) //Values above 50 and up to 110 are considered YELLOW
                return new GradientColor(ContextCompat.GetColor(context, Resource.Color.chart_medium), ContextCompat.GetColor(context, Resource.Color.chart_medium_extension));

            //Else: all above are considered PURPLE
            return new GradientColor(ContextCompat.GetColor(context, Resource.Color.chart_very_high), ContextCompat.GetColor(context, Resource.Color.chart_very_high_extension));
        }
    }
}
