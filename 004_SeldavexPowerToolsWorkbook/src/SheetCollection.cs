using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// All sheets of a workbook: worksheets, then dashboards, then stories. Adding or removing a sheet edits
    /// the workbook's XML; removing one also removes its window.
    /// </summary>
    public sealed class SheetCollection : IEnumerable<Sheet>, IBufferChanges
    {
        private readonly TableauFile _workbook;
        private readonly WorksheetXmlWrapperCollection _worksheets;
        private readonly DashboardXmlWrapperCollection _dashboards;
        private readonly StoryboardXmlWrapperCollection _storyboards;

        internal SheetCollection(TableauFile workbook)
        {
            _workbook = Guard.AgainstNull(workbook, nameof(workbook));
            _worksheets = new WorksheetXmlWrapperCollection(workbook);
            _dashboards = new DashboardXmlWrapperCollection(workbook);
            _storyboards = new StoryboardXmlWrapperCollection(workbook);
            _worksheets.Initialize();
            _dashboards.Initialize();
            _storyboards.Initialize();

            Worksheets = new WorksheetCollection(_worksheets);
            Dashboards = new DashboardCollection(_dashboards);
            Storyboards = new StoryboardCollection(_storyboards);
        }

        public WorksheetCollection Worksheets { get; }

        public DashboardCollection Dashboards { get; }

        public StoryboardCollection Storyboards { get; }

        private IEnumerable<Sheet> All => _worksheets.Cast<Sheet>().Concat(_dashboards).Concat(_storyboards);

        /// <summary>The sheet of that name, or null.</summary>
        public Sheet this[string name]
        {
            get { return All.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.Ordinal)); }
        }

        public int Count => _worksheets.Count + _dashboards.Count + _storyboards.Count;

        public bool Contains(string name)
        {
            return this[name] != null;
        }

        public bool Contains(Sheet item)
        {
            Guard.AgainstNull(item, nameof(item));
            return All.Contains(item);
        }

        /// <summary>Adds a sheet bound to this workbook; the name must be unused.</summary>
        internal void Add(Sheet item)
        {
            Guard.AgainstNull(item, nameof(item));
            if (!ReferenceEquals(item.Workbook, _workbook))
            {
                throw new ArgumentException("The sheet belongs to another workbook.", nameof(item));
            }

            if (Contains(item.Name))
            {
                throw new ArgumentException("Sheet name is not unique.", nameof(item));
            }

            switch (item)
            {
                case Worksheet worksheet:
                    _worksheets.Add(worksheet);
                    break;
                case Dashboard dashboard:
                    _dashboards.Add(dashboard);
                    break;
                case Storyboard storyboard:
                    _storyboards.Add(storyboard);
                    break;
                default:
                    throw new ArgumentException("Sheet type not supported. Type: " + item.SheetType, nameof(item));
            }
        }

        /// <summary>Removes the sheet and its window; false when the sheet is not in this workbook.</summary>
        public bool Remove(Sheet item)
        {
            Guard.AgainstNull(item, nameof(item));
            var window = item.Window;
            bool removed;
            switch (item)
            {
                case Worksheet worksheet:
                    removed = _worksheets.Remove(worksheet);
                    break;
                case Dashboard dashboard:
                    removed = _dashboards.Remove(dashboard);
                    break;
                case Storyboard storyboard:
                    removed = _storyboards.Remove(storyboard);
                    break;
                default:
                    removed = false;
                    break;
            }

            if (removed && window != null)
            {
                _workbook.Windows.Remove(window);
                item.ResetWindowCache();
            }

            return removed;
        }

        void IBufferChanges.FlushChanges()
        {
            foreach (var sheet in All.OfType<IBufferChanges>())
            {
                sheet.FlushChanges();
            }
        }

        public IEnumerator<Sheet> GetEnumerator()
        {
            return All.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public sealed class WorksheetCollection : IEnumerable<Worksheet>
    {
        private readonly WorksheetXmlWrapperCollection _collection;

        internal WorksheetCollection(WorksheetXmlWrapperCollection collection)
        {
            _collection = Guard.AgainstNull(collection, nameof(collection));
        }

        public Worksheet this[string name]
        {
            get { return _collection.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.Ordinal)); }
        }

        public Worksheet this[int index]
        {
            get { return _collection[index]; }
        }

        public bool Contains(string name)
        {
            return _collection.Any(x => string.Equals(x.Name, name, StringComparison.Ordinal));
        }

        public bool Contains(Worksheet item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            return _collection.Contains(item);
        }

        public int Count
        {
            get { return _collection.Count; }
        }

        public IEnumerator<Worksheet> GetEnumerator()
        {
            return _collection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _collection.GetEnumerator();
        }
    }

    public sealed class StoryboardCollection : IEnumerable<Storyboard>
    {
        private readonly StoryboardXmlWrapperCollection _collection;

        internal StoryboardCollection(StoryboardXmlWrapperCollection collection)
        {
            _collection = Guard.AgainstNull(collection, nameof(collection));
        }

        public Storyboard this[string name]
        {
            get { return _collection.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.Ordinal)); }
        }

        public Storyboard this[int index]
        {
            get { return _collection[index]; }
        }

        public bool Contains(string name)
        {
            return _collection.Any(x => string.Equals(x.Name, name, StringComparison.Ordinal));
        }

        public bool Contains(Storyboard item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            return _collection.Contains(item);
        }

        public int Count
        {
            get { return _collection.Count; }
        }

        public IEnumerator<Storyboard> GetEnumerator()
        {
            return _collection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _collection.GetEnumerator();
        }
    }
}
