// Stand-in for the MPAndroidChart binding (MikePhil.Charting): no drawing; the chart holds its data,
// colours and axes for the device's screen print.
using Android.Content;
using MikePhil.Charting.Components;
using MikePhil.Charting.Data;
using MikePhil.Charting.Model;
using System.Collections.Generic;
using System.Linq;

namespace MikePhil.Charting.Model
{
    public class GradientColor
    {
        public GradientColor(int startColor, int endColor)
        {
            StartColor = startColor;
            EndColor = endColor;
        }

        public int StartColor { get; }
        public int EndColor { get; }
    }
}

namespace MikePhil.Charting.Data
{
    public class BarEntry
    {
        readonly float _x;
        readonly float _y;

        public BarEntry(float x, float y)
        {
            _x = x;
            _y = y;
        }

        public float GetX() => _x;
        public float GetY() => _y;
    }

    public class BarDataSet
    {
        public BarDataSet(IList<BarEntry> yVals, string label)
        {
            Values = yVals;
            Label = label;
        }

        public IList<BarEntry> Values { get; }
        public string Label { get; }
        public int EntryCount => Values.Count;
        public IList<GradientColor> GradientColors { get; set; }
        public bool DrawValues { get; private set; } = true;

        public void SetDrawValues(bool enabled) => DrawValues = enabled;
    }

    public class BarData
    {
        readonly List<BarDataSet> _dataSets;

        public BarData(params BarDataSet[] dataSets)
        {
            _dataSets = dataSets.ToList();
        }

        public float BarWidth { get; set; } = 0.85f;
        public bool HighlightEnabled { get; set; } = true;
        public int EntryCount => _dataSets.Sum(s => s.EntryCount);

        // Min and max of Y over all entries, worked out when read; with none, -MaxValue and MaxValue as in MPAndroidChart
        public float YMax => Ys.DefaultIfEmpty(-float.MaxValue).Max();
        public float YMin => Ys.DefaultIfEmpty(float.MaxValue).Min();

        IEnumerable<float> Ys => _dataSets.SelectMany(s => s.Values).Select(e => e.GetY());

        /// <summary>
        /// An index outside the list throws here, while MPAndroidChart's getDataSetByIndex gives
        /// null.
        /// </summary>
        public BarDataSet GetDataSetByIndex(int index) => _dataSets[index];

        /// <summary>
        /// An index outside the list throws here, while MPAndroidChart logs an error and adds
        /// nothing.
        /// </summary>
        public void AddEntry(BarEntry e, int dataSetIndex) => _dataSets[dataSetIndex].Values.Add(e);

        // YMax and YMin are worked out when read: nothing is cached to renew
        public void NotifyDataChanged() { }
    }
}

namespace MikePhil.Charting.Components
{
    public class ComponentBase
    {
        public bool Enabled { get; set; } = true;
        public int TextColor { get; set; }
    }

    public class Legend : ComponentBase { }

    public class Description : ComponentBase { }

    public class AxisBase : ComponentBase
    {
        public float AxisMaximum { get; set; }
        public float AxisMinimum { get; set; }
        public float AxisLineWidth { get; set; }
        public int AxisLineColor { get; set; }
        public float GridLineWidth { get; set; }
        public int GridColor { get; set; }
        public bool DrawGridLines { get; private set; } = true;
        public bool DrawLabels { get; private set; } = true;
        public bool DrawAxisLine { get; private set; } = true;

        public void SetDrawGridLines(bool enabled) => DrawGridLines = enabled;
        public void SetDrawLabels(bool enabled) => DrawLabels = enabled;
        public void SetDrawAxisLine(bool enabled) => DrawAxisLine = enabled;
    }

    public class XAxis : AxisBase
    {
        public enum XAxisPosition { Top, Bottom, BothSided, TopInside, BottomInside }

        public XAxisPosition Position { get; set; }
    }

    public class YAxis : AxisBase
    {
        public enum AxisDependency { Left, Right }
    }
}

namespace MikePhil.Charting.Charts
{
    public class BarChart : Android.Views.View
    {
        public BarChart(Context context) : base(context) { }

        public BarData Data { get; set; }
        public BarData BarData => Data;
        public float YMax => Data.YMax;
        public float YMin => Data.YMin;
        public Legend Legend { get; } = new Legend();
        public Description Description { get; } = new Description();
        public bool DragEnabled { get; set; } = true;
        public XAxis XAxis { get; } = new XAxis();
        public YAxis AxisLeft { get; } = new YAxis();
        public YAxis AxisRight { get; } = new YAxis();
        public float VisibleXRangeMinimum { get; private set; }
        public float VisibleXRangeMaximum { get; private set; } = float.MaxValue;
        public float LowestVisibleX { get; private set; }

        public void SetVisibleXRangeMinimum(float minXRange) => VisibleXRangeMinimum = minXRange;
        /// <summary>
        /// Both range limits are only stored here, while MPAndroidChart rescales the viewport with
        /// them.
        /// </summary>
        public void SetVisibleXRangeMaximum(float maxXRange) => VisibleXRangeMaximum = maxXRange;

        /// <summary>
        /// Only LowestVisibleX is stored and the Y value and axis are ignored, while MPAndroidChart
        /// moves the chart's viewport.
        /// </summary>
        public void MoveViewTo(float xValue, float yValue, YAxis.AxisDependency axis) => LowestVisibleX = xValue;

        // Nothing is drawn: the screen print reads the data when asked
        public void NotifyDataSetChanged() { }

        // Each bar's value with its colour's name from values/colors.xml
        internal override string Show()
        {
            var set = Data?.GetDataSetByIndex(0);
            var bars = set?.Values.Select((e, i) => $"{e.GetY()}ms {Context.Resources.ColorName(set.GradientColors[i].StartColor)}");
            return $"{set?.EntryCount ?? 0} bars, y axis {AxisLeft.AxisMinimum} to {AxisLeft.AxisMaximum}: {string.Join(", ", bars ?? new string[0])}";
        }
    }
}
