/*
 * Renders a <help> element as a paragraph with the help-block class added through the merged
 * TagBuilder, keeping the author's attributes and content.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Microsoft.AspNetCore.Razor.TagHelpers;

namespace Seldavex.PowerTools.Mvc.TagHelpers
{
    [HtmlTargetElement("help")]
    public class HelpTagHelper : TagHelper
    {
        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            var tagBuilder = new TagBuilder("p");

            tagBuilder.AddCssClass("help-block");
            output.TagName = tagBuilder.TagName;
            output.MergeAttributes(tagBuilder);
            output.TagMode = TagMode.StartTagAndEndTag;
        }
    }
}
