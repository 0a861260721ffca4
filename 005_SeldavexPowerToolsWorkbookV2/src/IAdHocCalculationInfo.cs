namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Links an ad hoc calculation to the worksheet and worksheet field using it.
    /// </summary>
    public interface IAdHocCalculationInfo
    {
        ICalculatedField Field { get; }

        IWorksheetFieldInstance WorksheetField { get; }

        IWorksheet Worksheet { get; }
    }
}
