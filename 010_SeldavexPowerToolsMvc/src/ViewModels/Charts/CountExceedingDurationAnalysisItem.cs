/*
 * Describes how many events exceeded a duration: the count, " over ", then the friendly duration,
 * passed through the base formatter. The HTML output wraps that text in a link when Href is set.
 * The JSON output carries the same text beside Header, plus the href when one is set.
 */
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Server.Common;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json.Linq;
using System;

namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
	public class CountExceedingDurationAnalysisItem : AnalysisItem
	{
		public CountExceedingDurationAnalysisItem(AnalysisItemFormatter formatter = null)
			: base(formatter)
		{
		}

		public long Count { get; set; }

		public TimeSpan Duration { get; set; }

		public string Href { get; set; }

		public override IHtmlContent ToHtml()
		{
			string content = this.GetFormattedText(this.GetDefaultText());

			if (String.IsNullOrEmpty(Href))
			{
				// HtmlString writes the text unencoded. On the linked path, InnerHtml.Append below
				// HTML-encodes it instead.
				return new HtmlString(content);
			}

			// TagBuilder HTML-encodes the href attribute value when it renders.
			var link = new TagBuilder("a")
			{
				Attributes =
				{
					{ "href", Href }
				}
			};

			link.InnerHtml.Append(content);
			return link;
		}

		public override JObject ToJson()
		{
			string text = this.GetFormattedText(GetDefaultText());

			JObject obj = new JObject
			{
				{"header", this.Header},
				{"item", text}
			};

			if (!String.IsNullOrEmpty(Href))
			{
				obj.Add("href", Href);
			}

			return obj;
		}

		private string GetDefaultText()
		{
			// N0 formats the count with group separators and no decimals; for example, 1234
			// becomes 1,234 in a culture that uses commas.
			return Count.ToString("N0", PTCulture.Default) + " over " + Duration.ToFriendlyString();
		}
	}
}
