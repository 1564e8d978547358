/*
 * Builds and reads the single "pings" bar data set that the charts use. CreateBarData and
 * AddBarEntry serve the live chart: the set starts empty, and each appended bar gets a gradient
 * color chosen from its y value, so entries and colors stay index-aligned. GetBarDataEntries
 * flattens a set into [x, y] pairs. PopulateBarData reads that same shape back from a JSON string
 * in a Bundle to rebuild a chart with recolored bars.
 */
using MikePhil.Charting.Charts;
using MikePhil.Charting.Data;
using MikePhil.Charting.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PingTestAndroid.Charts.Utils;
using PingTestAndroid.Utils;
using System.Collections.Generic;

namespace PingTestAndroid.Charts.Extensions
{
    public static class ChartDataExtensions
    {
        public static void CreateBarData(this BarChart chart)
        {
            // Holds one color per bar. It must grow in step with the entries, which AddBarEntry
            // ensures.
            var barDataSet = new BarDataSet(new List<BarEntry>(), "pings")
            {
                //Dynamic bar color depending on latency
                GradientColors = new List<GradientColor>(),
            };
            barDataSet.SetDrawValues(false);

            chart.Data = new BarData(barDataSet)
            {
                BarWidth = 0.5f,
                HighlightEnabled = false,
            };
        }

        /// <summary>
        /// Needs data set 0 to exist already, as created by CreateBarData. The entry and its color
        /// are appended together so that they share an index. The two notify calls then refresh the
        /// data bounds and the chart.
        /// </summary>
        public static void AddBarEntry(this BarChart chart, int xValue, int yValue)
        {
            var dataEntry = new BarEntry(xValue, yValue);

            var set = chart.Data.GetDataSetByIndex(0) as BarDataSet;
            chart.Data.AddEntry(dataEntry, 0);
            set.GradientColors.Add(ChartColorHelper.GetGradientColorValueBased(chart.Context, yValue));

            chart.Data.NotifyDataChanged();
            chart.NotifyDataSetChanged();
        }

        /// <summary>
        /// Returns one two-element array per entry, in set order. For example, bars (0, 23) and (1,
        /// -1) become [[0, 23], [1, -1]]. An empty set gives an empty list.
        /// </summary>
        public static List<float[]> GetBarDataEntries(this BarData data, int dataSetIndex)
        {
            var barChartEntries = new List<float[]>();
            var dataSet = data.GetDataSetByIndex(dataSetIndex) as BarDataSet;
            var entries = dataSet.Values;

            for (int i = 0; i < entries.Count; i++)
            {
                barChartEntries.Add(new float[]
                {
                    (entries[i] as BarEntry).GetX(),
                    (entries[i] as BarEntry).GetY(),
                });
            }

            return barChartEntries;
        }

        /// <summary>
        /// Returns false for null extras or for any exception while parsing or building. Because
        /// SetChartData runs last, a parse failure leaves the chart's data untouched.
        /// </summary>
        public static bool PopulateBarData(this BarChart chart, Android.OS.Bundle extras)
        {
            if (extras == null) return false;

            try
            {
                chart.GetEntriesAndColors(extras, out List<BarEntry> entries, out List<GradientColor> gradientColors);
                chart.SetChartData(entries, gradientColors);
                return true;
            }
            catch
            {
                return false;
            }
        }

        static void GetEntriesAndColors(this BarChart chart, Android.OS.Bundle extras, out List<BarEntry> entries, out List<GradientColor> gradientColors)
        {
            entries = new List<BarEntry>();
            gradientColors = new List<GradientColor>();
            // Expects the string under ResultKey.CHARTDATA to be a JSON array of [x, y] arrays, as
            // produced by GetBarDataEntries. Any failure here is swallowed by PopulateBarData.
            var chartDatas = JsonConvert.DeserializeObject<List<float[]>>(extras.GetString(ResultKey.CHARTDATA));

            for (int i = 0; i < chartDatas.Count; i++)
            {
                float x = chartDatas[i][0];
                float y = chartDatas[i][1];

                entries.Add(new BarEntry(x, y));
                // The y value is truncated for coloring. For example, 50.9 becomes 50, which falls
                // in the low band.
                gradientColors.Add(ChartColorHelper.GetGradientColorValueBased(chart.Context, (int)y));
            }
        }

        /// <summary>
        /// Replaces the chart data outright, using the same bar width and highlight settings as
        /// CreateBarData.
        /// </summary>
        static void SetChartData(this BarChart chart, List<BarEntry> entries, List<GradientColor> gradientColors)
        {
            var barDataSet = new BarDataSet(entries, "pings")
            {
                GradientColors = gradientColors
            };
            barDataSet.SetDrawValues(false);

            chart.Data = new BarData(barDataSet)
            {
                BarWidth = 0.5f,
                HighlightEnabled = false,
            };
        }
    }
}
