/*
 * Wraps one or more raw dashboard XML elements that act as a single dashboard sheet and exposes
 * its name, tab color, layouts, formatting and dependency queries; DashboardCollection offers
 * lookup by name or index over these wrappers. Layouts and formatting are built lazily from the
 * raw set, and edits made through them stay buffered until FlushChanges writes them back. Copy
 * flushes first and then clones the raw elements, so a copy carries pending edits. The name is
 * read from the first raw element but written to all of them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Seldavex.PowerTools.Workbook.Dashboards;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Internals;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.DashboardsLocalType;

namespace Seldavex.PowerTools.Workbook
{
    public sealed class Dashboard : Sheet, IFfsXmlWrapper<DashboardLocalType>, ICopyable<Dashboard>, IBufferChanges
    {
        /// <summary>
        /// Both lazy values are replaced every time FfsXmlSet is assigned, so layout and formatting
        /// objects created earlier are no longer used by this instance.
        /// </summary>
        private Lazier<DashboardFormatting> _formatting;
        private Lazier<IDashboardLayoutCollection> _layouts;

        /// <summary>
        /// Holds an array snapshot of the assigned set and is never null or empty once construction
        /// finishes.
        /// </summary>
        private IEnumerable<DashboardLocalType> _ffsXmlSet;
        public override SheetType SheetType { get; } = SheetType.Dashboard;

        internal Dashboard(IEnumerable<DashboardLocalType> ffsXmlSet, TableauFile workbook)
            : base(workbook)
        {
            FfsXmlSet = ffsXmlSet;
        }

        private IEnumerable<DashboardLocalType> FfsXmlSet
        {
            get { return _ffsXmlSet; }
            set
            {
                // Name reads First(), so an empty set would break every later name lookup.
                Guard.AgainstNullOrEmpty(value, nameof(value));

                // Materializing here means a deferred query such as the clone projection in Copy
                // is run once, not on every enumeration.
                _ffsXmlSet = value.ToArray();

                _layouts = new Lazier<IDashboardLayoutCollection>(
                    Workbook.XFile.LoadOptions,
                    () => new DashboardLayoutCollection(this, Workbook));

                _formatting = new Lazier<DashboardFormatting>(
                    Workbook.XFile.LoadOptions,
                    () => new DashboardFormatting(this));
            }
        }

        internal IEnumerable<DashboardLocalType> RawDashboards
        {
            get { return _ffsXmlSet; }
        }

        public DashboardFormatting Formatting
        {
            get { return _formatting.Value; }
        }

        [Obsolete("Use Layouts.Default.Items instead.")]
        public ZoneItemCollection Items
        {
            get { return Layouts.Default.Items; }
        }

        [Obsolete("Use Layouts.Default.Size instead.")]
        public DashboardSize Size
        {
            get { return Layouts.Default.Size; }
        }

        public IDashboardLayoutCollection Layouts
        {
            get { return _layouts.Value; }
        }

        public Dashboard ClearFocus()
        {
            Window?.ClearFocus();

            return this;
        }

        public Dashboard ClearSelections()
        {
            Window?.ClearSelections();

            return this;
        }

        /// <summary>
        /// Sheet names from every raw element are deduplicated, and names with no matching
        /// worksheet are skipped rather than throwing. The query is deferred, so it reflects the
        /// workbook at enumeration time.
        /// </summary>
        public IEnumerable<Worksheet> GetWorksheets()
        {
            return FfsXmlSet.SelectMany(xs => xs.GetSheetNames())
                .Distinct()
                .Where(sheetName => Workbook.Worksheets.Contains(sheetName))
                .Select(sheetName => Workbook.Worksheets[sheetName]);
        }

        /// <returns>The actions, if any, from the perspective of The dashboard</returns>
        public IEnumerable<Action> GetActions()
        {
            // We're searching the global scope because actions may exist for Sheets outside of the current scope.
            return Workbook.Actions
                .Where(x => x.SourceType == ActionSourceType.Sheet
                    && x.GetSourceSheets().Any(y => y == this));
        }

        /// <summary>
        /// Unlike GetWorksheets, this keeps names that have no matching worksheet in the workbook.
        /// </summary>
        internal IEnumerable<string> GetWorksheetNames()
        {
            return FfsXmlSet
                .SelectMany(d => d.GetSheetNames())
                .Distinct();
        }

        /// <summary>
        /// Runs as an iterator, so nothing is checked until enumeration. It only looks at images in
        /// the default layout, through Items.
        /// </summary>
        public IEnumerable<PackagedFile> GetPackagedFiles()
        {
            if (Workbook.PackagedFiles.Count == 0)
            {
                yield break;
            }

            foreach (ImageItem image in Items.EnumerateAll().OfType<ImageItem>())
            {
                // Rooted paths such as C:\img\a.png point outside the package and are skipped,
                // while a relative path such as Image/a.png is looked up.
                if (image.SourcePath == null || Path.IsPathRooted(image.SourcePath)) continue;
                
                // Paths with no packaged entry come back null and are not yielded.
                var packagedFile = Workbook.PackagedFiles[image.SourcePath];
                if (packagedFile != null)
                {
                    yield return packagedFile;
                }
            }
        }

        [Obsolete("Use UsesDataSource(DataSource) instead.")]
        public override bool UsesDataSource(DataSource ds, TraversalStyle traversal = TraversalStyle.Shallow)
        {
            if (ds == null) throw new ArgumentNullException(nameof(ds));

            // A shallow check goes to the single-argument overload, and a deep check searches the
            // combined deep data source list.
            if (traversal == TraversalStyle.Shallow)
            {
                return UsesDataSource(ds);
            }

            return GetDataSources(traversal).Contains(ds);
        }

        public override string Name
        {
            get { return FfsXmlSet.First().Name.DefaultNonEmptyValue(); }
            protected set
            {
                // A value such as "   " is rejected before any raw element changes, so a failed
                // set leaves the name untouched.
                if (!value.ContainsVisibleCharacters())
                {
                    throw new ArgumentException("Name must contain visible characters.", nameof(value));
                }

                // Every raw element gets the name so they stay consistent, which matters because
                // the getter reads only the first one.
                foreach (DashboardLocalType dashboard in FfsXmlSet)
                {
                    dashboard.Name.SetAllOrCreateSingle(value);
                }
            }
        }

        public override Color TabColor
        {
            get { return TabColorManager.GetTabColor(WindowFfsXmlSet); }
            set
            {
                // The callback resets the cached window data after the color is written, so later
                // reads see the new value.
                TabColorManager.SetTabColor(
                    this as ISheet,
                     WindowFfsXmlSet,
                    value,
                    windowSet => ResetWindowCache());
            }
        }

        public override FormattedTextBlock Title
        {
            get { return Layouts.Default.Title; }
        }

        [Obsolete("Use GetDataSources() instead.")]
        public override IEnumerable<DataSource> GetDataSources(TraversalStyle traversal = TraversalStyle.Shallow)
        {
            // A list keeps the order in which sources are found, and the Contains check removes
            // duplicates across both passes.
            var results = new List<DataSource>();

            var search = new DependencySearch();
            search.Scope.AddSheet(this);
            search.DataSourceFound += (s, e) =>
            {
                if (e.DataSource != null && !results.Contains(e.DataSource))
                {
                    results.Add(e.DataSource);
                }
            };
            // The event handler above collects results while the search runs, so results is
            // complete only after Execute returns.
            search.Execute();

            if (traversal == TraversalStyle.Deep)
            {
                // Deep traversal adds each contained worksheet's own deep results, skipping
                // sources already found by the dashboard search.
                foreach (var ds in GetWorksheets()
                    .SelectMany(x => x.GetDataSources(TraversalStyle.Deep)))
                {
                    if (!results.Contains(ds))
                    {
                        results.Add(ds);
                    }
                }
            }

            return results;
        }

        [Obsolete("Use GetParameters() instead.")]
        public override IEnumerable<Workbook.Parameters.Parameter> GetParameters(TraversalStyle traversal = TraversalStyle.Shallow)
        {
            // Same pattern as GetDataSources: the dependency search collects parameters without
            // duplicates, and deep traversal adds each worksheet's parameters.
            var results = new List<Workbook.Parameters.Parameter>();

            var search = new DependencySearch();
            search.Scope.AddSheet(this);
            search.ParameterFound += (s, e) =>
            {
                if (e.Parameter != null && !results.Contains(e.Parameter))
                {
                    results.Add(e.Parameter);
                }
            };
            search.Execute();

            if (traversal == TraversalStyle.Deep)
            {
                foreach (var ds in GetWorksheets()
                    .SelectMany(x => x.GetParameters(TraversalStyle.Deep)))
                {
                    if (!results.Contains(ds))
                    {
                        results.Add(ds);
                    }
                }
            }

            return results;
        }

        protected override Sheet Copy(TableauFile destination)
        {
            Guard.AgainstNull(destination, nameof(destination));

            ((IBufferChanges)this).FlushChanges();

            // The flush just before this call makes the clones include buffered layout and
            // formatting edits. The Select is deferred, so the clones are made when the new
            // instance's setter materializes the set.
            return new Dashboard(
                FfsXmlSet.Select(d => (DashboardLocalType)d.Clone()),
                destination);
        }

        public new Dashboard CopyTo(TableauFile destination, bool force = false)
        {
            // Keeps the current name in the destination.
            return (Dashboard)base.CopyTo(destination, Name, force);
        }

        public new Dashboard CopyTo(TableauFile destination, string newName, bool force = false)
        {
            return (Dashboard)base.CopyTo(destination, newName, force);
        }

        /// <summary>
        /// The setter goes through the private property, so the null-or-empty guard, the snapshot
        /// and the lazy resets all apply.
        /// </summary>
        IEnumerable<DashboardLocalType> IFfsXmlWrapper<DashboardLocalType>.FfsXmlSet
        {
            get { return FfsXmlSet; }
            set { FfsXmlSet = value; }
        }

        /// <summary>
        /// Only values that were already created are flushed, because a layout or formatting object
        /// that was never opened holds no edits.
        /// </summary>
        void IBufferChanges.FlushChanges()
        {
            if (_layouts.IsValueCreated)
            {
                // Only layouts that implement IBufferChanges have anything to flush, and the rest
                // are skipped.
                foreach (var b in _layouts.Value.OfType<IBufferChanges>())
                {
                    b.FlushChanges();
                }
            }

            if (_formatting.IsValueCreated)
            {
                _formatting.Value.Save();
            }
        }
    }

    /// <summary>
    /// A read-only view that delegates every member to the wrapped collection.
    /// </summary>
    public sealed class DashboardCollection : IEnumerable<Dashboard>
    {
        private readonly DashboardXmlWrapperCollection _collection;

        internal DashboardCollection(DashboardXmlWrapperCollection collection)
        {
            _collection = Guard.AgainstNull(collection, nameof(collection));
        }

        public Dashboard this[string name]
        {
            // The match is ordinal and case-sensitive. If names repeat, the first match wins, and
            // an unknown name returns null rather than throwing.
            get { return _collection.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.Ordinal)); }
        }

        public Dashboard this[int index]
        {
            get { return _collection[index]; }
        }

        public bool Contains(string name)
        {
            // Uses the same ordinal match as the name indexer, so Contains and the indexer agree.
            return _collection.Any(x => string.Equals(x.Name, name, StringComparison.Ordinal));
        }

        public bool Contains(Dashboard item)
        {
            // Unlike the string overload, a null argument throws here instead of returning false.
            if (item == null) throw new ArgumentNullException(nameof(item));

            return _collection.Contains(item);
        }

        public int Count
        {
            get { return _collection.Count; }
        }

        public IEnumerator<Dashboard> GetEnumerator()
        {
            return _collection.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _collection.GetEnumerator();
        }
    }
}
