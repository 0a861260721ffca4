/*
 * Renders a <panel-body> element as a div and appends the panel-body and row classes to any
 * classes the author wrote; other attributes and content pass through.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Microsoft.AspNetCore.Razor.TagHelpers;

namespace Seldavex.PowerTools.Mvc.TagHelpers
{
    [HtmlTargetElement("panel-body")]
    public class PanelBodyTagHelper : TagHelper
    {
        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            var tagBuilder = new TagBuilder("div");

            output.TagName = tagBuilder.TagName;
            output.MergeAttributes(tagBuilder);

            output.AddCssClass("panel-body");
            output.AddCssClass("row");

            output.TagMode = TagMode.StartTagAndEndTag;
        }
    }
}
