using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Mvc.Enums;
using Seldavex.PowerTools.Server.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
	/// <summary>
	/// A view model for the _ChartSummary.cshtml view partial.
	/// </summary>
	public class ChartViewModel
	{
		/// <summary>
		/// get the unique identifier of the div that will contain the chart
		/// </summary>
		public string Id { get; } = "chart" + Guid.NewGuid().ToString("N");

		/// <summary>
		/// initializes a new instance of the ChartViewModel class.
		/// </summary>
		public ChartViewModel()
		{
		}

		/// <summary>
		/// Initializes a new instance of the ChartViewModel class.
		/// </summary>
		public ChartViewModel(string dataUrl)
		{
			this.DataUrl = dataUrl;
		}

		/// <summary>
		/// gets and sets a value indicating the URL that the chart will load it's data from
		/// </summary>
		public string DataUrl { get; set; }

		/// <summary>
		/// gets and sets the Chart type to display the data as.
		/// </summary>
		public ChartType ChartType { get; set; }

		/// <summary>
		/// gets or sets a value indicating whether range selection is enabled on the chart.
		/// This defaults to true for ChartTypes.TimeSeries and is false otherwise.
		/// </summary>
		public bool? AllowRangeSelection { get; set; }

		/// <summary>
		/// Gets or sets the url to navigate the parent window to when a chart range is selected.
		/// </summary>
		public string RangeSelectionUrl { get; set; }

		/// <summary>
		/// determines what option for ordering the data on the chart
		/// </summary>
		public string DataOrder { get; set; }

		/// <summary>
		/// determines the bar width ratio of the chart
		/// </summary>
		public float? BarWidthRatio { get; set; }

		/// <summary>
		/// Formats json for chart options
		/// </summary>
		public string ToScriptOptions()
		{
			JObject options = new JObject();

			// string details
			if (!String.IsNullOrEmpty(this.Id))
			{
				options["chartId"] = this.Id;
			}

			if (!String.IsNullOrEmpty(this.DataUrl))
			{
				options["dataUrl"] = this.DataUrl;
			}

			if (!String.IsNullOrEmpty(this.DataOrder))
			{
				options["order"] = this.DataOrder;
			}

			if (this.BarWidthRatio != null)
			{
				options["barWidthRatio"] = this.BarWidthRatio;
			}

			// enums we can serialize manually
			options["chartType"] = this.ChartType.ToString();
			// When AllowRangeSelection is not set, it is derived from the chart type. For example,
			// a TimeSeries chart gets true and any other type gets false.
			options["allowRangeSelection"] = this.AllowRangeSelection ?? this.ChartType == ChartType.TimeSeries;

			if (!string.IsNullOrEmpty(this.RangeSelectionUrl))
			{
				options["rangeSelectionUrl"] = this.RangeSelectionUrl;
			}

			//Provide the timezone
			options["timeZone"] = TimeZoneInfo.Local.IdToIANA();

			// Formatting.None keeps the output on a single line so it can be placed inline in a
			// script.
			return options.ToString(Formatting.None);
		}
	}
}
