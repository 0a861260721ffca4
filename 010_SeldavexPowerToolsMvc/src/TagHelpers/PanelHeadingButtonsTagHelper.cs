/*
 * Renders a <panel-heading-buttons> element as a div whose class is set to panel-heading-buttons,
 * replacing any class the author wrote.
 */
using Microsoft.AspNetCore.Razor.TagHelpers;

namespace Seldavex.PowerTools.Mvc.TagHelpers
{
    [HtmlTargetElement("panel-heading-buttons")]
    public class PanelHeadingButtonsTagHelper : TagHelper
    {
        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            output.TagName = "div";
            
            output.Attributes.SetAttribute("class", "panel-heading-buttons");

            output.TagMode = TagMode.StartTagAndEndTag;
        }
    }
}
