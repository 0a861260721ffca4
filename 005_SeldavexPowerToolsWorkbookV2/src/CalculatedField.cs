/*
 * Wraps the raw column elements of a calculated data source field, reading and writing their
 * formula text and rendering it for display through a context bound to the field's data source.
 * CalculatedFieldDependencyMap walks every data source of the given workbooks. For each calculated
 * field it runs a dependency search over the field's raw columns. Each reported name is resolved
 * to a field, set or data source within the same workbook and collected into one Dependencies
 * record per field.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
  internal class CalculatedField : DataSourceFieldBase, ICalculatedField
  {
    public override FieldType FieldType { get; } = FieldType.Calculation;

    public CalculatedField(IEnumerable<Physical.Column> columnFfsXmlSet, IDataSource dataSource,
      IFormattedTextStringRenderer renderer) :
      base(columnFfsXmlSet, dataSource, renderer)
    {
    }

    public string CalculationFormula
    {
      get
      {
        // Returns the first formula, across all raw columns and their calculation elements, for
        // which DefaultNonEmptyValue gives a non-null value; later columns are not consulted, and
        // null comes back when none has one.
        foreach (Physical.Column column in Raw)
        {
          foreach (Physical.Column.CalculationLocalType calc in column.Calculation)
          {
            var normalizedFormula = calc.Formula.DefaultNonEmptyValue();
            if (normalizedFormula != null)
            {
              return normalizedFormula;
            }
          }
        }

        return null;
      }
      set
      {
        // A null value is stored as an empty string, so clearing the formula still updates every
        // column whose formula differs.
        var formula = value ?? string.Empty;
        foreach (Physical.Column column in Raw)
        {
          column.UpdateColumn(
            col =>
            {
              bool fieldChanged = false;
              // A column with no calculation element gets one created, so every column ends up
              // carrying the new formula; the lambda's return value reports whether anything was
              // altered.
              if (col.Calculation.IsNullOrEmpty())
              {
                col.Calculation = new[] { new Physical.Column.CalculationLocalType() };
                fieldChanged = true;
              }

              foreach (Physical.Column.CalculationLocalType calc in col.Calculation)
              {
                if (calc.Formula.DefaultNonEmptyValue() != formula)
                {
                  calc.Formula.SetAllOrCreateSingle(formula);
                  fieldChanged = true;
                }
              }

              return fieldChanged;
            });
        }
      }
    }

    public bool IsAdHoc()
    {
      // True when at least one raw column reports an ad hoc calculation; HasRowLevelSecurity below
      // follows the same any-column rule.
      return Raw.Any(c => c.IsAdhocCalculatedField());
    }

    public string RenderCalculationFormula()
    {
      // The context resolves references against this field's data source and its parent file, so
      // the rendered text depends on the names and captions found there.
      ICalculationFormulaContext context = new CalculationFormulaContext(DataSource);
      return new CalculationFormulaParser(CalculationFormula).GetDisplayFormula(context);
    }

    public bool HasRowLevelSecurity()
    {
      return Raw.Any(c => c.HasRowLevelSecurity());
    }
  }

  [Obfuscation(Exclude = true)]
  internal static class CalculatedFieldDependencyMap
  {
    /// <summary>
    /// Generates a map of calculated field dependencies for the given <see cref="IWorkbookFile"/> instances.
    /// </summary>
    /// <param name="workbooks">The workbooks.</param>
    public static IDictionary<ICalculatedField, IDependencies> Generate(params IWorkbookFile[] workbooks)
    {
      var map = new Dictionary<ICalculatedField, IDependencies>();

      if (workbooks != null)
      {
        foreach (var workbook in workbooks)
        {
          if (workbook == null)
          {
            continue;
          }

          foreach (var dataSource in workbook.DataSources)
          {
            foreach (var field in dataSource.Fields)
            {
              var calc = field as CalculatedField;
              if (calc == null)
              {
                continue;
              }

              // Add throws if a field equal to one already in the map is met again; the field's
              // own data source is always recorded first.
              map.Add(calc, new Dependencies());
              map[calc].DataSources.Add(field.DataSource);

              var search = new Physical.Search.DependencySearch();

              foreach (var column in field.Raw)
              {
                search.Scope.AddColumn(column);
              }

              // Names are resolved only inside the current workbook and those matching nothing are
              // ignored; a column name found as a field is never also looked up as a set.
              search.ColumnFound += (s, e) =>
              {
                var ds = workbook.DataSources.ByName(e.DataSourceName);
                if (ds == null)
                {
                  return;
                }

                var f = ds.FieldInfo.ByName(e.ColumnName);
                if (f != null)
                {
                  map[calc].Fields.Add(f);
                  return;
                }

                var st = ds.Sets.ByName(e.ColumnName);
                if (st != null)
                {
                  map[calc].Sets.Add(st);
                }
              };

              search.DataSourceFound += (s, e) =>
              {
                var ds = workbook.DataSources.ByName(e.DataSourceName);
                if (ds != null)
                {
                  map[calc].DataSources.Add(ds);
                }
              };

              // Execute comes after both handlers are attached; a handler added later would miss
              // anything reported during this call.
              search.Execute();
            }
          }
        }
      }

      return map;
    }

    /// <summary>
    /// Holds a calculated field's dependencies in hash sets, so a data source, field or set
    /// reported several times is kept once.
    /// </summary>
    public sealed class Dependencies : IDependencies
    {
      private readonly HashSet<IDataSource> _dataSources;
      private readonly HashSet<IFieldInfo> _fields;
      private readonly HashSet<IDataSourceSet> _sets;

      internal Dependencies()
      {
        _dataSources = new HashSet<IDataSource>();
        _fields = new HashSet<IFieldInfo>();
        _sets = new HashSet<IDataSourceSet>();
      }

      public ISet<IDataSource> DataSources => _dataSources;
      public ISet<IFieldInfo> Fields => _fields;
      public ISet<IDataSourceSet> Sets => _sets;
    }
  }
}
