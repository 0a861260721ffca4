/*
 * Renders a <panel-heading-button> as a small anchor button. IHtmlGenerator generates its href for
 * the asp-action action, and the tag's child content becomes the link text. When disabled is set,
 * the link is replaced with a no-op.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Razor.TagHelpers;

namespace Seldavex.PowerTools.Mvc.TagHelpers
{
    [HtmlTargetElement("panel-heading-button")]
    public class PanelHeadingButtonTagHelper : TagHelper
    {
        private readonly IHtmlGenerator _generator;

        public PanelHeadingButtonTagHelper(IHtmlGenerator generator)
        {
            _generator = generator;
        }

        [HtmlAttributeName("asp-action")]
        public string? Action { get; set; }

        [HtmlAttributeName("disabled")]
        public bool ServerSideDisabled { get; set; }

        [ViewContext]
        public ViewContext? ViewContext { get; set; }

        private const string ActionAttributeName = "asp-action";

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            // ViewContext is injected by the framework and is needed here; controller and route
            // values are left null, so the current request's values apply.
            var tagBuilder = _generator.GenerateActionLink(ViewContext!, linkText: string.Empty, actionName: Action,
                controllerName: null, protocol: null, hostname: null, fragment: null, routeValues: null, htmlAttributes: null);

            output.TagName = "a";
            output.Attributes.SetAttribute("class", "btn btn-default btn-xs");
            output.TagMode = TagMode.StartTagAndEndTag;

            output.MergeAttributes(tagBuilder);

            // Runs after the merge, so the no-op href replaces the generated one.
            if (ServerSideDisabled)
            {
                output.Attributes.SetAttribute("href", "javascript:void(0);");
                output.Attributes.SetAttribute("disabled", null);
            }
        }
    }
}
