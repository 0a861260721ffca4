using Seldavex.PowerTools.Mvc.Enums;
using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
	/// <summary>
	/// View model for _ChartSummary.cshtml
	/// </summary>
	public class ChartSummaryViewModel : IChartViewModel
	{
		public string Title { get; set; }

		public string TitleHelp { get; set; }

		public string LoaderDataUrl { get; set; }

		public string DataFocus { get; set; }

		public string DataMeasurement { get; set; }

		public string StaticSummaryValue { get; set; }

		public string SummaryTextFormat { get; set; }

		public string SummaryUnitLabelFormat { get; set; }

		public ChartViewModel ChartViewModel { get; set; }

		public string Detail { get; set; }

		public ChartPurpose ChartPurpose { get; set; }

		public bool ShowDetails { get; set; }

		public ChartViewModel DetailsChart { get; set; }

		public string HelpText { get; set; }

		public string NoDataDocLink { get; set; }

		public string DetailChartXLabel { get; set; }

		/// <summary>
		/// Gets and sets the the daterange used by the page
		/// </summary>
		public DateRange DateRange { get; set; }

		/// <summary>
		/// Gets and sets the the highlight time range used by queries
		/// </summary>
		public DateRange? HighlightTimeRange { get; set; }

		/// <summary>
		/// Returns this same instance so that calls can be chained.
		/// </summary>
		public ChartSummaryViewModel WithDateRange(DateRange dateRange)
		{
			this.DateRange = dateRange;
			return this;
		}

		public ChartSummaryViewModel WithDateRange(DateTime startDate, DateTime endDate)
		{
			var rng = new DateRange(startDate, endDate);
			return WithDateRange(rng);
		}

		/// <summary>
		/// Passing null clears any highlight set earlier.
		/// </summary>
		public ChartSummaryViewModel WithHighlightedTime(DateRange? highlightTime)
		{
			HighlightTimeRange = highlightTime;
			return this;
		}

		/// <summary>
		/// Explicit interface member. It names the Razor partial that renders this model, so
		/// renaming the view file requires changing this string.
		/// </summary>
		string IChartViewModel.PartialViewName => "_ChartSummary";

		/// <summary>
		/// Additional informational strings to show after point count data
		/// </summary>
		public List<AnalysisItem> AnalysisItems { get; set; } = new List<AnalysisItem>();
	}
}
