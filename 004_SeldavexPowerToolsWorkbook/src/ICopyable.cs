/*
 * Copies an object into another file, optionally under a new name or forced.
 */
namespace Seldavex.PowerTools.Workbook
{
    public interface ICopyable<T>
    {
        T CopyTo(TableauFile destination, bool force = false);
        T CopyTo(TableauFile destination, string newName, bool force = false);
    }
}
