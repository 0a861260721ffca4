using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Seldavex.PowerTools.Workbook.Cards;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Merge;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.Search;
using Seldavex.PowerTools.Workbook.Validation;
using Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Tests;

public class WorkbookJobTests : IDisposable
{
    private static readonly TableauFileLoadOptions Options = new TableauFileLoadOptions { AllowUnknownProductVersions = true };
    private readonly string _dir = Directory.CreateTempSubdirectory("wb-tests").FullName;

    private static string Data(string name) => Path.Combine(AppContext.BaseDirectory, "TestData", name);

    private static TableauFile Sales() => TableauFile.Load(Data("Sales.twb"), Options);

    private string Temp(string name) => Path.Combine(_dir, name);

    public void Dispose() => Directory.Delete(_dir, true);

    [Fact]
    public void OpenTwbListsItsContent()
    {
        using var wb = Sales();
        Assert.Equal(new[] { "textscan.orders", "textscan.targets" }, wb.DataSources.Select(d => d.Name));
        Assert.Equal(new[] { "Sales by Region" }, wb.Worksheets.Select(w => w.Name));
        Assert.Equal(new[] { "Overview" }, wb.Dashboards.Select(d => d.Name));
        Assert.Equal(new[] { "Story 1" }, wb.Storyboards.Select(s => s.Name));
        Assert.Equal(new[] { "Parameter 1" }, wb.Parameters.Select(p => p.Name));
    }

    [Fact]
    public void OpenTwbxReadsThePackagedWorkbook()
    {
        var twbx = Temp("Sales.twbx");
        using (var zip = ZipFile.Open(twbx, ZipArchiveMode.Create))
        {
            zip.CreateEntryFromFile(Data("Sales.twb"), "Sales.twb");
            using var writer = new StreamWriter(zip.CreateEntry("Data/orders.csv").Open());
            writer.Write("Region,Sales\nEast,10\n");
        }

        using var wb = TableauFile.Load(twbx, Options);
        Assert.Equal(new[] { "Sales by Region" }, wb.Worksheets.Select(w => w.Name));
        Assert.Contains(wb.PackagedFiles, f => f.Name == "Data/orders.csv");
    }

    [Fact]
    public void SavedChangeReadsBack()
    {
        using (var wb = Sales())
        {
            wb.DataSources.FindByName("textscan.orders").Caption = "All Orders";
            wb.Save(Temp("changed.twb"), new TableauFileSaveOptions { SkipValidation = true });
        }

        using var reread = TableauFile.Load(Temp("changed.twb"), Options);
        Assert.Equal("All Orders", reread.DataSources.FindByName("textscan.orders").Caption);
    }

    [Fact]
    public void CreatedWorkbookIsEmptyAndSaves()
    {
        using var wb = TableauFile.Create();
        Assert.Empty(wb.Sheets);
        Assert.Empty(wb.DataSources);
        wb.Save(Temp("new.twb"));
        Assert.Equal("workbook", XDocument.Load(Temp("new.twb")).Root!.Name.LocalName);
    }

    [Fact]
    public void ReplaceAndRemoveDataSources()
    {
        using var wb = Sales();
        var orders = wb.DataSources.FindByName("textscan.orders");
        var targets = wb.DataSources.FindByName("textscan.targets");

        wb.DataSources.Replace(orders, targets);
        Assert.Equal(new[] { "textscan.targets" }, wb.DataSources.Select(d => d.Name));
        Assert.DoesNotContain("textscan.orders", wb.XFile.Workbook.Worksheets.Single().ToString());

        Assert.True(wb.DataSources.Remove(targets));
        Assert.Empty(wb.DataSources);
    }

    [Fact]
    public void ExportedDataSourceImportsIntoAnotherWorkbook()
    {
        using (var wb = Sales())
        {
            wb.DataSources.FindByName("textscan.targets").Export(Temp("targets.tds"));
        }

        using var other = TableauFile.Create();
        var imported = other.DataSources.Import(Temp("targets.tds"));
        Assert.Equal("Targets", imported.Caption);
        Assert.Contains(other.DataSources, d => d.Caption == "Targets");
    }

