using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.V2;
using Seldavex.PowerTools.Workbook.V2.Connections;

namespace Seldavex.PowerTools.Workbook.V2.Tests
{
    public class WorkbookV2JobTests
    {
        private static string Data(string name) => Path.Combine(AppContext.BaseDirectory, "TestData", name);

        private static IWorkbookFile LoadSample(string path) =>
            WorkbookFile.Load(path, new WorkbookFileLoadOptions { AllowUnknownProductVersions = true });

        private static IWorkbookFile LoadSampleWith(params (string Old, string New)[] edits)
        {
            var text = File.ReadAllText(Data("sample.twb"));
            foreach (var edit in edits)
            {
                Assert.Contains(edit.Old, text);
                text = text.Replace(edit.Old, edit.New);
            }

            var stream = new MemoryStream(Encoding.UTF8.GetBytes(text));
            return WorkbookFile.Load(stream, new WorkbookFileLoadOptions { AllowUnknownProductVersions = true, FileFormat = WorkbookFileFormat.Twb });
        }

        private static IEnumerable<IDashboardZone> AllZones(IEnumerable<IDashboardZone> zones) =>
            zones.SelectMany(z => new[] { z }.Concat(AllZones(z.Zones ?? Enumerable.Empty<IDashboardZone>())));

        [Fact]
        public void LoadWorkbookAndListSheetsZonesAndFields()
        {
            using var workbook = LoadSample(Data("sample.twb"));

            Assert.Equal(new[] { "Sales by Region", "Overview" }, workbook.Sheets.Select(s => s.Name));
            var zones = AllZones(workbook.Sheets.Dashboards["Overview"].Zones).ToList();
            Assert.Contains(zones, z => z is IDashboardWorksheet w && w.WorksheetName == "Sales by Region");
            Assert.Contains(zones, z => z.ZoneType == DashboardZoneType.Text);
            Assert.Equal(new[] { "Region", "Sales", "Profit" }, workbook.DataSources.ByName("federated.orders").Fields.Select(f => f.Caption));
        }

        [Fact]
        public void FieldRolesAndExtractFormatAreRead()
        {
            using var workbook = LoadSample(Data("sample.twb"));

            var orders = workbook.DataSources.ByName("federated.orders");
            Assert.Equal(FieldRoleType.Dimension, orders.Fields.ByName("[Region]").Role);
            Assert.Equal(FieldRoleType.Measure, orders.Fields.ByName("[Sales]").Role);
            Assert.Equal(DataExtractFormat.Hyper, orders.GetExtract().Format);
        }

        [Fact]
        public void ChangeSaveAndReadBack()
        {
            var target = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".twb");
            try
            {
                using (var workbook = LoadSample(Data("sample.twb")))
                {
                    workbook.DataSources.ByName("federated.orders").Fields.ByName("[Sales]").Caption = "Revenue";
                    workbook.Save(target, new WorkbookFileSaveOptions { SkipValidation = true });
                }

                using var reread = LoadSample(target);
                Assert.Equal("Revenue", reread.DataSources.ByName("federated.orders").Fields.ByName("[Sales]").Caption);
                Assert.Equal(2, reread.Sheets.Count());
            }
            finally
            {
                File.Delete(target);
            }
        }

        [Fact]
        public void SheetDependenciesListOnlyTheFieldsTheSheetUses()
        {
            using var workbook = LoadSample(Data("sample.twb"));

            var dependencies = SheetDataSourceDependencyMap.Generate(workbook)[workbook.Sheets.Worksheets["Sales by Region"]];

            Assert.Equal(new[] { "federated.orders" }, dependencies.DataSources.Select(d => d.Name));
            Assert.Equal(new[] { "[Region]" }, dependencies.Fields.Select(f => f.Name));
            Assert.Empty(dependencies.Sets);
        }

