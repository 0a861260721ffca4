/*
 * Exposes, as a field instance collection, the worksheet field instances that a calculation
 * formula refers to. The formula is fetched through the supplied getter and parsed afresh on every
 * enumeration. ByName, ByCaption and the indexer are linear scans over that enumeration.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Workbook.V2
{
  internal class CalculationFieldInstanceCollection : IWorksheetFieldInstanceCollection
  {
    private readonly IWorksheetDataSourceCollection _dataSources;
    private readonly Func<string> _calculationFormulaGetter;

    internal CalculationFieldInstanceCollection(IWorksheetDataSourceCollection dataSources,
      Func<string> calculationFormulaGetter)
    {
      _dataSources = dataSources ?? throw new ArgumentNullException(nameof(dataSources));
      _calculationFormulaGetter = calculationFormulaGetter ?? throw new ArgumentNullException(nameof(calculationFormulaGetter));
    }

    public IWorksheetFieldInstance ByName(string name)
    {
      // Ordinal, case-sensitive comparison; the first match in formula order wins, and null comes
      // back if none matches.
      return this.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.Ordinal));
    }

    public IWorksheetFieldInstance ByCaption(string caption)
    {
      return this.FirstOrDefault(x => string.Equals(x.GetCaption(), caption, StringComparison.Ordinal));
    }

    /// <summary>
    /// Gets the field instances referenced by the calculation formula.
    /// </summary>
    private IEnumerable<IWorksheetFieldInstance> All()
    {
      // Tokens are read lazily, so a caller that stops early parses only part of the formula.
      CalculationFormulaParser parser = new CalculationFormulaParser(_calculationFormulaGetter.Invoke());
      while (parser.Read())
      {
        if (parser.TokenType == CalculationFormulaTokenType.Field)
        {
          // Field references whose data source or column cannot be resolved are skipped silently;
          // a field named twice in the formula is yielded twice.
          IWorksheetDataSource ds = _dataSources.ByName(parser.Field.DataSourceName);
          if (ds != null)
          {
            IWorksheetFieldInstance col = ds.FieldInstances.ByName(parser.Field.ColumnName.WrapWithSquareBrackets());
            if (col != null)
            {
              yield return col;
            }
          }
        }
      }
    }


    /// <summary>
    /// Returns an enumerator that iterates through the collection.
    /// </summary>
    public IEnumerator<IWorksheetFieldInstance> GetEnumerator()
    {
      return All().GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    public IWorksheetFieldInstance this[string caption] => ByCaption(caption);
  }
}
