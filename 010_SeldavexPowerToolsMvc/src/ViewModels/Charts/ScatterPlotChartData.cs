/*
 * Builds a scatter chart's JSON text: both axis labels, regions when any exist, and one object per
 * series holding its name, color, xData and yData. Unlike the histogram, it returns a string
 * rather than a JObject. It writes regions inline in the same shape that RegionListExtensions
 * produces.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
	public class ScatterPlotChartData
	{
		public ScatterPlotChartData()
		{
			this.Series = new List<ScatterDataSeries>();
			this.Regions = new List<Region>();
		}

		public List<ScatterDataSeries> Series { get; }

		public List<Region> Regions { get; }

		public string XAxisLabel { get; set; }

		public string YAxisLabel { get; set; }

		public string ToJson()
		{
			JObject x = new JObject();
			x.Add("xAxisLabel", XAxisLabel);
			x.Add("yAxisLabel", YAxisLabel);

			// Regions
			if (Regions.Count > 0)
			{
				JArray regions = new JArray();

				foreach (var region in Regions)
				{
					JObject regionObj = new JObject();

					if (!string.IsNullOrEmpty(region.Axis))
					{
						regionObj.Add("axis", region.Axis);
					}

					regionObj.Add("start", region.Start);
					regionObj.Add("end", region.End);

					if (!string.IsNullOrEmpty(region.Class))
					{
						regionObj.Add("class", region.Class);
					}

					regions.Add(regionObj);
				}

				x.Add("regions", regions);
			}

			JArray series = new JArray();
			// The array is attached before it is filled. JArray is held by reference, so series
			// added afterward still appear in the output.
			x.Add("series", series);

			foreach (var dataSeries in this.Series)
			{
				JObject currSeriesObj = new JObject();
				// The series object is likewise added first and filled in place.
				series.Add(currSeriesObj);

				currSeriesObj.Add("name", dataSeries.Name);
				currSeriesObj.Add("color", dataSeries.Color);

				JArray xData = new JArray();
				// X and Y values are copied in list order into separate arrays.
				foreach (var xdat in dataSeries.XData)
				{
					xData.Add(xdat);
				}

				currSeriesObj.Add("xData", xData);

				JArray yData = new JArray();
				foreach (var ydat in dataSeries.YData)
				{
					yData.Add(ydat);
				}

				currSeriesObj.Add("yData", yData);
			}

			// ToString with no arguments produces indented JSON, unlike the compact output used
			// for chart script options.
			return x.ToString();
		}
	}
}
