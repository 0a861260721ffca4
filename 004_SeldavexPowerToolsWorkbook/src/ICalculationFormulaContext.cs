/*
 * Context for resolving a calculation formula: it finds a field by column reference or a parameter
 * by search text, returning results that pair names with captions.
 */
namespace Seldavex.PowerTools.Workbook
{
    public interface ICalculationFormulaContext
    {
        string DataSourceName { get; }

        ICalculationFormulaContextFieldResult FindField(ColumnReferenceString columnRef);
        ICalculationFormulaContextParameterResult FindParameter(string search, bool searchCaption);
    }

    /// <summary>
    /// The field found, with both its own and its data source's name and caption.
    /// </summary>
    public interface ICalculationFormulaContextFieldResult
    {
        string FieldName { get; }
        string FieldCaption { get; }
        string DataSourceName { get; }
        string DataSourceCaption { get; }
    }

    public interface ICalculationFormulaContextParameterResult
    {
        string ParameterName { get; }
        string ParameterCaption { get; }
    }
}
