/*
 * Classifies what kind of field this is; Field is zero and therefore the default.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    public enum FieldType
    {
        Field,
        Calculation,
        NumberOfRecords,
        Group,
        Bin,
        Set,
        Parameter
    }
}
