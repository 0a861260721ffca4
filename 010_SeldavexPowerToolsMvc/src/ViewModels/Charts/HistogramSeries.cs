/*
 * Histogram series whose decimal values go into a list that is created once and has no setter.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
	public class HistogramSeries : DataSeries
	{
		public HistogramSeries()
		{
			this.Data = new List<decimal>();
		}

		public List<decimal> Data { get; }
	}
}
