/*
 * Holds one immutable summary figure. ToJson always writes "value", even when it is null, and adds
 * unit and percentage only when they are present. Key is not written to the JSON at all.
 */
using Seldavex.PowerTools.Globalization;
using Newtonsoft.Json.Linq;
using System;

namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
	/// <summary>
	/// Holds data used to populate a ChartSummaryViewModel
	/// </summary>
	public struct ChartSummaryData
	{
		public string Key { get; }

		public decimal? Value { get; }

		public decimal? Percentage { get; }

		public string Unit { get; }

		public ChartSummaryData(
			string key,
			decimal? value,
			string unit = null,
			decimal? percentage = null)
		{
			this.Key = key;
			this.Value = value;
			this.Unit = unit;
			this.Percentage = percentage;
		}

		internal JObject ToJson()
		{
			var data = new JObject();
			data.Add("value", Value);
			if (!String.IsNullOrEmpty(Unit))
			{
				data.Add("unit", Unit);
			}
			if (Percentage != null)
			{
				data.Add("percentage", Percentage);
			}
			return data;
		}
	}
}
