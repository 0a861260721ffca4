/*
 * Pairs a front time-series chart with back-side content (an optional histogram and a list of
 * analysis items) and writes both as one object with front and back parts. The date-based
 * constructors create a fresh front chart, while the other wraps a chart the caller has already
 * built.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
    public class TimeSeriesChartSummaryData
    {
        public TimeSeriesChartData FrontChart { get; }
        public HistogramSeriesChartData Histogram { get; set; }
        public List<AnalysisItem> AnalysisItems { get; }

        public TimeSeriesChartSummaryData(TimeSeriesChartData frontChart)
        {
            FrontChart = frontChart;
            AnalysisItems = new List<AnalysisItem>();
        }

        public TimeSeriesChartSummaryData(System.DateTime startTime, System.DateTime endTime)
            : this(new TimeSeriesChartData(startTime, endTime))
        {
        }

        public TimeSeriesChartSummaryData(DateRange dateRange)
            : this(new TimeSeriesChartData(dateRange.StartDate, dateRange.EndDate))
        {
        }

        /// <summary>
        /// Produces {front, back: {histogram, analysisItems}}; a missing histogram is written as a
        /// null value, and analysisItems is always present, possibly empty.
        /// </summary>
        public JObject ToJson()
        {
            var json = new JObject();
            json.Add("front", FrontChart.ToJson());
            var back = new JObject();
            back.Add("histogram", Histogram?.ToJson());
            var analysisItems = new JArray();
            foreach (var item in AnalysisItems)
            {
                analysisItems.Add(item.ToJson());
            }
            back.Add("analysisItems", analysisItems);
            json.Add("back", back);
            return json;
        }
    }
}
