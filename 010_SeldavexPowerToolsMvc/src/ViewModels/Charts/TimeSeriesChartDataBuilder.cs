/*
 * Accumulates series and summary statistics for a chart over a fixed date range, together with
 * unit, highlight range, time interval and Y maximum settings. The Add…Series methods create a
 * TimeDataSeries, set its style flags and append it to a private list. The Add…SummaryData methods
 * aggregate ticks and store one entry per statistic key. Setters and summary methods return the
 * builder for chaining; the series methods return nothing, so they end a chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
    public class TimeSeriesChartDataBuilder
    {
        /// <summary>
        /// Keys under which the four statistics are stored; each key holds at most one entry.
        /// </summary>
        const string AVG = "avg";
        const string LAST = "last";
        const string MIN = "min";
        const string MAX = "max";
        private readonly IDictionary<string, ChartSummaryData> _summaryData;
        private readonly IList<TimeDataSeries> _series;

        private readonly DateRange _dateRange;
        private UnitOfMeasure _unitOfMeasure;
        private DateRange? _highlightTimeRange;

        /// <summary>
        /// A highlight is taken from the parameters only when both start and end are present,
        /// converted to UTC; otherwise it stays null until SetTimeHighlight is called.
        /// </summary>
        public TimeSeriesChartDataBuilder(ChartDataParameters dataParams)
            : this(dataParams.GetDateRange())
        {
            if (dataParams.HighlightStart != null)
            {
                if (dataParams.HighlightEnd != null)
                {
                    _highlightTimeRange = new DateRange(dataParams.HighlightStart.Value.UtcDateTime, dataParams.HighlightEnd.Value.UtcDateTime);
                }
            }
        }

        public TimeSeriesChartDataBuilder(DateRange dateRange)
        {
            _series = new List<TimeDataSeries>();
            _summaryData = new Dictionary<string, ChartSummaryData>();
            _dateRange = dateRange;
        }

        public TimeSpan? IncidentThreshold { get; set; }

        /// <summary>
        /// Merges into one entry per key. A percentage call fills only the percentage slot and
        /// keeps the existing value and unit, while a plain call replaces value and unit and keeps
        /// the percentage. Example: an avg of 12 with label "ms", then an avg of 0.4 as percentage,
        /// leaves (avg, 12, "ms", 0.4); a second plain avg call overwrites 12 and "ms".
        /// </summary>
        private TimeSeriesChartDataBuilder AddSummaryData(string key, decimal? value, bool isPercentage, Func<decimal?, string> unitLabelOverride = null)
        {
            // The label function is called for every entry, including percentage ones whose label
            // is then discarded; without a function, the unit is null.
            var unitLabel = unitLabelOverride?.Invoke(value);
            if (_summaryData.ContainsKey(key))
            {
                var dp = _summaryData[key];
                _summaryData[key] = new ChartSummaryData(key,
                    isPercentage ? dp.Value : value,
                    isPercentage ? dp.Unit : unitLabel,
                    isPercentage ? value : dp.Percentage);
            }
            else
            {
                _summaryData.Add(key, new ChartSummaryData(key, isPercentage ? (decimal?) null : value, isPercentage ? null : unitLabel, isPercentage ? value : (decimal?) null));
            }
            return this;
        }

        public TimeSeriesChartDataBuilder AddAverageSummaryData(IEnumerable<TimeSeriesTick> ticks, Func<decimal?, string> unitLabelOverride = null, bool isPercentage = false)
        {
            // The four Add…SummaryData methods differ only in the lambda passed to
            // GetAggregateValue and the key the result is stored under.
            var value = TimeSeriesTickCollection.GetAggregateValue(ticks, x => x.Average());
            return AddSummaryData(AVG, value, isPercentage, unitLabelOverride);
        }

        public TimeSeriesChartDataBuilder AddLastSummaryData(IEnumerable<TimeSeriesTick> ticks, Func<decimal?, string> unitLabelOverride = null, bool isPercentage = false)
        {
            var value = TimeSeriesTickCollection.GetAggregateValue(ticks, x => x.Last());
            return AddSummaryData(LAST, value, isPercentage, unitLabelOverride);
        }

        public TimeSeriesChartDataBuilder AddMinSummaryData(IEnumerable<TimeSeriesTick> ticks, Func<decimal?, string> unitLabelOverride = null, bool isPercentage = false)
        {
            var value = TimeSeriesTickCollection.GetAggregateValue(ticks, x => x.Min());
            return AddSummaryData(MIN, value, isPercentage, unitLabelOverride);
        }

        public TimeSeriesChartDataBuilder AddMaxSummaryData(IEnumerable<TimeSeriesTick> ticks, Func<decimal?, string> unitLabelOverride = null, bool isPercentage = false)
        {
            var value = TimeSeriesTickCollection.GetAggregateValue(ticks, x => x.Max());
            return AddSummaryData(MAX, value, isPercentage, unitLabelOverride);
        }

        public void AddLineSeries(string title, string color, IEnumerable<TimeSeriesTick> ticks, bool area = false, bool stack = false, bool enabled = true, string customTooltipText = null)
        {
            // Area and stack flags are set independently here, so a stacked line without fill is
            // possible.
            var series = AddSeries(title, color, ticks, enabled);
            series.CustomTooltipText = customTooltipText;
            series.UseAreaStyle = area;
            series.UseStackStyle = stack;
        }

        public void AddAreaSeries(string title, string color, IEnumerable<TimeSeriesTick> ticks, bool enabled = true)
        {
            AddSeries(title, color, ticks, enabled).UseAreaStyle = true;
        }
        public void AddBarSeries(string title, string color, IEnumerable<TimeSeriesTick> ticks, bool enabled = true)
        {
            AddSeries(title, color, ticks, enabled).UseBarStyle = true;
        }
        public void AddStepSeries(string title, string color, IEnumerable<TimeSeriesTick> ticks, bool enabled = true)
        {
            // Step series are always drawn filled, because ShowSteps and UseAreaStyle are both
            // set.
            var series = AddSeries(title, color, ticks, enabled);
            series.ShowSteps = true;
            series.UseAreaStyle = true;
        }
       
        /// <summary>
        /// Shared by every Add…Series method: it appends in call order and returns the new series
        /// so the caller can set style flags on it.
        /// </summary>
        private TimeDataSeries AddSeries(string title, string color, IEnumerable<TimeSeriesTick> ticks, bool enabled = true)
        {
            var series = new TimeDataSeries(title, color, ticks);
            series.Enabled = enabled;
            _series.Add(series);
            return series;
        }

        public TimeSeriesChartDataBuilder SetUnitOfMeasure(UnitOfMeasure uom)
        {
            _unitOfMeasure = uom;
            return this;
        }

        /// <summary>
        /// Passing null clears any highlight, including one taken from the constructor's
        /// parameters.
        /// </summary>
        public TimeSeriesChartDataBuilder SetTimeHighlight(DateRange? timeRange)
        {
            _highlightTimeRange = timeRange;
            return this;
        }

        private TimeSpan _timeInterval;
        private decimal? _yAxisMax;
        public TimeSeriesChartDataBuilder SetTimeInterval(TimeSpan timeInterval)
        {
            _timeInterval = timeInterval;
            return this;
        }

        public TimeSeriesChartDataBuilder SetYAxisMax(decimal? maxValue)
        {
            _yAxisMax = maxValue;
            return this;
        }
    }
}
