/*
 * Carries the name and caption of a resolved field and of its data source, copied once at
 * construction, so later changes to the field are not reflected.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
  internal sealed class CalculationFormulaContextFieldResult : ICalculationFormulaContextFieldResult
  {
    public CalculationFormulaContextFieldResult(IDataSourceField field)
    {
      FieldName = field.Name;
      FieldCaption = field.Caption;
      DataSourceName = field.DataSource.Name;
      DataSourceCaption = field.DataSource.Caption;
    }

    /// <summary>
    /// Builds a result from plain strings when no field object is at hand.
    /// </summary>
    internal CalculationFormulaContextFieldResult(string fieldName, string fieldCaption, string dataSourceName,
      string dataSourceCaption)
    {
      FieldName = fieldName;
      FieldCaption = fieldCaption;
      DataSourceName = dataSourceName;
      DataSourceCaption = dataSourceCaption;
    }

    public string FieldName { get; }
    public string FieldCaption { get; }
    public string DataSourceName { get; }
    public string DataSourceCaption { get; }
  }
}
