/*
 * Expresses Count over Duration as a rate. It uses a per-second rate when that is at least one,
 * and a per-minute rate otherwise. The text goes through the base formatter for both the HTML and
 * the JSON output.
 */
using Seldavex.PowerTools.Globalization;
using Microsoft.AspNetCore.Html;
using Newtonsoft.Json.Linq;
using System;

namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
	public class RateAnalysisItem : AnalysisItem
	{
		public RateAnalysisItem(AnalysisItemFormatter formatter = null)
			: base(formatter)
		{
		}

		public long Count { get; set; }

		public TimeSpan Duration { get; set; }

		private double RatePerSecond()
		{
			// A zero or negative duration yields a rate of 0 instead of dividing by zero, so the
			// text shows "0.0 per min".
			if (Duration.TotalSeconds <= 0.000d)
			{
				return 0.000d;
			}

			return Count / Duration.TotalSeconds;
		}

		private double RatePerMinute()
		{
			if (Duration.TotalMinutes <= 0.000d)
			{
				return 0.000d;
			}

			return Count / Duration.TotalMinutes;
		}

		public override IHtmlContent ToHtml()
		{
			return new HtmlString(this.GetFormattedText(this.GetDefaultText()));
		}

		public override JObject ToJson()
		{
			return new JObject
			{
				{"header", this.Header},
				{"item", this.GetFormattedText(this.GetDefaultText())}
			};
		}

		private string GetDefaultText()
		{
			double ratePerSecond = RatePerSecond();
			// Example: 90 over 60 seconds is 1.5 per second, shown per second. 30 over 60 seconds
			// is 0.5 per second, so it falls through to 30.0 per min.
			if (ratePerSecond >= 1.000d)
			{
				// Rounding to two places, then formatting as N1, shows one decimal; for example,
				// 1.26 becomes "1.3" in a culture that uses a period as the decimal mark.
				return Math.Round(ratePerSecond, 2).ToString("N1", PTCulture.Default) + " per sec";
			}

			double ratePerMinute = RatePerMinute();
			return Math.Round(ratePerMinute, 2).ToString("N1", PTCulture.Default) + " per min";
		}
	}
}
