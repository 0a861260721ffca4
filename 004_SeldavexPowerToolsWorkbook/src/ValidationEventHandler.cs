/*
 * Callback that receives validation event arguments and returns nothing.
 */
namespace Seldavex.PowerTools.Workbook
{
    public delegate void ValidationEventHandler(ValidationEventArgs args);
}
