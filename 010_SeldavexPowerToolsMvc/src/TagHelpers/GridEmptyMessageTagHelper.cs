/*
 * Builds the empty-state message for an enclosing grid and hands it to the grid through the shared
 * GridTagHelperContext instead of rendering it in place. The grid later writes it directly after
 * the table.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Microsoft.AspNetCore.Razor.TagHelpers;

namespace Seldavex.PowerTools.Mvc.TagHelpers
{
    [HtmlTargetElement("grid-empty-message", ParentTag = "grid")]
    public class GridEmptyMessageTagHelper : TagHelper
    {
        public override async Task ProcessAsync(TagHelperContext context, TagHelperOutput output)
        {
            // The grid adds this entry before processing its children, and ParentTag limits
            // matching to direct children of a grid.
            var gridCtx = (GridTagHelperContext)context.Items[typeof(GridTagHelperContext)];

            // We don't want the empty message to show up in its original location - it will be
            // injected into the parent grid as raw HTML.
            output.SuppressOutput();

            var childContent = await output.GetChildContentAsync();

            var tagBuilder = new TagBuilder("div");
            tagBuilder.AddCssClass("alert alert-info");

            // The grid hides itself when empty and this message hides itself otherwise, so the two
            // start in opposite states.
            if (!gridCtx.IsEmpty)
            {
                tagBuilder.AddCssClass("hidden");
            }
            
            tagBuilder.InnerHtml.AppendHtml(childContent);

            // A grid with id "orders" gives the message id "orders-empty", which the grid turns
            // into the selector "#orders-empty".
            var messageId = gridCtx.GridId + "-empty";
            tagBuilder.Attributes.Add("id", messageId);
            tagBuilder.Attributes.Add("role", "alert");

            gridCtx.EmptyMessageId = messageId;
            gridCtx.EmptyMessageHtml = tagBuilder;
        }
    }
}
