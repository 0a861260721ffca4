namespace Seldavex.PowerTools.Workbook.V2
{
    public interface ICalculatedField : IDataSourceField, IFieldInfo
    {
        /// <summary>
        /// The raw formula text; RenderCalculationFormula gives the form for display.
        /// </summary>
        string CalculationFormula { get; set; }

        /// <summary>
        /// Returns whether this is an ad hoc calculation defined on a worksheet.
        /// </summary>
        bool IsAdHoc();

        /// <summary>
        /// Returns the rendered calculation formula, or null if it is not set or is empty.
        /// </summary>
        string RenderCalculationFormula();
    }
}
