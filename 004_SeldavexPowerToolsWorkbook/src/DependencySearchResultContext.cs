/*
 * Tracks the current workbook, data source file, sheet and data source while dependency search
 * results are reported. The values nest like scopes on a stack. Each Push method saves the
 * properties it is about to change, sets the new values, and returns a disposable that puts the
 * saved values back on its first Dispose. Pushes must therefore be undone in reverse order,
 * typically with nested using blocks. Reset nulls the workbook, sheet, data source and data source
 * name to start again.
 */
using Seldavex.PowerTools.Workbook.Physical.Search;
using System;
using Seldavex.PowerTools;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Provides an execution context for depedency search actions reporting.
    /// </summary>
    public sealed class DependencySearchResultContext : IDependencySearchResultContext
    {
        /// <summary>
        /// Runs its restore action at most once; the _disposed flag makes later Dispose calls do
        /// nothing, so a stale scope cannot restore values a second time over a later push.
        /// </summary>
        private sealed class Popper : IDisposable
        {
            private readonly System.Action _action;
            private bool _disposed;

            public Popper(System.Action action)
            {
                _action = action;
            }

            #region IDispose

            public void Dispose()
            {
                if(_disposed)
                {
                    return;
                }
                _disposed = true;
                _action();
            }

            #endregion
        }

        public TableauFile WorkbookFile { get; private set;}
        public DataSourceFile DataSourceFile { get; private set; }
        public Sheet Sheet { get; private set; }
        public string DataSourceName { get; private set; }
        public DataSource DataSource { get; private set; }

        internal void Reset()
        {
            WorkbookFile = null;
            Sheet = null;
            DataSource = null;
            DataSourceName = null;
        }

        /// <summary>
        /// Entering a workbook nulls the data source, its name and the sheet, because those
        /// belonged to the previous workbook. DataSourceFile is neither changed nor restored by
        /// this scope.
        /// </summary>
        internal IDisposable PushWorkbook(TableauFile workbook)
        {
            var oldWorkbook = WorkbookFile;
            var oldDataSource = DataSource;
            var oldDataSourceName = DataSourceName;
            var oldSheet = Sheet;

            WorkbookFile = workbook;
            DataSource = null;
            DataSourceName = null;
            Sheet = null;

            return new Popper(
                ()=>
                {
                    WorkbookFile = oldWorkbook;
                    DataSource = oldDataSource;
                    DataSourceName = oldDataSourceName;
                    Sheet = oldSheet;
                });
        }

        /// <summary>
        /// Name, workbook and file all come from the data source, and a null data source sets all
        /// four to null. Sheet is left as it was.
        /// </summary>
        internal IDisposable PushDataSource(DataSource dataSource)
        {
            var oldDataSource = DataSource;
            var oldDataSourceName = DataSourceName;
            var oldWorkbook = WorkbookFile;
            var oldDataSourceFile = DataSourceFile;

            DataSource = dataSource;
            DataSourceName = dataSource?.Name;
            WorkbookFile = dataSource?.Workbook;
            DataSourceFile = dataSource?.File;

            return new Popper(
                () =>
                {
                    DataSource = oldDataSource;
                    DataSourceName = oldDataSourceName;
                    WorkbookFile = oldWorkbook;
                    DataSourceFile = oldDataSourceFile;
                });
        }

        /// <summary>
        /// This overload resolves the DataSource by name within the current workbook, so a workbook
        /// must already be pushed for DataSource to be non-null. WorkbookFile and DataSourceFile
        /// keep their values.
        /// </summary>
        internal IDisposable PushDataSource(string dataSourceName)
        {
            // An empty name is treated as no name, which leaves both DataSource and DataSourceName
            // null.
            if(dataSourceName == string.Empty)
            {
                dataSourceName = null;
            }
            var oldDataSource = DataSource;
            var oldDataSourceName = DataSourceName;

            DataSource = WorkbookFile != null && dataSourceName != null ?
                WorkbookFile.DataSources.FindByName(dataSourceName) :
                null;

            // DataSourceName keeps the requested name even when no workbook is current and
            // DataSource is therefore null.
            DataSourceName = dataSourceName;

            return new Popper(
                () =>
                {
                    DataSource = oldDataSource;
                    DataSourceName = oldDataSourceName;
                });
        }

        /// <summary>
        /// Returns null, so no scope is pushed, for invalid references, parameter references and
        /// references with an empty data source name. A using statement accepts a null disposable,
        /// so callers can wrap the result without checking it.
        /// </summary>
        internal IDisposable PushDataSourceIfAvailable(ColumnReferenceString columnId)
        {
            return columnId.IsValid && !columnId.IsParameter && columnId.DataSourceName != string.Empty ?
                PushDataSource(columnId.DataSourceName) :
                null;
        }

        internal IDisposable PushDataSourceIfAvailable(string dataSourceName)
        {
            return dataSourceName != null && dataSourceName != string.Empty ?
                PushDataSource(dataSourceName) :
                null;
        }

        /// <summary>
        /// The workbook is taken from the sheet itself, and a null sheet clears it. The data source
        /// properties are left as they are.
        /// </summary>
        internal IDisposable PushSheet(Sheet sheet)
        {
            var oldWorkbook = WorkbookFile;
            var oldSheet = Sheet;
            Sheet = sheet;
            WorkbookFile = sheet?.Workbook;

            return new Popper(
                () =>
                {
                    Sheet = oldSheet;
                    WorkbookFile = oldWorkbook;
                });
        }

        #region IDependencySearchResultContext

        /// <summary>
        /// These explicit interface members only forward to the internal overloads, so callers
        /// outside the assembly can push conditional data source scopes and nothing else.
        /// </summary>
        IDisposable IDependencySearchResultContext.PushDataSourceIfAvailable(string dataSourceName)
        {
            return PushDataSourceIfAvailable(dataSourceName);
        }

        IDisposable IDependencySearchResultContext.PushDataSourceIfAvailable(ColumnReferenceString columnId)
        {
            return PushDataSourceIfAvailable(columnId);
        }

        #endregion
    }
}
