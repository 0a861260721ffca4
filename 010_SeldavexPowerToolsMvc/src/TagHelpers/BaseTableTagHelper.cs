using System.Threading.Tasks;
using Microsoft.AspNetCore.Razor.TagHelpers;

namespace Seldavex.PowerTools.Mvc.TagHelpers
{
    /// <summary>
    /// Base of the helpers that render a table: adds the table classes of <see cref="TableType"/>
    /// and gives the element an id.
    /// </summary>
    public abstract class BaseTableTagHelper : TagHelper
    {
        public PTTableType TableType { get; set; }

        public override Task ProcessAsync(TagHelperContext context, TagHelperOutput output)
        {
            output.TagMode = TagMode.StartTagAndEndTag;
            output.AddCssClass("table");

            if (TableType == PTTableType.Hover)
            {
                output.AddCssClass("table-hover");
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// The element's id attribute; an element without one gets a random id, kept so later
        /// calls return the same id.
        /// </summary>
        protected string GetId(TagHelperOutput output)
        {
            var id = output.Attributes.TryGetAttribute("id", out var attribute) ? attribute.Value?.ToString() : null;

            if (string.IsNullOrEmpty(id))
            {
                id = JavaScriptHelper.GetRandomVariableName();
                output.Attributes.SetAttribute("id", id);
            }

            return id;
        }
    }
}
