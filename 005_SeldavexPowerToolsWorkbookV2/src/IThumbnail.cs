using System.Collections.Generic;
using System.IO;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.ThumbnailsLocalType;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// The thumbnail image stored for a sheet.
    /// </summary>
    public interface IThumbnail
    {
        IEnumerable<ThumbnailLocalType> Raw { get; }

        int Width { get; }

        int Height { get; }

        byte[] GetImageBytes();

        Stream OpenStream();
    }
}
