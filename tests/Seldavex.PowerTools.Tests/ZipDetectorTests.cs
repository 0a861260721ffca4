using System.IO.Compression;

namespace Seldavex.PowerTools.Tests;

public class ZipDetectorTests
{
    [Fact]
    public void IsZip_DetectsZipAndKeepsPosition()
    {
        var zipStream = new MemoryStream();
        using (var zip = new ZipArchive(zipStream, ZipArchiveMode.Create, leaveOpen: true))
        {
            zip.CreateEntry("a.txt");
        }

        zipStream.Position = 0;
        Assert.True(ZipDetector.IsZip(zipStream));
        Assert.Equal(0, zipStream.Position);
        Assert.False(ZipDetector.IsZip(new MemoryStream("PK"u8.ToArray())));
    }
}
