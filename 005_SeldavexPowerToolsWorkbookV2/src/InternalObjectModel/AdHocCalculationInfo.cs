/*
 * Pairs a calculated field with the worksheet field instance it appears as; both are passed
 * through Guard.AgainstNull. The worksheet is read through that instance's data source and is null
 * when the data source is null.
 */
namespace Seldavex.PowerTools.Workbook.V2.InternalObjectModel;

internal sealed class AdHocCalculationInfo : IAdHocCalculationInfo
{
    public AdHocCalculationInfo(ICalculatedField calcField, IWorksheetFieldInstance worksheetField)
    {
        Field = Guard.AgainstNull(calcField, "calcField");
        WorksheetField = Guard.AgainstNull(worksheetField, "worksheetField");
    }

    public ICalculatedField Field { get; }

    public IWorksheetFieldInstance WorksheetField { get; }

    public IWorksheet Worksheet => WorksheetField.DataSource?.Worksheet;
}
