/*
 * Renders a <grid-header> element as a thead, keeping its own attributes and child content; the
 * empty TagBuilder only supplies the tag name.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Microsoft.AspNetCore.Razor.TagHelpers;

namespace Seldavex.PowerTools.Mvc.TagHelpers
{
    [HtmlTargetElement("grid-header")]
    public class GridHeaderTagHelper : TagHelper
    {
        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            var tagBuilder = new TagBuilder("thead");
            output.TagName = tagBuilder.TagName;
            output.MergeAttributes(tagBuilder);
            output.TagMode = TagMode.StartTagAndEndTag;
        }
    }
}