        [Fact]
        public void StoryWindowListsTheStoryboard()
        {
            using var workbook = LoadSampleWith(
                ("  </dashboards>", "    <dashboard name='Story 1' type='storyboard'>\n      <zones />\n    </dashboard>\n  </dashboards>"),
                ("  </windows>", "    <window class='story' name='Story 1' />\n  </windows>"));

            Assert.Equal(new[] { "Sales by Region", "Overview", "Story 1" }, workbook.Sheets.Select(s => s.Name));
            Assert.Equal(SheetType.Storyboard, workbook.Sheets.Storyboards["Story 1"].SheetType);
        }

        [Fact]
        public void SiteOfPublishedDataSourceConnectionIsSaved()
        {
            var saved = new MemoryStream();
            using (var workbook = LoadSampleWith((
                "<connection class='textscan' directory='data' filename='orders.csv' password='' server=''>",
                "<connection channel='https' class='sqlproxy' dbname='Orders' port='443' server='tableau.example.com'>")))
            {
                workbook.DataSources.ByName("federated.orders").GetConnections<TableauServerConnection>().Single().SiteId = "sales";
                workbook.Save(saved, new WorkbookFileSaveOptions { SkipValidation = true });
            }

            saved.Position = 0;
            using var reread = WorkbookFile.Load(saved, new WorkbookFileLoadOptions { AllowUnknownProductVersions = true, FileFormat = WorkbookFileFormat.Twb });
            var connection = reread.DataSources.ByName("federated.orders").GetConnections<TableauServerConnection>().Single();
            Assert.Equal("sales", connection.SiteId);
            Assert.Equal("https://tableau.example.com:443/t/sales", connection.BuildSiteUrl());
        }

        [Fact]
        public void ResettingOneFilterTitleKeepsTheOtherFiltersTitles()
        {
            using var workbook = LoadSampleWith(
                ("<style />", "<style><style-rule element='zone'>" +
                    "<format attr='zone-title' field='[federated.orders].[none:Region:nk]' value='Pick a region'><formatted-text><run>Pick a region</run></formatted-text></format>" +
                    "<format attr='zone-title' field='[federated.orders].[sum:Sales:qk]' value='Sales range'><formatted-text><run>Sales range</run></formatted-text></format>" +
                    "</style-rule></style>"),
                ("<zone h='8000' id='3'",
                    "<zone h='4000' id='4' name='Sales by Region' param='[federated.orders].[none:Region:nk]' type='filter' w='20000' x='1000' y='1000' />" +
                    "<zone h='4000' id='5' name='Sales by Region' param='[federated.orders].[sum:Sales:qk]' type='filter' w='20000' x='1000' y='5000' />" +
                    "<zone h='8000' id='3'"));
            var filters = AllZones(workbook.Sheets.Dashboards["Overview"].Zones).OfType<IDashboardFilter>().ToList();

            filters.Single(f => f.FieldName == "[none:Region:nk]").Title.ResetToDefault();

            Assert.Equal("Region", filters.Single(f => f.FieldName == "[none:Region:nk]").Title.Content);
            Assert.Equal("Sales range", filters.Single(f => f.FieldName == "[sum:Sales:qk]").Title.Content);
        }

        [Fact]
        public void BaseFileNameOfWorkbookInFolderWithDash()
        {
            var dir = Path.Combine(Path.GetTempPath(), "wb-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                File.Copy(Data("sample.twb"), Path.Combine(dir, "sample.twb"));
                using var workbook = LoadSample(Path.Combine(dir, "sample.twb"));

                Assert.Equal(Path.Combine(dir, "sample"), SeldavexVersionWorkbookFileName.RawFromWorkbook(workbook).ParseBaseFileName());
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void LoadDataSourceFile()
        {
            using var file = DataSourceFile.Load(Data("sample.tds"), new DataSourceFileLoadOptions { AllowUnknownProductVersions = true });

            Assert.Equal(DataSourceFileFormat.Tds, file.GetPreferredFormat());
            Assert.Equal(new[] { "[Region]", "[Sales]" }, file.DataSource.Fields.Select(f => f.Name));
        }
    }
}
