/*
 * Implemented by objects that gather changes and write them out on FlushChanges.
 */
namespace Seldavex.PowerTools.Workbook;

internal interface IBufferChanges
{
    void FlushChanges();
}
