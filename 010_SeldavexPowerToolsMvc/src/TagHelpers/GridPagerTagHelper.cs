/*
 * Renders a <grid-pager> as a two-item pager list. Its Previous and Next links call the client
 * grid's goToPage with the neighbouring page number, or do nothing on the first or last page.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Razor.TagHelpers;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Mvc.TagHelpers
{
    [HtmlTargetElement("grid-pager")]
    public class GridPagerTagHelper : TagHelper
    {
        /// <summary>
        /// Used as the href of disabled links, so clicking them does nothing.
        /// </summary>
        private const string JS_NOOP = "javascript:void(0);";

        [HtmlAttributeName("page")]
        public IPagedResultsCurrentPageInfo? CurrentPageInfo { get; set; }

        [ViewContext]
        [HtmlAttributeNotBound]
        public ViewContext? ViewContext { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            output.TagName = "ul";
            output.TagMode = TagMode.StartTagAndEndTag;

            output.AddCssClass("no-padding");
            output.AddCssClass("pager");

            // Left navigation button
            var leftListItem = new TagBuilder("li");
            leftListItem.AddCssClass("previous");

            var leftListItemAnchor = new TagBuilder("a");

            // A missing page info counts as the first page, and below also as the last, so with no
            // page bound both links render disabled.
            if (CurrentPageInfo?.IsFirstPage ?? true)
            {
                leftListItem.AddCssClass("disabled");
                leftListItemAnchor.Attributes.Add("href", JS_NOOP);
            }
            else
            {
                // Page info is present in this branch; on page 3 this gives
                // javascript:RMTServer.PTGrid.goToPage(2); and the Next link below gives
                // goToPage(4).
                leftListItemAnchor.Attributes.Add("href", BuildPageUrl(CurrentPageInfo?.PageNumber - 1 ?? 0));
            }

            leftListItemAnchor.Attributes.Add("aria-label", "Previous");
            leftListItemAnchor.InnerHtml.AppendHtml("<span aria-hidden='true'>&larr;</span> Previous");

            leftListItem.InnerHtml.AppendHtml(leftListItemAnchor);
            output.Content.AppendHtml(leftListItem);

            // Right navigation button
            var rightListItem = new TagBuilder("li");
            rightListItem.AddCssClass("next");

            var rightListItemAnchor = new TagBuilder("a");

            // Same rule as Previous: a null page info or the last page disables Next.
            if (CurrentPageInfo?.IsLastPage ?? true)
            {
                rightListItem.AddCssClass("disabled");
                rightListItemAnchor.Attributes.Add("href", JS_NOOP);
            }
            else
            {
                rightListItemAnchor.Attributes.Add("href", BuildPageUrl(CurrentPageInfo?.PageNumber + 1 ?? 0));
            }

            rightListItemAnchor.Attributes.Add("aria-label", "Next");
            rightListItemAnchor.InnerHtml.AppendHtml("Next <span aria-hidden='true'>&rarr;</span>");
            
            rightListItem.InnerHtml.AppendHtml(rightListItemAnchor);
            output.Content.AppendHtml(rightListItem);

            base.Process(context, output);
        }

        /// <summary>
        /// Range limits come only from the IsFirstPage and IsLastPage tests above; this method
        /// formats whatever number it is given into the script call.
        /// </summary>
        private string BuildPageUrl(int pageNumber)
        {
            return "javascript:RMTServer.PTGrid.goToPage(" + pageNumber + ");";
        }
    }
}
