/*
 * Wraps a workbook's raw data-source XML entries in IDataSource objects built by a
 * DataSourceFactory. Lookups by name or caption gather matching raw entries from every
 * WorkbookDataSources set into one wrapper. Enumeration does the same per name and leaves out
 * entries whose name holds "Parameters". Importing clones a raw entry and renames it until no
 * existing name matches. It places one clone per data-source set of the parent file, bumps the
 * caption until unique, and only then adds the clones to the XML.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    using Seldavex.PowerTools.Workbook.Physical;
    using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

    internal class DataSourceCollection : IDataSourceCollection
    {
        private readonly Seldavex.PowerTools.Workbook.Physical.Workbook _workbook;
        private readonly IDataSourceFactory _dsFactory;
        private readonly IFormattedTextStringRenderer _renderer;
        private readonly IFileResolver _fileResolver;
        private readonly IDataSourceFieldFactory _fieldFactory;
        private readonly IWorkbookFile _parentWorkbookFile;

        internal DataSourceCollection(
            Seldavex.PowerTools.Workbook.Physical.Workbook workbook, 
            IFileResolver fileResolver, 
            IDataSourceFieldFactory fieldFactory,
            IFormattedTextStringRenderer renderer,
            IWorkbookFile parentWorkbookFile)
        {
            _workbook = workbook;
            // The factory is always created here rather than passed in, so every wrapper from this
            // collection comes from DataSourceFactory.
            _dsFactory = new DataSourceFactory();
            _renderer = renderer;
            _fieldFactory = fieldFactory;
            _fileResolver = fileResolver;
            _parentWorkbookFile = parentWorkbookFile;
        }

        public IDataSource ByName(string name)
        {
            // Matches from every set are gathered so one wrapper covers every copy of the data
            // source; an empty result gives null instead of a wrapper.
            var dsSetFirst = _workbook.DataSources
                .SelectMany(dss => dss.FindAllByName(name));

            return dsSetFirst.IsNullOrEmpty() 
                ? (IDataSource) null
                : CreateInstance(dsSetFirst);
        }

        public IDataSource ByCaption(string caption)
        {
            var dsSetFirst = _workbook.DataSources
                .SelectMany(dss => dss.FindAllByDisplayCaption(caption));

            return dsSetFirst.IsNullOrEmpty() 
                ? (IDataSource) null 
                : CreateInstance(dsSetFirst);
        }

        public IEnumerator<IDataSource> GetEnumerator()
        {
            // Grouping by the default name turns the copies of one data source held in different
            // sets into a single IDataSource, one per distinct name.
            return _workbook.DataSources
                .SelectMany(ds => ds.DataSource)
                .Where(ds => !ds.Name.ContainsValue("Parameters", SeldavexConstants.CaseSensitiveStringComparer))
                .GroupBy(ds => ds.Name.DefaultNonEmptyValue())
                .Select(CreateInstance)
                .GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IDataSource Import(IDataSource dataSource)
        {
            if (dataSource == null)
            {
                throw new ArgumentNullException("dataSource");
            }

            // Only the first raw entry behind the wrapper is imported; ImportRaw does the checks,
            // renaming and insertion.
            return ImportRaw(dataSource.Raw.First());
        }
        
        public IDataSource ImportRaw(WorkbookDataSources.DataSourceLocalType dataSource)
        {
            if (dataSource == null)
            {
                throw new ArgumentNullException("dataSource");
            }

            // Both checks use the case-sensitive comparer, matching the filter GetEnumerator
            // applies when it hides reserved entries.
            if (dataSource.Name.ContainsValue("Parameters", SeldavexConstants.CaseSensitiveStringComparer))
            {
                throw new ArgumentException($"Data Source name '{dataSource.Name}' is reserved and cannot be used.");
            }

            if(dataSource.Caption.ContainsValue("Parameters", SeldavexConstants.CaseSensitiveStringComparer))
            {
                throw new ArgumentException($"Data Source caption '{dataSource.Caption}' is reserved and cannot be used.");
            }

            // The TDS conversion and renaming below are applied to this clone.
            var ffsDataSourceType = (WorkbookDataSources.DataSourceLocalType) dataSource.Clone();

            if (dataSource.IsTdsFile())
            {
                ffsDataSourceType.ConvertFromTdsFile();
            }

            // The loop rechecks after every bump, so the name finally stored matches no existing
            // data source in the workbook.
            while (ContainsName(ffsDataSourceType.Name.DefaultNonEmptyValue()))
            {
                ffsDataSourceType.Name.SetAllOrCreateSingle(
                    ffsDataSourceType.Name.DefaultNonEmptyValue().IncrementConflictBuster());
            }

            // Each set gets its own clone, so no two sets end up holding the same object.
            var dictionaryToAggregate = new Dictionary<WorkbookDataSources, WorkbookDataSources.DataSourceLocalType>();

            foreach (var workbookDataSources in _parentWorkbookFile.Raw.DataSources)
            {
                var context = (WorkbookDataSources.DataSourceLocalType) ffsDataSourceType.Clone();
                dictionaryToAggregate.Add(workbookDataSources, context);
            }

            // The wrapper is built before any clone joins the XML, so the caption check below does
            // not find the new data source itself.
            var clonedDataSource = _dsFactory.Create(
                dictionaryToAggregate.Values,
                _fileResolver, 
                _fieldFactory,
                _renderer, 
                _parentWorkbookFile,
                null);

            // The caption is changed through the wrapper's setter and rechecked after each bump.
            while (ContainsCaption(clonedDataSource.Caption))
            {
                clonedDataSource.Caption = clonedDataSource.Caption.IncrementConflictBuster();
            }

            // The XML is changed only here, after the name and caption are settled; an exception
            // before this point leaves the workbook as it was.
            foreach (var mapping in dictionaryToAggregate)
            {
                mapping.Key.DataSource.Add(mapping.Value);
            }

            return clonedDataSource;
        }

        private bool ContainsName(string name)
        {
            return _workbook.DataSources.Any(dss => dss.FindAllByName(name).Any());
        }

        private bool ContainsCaption(string caption)
        {
            return _workbook.DataSources.Any(dss => dss.FindAllByDisplayCaption(caption).Any());
        }
        
        private IDataSource CreateInstance(IEnumerable<WorkbookDataSources.DataSourceLocalType> dsFfsXmlSet)
        {
            return _dsFactory.Create(
                dsFfsXmlSet, 
                _fileResolver, 
                _fieldFactory,
                _renderer, 
                _parentWorkbookFile,
                null);
        }
        
        /// <summary>
        /// Indexing goes by caption, not name, and gives null when nothing matches.
        /// </summary>
        public IDataSource this[string caption]
        {
            get { return ByCaption(caption); }
        }
    }
}
