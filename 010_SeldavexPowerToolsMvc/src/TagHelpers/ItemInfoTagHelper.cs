/*
 * Renders an <item-info> element as a div that shows a label block and, when an analysis item is
 * bound, that item's HTML. The label falls back to the item's header. An optional empty div with a
 * given id sits next to the label text, and Inline and LabelWidth adjust the layout.
 */
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Microsoft.AspNetCore.Razor.TagHelpers;
using Seldavex.PowerTools.Mvc.ViewModels.Charts;

namespace Seldavex.PowerTools.Mvc.TagHelpers
{
    [HtmlTargetElement("item-info")]
    public class ItemInfoTagHelper : TagHelper
    {
        [HtmlAttributeName("label")]
        public string? Label { get; set; }

        [HtmlAttributeName("AnalysisItem")]
        public AnalysisItem? AnalysisItem { get; set; }

        [HtmlAttributeName("inline")]
        public bool Inline { get; set; }

        [HtmlAttributeName("label-width")]
        public int LabelWidth { get; set; }

        [HtmlAttributeName("info-id")]
        public string? InfoId { get; set; }

        [HtmlAttributeName("info-class")]
        public string? InfoClass { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            var tagBuilder = new TagBuilder("div");

            tagBuilder.AddCssClass("item-info");

            if (Inline)
            {
                tagBuilder.AddCssClass("inline");
            }

            // An explicit label wins; a null or empty label with an item falls back to
            // AnalysisItem.Header.
            if (string.IsNullOrEmpty(Label) && AnalysisItem != null)
            {
                Label = AnalysisItem.Header;
            }

            // An empty label given without an item is not null, so an empty label span is still
            // rendered.
            if (Label != null)
            {
                // Label
                var labelSpan = new TagBuilder("span");
                labelSpan.AddCssClass("label-text");

                if (Inline)
                {
                    labelSpan.AddCssClass("inline");
                }

                // SetHtmlContent writes the label as HTML content, so markup inside it is rendered
                // as markup.
                labelSpan.InnerHtml.SetHtmlContent(Label);

                // Label Container
                var labelDiv = new TagBuilder("div");
                // Width is in em: 12 gives width: 12em;. Zero or a negative value leaves the width
                // unset.
                if (LabelWidth > 0)
                {
                    labelDiv.Attributes.Add("style", $"width: {LabelWidth}em;");
                }

                labelDiv.InnerHtml.AppendHtml(labelSpan);

                // Info DOM element
                if (!string.IsNullOrEmpty(InfoId))
                {
                    // Only created when InfoId is set, and it sits inside the label container
                    // after the label text, so it never appears without a label.
                    var infoSpan = new TagBuilder("div");

                    if (!string.IsNullOrEmpty(InfoClass))
                    {
                        infoSpan.AddCssClass(InfoClass);
                    }

                    // GenerateId builds the id from InfoId, with any characters not allowed in an
                    // id replaced by the empty string.
                    infoSpan.GenerateId(InfoId, "");

                    labelDiv.InnerHtml.AppendHtml(infoSpan);
                }
                
                output.PreContent.AppendHtml(labelDiv);
            }

            if (AnalysisItem != null)
            {
                // Writing to Content replaces any markup written between the tags with the item's
                // HTML.
                output.Content.AppendHtml(AnalysisItem.ToHtml());
            }


            output.TagName = tagBuilder.TagName;
            output.MergeAttributes(tagBuilder);
            output.TagMode = TagMode.StartTagAndEndTag;
        }
    }
}