    [Fact]
    public void MergeCopiesSheetsAndDetectsConflicts()
    {
        using var source = Sales();
        using var destination = TableauFile.Create();
        var merge = new MergeCoordinator(source, destination);
        merge.MergeWorksheet(source, "Sales by Region");
        Assert.False(merge.DetectConflicts());
        merge.Execute();
        Assert.True(destination.Worksheets.Contains("Sales by Region"));
        Assert.NotNull(destination.DataSources.FindByName("textscan.orders"));

        using var again = Sales();
        var second = new MergeCoordinator(again, destination);
        second.MergeWorksheet(again, "Sales by Region");
        Assert.True(second.DetectConflicts());
    }

    [Fact]
    public void SheetsMergedIntoNewWorkbookAreSaved()
    {
        using (var source = Sales())
        using (var destination = TableauFile.Create())
        {
            var merge = new MergeCoordinator(source, destination);
            merge.MergeWorksheet(source, "Sales by Region");
            merge.MergeDashboard(source, "Overview");
            merge.Execute();
            destination.Save(Temp("merged.twb"));
        }

        using var reread = TableauFile.Load(Temp("merged.twb"), Options);
        Assert.Equal(new[] { "Sales by Region" }, reread.Worksheets.Select(w => w.Name));
        Assert.Equal(new[] { "Overview" }, reread.Dashboards.Select(d => d.Name));
    }

    [Fact]
    public void RenamedFieldReferencesFollow()
    {
        using var wb = Sales();
        var found = new List<string>();
        var search = new DependencySearch();
        search.Scope.AddWorkbook(wb);
        search.ColumnFound += (s, e) =>
        {
            found.Add(e.ColumnName);
            if (e.ColumnName == "Sales")
            {
                e.ReplacementColumnName = "Revenue";
            }
        };
        search.Execute();

        Assert.Contains("Sales", found);
        var xml = wb.XFile.Workbook.ToString();
        Assert.Contains("[Revenue] / 2", xml);
        Assert.Contains("column=\"[Revenue]\"", xml);
    }

    [Fact]
    public void FormattingAndThemeReadAndChange()
    {
        using (var wb = Sales())
        {
            Assert.Equal(WorkbookTheme.Modern, wb.StyleTheme);
            Assert.Equal("Arial", wb.Formatting.WorksheetFont.FontFamily);
            Assert.Equal(9, wb.Formatting.WorksheetFont.FontSize);
            wb.Worksheets["Sales by Region"].Formatting.Sheet.Worksheet.Font.FontSize = 12;
            wb.Formatting.WorksheetFont.FontSize = 10;
            wb.StyleTheme = WorkbookTheme.Classic;
            wb.Save(Temp("styled.twb"), new TableauFileSaveOptions { SkipValidation = true });
        }

        using var reread = TableauFile.Load(Temp("styled.twb"), Options);
        Assert.Equal(WorkbookTheme.Classic, reread.StyleTheme);
        Assert.Equal(12, reread.Worksheets["Sales by Region"].Formatting.Sheet.Worksheet.Font.FontSize);
        Assert.Equal(10, reread.Formatting.WorksheetFont.FontSize);
    }

    [Fact]
    public void ParameterCardTitleHidesThroughSave()
    {
        var xml = File.ReadAllText(Data("Sales.twb")).Replace("<card type='marks' />", "<card type='marks' /><card param='[Parameters].[Parameter 1]' type='parameter' />");
        using (var wb = TableauFile.Parse(xml, Options))
        {
            var card = wb.Worksheets["Sales by Region"].Cards.EnumerateAll().OfType<ParameterCard>().Single();
            Assert.True(card.ShowTitle);
            card.ShowTitle = false;
            wb.Save(Temp("hidden-title.twb"), new TableauFileSaveOptions { SkipValidation = true });
        }

        using var reread = TableauFile.Load(Temp("hidden-title.twb"), Options);
        Assert.False(reread.Worksheets["Sales by Region"].Cards.EnumerateAll().OfType<ParameterCard>().Single().ShowTitle);
    }

    [Fact]
    public void ValidWorkbookPassesValidation()
    {
        using var wb = Sales();
        Assert.True(wb.Validate());
    }

