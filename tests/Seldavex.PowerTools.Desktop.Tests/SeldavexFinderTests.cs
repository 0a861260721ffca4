using Microsoft.Win32;
using Seldavex.PowerTools.Stubs.Registry;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Desktop.Tests;

public class SeldavexFinderTests
{
    private static void AddInstall(InMemoryRegistry registry, RegistryView view, string keyName, string applicationPath)
    {
        registry.SetValue(RegistryHive.LocalMachine, view, @"SOFTWARE\Seldavex\" + keyName + @"\Directories", "Application", applicationPath);
    }

    [Fact]
    public void ListsInstallsAndPicksNewestAndPreferredViewer()
    {
        var registry = new InMemoryRegistry();
        AddInstall(registry, RegistryView.Registry64, "Seldavex 2022.1", "/apps/d2022.1");
        AddInstall(registry, RegistryView.Registry64, "Seldavex 2023.1", "/apps/d2023.1");
        AddInstall(registry, RegistryView.Registry64, "Seldavex Reader 2023.1", "/apps/r2023.1");
        AddInstall(registry, RegistryView.Registry64, "Seldavex Public 2022.1", "/apps/p2022.1");
        AddInstall(registry, RegistryView.Registry64, "Seldavex Prep Builder 2023.1", "/apps/prep");
        // The same install seen in the 32-bit view is listed once.
        AddInstall(registry, RegistryView.Registry32, "Seldavex 2023.1", "/apps/d2023.1");
        var finder = new SeldavexFinder(registry, ignoreInstallsWithMissingExe: false);

        var installs = finder.GetAllInstalls().ToList();

        Assert.Equal(4, installs.Count);
        Assert.Contains(installs, i => i.Product == SeldavexProduct.Reader && i.Version == TableauProductVersion.v2023p1
            && i.ExePath == Path.Combine("/apps/r2023.1", "bin\\tabreader.exe"));
        Assert.Equal(TableauProductVersion.v2023p1, finder.GetNewestInstalledVersion());

        var viewer = finder.GetPreferredViewerInstall(TableauProductVersion.v2023p1);
        Assert.Equal((SeldavexProduct.Desktop, TableauProductVersion.v2023p1), (viewer.Product, viewer.Version));
        viewer = finder.GetPreferredViewerInstall(TableauProductVersion.v2022p1);
        Assert.Equal((SeldavexProduct.Desktop, TableauProductVersion.v2022p1), (viewer.Product, viewer.Version));
    }

    [Fact]
    public void OlderInstallsAreNotCompatible()
    {
        var registry = new InMemoryRegistry();
        AddInstall(registry, RegistryView.Registry64, "Seldavex 2022.1", "/apps/d2022.1");
        AddInstall(registry, RegistryView.Registry64, "Seldavex Public 2023.1", "/apps/p2023.1");
        var finder = new SeldavexFinder(registry, ignoreInstallsWithMissingExe: false);

        var compatible = finder.GetCompatibleInstalls(TableauProductVersion.v2022p2).ToList();

        Assert.Equal(TableauProductVersion.v2023p1, Assert.Single(compatible).Version);
        Assert.Null(finder.GetPreferredViewerInstall(TableauProductVersion.v2023p2));
        // With an exact match only, Public still opens the file.
        Assert.Equal(SeldavexProduct.Public, finder.GetPreferredViewerInstall(TableauProductVersion.v2023p1).Product);
    }

    [Fact]
    public void LeavesOutInstallWhoseExeIsMissing()
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        try
        {
            var present = Path.Combine(root, "present");
            Directory.CreateDirectory(present);
            File.WriteAllText(Path.Combine(present, "bin\\seldavex.exe"), "");
            var registry = new InMemoryRegistry();
            AddInstall(registry, RegistryView.Registry64, "Seldavex 2023.1", present);
            AddInstall(registry, RegistryView.Registry64, "Seldavex 2023.2", Path.Combine(root, "missing"));
            var finder = new SeldavexFinder(registry, ignoreInstallsWithMissingExe: true);

            var install = Assert.Single(finder.GetAllInstalls());

            Assert.Equal(TableauProductVersion.v2023p1, install.Version);
        }
        finally
        {
            Directory.Delete(root, true);
        }
    }
}
