/*
 * Whether encryption is demanded; None is the byte zero default.
 */
namespace Seldavex.PowerTools.Workbook.Connections
{
    public enum EncryptionMode : byte
    {
        [SeldavexValue("")]
        None,
        [SeldavexValue("require")]
        Require
    }
}
