using System.Linq;
using System.Xml.Linq;
using Seldavex.PowerTools.Workbook.Merge;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.Search;
using Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Tests;

public class WorkbookEditTests : IDisposable
{
    private static readonly TableauFileLoadOptions Options = new TableauFileLoadOptions { AllowUnknownProductVersions = true };
    private readonly string _dir = Directory.CreateTempSubdirectory("wb-edit-tests").FullName;

    private static string Data(string name) => Path.Combine(AppContext.BaseDirectory, "TestData", name);

    private static TableauFile Sales() => TableauFile.Load(Data("Sales.twb"), Options);

    private string Temp(string name) => Path.Combine(_dir, name);

    public void Dispose() => Directory.Delete(_dir, true);

    [Fact]
    public void RenameToTakenNameLeavesConflictUnresolved()
    {
        using var source = Sales();
        using var destination = Sales();
        var merge = new MergeCoordinator(source, destination);
        merge.MergeWorksheet(source, "Sales by Region");
        Assert.True(merge.DetectConflicts());

        var artifact = merge.Items.Single(x => x.Key.Name == "Sales by Region").Sources.Single();
        Assert.ThrowsAny<Exception>(() => artifact.ResolveConflict(ConflictResolution.Rename, "Overview"));

        Assert.Equal(ConflictResolution.None, artifact.ConflictResolution);
        Assert.Equal("Sales by Region", artifact.DestinationName);
        Assert.True(artifact.IsUnresolved);
    }

    [Fact]
    public void ColumnDescriptionLooksUpFormattedTextAsItsElementClass()
    {
        IXMetaData desc = new Physical.Column.DescLocalType();
        Assert.Equal(typeof(FormattedText), desc.LocalElementsDictionary[XName.Get("formatted-text", "")]);
    }

    [Fact]
    public void RenamedRelationshipTargetKeepsItsSource()
    {
        var xml = File.ReadAllText(Data("Sales.twb")).Replace("</datasources>",
            "</datasources><datasource-relationships>" +
            "<datasource-dependencies datasource='textscan.orders'><column datatype='string' name='[Region]' role='dimension' type='nominal' /></datasource-dependencies>" +
            "<datasource-dependencies datasource='textscan.targets'><column datatype='real' name='[Target]' role='measure' type='quantitative' /></datasource-dependencies>" +
            "<datasource-relationship source='textscan.orders' target='textscan.targets'><column-mapping><map key='[textscan.orders].[Region]' value='[textscan.targets].[Target]' /></column-mapping></datasource-relationship>" +
            "</datasource-relationships>");
        using var wb = TableauFile.Parse(xml, Options);
        var search = new DependencySearch();
        search.Scope.AddWorkbook(wb);
        search.DataSourceFound += (s, e) =>
        {
            if (e.DataSourceName == "textscan.targets")
            {
                e.ReplacementDataSourceName = "textscan.goals";
            }
        };
        search.Execute();

        var relationships = wb.XFile.Workbook.Untyped.Element("datasource-relationships")!;
        var relation = relationships.Element("datasource-relationship")!;
        Assert.Equal("textscan.orders", (string)relation.Attribute("source"));
        Assert.Equal("textscan.goals", (string)relation.Attribute("target"));
        Assert.Equal(new[] { "textscan.orders", "textscan.goals" }, relationships.Elements("datasource-dependencies").Select(d => (string)d.Attribute("datasource")));
    }

    [Fact]
    public void ExtensionManifestLooksUpItsChildrenAsTheirElementClasses()
    {
        IXMetaData manifest = new Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType();
        Assert.Equal(typeof(Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType), manifest.LocalElementsDictionary[XName.Get("dashboard-extension", "")]);
        Assert.Equal(typeof(Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.ResourcesLocalType), manifest.LocalElementsDictionary[XName.Get("resources", "")]);
    }

    [Fact]
    public void WorkbookOfUnknownVersionSavesAtTheMinimumVersion()
    {
        var xml = File.ReadAllText(Data("Sales.twb"))
            .Replace("<!-- build 20233.0.0.0 -->", "<!-- build 7000.0.0.0 -->")
            .Replace("source-build='2023.3.0 (20233.0.0.0)'", "source-build='7.0.0 (7000.0.0.0)'");
        using (var wb = TableauFile.Parse(xml, Options))
        {
            wb.Save(Temp("old.twb"));
        }

        Assert.Equal("8.3", (string)XDocument.Load(Temp("old.twb")).Root!.Attribute("version"));
    }
}
