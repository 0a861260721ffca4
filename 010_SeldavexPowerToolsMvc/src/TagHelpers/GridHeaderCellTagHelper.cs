/*
 * Renders a <grid-header-cell> as a th. When a sort field is bound, the cell gets the sortable
 * class and an onclick that passes the field's sort request, serialized to JSON, to the client
 * grid's applySort. The active sort field also gets a direction icon after its content.
 */
using System.ComponentModel;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Microsoft.AspNetCore.Razor.TagHelpers;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Mvc.TagHelpers
{
    [HtmlTargetElement("grid-header-cell")]
    public class GridHeaderCellTagHelper : TagHelper
    {
        [HtmlAttributeName("sort-field")]
        public ISortableField? SortField { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            var tagBuilder = new TagBuilder("th");

            if (SortField != null)
            {
                tagBuilder.AddCssClass("sortable");
                tagBuilder.Attributes.Add("onclick", $"javascript:RMTServer.PTGrid.applySort({SortableFieldHelper.ToSortByFieldRequest(SortField).ToJsonString()});");

                // Only the active field shows an icon: Ascending uses sort-by-attributes, and any
                // other direction uses the -alt variant.
                if (SortField.IsActive)
                {
                    if (SortField.Direction == ListSortDirection.Ascending)
                    {
                        output.PostContent.AppendHtml(@"<span style=""padding-left: 0.25em;"" class=""glyphicon glyphicon-sort-by-attributes""></span>");
                    }
                    else
                    {
                        output.PostContent.AppendHtml(@"<span style=""padding-left: 0.25em;"" class=""glyphicon glyphicon-sort-by-attributes-alt""></span>");
                    }
                }
            }

            output.TagName = tagBuilder.TagName;
            output.MergeAttributes(tagBuilder);
            output.TagMode = TagMode.StartTagAndEndTag;
        }
    }
}
