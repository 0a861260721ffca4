/*
 * Reports a count within a time span: the count formatted as N0 in PTCulture.Default, joined by "
 * in " to the friendly duration. The base formatter may reshape that text, and the HTML and JSON
 * outputs carry the same resulting string.
 */
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Server.Common;
using Microsoft.AspNetCore.Html;
using Newtonsoft.Json.Linq;
using System;

namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
	public class CountOverTimeAnalysisItem : AnalysisItem
	{
		public CountOverTimeAnalysisItem(AnalysisItemFormatter formatter = null)
			: base(formatter)
		{
		}

		public long Count { get; set; }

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
			return Count.ToString("N0", PTCulture.Default) + " in " + Duration.ToFriendlyString();
		}
	}
}
