/*
 * An image's width and height, with its content as bytes or a stream.
 */
using System.IO;

namespace Seldavex.PowerTools.Workbook
{
    public interface IImage
    {
        int Width { get; }
        int Height { get; }

        byte[] GetImageBytes();
        Stream OpenStream();
    }
}
