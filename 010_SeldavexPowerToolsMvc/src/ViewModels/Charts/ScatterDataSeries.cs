/*
 * Scatter series whose X and Y values are kept in two separate lists, created once with no
 * setters, and serialized as separate arrays.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
	public class ScatterDataSeries : DataSeries
	{
		public ScatterDataSeries()
		{
			this.XData = new List<decimal>();
			this.YData = new List<decimal>();
		}

		public List<decimal> XData { get; }
		public List<decimal> YData { get; }
	}
}
