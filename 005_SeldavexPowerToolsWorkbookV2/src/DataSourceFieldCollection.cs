/*
 * Exposes a data source's columns as field objects that can be looked up by name or display
 * caption, or enumerated. GetColumns builds one column list for the data source and stores it in a
 * cache held on the first raw element. ByName and ByCaption filter that list and pass every
 * matching column together to the injected factory, which decides what kind of field to build.
 * Enumeration groups the list by default name, so several raw columns that share a name become a
 * single field.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Seldavex.PowerTools.Workbook.Physical;
    using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
    using static Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources;

    internal class DataSourceFieldCollection
               : IDataSourceFieldCollection
    {
        private readonly IDataSource _dataSource;
        private readonly IDataSourceFieldFactory _fieldFactory;
        private readonly IFormattedTextStringRenderer _renderer;

        internal DataSourceFieldCollection(IDataSource dataSource,
                                           IDataSourceFieldFactory fieldFactory,
                                           IFormattedTextStringRenderer renderer)
        {
            // All three collaborators are required, and a null argument throws
            // ArgumentNullException right away rather than failing later inside a lookup.
            _dataSource = dataSource ?? throw new ArgumentNullException(nameof(dataSource));
            _fieldFactory = fieldFactory ?? throw new ArgumentNullException(nameof(fieldFactory));
            _renderer = renderer ?? throw new ArgumentNullException(nameof(renderer));
        }

        public bool ContainsName(string name)
        {
            // A column's Name can hold several values, so a column matches if any of them equals
            // the given name under the case-sensitive comparer.
            return GetColumns()
                    .Any(x => x.Name.ContainsValue(name, SeldavexConstants.CaseSensitiveStringComparer));
        }

        public IDataSourceField ByName(string name)
        {
            // More than one column can match, for example the same name appearing in several raw
            // data-source elements, and all matches go to the factory together as one field.
            var columns = GetColumns()
                            .Where(x => x.Name.ContainsValue(name, SeldavexConstants.CaseSensitiveStringComparer));
            // A missing name gives null rather than an exception.
            if (columns.IsNullOrEmpty())
            {
                return null;
            }
            return CreateInstance(columns);
        }

        public IDataSourceField ByCaption(string caption)
        {
            // The caption test is ordinal and case-sensitive against the column's display caption,
            // not its raw caption attribute.
            var columns = GetColumns()
                            .Where(x => string.Equals(x.GetDisplayCaption(), caption, StringComparison.Ordinal));

            if (columns.IsNullOrEmpty())
            {
                return null;
            }
            return CreateInstance(columns);
        }

        private IEnumerable<Column> GetColumns()
        {
            // The key includes the data source name so that different data sources whose lists
            // land in the same cache get separate entries. Raw must hold at least one element,
            // because First throws on an empty sequence.
            var cacheKey = "DataSourceFieldCollection.GetColumns|" + _dataSource.Name;
            return _dataSource.Raw.First().GetCache().GetOrAdd(
                cacheKey,
                (global::Xml.Schema.Linq.XTypedElement)_dataSource?.ParentWorkbookFile?.Raw ?? _dataSource.Raw.First(),
                () =>
                {
                    // Get all the names from the prefixed.
                    var names = new HashSet<string>(SeldavexConstants.CaseSensitiveStringComparer);
                    // First pass: every column declared directly on the raw elements is kept, and
                    // all its non-empty names are recorded.
                    var columns = new List<Column>();
                    foreach (var column in _dataSource.Raw.SelectMany(ds => ds.Column))
                    {
                        foreach (var name in column.Name.NonEmptyAttributeValues())
                        {
                            names.Add(name);
                        }
                        columns.Add(column);
                    }
                    // Next, using those names, identify columns that were not fully prefixed.
                    foreach (var column in _dataSource.Raw.SelectMany(ds => ds.FindReferencedColumns()).Distinct())
                    {
                        // A referenced column is added only when none of its names was already
                        // seen and it is not an ad hoc calculated field. Its names are then
                        // recorded, so a later reference to the same name is skipped. Example:
                        // declared [Sales]; references [Sales] and [Profit] yield only [Profit] as
                        // an extra.
                        if (!column.Name.NonEmptyAttributeValues().Any(n => names.Contains(n)) &&
                            !column.IsAdhocCalculatedField())
                        {
                            columns.Add(column);
                            foreach (var name in column.Name.NonEmptyAttributeValues())
                            {
                                names.Add(name);
                            }
                        }
                    }
                    // Declared columns come first, followed by the referenced extras, in the order
                    // they were found.
                    return columns;
                });
        }

        private IDataSourceField CreateInstance(IEnumerable<Column> columnFfsXmlSet)
        {
            // The factory also receives this data source and renderer, so each field it builds is
            // tied to its owner.
            return _fieldFactory.Create(columnFfsXmlSet, _dataSource, _renderer);
        }

        public IEnumerator<IDataSourceField> GetEnumerator()
        {
            // Grouping by default name merges same-named columns into one field, and groups keep
            // the order in which each name first appears.
            return GetColumns()
                    .GroupBy(c => c.Name.DefaultNonEmptyValue())
                    .Select(CreateInstance)
                    .GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// The indexer looks up by caption, not by name.
        /// </summary>
        public IDataSourceField this[string caption] => ByCaption(caption);
    }
}
