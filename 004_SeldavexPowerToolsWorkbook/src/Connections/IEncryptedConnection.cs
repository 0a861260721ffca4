/*
 * Implemented by connections whose encryption mode can be read and set.
 */
namespace Seldavex.PowerTools.Workbook.Connections
{
    public interface IEncryptedConnection
    {
        EncryptionMode EncryptionMode { get; set; }
    }
}
