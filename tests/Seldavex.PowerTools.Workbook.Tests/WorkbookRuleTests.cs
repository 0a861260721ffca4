using System.Linq;
using System.Xml.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Tests;

public class WorkbookRuleTests
{
    private static readonly TableauFileLoadOptions Options = new TableauFileLoadOptions { AllowUnknownProductVersions = true };

    private static string SalesXml() => File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "TestData", "Sales.twb"));

    [Fact]
    public void FeatureFlaggedAttributeIsReadAndEveryVariantIsChanged()
    {
        var xml = SalesXml().Replace("caption='Targets'", "_.fcp.NewFlag.true...caption='Targets'");
        using var wb = TableauFile.Parse(xml, Options);
        var targets = wb.DataSources.FindByName("textscan.targets");
        Assert.Equal("Targets", targets.Caption);

        targets.Caption = "Goals";
        var element = wb.XFile.Workbook.DataSources.Single().DataSource.Single(d => d.Name.ContainsValue("textscan.targets")).Untyped;
        Assert.Equal("Goals", (string)element.Attribute("_.fcp.NewFlag.true...caption"));
        Assert.Null(element.Attribute("caption"));
    }

    [Fact]
    public void NewChildElementTakesItsSchemaPosition()
    {
        using var wb = TableauFile.Create();
        wb.XFile.Workbook.Worksheets = new[] { new Physical.Workbook.WorksheetsLocalType() };
        var names = wb.XFile.Workbook.Untyped.Elements().Select(e => e.Name.LocalName).ToList();
        Assert.True(names.IndexOf("worksheets") < names.IndexOf("windows"));
        Assert.True(names.IndexOf("datasources") < names.IndexOf("worksheets"));
    }

    [Fact]
    public void ReferenceWithEscapedBracketRoundTripsAndBrokenOneIsInvalid()
    {
        var reference = new ColumnReferenceString("[a]]b].[Sales]");
        Assert.Equal("a]b", reference.DataSourceName);
        Assert.Equal("Sales", reference.ColumnName);
        Assert.Equal("[a]]b].[Profit]", reference.ReplaceColumnName("Sales", "Profit").ToString());
        Assert.False(new ColumnReferenceString("[Sales").IsValid);
    }

    [Fact]
    public void GroupFiltersOfComputedSortAreFoundBesideOtherSorts()
    {
        var xml = SalesXml().Replace("<aggregation value='true' />",
            "<aggregation value='true' />" +
            "<natural-sort column='[textscan.orders].[none:Region:nk]' direction='ASC' />" +
            "<computed-sort column='[textscan.orders].[none:Region:nk]' direction='DESC' using='[textscan.orders].[sum:Sales:qk]'>" +
            "<groupfilter function='level-members' level='[none:Region:nk]' /></computed-sort>");
        using var wb = TableauFile.Parse(xml, Options);
        var worksheet = wb.XFile.Workbook.Worksheets.Single().Worksheet.Single();
        var filters = worksheet.GetAllGroupFilters().ToList();
        Assert.Equal("level-members", Assert.Single(filters).Untyped.Attribute("function")?.Value);
    }

    [Fact]
    public void PageTrailEnabledSetToNullIsRemovedFromTheElement()
    {
        var xml = SalesXml().Replace("<style />\n        <panes>", "<style />\n        <page-trail-options enabled='true' />\n        <panes>");
        using var wb = TableauFile.Parse(xml, Options);
        var options = wb.XFile.Workbook.Worksheets.Single().Worksheet.Single().Table.Single().PageTrailOptions.Single();
        options.Enabled = null;
        Assert.Null(options.Untyped.Attribute("enabled"));
    }

    [Fact]
    public void PaneDecimalPlacesAreReadFromTheirAttribute()
    {
        var xml = SalesXml().Replace("<pane>", "<pane decimal-places='2'>");
        using var wb = TableauFile.Parse(xml, Options);
        var pane = wb.XFile.Workbook.Worksheets.Single().Worksheet.Single().Table.Single().Panes.Single().Pane.Single();
        Assert.Equal(2, pane.DecimalPlaces.Single().Value);
    }

    [Fact]
    public void BoundsContentModelAddsASecondTupleBesideTheFirst()
    {
        var bounds = new SetFunctionBoundsTuple();
        bounds.Tuple.Add(new Physical.Tuple());
        ((global::Xml.Schema.Linq.IXMetaData)bounds).GetContentModel().AddElementToParent(XName.Get("tuple"), new Physical.Tuple(), bounds.Untyped, true, null);
        Assert.Equal(2, bounds.Tuple.Count);
    }
}
