using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
	/// <summary>
	/// https://echarts.apache.org/en/option.html#series-line
	///
	/// Series data for a chart.   Each series represents a time series line on a chart.
	/// The InfoBox charts interpret data as a series of time data, the type of visualization can be
	/// adjusted via these property flags.
	/// </summary>
	public class TimeDataSeries : DataSeries
	{
		public bool Enabled { get; set; } = true;

		public TimeDataSeries()
		{
			this.XData = new List<DateTime>();
			// YData allows nulls so that gaps in a line can be represented. It pairs by index with
			// XData.
			this.YData = new List<decimal?>();
		}

		public TimeDataSeries(
			string name,
			string color,
			List<DateTime> xData,
			List<decimal?> yData)
		{
			this.Name = name;
			this.Color = color;
			// A null list passed here is replaced with an empty list. The SeriesInfo overload
			// below does not do this.
			this.XData = xData ?? new List<DateTime>();
			this.YData = yData ?? new List<decimal?>();
		}

		public TimeDataSeries(string name, string color, IEnumerable<TimeSeriesTick> ticks)
			: this(name, color, new List<DateTime>(), new List<decimal?>())
		{
			foreach (var tick in ticks)
			{
				this.XData.Add(tick.Time);
				this.YData.Add(tick.Value);
			}
		}

		public TimeDataSeries(SeriesInfo seriesInfo)
			: this()
		{
			this.Name = seriesInfo.Name;
			this.Color = seriesInfo.Color;
		}

		public TimeDataSeries(
			SeriesInfo seriesInfo,
			List<DateTime> xData,
			List<decimal?> yData)
			: this(seriesInfo)
		{
			// These assignments replace the empty lists created by the chained constructor, so
			// null arguments leave XData and YData null.
			this.XData = xData;
			this.YData = yData;
		}

		public List<DateTime> XData { get; }

		public List<decimal?> YData { get; }

		public string CustomTooltipText { get; set; }

		public bool ShowSecondAxis { get; set; }

		public bool ShowSteps { get; set; }

		public bool UseAreaStyle { get; set; }

		public bool UseBarStyle { get; set; }

		public bool UseStackStyle { get; set; }
	}
}
