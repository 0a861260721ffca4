using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.AspNetCore.Razor.TagHelpers;
using Microsoft.AspNetCore.Routing;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Mvc.TagHelpers;

namespace Seldavex.PowerTools.Mvc.Tests;

public class TagHelperTests
{
    private class Row { public string Name { get; set; } = ""; }

    /// <summary>Runs a tag helper as Razor does; the child content is given HTML or made by a callback.</summary>
    private static async Task<string> Render(TagHelper helper, string tag, string childHtml = "",
        Dictionary<object, object> items = null, Func<Task<string>> child = null, TagHelperAttributeList attributes = null)
    {
        items ??= new Dictionary<object, object>();
        var context = new TagHelperContext(tag, new TagHelperAttributeList(), items, Guid.NewGuid().ToString("N"));
        var output = new TagHelperOutput(tag, attributes ?? new TagHelperAttributeList(), async (_, _) =>
            new DefaultTagHelperContent().AppendHtml(child != null ? await child() : childHtml));
        helper.Init(context);
        await helper.ProcessAsync(context, output);
        if (!output.IsContentModified)
            output.Content.SetHtmlContent(await output.GetChildContentAsync());
        using var writer = new StringWriter();
        output.WriteTo(writer, HtmlEncoder.Default);
        return writer.ToString();
    }

    private static ScriptManager NewScriptManager() => new(new UrlHelperFactory(),
        new ActionContextAccessor { ActionContext = new ActionContext(new DefaultHttpContext(), new RouteData(), new ActionDescriptor()) });

    [Fact]
    public async Task Grid_SortableHeaderRowsAndPager()
    {
        var scripts = NewScriptManager();
        var name = new SortableField<Row, string>(new SorterKey<Row, string>(x => x.Name, "Name"), isActive: true);
        var items = new Dictionary<object, object>();

        var header = await Render(new GridHeaderCellTagHelper { SortField = name }, "grid-header-cell", "Name", items);
        var row = await Render(new GridRowTagHelper(), "grid-row", await Render(new GridCellTagHelper(), "grid-cell", "a"));
        var grid = await Render(new GridTagHelper(scripts) { VariableName = "grid1" }, "grid", header + row, items,
            attributes: new TagHelperAttributeList { { "id", "servers" } });
        var pager = await Render(new GridPagerTagHelper { CurrentPageInfo = new PagedResults<int>(Enumerable.Range(21, 20).ToList(), 45, 2, 20) }, "grid-pager");

        Assert.StartsWith("<table id=\"servers\" class=\"table table-hover data-table\">", grid);
        Assert.Contains("<th class=\"sortable\" onclick=\"javascript:RMTServer.PTGrid.applySort(&#x27;name-desc&#x27;);\">Name<span", grid);
        Assert.Contains("glyphicon-sort-by-attributes\"", grid);
        Assert.Contains("<tr><td>a</td></tr>", grid);
        Assert.Equal("var grid1 = new RMTServer.PTGrid('#servers', {\"itemsTypeName\":\"item\"});", scripts.Scripts.Single());
        Assert.Contains("<li class=\"previous\"><a aria-label=\"Previous\" href=\"javascript:RMTServer.PTGrid.goToPage(1);\"", pager);
        Assert.Contains("<li class=\"next\"><a aria-label=\"Next\" href=\"javascript:RMTServer.PTGrid.goToPage(3);\"", pager);
    }

    [Fact]
    public async Task Grid_Empty_HidesTableAndPlacesMessageAfterIt()
    {
        var scripts = NewScriptManager();
        var items = new Dictionary<object, object>();

        var grid = await Render(new GridTagHelper(scripts) { IsEmpty = true }, "grid", items: items,
            child: () => Render(new GridEmptyMessageTagHelper(), "grid-empty-message", "No servers", items));

        var id = grid.Split('"')[1];
        Assert.Contains("class=\"table table-hover data-table hidden\"", grid);
        Assert.EndsWith($"</table><div class=\"alert alert-info\" id=\"{id}-empty\" role=\"alert\">No servers</div>", grid);
        Assert.Contains($"\"emptyMessageSelector\":\"#{id}-empty\"", scripts.Scripts.Single());
    }

    [Fact]
    public async Task Pager_OnlyPage_BothButtonsDisabled()
    {
        var pager = await Render(new GridPagerTagHelper { CurrentPageInfo = new PagedResults<int>(new List<int> { 1 }, 1, 1, 20) }, "grid-pager");

        Assert.Contains("<li class=\"previous disabled\"><a aria-label=\"Previous\" href=\"javascript:void(0);\"", pager);
        Assert.Contains("<li class=\"next disabled\"><a aria-label=\"Next\" href=\"javascript:void(0);\"", pager);
    }

    [Fact]
    public async Task Panel_HeadingAndHelpText()
    {
        var heading = await Render(new PanelHeadingTagHelper { Heading = "Disk", IsBetaFeature = true }, "panel-heading");
        var body = await Render(new PanelBodyTagHelper(), "panel-body", await Render(new HelpTagHelper(), "help", "Free space per node"));
        var panel = await Render(new PanelTagHelper(), "panel", heading + body, attributes: new TagHelperAttributeList { { "class", "disk" } });

        Assert.StartsWith("<div class=\"disk panel\"><div class=\"panel-heading row\"><h3 class=\"panel-title\">Disk <span class=\"label label-warning\"", panel);
        Assert.EndsWith(">Beta</span></h3></div><div class=\"panel-body row\"><p class=\"help-block\">Free space per node</p></div></div>", panel);
    }

    [Theory]
    [InlineData(1536, "<span totalKilobytes=\"1536\">1.5 MB</span>")]
    [InlineData(2048, "<span totalKilobytes=\"2048\">2 MB</span>")]
    [InlineData(null, "<span></span>")]
    public async Task KBFileSize_FormatsKilobytes(int? kilobytes, string expected)
    {
        Assert.Equal(expected, await Render(new KBFileSizeTagHelper { KBValue = kilobytes }, "KBFileSize"));
    }
}
