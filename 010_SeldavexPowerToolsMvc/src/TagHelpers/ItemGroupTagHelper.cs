/*
 * Renders an <item-group> element as a div with the item-group class, passing through its own
 * attributes and child content; the class comes from the merged TagBuilder.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Microsoft.AspNetCore.Razor.TagHelpers;

namespace Seldavex.PowerTools.Mvc.TagHelpers
{
    [HtmlTargetElement("item-group")]
    public class ItemGroupTagHelper : TagHelper
    {
        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            var tagBuilder = new TagBuilder("div");

            tagBuilder.AddCssClass("item-group");
            output.TagName = tagBuilder.TagName;
            output.MergeAttributes(tagBuilder);
            output.TagMode = TagMode.StartTagAndEndTag;
        }
    }
}
