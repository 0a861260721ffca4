/*
 * Name and color pair that a TimeDataSeries constructor copies onto a new series.
 */
using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
	public class SeriesInfo
	{
		public string Color { get; set; }

		public string Name { get; set; }
	}
}
