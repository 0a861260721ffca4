/*
 * Gives access to a connection's field metadata as one lookup collection.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IConnectionMetadata
    {
        IConnectionFieldMetadataCollection Fields { get; }
    }
}
