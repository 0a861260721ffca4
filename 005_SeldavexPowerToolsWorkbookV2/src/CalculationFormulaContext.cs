/*
 * Resolves field and parameter references from a calculation formula against one data source. With
 * a parent workbook it searches all of that workbook's data sources; otherwise it searches only
 * the data source of the parent data source file. Each lookup returns a result object holding
 * names and captions, or null when nothing matches.
 */
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
  internal sealed class CalculationFormulaContext : ICalculationFormulaContext
  {
    private readonly IDataSource _dataSource;

    public CalculationFormulaContext(IDataSource dataSource)
    {
      _dataSource = dataSource;
    }

    public string DataSourceName => _dataSource.Name;

    public ICalculationFormulaContextFieldResult FindField(ColumnReferenceString columnRef)
    {
      if (!columnRef.IsValid || columnRef.IsParameter)
      {
        return null;
      }

      if (string.IsNullOrEmpty(columnRef.DataSourceName))
      {
        // "Local" reference, replacing data source name with this one.
        columnRef = columnRef.ReplaceDataSourceName(columnRef.DataSourceName, _dataSource.Name);
      }

      IDataSource ds = null;
      if (_dataSource.ParentWorkbookFile != null)
      {
        if (columnRef.AllowCaptionReference)
        {
          // Try by caption first
          ds = _dataSource.ParentWorkbookFile.DataSources.ByCaption(columnRef.DataSourceName);
        }

        // When a caption lookup is allowed, its match takes precedence; the name lookup runs only
        // if the caption lookup found nothing.
        ds = ds ?? _dataSource.ParentWorkbookFile.DataSources.ByName(columnRef.DataSourceName);
      }
      else if (_dataSource.ParentDataSourceFile.DataSource != null)
      {
        // Without a parent workbook, only a case-sensitive name match to the file's single data
        // source resolves, and captions are not tried.
        ds = SeldavexConstants.CaseSensitiveStringComparer.Equals(_dataSource.ParentDataSourceFile.DataSource.Name,
          columnRef.DataSourceName)
          ? _dataSource.ParentDataSourceFile.DataSource
          : null;
      }

      if (ds == null)
      {
        return null;
      }

      // The field caption is tried before the field name, both after wrapping the column name in
      // square brackets.
      IDataSourceField field = ds.Fields.ByCaption(columnRef.ColumnName.WrapWithSquareBrackets());
      field = field ?? ds.Fields.ByName(columnRef.ColumnName.WrapWithSquareBrackets());
      if (field == null)
      {
        return null;
      }

      return new CalculationFormulaContextFieldResult(field);
    }

    public ICalculationFormulaContextParameterResult FindParameter(string search, bool searchCaption)
    {
      // Workbook parameters take precedence over those of a data source file; with neither, no
      // parameter can be found.
      var parameters = _dataSource.ParentWorkbookFile?.Parameters ?? _dataSource.ParentDataSourceFile?.Parameters;
      if (parameters == null)
      {
        return null;
      }

      search = search.WrapWithSquareBrackets();

      IParameter parameter = null;
      if (searchCaption)
      {
        parameter = parameters.ByCaption(search);
      }

      parameter = parameter ?? parameters.ByName(search);

      if (parameter == null)
      {
        return null;
      }

      return new CalculationFormulaContextParameterResult(parameter);
    }
  }
}
