/*
 * Turns a <grid> element into a table and registers client script that creates an RMTServer.PTGrid
 * for it. A GridTagHelperContext is placed in the context items before the children run, so a
 * nested empty-message helper can leave its markup there. After forcing the children to execute,
 * the grid emits that markup right after the table. It passes the message selector and the items
 * type name as script options.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Razor.TagHelpers;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Mvc.TagHelpers;
using Seldavex.PowerTools.Text;

namespace Seldavex.PowerTools.Mvc.TagHelpers
{
    [HtmlTargetElement("grid")]
    public class GridTagHelper : BaseTableTagHelper
    {
        protected readonly IScriptManager ScriptManager;

        [HtmlAttributeName("variable-name")]
        public string? VariableName { get; set; }

        [HtmlAttributeName("empty-message-id")]
        public string? EmptyMessageElementId { get; set; }

        [HtmlAttributeName("is-empty")]
        public bool IsEmpty { get; set; }

        [HtmlAttributeName("items-type-name")]
        public string ItemsTypeName { get; set; } = "item";


        public GridTagHelper( IScriptManager scriptManager)
        {
            ScriptManager = scriptManager;

            TableType = PTTableType.Hover;
        }

        public async override Task ProcessAsync(TagHelperContext context, TagHelperOutput output)
        {
            var id = GetId(output);
            // The id comes from the base class and keys both the client grid selector and the
            // empty message id.
            var gridCtx = new GridTagHelperContext(id, IsEmpty);

            // Make this context available to all children
            context.Items.Add(typeof(GridTagHelperContext), gridCtx);

            await base.ProcessAsync(context, output);

            // The code below requires children to be fully executed since it plucks out required
            // context details.
            await output.GetChildContentAsync();

            // Update the desired HTML tag now that we've got a handle on things
            output.TagName = "table";

            var attrs = new TagBuilder("attributeContainer");
            attrs.AddCssClass("data-table");

            // The table is hidden when empty, and the empty message, if present, is hidden when
            // not, so they start in opposite states.
            if (IsEmpty)
            {
                attrs.AddCssClass("hidden");
            }

            output.MergeAttributes(attrs);

            var varName = GetVariableName(output);

            var options = new Dictionary<string, string>();

            // Set only when a grid-empty-message child ran; otherwise neither the selector option
            // nor any message markup is emitted.
            if (gridCtx.EmptyMessageHtml != null)
            {
                options["emptyMessageSelector"] = "#" + gridCtx.EmptyMessageId;
                output.PostElement.AppendHtml(gridCtx.EmptyMessageHtml);
            }

            // Defaults to "item"; setting items-type-name to an empty string drops the option.
            if (!string.IsNullOrEmpty(ItemsTypeName))
            {
                options.Add("itemsTypeName", ItemsTypeName);
            }

            // For id "orders" this registers var <name> = new RMTServer.PTGrid('#orders', {...});
            // with the options dictionary serialized by ToJsonObjectString.
            ScriptManager.AddScript($"var {varName} = new RMTServer.PTGrid('#{id}', {options.ToJsonObjectString()});");
        }

        /// <summary>
        /// Returns the bound name, or generates a random one and stores it in VariableName, so
        /// later calls on this instance return the same name.
        /// </summary>
        protected string GetVariableName(TagHelperOutput output)
        {
            if (!string.IsNullOrEmpty(VariableName))
            {
                return VariableName;
            }

            VariableName = JavaScriptHelper.GetRandomVariableName();

            return VariableName;
        }
    }

    /// <summary>
    /// Shared per grid through TagHelperContext.Items: the grid fills GridId and IsEmpty, and the
    /// empty-message child fills EmptyMessageId and EmptyMessageHtml.
    /// </summary>
    public class GridTagHelperContext
    {
        public GridTagHelperContext(string gridId, bool isEmpty)
        {
            GridId = gridId;
            IsEmpty = isEmpty;
        }

        public string GridId { get; }

        public bool IsEmpty { get; }

        public string? EmptyMessageId { get; set; }

        public IHtmlContent? EmptyMessageHtml { get; set; }
    }
}
