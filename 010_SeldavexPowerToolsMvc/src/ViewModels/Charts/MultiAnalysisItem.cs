/*
 * Combines several analysis items into one. The HTML output places their markup in a div,
 * separated by line breaks. The JSON output nests their JSON under "analysisItems", inside a
 * header/item object.
 */
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Mvc.ViewModels.Charts
{
	public class MultiAnalysisItem : AnalysisItem
	{
		public List<AnalysisItem> Items { get; set; } = new List<AnalysisItem>();

		public override IHtmlContent ToHtml()
		{
			TagBuilder multi = new TagBuilder("div");

			if (Items != null)
			{
				for (int i = 0; i < Items.Count; i++)
				{
					// Null entries are skipped for output but still count toward the index.
					if (Items[i] != null)
					{
						multi.InnerHtml.AppendHtml(Items[i].ToHtml());

						// The separator depends on position, not on the next entry being non-null;
						// for example, items [A, null] render as A<br/>.
						if (i < Items.Count - 1)
						{
							multi.InnerHtml.AppendHtml("<br/>");
						}
					}
				}
			}

			return multi;
		}

		public override JObject ToJson()
		{
			// "item" is fixed text here; the real content sits in the nested array.
			JObject obj = new JObject
			{
				{"header", this.Header},
				{"item", "multi analysis"}
			};

			JArray analysisItems = new JArray();
			// Unlike ToHtml, this loop has no null check on Items; null entries are skipped.
			foreach (var item in Items)
			{
				if (item != null)
				{
					analysisItems.Add(item.ToJson());
				}
			}

			obj.Add("analysisItems", analysisItems);

			return obj;
		}
	}
}
