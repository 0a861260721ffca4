/*
 * Maps each TimeScale value to the lowercase name used in JSON.
 */
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Mvc.ViewModels.Charts;
using System;

namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
	public static class TimeScaleExtensions
	{
		public static string ToJson(this TimeScale timeScale)
		{
			switch (timeScale)
			{
				case TimeScale.Time:
					return "time";
				case TimeScale.Date:
					return "date";
				case TimeScale.DateTime:
					return "datetime";
				default:
				{
					// Any value other than the three listed cases throws, including an undefined
					// integer cast to TimeScale.
					throw new ArgumentException($"{timeScale} not supported");
				}
			}
		}
	}
}
