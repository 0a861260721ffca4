/*
 * Holds everything a client-side time-series chart needs (shared X tick times, primary and
 * secondary Y axis ticks and bounds, series, shaded regions, reference lines and legacy summary
 * values) and turns it into a JObject. The constructor picks the time scale from whether the range
 * crosses a calendar day. GenerateXValues and the two tick generators fill the axis lists from the
 * range and from the series already added, and ToJson reads all of it. Call the generators after
 * adding series, since they read Series, and before ToJson, which only reports what the lists hold
 * at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
    public class TimeSeriesChartData
    {
        public TimeSeriesChartData(DateRange dateRange)
            : this(dateRange.StartDate, dateRange.EndDate)
        {}

        /// <summary>
        /// Every collection starts empty so callers can add to them and ToJson can enumerate them
        /// without null checks; only TimeScale depends on the arguments.
        /// </summary>
        public TimeSeriesChartData(DateTime startTime, DateTime endTime)
        {
#pragma warning disable 618
            Summary = new List<ChartSummaryData>();
#pragma warning restore 618
            Series = new List<TimeDataSeries>();
            XValues = new List<DateTime>();
            YValues = new List<decimal>();
            Y2Values = new List<decimal>();
            Regions = new List<Region>();
            Lines = new List<Line>();

            // UTC inputs are converted to local time before taking the date, so the day comparison
            // uses local calendar days; a UTC range from 23:00 to 01:00 the next day can land on a
            // single local date, depending on the machine's offset.
            var startDate = startTime.Date.Kind == DateTimeKind.Utc ? startTime.ToLocalTime().Date : startTime.Date;
            var endDate =   endTime.Date.Kind   == DateTimeKind.Utc ? endTime.ToLocalTime().Date   : endTime.Date;
            // When both ends fall on the same date, TimeScale keeps its default value; only a
            // multi-day range switches it to DateTime.
            if (startDate != endDate)
            {
                TimeScale = TimeScale.DateTime;
            }
        }

        public bool HideLegend { get; set; }
#pragma warning disable 618
        public List<ChartSummaryData> Summary { get; }
#pragma warning restore 618
        public List<TimeDataSeries>   Series  { get; }
        public List<Region>           Regions { get; }
        public List<Line>             Lines   { get; }

        public List<DateTime> XValues { get; set; }

        public List<decimal> YValues    { get; set; }
        /// <summary>
        /// A YAxisMax of zero tells GenerateYAxisTicks to take the maximum from the primary-axis
        /// data; any non-zero value set beforehand is kept.
        /// </summary>
        public decimal       YAxisMin   { get; set; }
        public decimal       YAxisMax   { get; set; }

        public List<decimal> Y2Values  { get; set; }
        public decimal       Y2AxisMin { get; set; }
        public decimal       Y2AxisMax { get; set; }

        public DateTime? XAxisMin { get; set; }
        public DateTime? XAxisMax { get; set; }
        public int       MaxYTicks     { get; set; }

        public UnitOfMeasure MeasurementUnit { get; set; }
        public string        YAxisLabel { get; set; }
        public string        Y2AxisLabel { get; set; }

        public TimeScale TimeScale { get; set; }
        public TimeSpan TimeInterval { get; set; }
        
        public bool ConnectNulls { get; set; }

        /// <summary>
        /// Fixes the primary axis to the 0 to 1 range with ticks at 0, 0.5 and 1, so percentages
        /// plot as fractions of 1 on it.
        /// </summary>
        public void SetupPercentageAxis()
        {
            YAxisMin = 0;
            YAxisMax = 1;
            MeasurementUnit = UnitOfMeasure.Percentage;
            YValues.Clear();
            YValues.Add(0);
            YValues.Add(.5M);
            YValues.Add(1);
        }

        /// <summary>
        /// Fills XValues with evenly spaced times, aiming at one tick per 10 pixels of chart width.
        /// Example: start 00:00, duration 1 h and width 600 give 60 desired ticks, a 60 s spacing
        /// and 60 values from 00:00 to 00:59; the end time itself is never included. Returns this
        /// for chaining.
        /// </summary>
        public TimeSeriesChartData GenerateXValues(DateTime startTime, TimeSpan duration, int expectedChartWidth, TimeSpan? padding = null)
        {
            XValues.Clear();
            var range = duration;
            var endTime = startTime.Add(range);
            if (padding.HasValue)
            {
                // Padding widens the window on both sides, so the span grows by twice the padding;
                // with 5 min padding the hour above becomes 70 min, giving a 70 s spacing and 60
                // values starting at 23:55.
                endTime = endTime.Add(padding.Value);
                startTime = startTime.Subtract(padding.Value);
            }
            // Integer division: a width below 10 gives zero desired ticks, the division below then
            // yields infinity, and no X values are produced when the span is positive.
            var desiredTicks = expectedChartWidth / 10; //10 px per tick
            // Spacing is floored to whole seconds and is never below one second, so short spans on
            // wide charts give fewer ticks than desired; a 30 s span at width 600 gives 30 ticks.
            var secondsBetweenTicks = Math.Max(1d, Math.Floor((endTime.Subtract(startTime).TotalSeconds) / desiredTicks));
            var ticks = Convert.ToInt32(Math.Floor((endTime.Subtract(startTime).TotalSeconds) / secondsBetweenTicks), PTCulture.Default);
            for (var i = 0; i < ticks; i++)
            {
                XValues.Add(startTime.AddSeconds(i * secondsBetweenTicks));
            }
            return this;
        }


        /// <summary>
        /// Builds three primary-axis ticks from series not flagged for the second axis: YAxisMin,
        /// the ceiling of half of YAxisMax, and YAxisMax. Example: a data max of 7 with min 0 gives
        /// 0, 4, 7. The middle tick is half the maximum, not the midpoint, so min 2 and max 10 give
        /// 2, 5, 10.
        /// </summary>
        public void GenerateYAxisTicks()
        {
            var data = Series.Where(x => !x.ShowSecondAxis).SelectMany(x => x.YData);
            // With no primary-axis points, the existing ticks and bounds are left as they were.
            if (data.Count() == 0) { return; }
            // Max skips null points; if every point is null, the maximum becomes 0.
            if (YAxisMax == 0) { YAxisMax = data.Max() ?? 0; }
            YValues.Clear();
            YValues.Add(YAxisMin);
            YValues.Add(Math.Ceiling(YAxisMax / 2M));
            YValues.Add(YAxisMax);
        }

        /// <summary>
        /// Same three-tick layout for second-axis series, except that Y2AxisMax is always
        /// recomputed from the data and replaces any value set beforehand.
        /// </summary>
        public void GenerateY2AxisTicks()
        {
            var data = Series.Where(x => x.ShowSecondAxis).SelectMany(x => x.YData);
            if (data.Count() == 0) { return; }
            Y2AxisMax = data.Max() ?? 0;
            Y2Values.Clear();
            Y2Values.Add(Y2AxisMin);
            Y2Values.Add(Math.Ceiling(Y2AxisMax / 2M));
            Y2Values.Add(Y2AxisMax);
        }

        /// <summary>
        /// Builds the client object: times become milliseconds since the Unix epoch, optional parts
        /// are left out when empty or unset, and every series carries its own X and Y arrays
        /// alongside the shared x list.
        /// </summary>
        public JObject ToJson()
        {
            var json = new JObject();

            json.Add("hideLegend", HideLegend);
            json.Add("yAxisMin", YAxisMin);
            json.Add("yAxisMax", YAxisMax);
            json.Add("y2AxisMin", Y2AxisMin);
            json.Add("y2AxisMax", Y2AxisMax);
            json.Add("yAxisLabel", YAxisLabel);
            json.Add("y2AxisLabel", Y2AxisLabel);

            if (XAxisMin != null)
            {
                json.Add("xAxisMin", XAxisMin.Value.GetMillisecondsSinceUnixEpoch());
            }

            if (XAxisMax != null)
            {
                json.Add("xAxisMax", XAxisMax.Value.GetMillisecondsSinceUnixEpoch());
            }

            json.Add("timeScale", TimeScale.ToJson());
            json.Add("timeIntervalMinutes", TimeInterval.TotalMinutes);
            // Fixed label-thinning rules: label every 2nd tick from width 0 and every 4th from
            // width 300. The property names are written as declared, in Pascal case.
            json.Add("xTickCullingOptions", JArray.FromObject(new[] {new { MaxContainerWidth = 0, LabelEveryTicks = 2 }, new { MaxContainerWidth = 300, LabelEveryTicks = 4 }}));
            // Only the count is capped at 30; the full x array is still written below.
            json.Add("xTickCount", Math.Min(XValues.Count, 30)); // No more than 30 ticks

            json.Add("measurementUnit", MeasurementUnit.ToUnitOfMeasureAbbreviation());
            
#pragma warning disable 618
            // JObject.Add throws on a repeated property name, so Summary items must have distinct
            // keys.
            if (Summary.Count > 0)
            {
                var summaryObj = new JObject();
                foreach (var item in Summary)
                {
                    summaryObj.Add(item.Key, item.ToJson());
                }
                json.Add("summary", summaryObj);
            }
#pragma warning restore 618

            if (Regions.Count > 0)
            {
                var regionArray = new JArray();
                foreach (var region in Regions)
                {
                    var regionObj = new JObject();
                    // Axis and class are written only when non-empty, while start and end are
                    // always written.
                    if (!string.IsNullOrEmpty(region.Axis))
                    {
                        regionObj.Add("axis", region.Axis);
                    }
                    regionObj.Add("start", region.Start);
                    regionObj.Add("end", region.End);
                    if (!string.IsNullOrEmpty(region.Class))
                    {
                        regionObj.Add("class", region.Class);
                    }
                    regionArray.Add(regionObj);
                }
                json.Add("regions", regionArray);
            }

            if (Lines.Count > 0)
            {
                var lineArray = new JArray();
                foreach (var line in Lines)
                {
                    var lineObj = new JObject();
                    // Axis, value and text are always written; class and position only when
                    // non-empty.
                    lineObj.Add("axis", line.Axis);
                    lineObj.Add("value", line.Value);
                    lineObj.Add("text", line.Text);
                    if (!string.IsNullOrEmpty(line.Class))
                    {
                        lineObj.Add("class", line.Class);
                    }
                    if (!string.IsNullOrEmpty(line.Position))
                    {
                        lineObj.Add("position", line.Position);
                    }
                    lineArray.Add(lineObj);
                }
                json.Add("lines", lineArray);
            }

            var xArray = new JArray();
            foreach (var item in XValues)
            {
                xArray.Add(item.GetMillisecondsSinceUnixEpoch());
            }
            json.Add("x", xArray);

            // Each tick array is omitted when its list is empty.
            if (YValues.Count > 0)
            {
                var yAxisTicks = new JArray();
                foreach (var tick in YValues)
                {
                    yAxisTicks.Add(tick);
                }
                json.Add("yAxisTicks", yAxisTicks);
            }

            if (Y2Values.Count > 0)
            {
                var y2AxisTicks = new JArray();
                foreach (var item in Y2Values)
                {
                    y2AxisTicks.Add(item);
                }
                json.Add("y2AxisTicks", y2AxisTicks);
            }

            var yArray = new JArray();
            // The array is attached before it is filled; later additions still appear because the
            // JObject holds the same instance, and the same holds for each series object below.
            json.Add("series", yArray);

            foreach (var item in Series)
            {
                var series = new JObject();
                yArray.Add(series);
                series.Add("name", item.Name);
                series.Add("color", item.Color);
                if (item.CustomTooltipText != null)
                {
                    series.Add("customTooltipText", item.CustomTooltipText);
                }
                // Style flags are written only when true, so a false flag leaves no key;
                // useSecondAxis and enabled are always written.
                if (item.ShowSteps)
                {
                    series.Add("showSteps", item.ShowSteps);
                }
                if (item.UseAreaStyle)
                {
                    series.Add("areaStyle", item.UseAreaStyle);
                }
                if (item.UseBarStyle)
                {
                    series.Add("barStyle", item.UseBarStyle);
                }
                if (item.UseStackStyle)
                {
                    series.Add("stackStyle", item.UseStackStyle);
                }

                var xValues = new JArray();
                foreach (var xValue in item.XData)
                {
                    xValues.Add(xValue.GetMillisecondsSinceUnixEpoch());
                }
                series.Add("x", xValues);

                var yValues = new JArray();
                foreach (var yValue in item.YData)
                {
                    yValues.Add(yValue);
                }
                series.Add("y", yValues);
                series.Add("useSecondAxis", item.ShowSecondAxis);
                series.Add("enabled", item.Enabled);
            }

            json.Add("connectNulls", ConnectNulls);

            return json;
        }
    }
}
