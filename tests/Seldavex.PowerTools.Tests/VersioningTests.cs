using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Tests;

public class VersioningTests
{
    [Fact]
    public void BuildStringGivesProductVersionAndItsDocumentVersion()
    {
        Assert.Equal(TableauProductVersion.v2023p1, "2023.1.0 (20231.23.0310.1044)".FromBuildVersion());
        Assert.Equal(TableauProductVersion.v14, "10500.18.0109.1648".FromBuildVersion());
        Assert.Equal(TableauProductVersion.Unknown, "20999.1.1.1".FromBuildVersion());

        Assert.Equal("18.1", TableauDocumentVersionHelper.FromTableauProductVersion(TableauProductVersion.v2023p1).GetTableauDocumentVersion());
        Assert.Equal("9.2", TableauDocumentVersionHelper.FromTableauProductVersion(TableauProductVersion.Two2018).GetTableauDocumentVersion());
    }
}
