/*
 * Lists the parameters a local data source uses, read from the columns of its dependency entries
 * for "Parameters". Lookups match by name (case-sensitive) or by caption (ordinal). Enumeration
 * groups by default name. Each group of matching columns becomes a parameter through a
 * ParameterFactory this collection creates itself. Nothing is cached, so every call reads the
 * columns again.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Seldavex.PowerTools.Workbook.Physical;
    using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
    using static Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources;

    internal class DataSourceFileParameterCollection
               : IParameterCollection
    {
        private readonly DataSourceLocalType _dataSource;
        private readonly IParameterFactory _factory;
        private readonly IFormattedTextStringRenderer _renderer;

        public DataSourceFileParameterCollection(DataSourceLocalType rootElement
                                              , IFormattedTextStringRenderer renderer)
        {
            _dataSource = rootElement;
            _factory = new ParameterFactory();
            _renderer = renderer;
        }

        public IParameter ByName(string name)
        {
            var columns = GetColumns()
                           .Where(x => x.Name.ContainsValue(name, SeldavexConstants.CaseSensitiveStringComparer));
            // Null, not an exception, when no parameter column carries the name.
            if (columns.IsNullOrEmpty())
            {
                return null;
            }
            return CreateInstance(columns);
        }

        public TParameter ByName<TParameter>(string name)
            where TParameter : IParameter
        {
            // The cast throws InvalidCastException when the parameter that was found is not a
            // TParameter.
            return (TParameter)ByName(name);
        }

        public IParameter ByCaption(string caption)
        {
            var columns = GetColumns()
                            .Where(x => string.Equals(x.GetDisplayCaption(), caption, System.StringComparison.Ordinal));
            if (columns.IsNullOrEmpty())
            {
                return null;
            }
            return CreateInstance(columns);
        }

        public TParameter ByCaption<TParameter>(string caption)
            where TParameter : IParameter
        {
            return (TParameter)ByCaption(caption);
        }

        private IParameter CreateInstance(IEnumerable<Column> columnFfsXmlSet)
        {
            return _factory.Create(columnFfsXmlSet, _renderer);
        }

        private IEnumerable<Column> GetColumns()
        {
            // Only the dependency entries FindDataSourceDependencies returns for "Parameters" are
            // read, and their columns are flattened into one sequence.
            return _dataSource
                    .FindDataSourceDependencies("Parameters")
                    .SelectMany(dsd => dsd.Column);
        }

        public IEnumerator<IParameter> GetEnumerator()
        {
            // Same-named columns across dependency entries merge into one parameter, as in the
            // field collections.
            return GetColumns()
                    .GroupBy(c => c.Name.DefaultNonEmptyValue())
                    .Select(CreateInstance)
                    .GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public IParameter this[string caption] => ByCaption(caption);
    }
}
