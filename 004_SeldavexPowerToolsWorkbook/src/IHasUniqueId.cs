/*
 * Implemented by objects that expose a unique identifier string.
 */
namespace Seldavex.PowerTools.Workbook
{
    public interface IHasUniqueId
    {
        string UniqueId { get; }
    }
}
