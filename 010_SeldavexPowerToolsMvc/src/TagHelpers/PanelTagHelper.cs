/*
 * With no HtmlTargetElement, the default naming convention targets a <panel> element, rendered
 * here as a div with the panel class appended to any author classes.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Microsoft.AspNetCore.Razor.TagHelpers;

namespace Seldavex.PowerTools.Mvc.TagHelpers
{
    public class PanelTagHelper : TagHelper
    {
        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            var tagBuilder = new TagBuilder("div");

            output.TagName = tagBuilder.TagName;
            output.MergeAttributes(tagBuilder);

            output.AddCssClass("panel");

            output.TagMode = TagMode.StartTagAndEndTag;
        }
    }
}
