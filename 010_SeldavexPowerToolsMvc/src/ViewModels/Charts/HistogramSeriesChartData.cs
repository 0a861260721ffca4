/*
 * Builds a histogram's axis label, regions, steps and series into one JObject. Regions and steps
 * are omitted when empty. "series" is always present, as an empty array when there are no series.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
	public class HistogramSeriesChartData
	{
		public List<HistogramSeries> Series { get; } = new List<HistogramSeries>();

		public List<Region> Regions { get; } = new List<Region>();

		public List<HistogramChartStep> Steps { get; } = new List<HistogramChartStep>();

		public HistogramSeriesChartData()
		{
		}

		public string YAxisLabel { get; set; }

		public JObject ToJson()
		{
			JObject obj = new JObject();
			obj.Add("yAxisLabel", this.YAxisLabel);
			// Delegates to RegionListExtensions, which adds "regions" only when the list has at
			// least one entry.
			this.Regions.AddToJson(obj);

			// Steps keep their list order, so the client sees them in the order they were added.
			if (this.Steps.Count > 0)
			{
				JArray steps = new JArray();
				foreach (var step in this.Steps)
				{
					JObject stepObj = new JObject();
					stepObj.Add("label", step.Label);
					stepObj.Add("url", step.Url);
					steps.Add(stepObj);
				}

				obj.Add("steps", steps);
			}

			JArray series = new JArray();

			foreach (var dataSeries in this.Series)
			{
				JObject ser = new JObject();
				ser.Add("name", dataSeries.Name);
				ser.Add("color", dataSeries.Color);

				JArray data = new JArray();
				foreach (var decimalData in dataSeries.Data)
				{
					// Each series' values are copied in list order into a plain JSON number array.
					data.Add(decimalData);
				}

				ser.Add("data", data);
				series.Add(ser);
			}

			obj.Add("series", series);

			return obj;
		}
	}
}
