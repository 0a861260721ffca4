/*
 * Shows a single duration as its friendly string, passed through the base formatter. The HTML
 * output and the JSON "item" hold identical text, and the JSON pairs it with Header.
 */
using Seldavex.PowerTools.Server.Common;
using Microsoft.AspNetCore.Html;
using Newtonsoft.Json.Linq;
using System;

namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
	public class DurationAnalysisItem : AnalysisItem
	{
		public DurationAnalysisItem(AnalysisItemFormatter formatter = null)
			: base(formatter)
		{
		}

		public TimeSpan Duration { get; set; }

		public override IHtmlContent ToHtml()
		{
			// HtmlString emits the text without HTML-encoding it.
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
			return Duration.ToFriendlyString();
		}
	}
}
