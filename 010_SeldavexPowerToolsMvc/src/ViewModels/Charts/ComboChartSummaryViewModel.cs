/*
 * Groups several chart view models for rendering through the partial named _ComboChartSummary. The
 * Charts list starts empty rather than null.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
	/// <summary>
	/// View model for _ComboChartSummary.cshtml
	/// </summary>
	public class ComboChartSummaryViewModel : IChartViewModel
	{
		string IChartViewModel.PartialViewName => "_ComboChartSummary";

		public List<IChartViewModel> Charts { get; set; } = new List<IChartViewModel>();
	}
}
