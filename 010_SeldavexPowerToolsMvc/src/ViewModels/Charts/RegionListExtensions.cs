/*
 * Writes a region list into a chart JObject under "regions". Each region always has start and end,
 * while axis and class appear only when non-empty.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
	public static class RegionListExtensions
	{
		public static void AddToJson(this List<Region> regions, JObject obj)
		{
			// An empty list adds no key at all, rather than an empty array.
			if (regions.Count < 1)
			{
				return;
			}

			JArray regionArr = new JArray();

			foreach (var region in regions)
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

				regionArr.Add(regionObj);
			}

			obj.Add("regions", regionArr);
		}
	}
}