    [Fact]
    public void BrokenWorkbookFailsValidation()
    {
        // a platform the schema does not know
        var xml = File.ReadAllText(Data("Sales.twb")).Replace("source-platform='win'", "source-platform='amiga'");
        using var wb = TableauFile.Parse(xml, Options);
        var errors = new List<string>();
        Assert.False(wb.Validate(e => errors.Add(e.Result.Message)));
        Assert.NotEmpty(errors);
    }

    [Fact]
    public void WorksheetOnMissingDataSourceFailsValidation()
    {
        var xml = File.ReadAllText(Data("Sales.twb")).Replace("<datasource caption='Orders' name='textscan.orders' />", "<datasource name='textscan.gone' />");
        using var wb = TableauFile.Parse(xml, Options);
        var errors = new List<string>();
        Assert.False(wb.Validate(e => errors.Add(e.Result.Message)));
        Assert.Contains("/workbook/worksheets/worksheet/table/view/datasources/datasource doesn't have a corresponding /workbook/datasources/datasource. Worksheet: Sales by Region, Missing Data Source: textscan.gone", errors);
        Assert.Throws<TableauValidationException>(() => wb.Save(Temp("broken.twb")));
    }

    [Fact]
    public void SanitizedWorkbookKeepsNoRepositoryLocation()
    {
        var xml = File.ReadAllText(Data("Sales.twb"))
            .Replace("<preferences />", "<repository-location id='Sales' path='/workbooks' revision='1.0' /><preferences />")
            .Replace("<worksheet name='Sales by Region'>", "<worksheet name='Sales by Region'><repository-location id='SalesbyRegion' path='/workbooks/Sales' revision='' />")
            .Replace("<dashboard name='Overview'>", "<dashboard name='Overview'><repository-location id='Overview' path='/workbooks/Sales' revision='' />");
        using (var wb = TableauFile.Parse(xml, Options))
        {
            TableauServerSanitizer.Sanitize(wb);
            wb.Save(Temp("sanitized.twb"));
        }

        using var reread = TableauFile.Load(Temp("sanitized.twb"), Options);
        Assert.DoesNotContain("repository-location", reread.XFile.Workbook.ToString());
    }

    [Fact]
    public void FailedSaveLeavesTheExistingFileUntouched()
    {
        using (var wb = Sales())
        {
            wb.Save(Temp("kept.twb"));
        }
        var before = File.ReadAllText(Temp("kept.twb"));

        var xml = File.ReadAllText(Data("Sales.twb")).Replace("<datasource caption='Orders' name='textscan.orders' />", "<datasource name='textscan.gone' />");
        using (var broken = TableauFile.Parse(xml, Options))
        {
            Assert.Throws<TableauValidationException>(() => broken.Save(Temp("kept.twb")));
        }

        Assert.Equal(before, File.ReadAllText(Temp("kept.twb")));
    }

    [Fact]
    public void DisplayFormulaNamesOtherDataSourceByName()
    {
        using var wb = Sales();
        var calc = (CalculatedField)wb.DataSources.FindByName("textscan.orders").KnownColumns["Profit Ratio"];
        calc.SetFromDisplayCalculationFormula("[Sales] / [textscan.targets].[Target]");
        Assert.Equal("[Sales] / [textscan.targets].[Target]", calc.CalculationFormula);
    }

    [Fact]
    public void DisplayFormulaGoesOnAfterEmptyString()
    {
        using var wb = Sales();
        var calc = (CalculatedField)wb.DataSources.FindByName("textscan.orders").KnownColumns["Profit Ratio"];
        calc.CalculationFormula = "IF [Region] = \"\" THEN [Parameters].[Parameter 1] END";
        Assert.Equal("IF [Region] = \"\" THEN [Parameters].[Top N] END", calc.GetDisplayCalculationFormula());
    }

    [Fact]
    public void NestedDashboardZoneHasItsContainerAsParent()
    {
        using var wb = Sales();
        var container = wb.Dashboards.Single(d => d.Name == "Overview").Items.Single();
        Assert.Same(container, container.Items.Single().Parent);
    }

