/*
 * Immutable label and URL pair, written as one entry of a histogram's "steps" array.
 */
namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
	public struct HistogramChartStep
	{
		public readonly string Label;
		public readonly string Url;

		public HistogramChartStep(string label, string url)
		{
			this.Label = label;
			this.Url = url;
		}
	}
}
