/*
 * Name and color common to histogram, scatter and time series.
 */
namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
	public abstract class DataSeries
	{
		public string Name { get; set; }

		public string Color { get; set; }
	}
}
