using System.IO;
using System.IO.Compression;
using System.Linq;
using Seldavex.PowerTools.Workbook.V2;

namespace Seldavex.PowerTools.Workbook.V2.Tests
{
    public class WorkbookV2RuleTests
    {
        [Fact]
        public void PackagedWorkbookKeepsItsDataFilesThroughSave()
        {
            var dir = Directory.CreateTempSubdirectory().FullName;
            try
            {
                var source = Path.Combine(dir, "in.twbx");
                using (var zip = ZipFile.Open(source, ZipArchiveMode.Create))
                {
                    zip.CreateEntryFromFile(Path.Combine(AppContext.BaseDirectory, "TestData", "sample.twb"), "sample.twb");
                    using var writer = new StreamWriter(zip.CreateEntry("Data/orders.csv").Open());
                    writer.Write("Region,Sales\nNorth,1\n");
                }

                var target = Path.Combine(dir, "out.twbx");
                using (var workbook = WorkbookFile.Load(source, new WorkbookFileLoadOptions { AllowUnknownProductVersions = true }))
                {
                    Assert.Equal(WorkbookFileFormat.Twbx, workbook.GetPreferredFormat());
                    workbook.Save(target, new WorkbookFileSaveOptions { SkipValidation = true });
                }

                using var reread = WorkbookFile.Load(target, new WorkbookFileLoadOptions { AllowUnknownProductVersions = true });
                var data = Assert.Single(reread.PackagedFiles);
                Assert.Equal("Data/orders.csv", data.Name);
                Assert.Equal(21, data.Length);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void DataSourceFileReadsItsBuildFromTheBuildComment()
        {
            using var file = DataSourceFile.Load(Path.Combine(AppContext.BaseDirectory, "TestData", "sample.tds"), new DataSourceFileLoadOptions { AllowUnknownProductVersions = true });

            Assert.Equal("20231.23.0310.1044", file.Version.BuildVersion);
            Assert.Equal("18.1", file.Version.DocumentVersion);
        }

        [Fact]
        public void PackagedDataSourceSavesAsTdsxWithItsDataFile()
        {
            var source = new MemoryStream();
            using (var zip = new ZipArchive(source, ZipArchiveMode.Create, true))
            {
                zip.CreateEntryFromFile(Path.Combine(AppContext.BaseDirectory, "TestData", "sample.tds"), "orders.tds");
                using var writer = new StreamWriter(zip.CreateEntry("Data/orders.csv").Open());
                writer.Write("Region,Sales\nNorth,1\n");
            }
            source.Position = 0;

            var target = new MemoryStream();
            using (var file = DataSourceFile.Load(source, new DataSourceFileLoadOptions { AllowUnknownProductVersions = true }))
            {
                Assert.Equal(DataSourceFileFormat.Tdsx, file.GetPreferredFormat());
                file.Save(target);
            }

            target.Position = 0;
            using var saved = new ZipArchive(target, ZipArchiveMode.Read);
            Assert.Contains(saved.Entries, e => e.FullName == "Data/orders.csv");
            Assert.Single(saved.Entries, e => e.FullName.EndsWith(".tds"));
        }
    }
}
