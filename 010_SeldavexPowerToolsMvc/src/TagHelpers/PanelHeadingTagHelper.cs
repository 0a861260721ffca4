/*
 * Renders a <panel-heading> element as a div with the panel-heading and row classes, replacing any
 * class the author wrote. It prepends a panel-title heading built from Heading and an optional
 * Beta badge.
 */
using Microsoft.AspNetCore.Razor.TagHelpers;

namespace Seldavex.PowerTools.Mvc.TagHelpers
{
    [HtmlTargetElement("panel-heading")]
    public class PanelHeadingTagHelper : TagHelper
    {
        internal const string BETA_HTML = @" <span class=""label label-warning"" style=""margin-left: 0.5em; cursor: default; font-size: 0.6em; vertical-align: top; font-weight: normal;"" title=""Beta features may have issues in certain scenarios but we've found them useful enough to release early while we continue improving them."">Beta</span>";
        
        /// <summary>
        /// Has no HtmlAttributeName, so it binds from the heading attribute by the default naming
        /// rule.
        /// </summary>
        public string? Heading { get; set; }

        [HtmlAttributeName("beta-feature")]
        public bool IsBetaFeature { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            output.TagName = "div";

            output.Attributes.SetAttribute("class", "panel-heading row");

            output.TagMode = TagMode.StartTagAndEndTag;

            var betaText = IsBetaFeature ? BETA_HTML : string.Empty;

            // The h3 is left out only when there is neither a heading nor the beta flag; Heading
            // is inserted as HTML.
            if(!string.IsNullOrEmpty(betaText) || !string.IsNullOrEmpty(Heading))
            {
                output.PreContent.AppendHtml(@"<h3 class=""panel-title"">" + Heading + betaText + @"</h3>");
            }
            
        }
    }
}
