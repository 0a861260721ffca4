/*
 * Renders a <grid-body> element as a tbody, keeping the attributes and content written on it; the
 * bare TagBuilder only supplies the tag name and merges in no attributes.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Microsoft.AspNetCore.Razor.TagHelpers;

namespace Seldavex.PowerTools.Mvc.TagHelpers
{
    [HtmlTargetElement("grid-body")]
    public class GridBodyTagHelper : TagHelper
    {
        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            var tagBuilder = new TagBuilder("tbody");
            output.TagName = tagBuilder.TagName;
            output.MergeAttributes(tagBuilder);
            output.TagMode = TagMode.StartTagAndEndTag;
        }
    }
}