    [Fact]
    public void NegativeIntegerParameterSavesInvariantOnAnyCulture()
    {
        var culture = System.Globalization.CultureInfo.CurrentCulture;
        try
        {
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("sv-SE");
            using (var wb = Sales())
            {
                var topN = (Parameters.IntegerParameter)wb.Parameters.FindByName("Parameter 1");
                var minusFive = new Parameters.IntegerParameterValue(-5);
                topN.Values.Add(minusFive);
                topN.CurrentValue = minusFive;
                wb.Save(Temp("negative.twb"), new TableauFileSaveOptions { SkipValidation = true });
            }
        }
        finally
        {
            System.Globalization.CultureInfo.CurrentCulture = culture;
        }

        using var reread = TableauFile.Load(Temp("negative.twb"), Options);
        Assert.Equal(-5, ((Parameters.IntegerParameter)reread.Parameters.FindByName("Parameter 1")).CurrentValue.Value);
    }

    [Fact]
    public void StringParameterEndingInBackslashKeepsIt()
    {
        var xml = File.ReadAllText(Data("Sales.twb")).Replace("<aliases enabled='yes' />",
            "<aliases enabled='yes' /><column caption='Folder' datatype='string' name='[Parameter 2]' param-domain-type='any' role='measure' type='nominal' value='\"C:\\\\Data\\\\\"'><calculation class='tableau' formula='\"C:\\\\Data\\\\\"' /></column>");
        using var wb = TableauFile.Parse(xml, Options);
        var folder = (Parameters.StringParameter)wb.Parameters.FindByName("Parameter 2");
        Assert.Equal(@"C:\Data\", folder.CurrentValue.Value);
    }

    [Fact]
    public void DatabaseNameSetOnFirebirdFileConnectionReadsBack()
    {
        var xml = File.ReadAllText(Data("Sales.twb")).Replace("<connection class='textscan' directory='data' filename='targets.csv' server=''>",
            "<connection class='firebird' dbname='C:/data/targets.fdb' server=''>");
        using var wb = TableauFile.Parse(xml, Options);
        var firebird = (Connections.FirebirdConnection)wb.DataSources.FindByName("textscan.targets").Connection;
        Assert.Equal("C:/data/targets.fdb", firebird.FileName);

        firebird.DatabaseName = "targets";

        Assert.Equal("targets", firebird.DatabaseName);
        Assert.Null(firebird.FileName);
    }

    [Fact]
    public void DataSourceHeldInTwoDataSourcesSectionsExportsAsOneTds()
    {
        var targets = "<datasource caption='Targets' inline='true' name='textscan.targets' version='18.1'>\n" +
            "      <connection class='textscan' directory='data' filename='targets.csv' server=''>\n" +
            "        <relation name='targets.csv' table='[targets#csv]' type='table' />\n" +
            "      </connection>\n" +
            "      <column datatype='real' name='[Target]' role='measure' type='quantitative' />\n" +
            "    </datasource>";
        var xml = File.ReadAllText(Data("Sales.twb")).Replace("</datasources>\n  <worksheets>", "</datasources>\n  <datasources>" + targets + "</datasources>\n  <worksheets>");
        using (var wb = TableauFile.Parse(xml, Options))
        {
            wb.DataSources.FindByName("textscan.targets").Export(Temp("targets.tds"));
        }

        using var other = TableauFile.Create();
        Assert.Equal("Targets", other.DataSources.Import(Temp("targets.tds")).Caption);
    }

    [Fact]
    public void ImportedPackagedFilesAreExtractedToTheGivenDirectory()
    {
        var tdsx = Temp("Regions.tdsx");
        using (var zip = ZipFile.Open(tdsx, ZipArchiveMode.Create))
        {
            zip.CreateEntryFromFile(Data("Regions.tds"), "Regions.tds");
            using var writer = new StreamWriter(zip.CreateEntry("Data/regions.csv").Open());
            writer.Write("Region\nEast\n");
        }
        var extracted = Directory.CreateDirectory(Temp("extracted")).FullName;

        using var wb = TableauFile.Create();
        wb.DataSources.Import(tdsx, new DataSourceImportOptions { PackagedFileMode = PackagedFileLoadMode.PersistTempFiles, PackagedFileLoadDirectory = extracted });

        Assert.Equal("Region\nEast\n", File.ReadAllText(Assert.Single(Directory.GetFiles(extracted))));
    }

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
