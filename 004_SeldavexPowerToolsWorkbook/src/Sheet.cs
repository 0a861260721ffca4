using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Seldavex.PowerTools.Workbook.Parameters;
using WindowLocalType = Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType.WindowLocalType;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// A sheet of a workbook: a worksheet, a dashboard or a storyboard. Its window and thumbnail are found
    /// by its name; references to data sources, parameters and shapes are found by a dependency search.
    /// </summary>
    public abstract class Sheet : ISheet, IHasUniqueId
    {
        private Window _window;

        protected Sheet(TableauFile workbook)
        {
            Workbook = Guard.AgainstNull(workbook, nameof(workbook));
        }

        public TableauFile Workbook { get; }

        public abstract SheetType SheetType { get; }

        public abstract string Name { get; protected set; }

        public abstract Color TabColor { get; set; }

        public abstract FormattedTextBlock Title { get; }

        string IHasUniqueId.UniqueId => Name;

        /// <summary>The window of the same name, or null when the workbook has none for this sheet.</summary>
        internal Window Window
        {
            get { return _window ??= Workbook.Windows[Name]; }
        }

        internal IEnumerable<WindowLocalType> WindowFfsXmlSet
        {
            get
            {
                var window = Window;
                return window == null
                    ? Enumerable.Empty<WindowLocalType>()
                    : ((IFfsXmlWrapper<WindowLocalType>)window).FfsXmlSet;
            }
        }

        internal void ResetWindowCache()
        {
            _window = null;
        }

        public Thumbnail Thumbnail
        {
            get { return Workbook.Thumbnails.Contains(Name) ? Workbook.Thumbnails[Name] : null; }
        }

        /// <summary>The sheets shown inside this one (worksheets of a dashboard, sheets of a story).</summary>
        internal virtual IEnumerable<Sheet> GetChildSheets()
        {
            return Enumerable.Empty<Sheet>();
        }

        public IEnumerable<ColumnReferenceString> GetColumnReferences()
        {
            var results = new List<ColumnReferenceString>();
            var search = new DependencySearch();
            search.Scope.AddSheet(this);
            search.ColumnFound += (s, e) =>
            {
                var id = new ColumnReferenceString(e.DataSourceName, e.ColumnName);
                if (!results.Contains(id))
                {
                    results.Add(id);
                }
            };
            search.Execute();
            return results;
        }

        [Obsolete("Use GetDataSources() instead.")]
        public abstract IEnumerable<DataSource> GetDataSources(TraversalStyle traversal = TraversalStyle.Shallow);

        public IEnumerable<DataSource> GetDataSources()
        {
#pragma warning disable CS0618
            return GetDataSources(TraversalStyle.Shallow);
#pragma warning restore CS0618
        }

        [Obsolete("Use GetParameters() instead.")]
        public abstract IEnumerable<Parameter> GetParameters(TraversalStyle traversal = TraversalStyle.Shallow);

        public IEnumerable<Parameter> GetParameters()
        {
#pragma warning disable CS0618
            return GetParameters(TraversalStyle.Shallow);
#pragma warning restore CS0618
        }

        [Obsolete("Use UsesDataSource(DataSource) instead.")]
        public virtual bool UsesDataSource(DataSource ds, TraversalStyle traversal = TraversalStyle.Shallow)
        {
            Guard.AgainstNull(ds, nameof(ds));
            return GetDataSources(traversal).Contains(ds);
        }

        public bool UsesDataSource(DataSource ds)
        {
            Guard.AgainstNull(ds, nameof(ds));
            return GetDataSources().Contains(ds);
        }

        public void ReplaceParameterReferences(string parameterName, Parameter newParameter)
        {
            Guard.AgainstNull(parameterName, nameof(parameterName));
            Guard.AgainstNull(newParameter, nameof(newParameter));

            var search = new DependencySearch();
            search.Scope.AddSheet(this);
            search.ParameterFound += (s, e) =>
            {
                if (SeldavexConstants.CaseSensitiveStringComparer.Equals(e.ParameterName, parameterName))
                {
                    e.ReplacementParameterName = newParameter.Name;
                }
            };
            search.Execute();
        }

        public void ReplaceDataSourceReferences(string dataSourceName, DataSource newDataSource)
        {
            Guard.AgainstNull(dataSourceName, nameof(dataSourceName));
            Guard.AgainstNull(newDataSource, nameof(newDataSource));

            var search = new DependencySearch();
            search.Scope.AddSheet(this);
            search.DataSourceFound += (s, e) =>
            {
                if (SeldavexConstants.CaseSensitiveStringComparer.Equals(e.DataSourceName, dataSourceName))
                {
                    e.ReplacementDataSourceName = newDataSource.Name;
                }
            };
            search.Execute();
        }

        public IEnumerable<string> GetShapeNames()
        {
            var results = new List<string>();
            var search = new DependencySearch();
            search.Scope.AddSheet(this);
            search.ShapeFound += (s, e) =>
            {
                if (!results.Contains(e.ShapeName))
                {
                    results.Add(e.ShapeName);
                }
            };
            search.Execute();
            return results;
        }

        public int ReplaceShape(string shapeName, string newShapeName)
        {
            Guard.AgainstNull(shapeName, nameof(shapeName));
            Guard.AgainstNull(newShapeName, nameof(newShapeName));

            int count = 0;
            var search = new DependencySearch();
            search.Scope.AddSheet(this);
            search.ShapeFound += (s, e) =>
            {
                if (SeldavexConstants.CaseSensitiveStringComparer.Equals(e.ShapeName, shapeName))
                {
                    e.ReplacementShapeName = newShapeName;
                    count++;
                }
            };
            search.Execute();
            return count;
        }

        /// <summary>A copy of this sheet's XML bound to the destination workbook, not yet added to it.</summary>
        protected abstract Sheet Copy(TableauFile destination);

        /// <summary>
        /// Copies the sheet, its window and thumbnail into the destination under the new name. A sheet of that
        /// name already there is replaced when forced, otherwise the copy is refused.
        /// </summary>
        internal Sheet CopyTo(TableauFile destination, string newName, bool force)
        {
            Guard.AgainstNull(destination, nameof(destination));
            Guard.AgainstNull(newName, nameof(newName));

            var copy = Copy(destination);
            copy.Name = newName;

            var duplicate = destination.Sheets[newName];
            if (duplicate != null)
            {
                if (!force)
                {
                    throw new InvalidOperationException(
                        "The destination workbook already contains a sheet with the name \"" + newName + "\".");
                }

                destination.Sheets.Remove(duplicate);
            }

            destination.Sheets.Add(copy);
            Window?.CopyTo(destination, newName, force);
            copy.ResetWindowCache();
            return copy;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
