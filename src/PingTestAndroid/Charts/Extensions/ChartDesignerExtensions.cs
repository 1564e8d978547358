using AndroidX.Core.Content;
using MikePhil.Charting.Charts;
using MikePhil.Charting.Components;
using System;

namespace PingTestAndroid.Charts.Extensions
{
    public static class ChartDesignerExtensions
    {
        const int YMAX_DEFAULT = 100;
        const int YMIN_LIVE_DEFAULT = -1;
        const int YMIN_RESULT_DEFAULT = 0;
        const int XRANGE_LIVE_VISIBLE = 20;
        const int XRANGE_RESULT_VISIBLE = 100;

        public static void DesignLiveBarChart(this BarChart chart)
        {
            //Chart
            chart.Legend.Enabled = false; //sets off the legend
            chart.Description.Enabled = false; //sets off description
            chart.DragEnabled = false; //false if you want yo disable user drag gesture

            //X Axis
            chart.XAxis.Position = XAxis.XAxisPosition.Bottom;
            chart.XAxis.SetDrawGridLines(false);
            chart.XAxis.SetDrawLabels(false);
            chart.XAxis.SetDrawAxisLine(false);

            //Right Axis
            chart.AxisRight.SetDrawAxisLine(false); //sets right axis line off
            chart.AxisRight.SetDrawGridLines(false); //sets right axis grid lines off
            chart.AxisRight.SetDrawLabels(false); //sets right axis labels off

            //Left Axis
            chart.AxisLeft.AxisMaximum = YMAX_DEFAULT;
            chart.AxisLeft.AxisMinimum = YMIN_LIVE_DEFAULT;
            chart.AxisLeft.AxisLineWidth = 2f;
            chart.AxisLeft.AxisLineColor = ContextCompat.GetColor(chart.Context, Resource.Color.orange);
            chart.AxisLeft.GridLineWidth = 1f;
            chart.AxisLeft.GridColor = ContextCompat.GetColor(chart.Context, Resource.Color.orange_lighter);
            chart.AxisLeft.TextColor = ContextCompat.GetColor(chart.Context, Resource.Color.orange);

            //Set Chart    
            chart.Invalidate();
        }

        public static void DesignResultBarChart(this BarChart chart)
        {
            //Chart
            chart.Legend.Enabled = false; //sets off the legend
            chart.Description.Enabled = false; //sets off description
            chart.SetVisibleXRangeMaximum(XRANGE_RESULT_VISIBLE);

            //X Axis
            chart.XAxis.Position = XAxis.XAxisPosition.Bottom;
            chart.XAxis.AxisLineWidth = 2f;
            chart.XAxis.AxisLineColor = ContextCompat.GetColor(chart.Context, Resource.Color.orange);
            chart.XAxis.TextColor = ContextCompat.GetColor(chart.Context, Resource.Color.orange);
            chart.XAxis.SetDrawGridLines(false);
            chart.XAxis.SetDrawLabels(false);

            //Right Axis
            chart.AxisRight.SetDrawAxisLine(false); //sets right axis line off
            chart.AxisRight.SetDrawGridLines(false); //sets right axis grid lines off
            chart.AxisRight.SetDrawLabels(false); //sets right axis labels off

            //Left Axis
            chart.AxisLeft.AxisMaximum = Math.Max(chart.YMax, YMAX_DEFAULT);
            chart.AxisLeft.AxisMinimum = YMIN_RESULT_DEFAULT;
            chart.AxisLeft.AxisLineWidth = 2f;
            chart.AxisLeft.AxisLineColor = ContextCompat.GetColor(chart.Context, Resource.Color.orange);
            chart.AxisLeft.GridLineWidth = 1f;
            chart.AxisLeft.GridColor = ContextCompat.GetColor(chart.Context, Resource.Color.orange_lighter);
            chart.AxisLeft.TextColor = ContextCompat.GetColor(chart.Context, Resource.Color.orange);

            //Set Chart
            chart.Invalidate();
        }

        public static void UpdateBarChartAxisRange(this BarChart chart)
        {
            chart.SetVisibleXRangeMinimum(XRANGE_LIVE_VISIBLE);
            chart.SetVisibleXRangeMaximum(XRANGE_LIVE_VISIBLE);
            chart.AxisLeft.AxisMaximum = Math.Max(chart.YMax, YMAX_DEFAULT);
            chart.NotifyDataSetChanged();
            chart.Invalidate();
        }
    }
}
