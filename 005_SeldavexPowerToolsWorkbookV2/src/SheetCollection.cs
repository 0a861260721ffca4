/*
 * Presents a workbook's sheets as one collection that is rebuilt from the raw workbook XML on each
 * enumeration. A SheetFactory decides which window groups are sheets and creates each sheet.
 * Dashboards and worksheets without a matching sheet window are then added. Name lookup scans this
 * enumeration case-sensitively. Remove deletes the matching window, worksheet and dashboard
 * elements straight from the XML.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Seldavex.PowerTools.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class SheetCollection : ISheetCollection
    {
        private readonly IDashboardZoneFactory _zoneFactory;
        private readonly IWorkbookFile _workbook;
        private readonly ISheetFactory _sheetFactory;
        private readonly IDataSourceFieldFactory _dataSourceFieldFactory;
        private readonly IFormattedTextStringRenderer _renderer;

        internal SheetCollection(IWorkbookFile workbook, 
            IDataSourceFieldFactory dataSourceFieldFactory,
            IFormattedTextStringRenderer renderer,
            IDashboardZoneFactory zoneFactory)
        {
            _workbook = workbook;
            _dataSourceFieldFactory = dataSourceFieldFactory;
            _renderer = renderer;
            _zoneFactory = zoneFactory;
            _sheetFactory = new SheetFactory();
            
            Dashboards = new DashboardCollection(this);
            Storyboards = new StoryboardCollection(this);
            Worksheets = new WorksheetCollection(this);
        }

        public ISheet ByName(string name)
        {
            // Each call re-enumerates, so every lookup rebuilds the sheet objects and returns the
            // first exact match or null.
            return this.FirstOrDefault(x => SeldavexConstants.CaseSensitiveStringComparer.Equals(name, x.Name));
        }

        public IDashboardCollection Dashboards { get; }
        public IWorksheetCollection Worksheets { get; }
        public IStoryboardCollection Storyboards { get; }

        public bool Remove(string name)
        {
            var removed = false;
            // Each query is materialised with ToArray before removal, so the XML is not changed
            // while it is being enumerated.
            foreach (var w in _workbook.Raw.Windows
                .SelectMany(ws => ws.Window)
                .Where(w => w.Name.ContainsValue(name)).ToArray())
            {
                w.Untyped.Remove(); removed = true;
            }

            foreach (var ws in _workbook.Raw.Worksheets.SelectMany(ws => ws.FindAllByName(name)).ToArray())
            {
                ws.Untyped.Remove(); removed = true;
            }
            
            foreach (var ds in _workbook.Raw.Dashboards.SelectMany(ds => ds.FindAllByName(name)).ToArray())
            {
                ds.Untyped.Remove(); removed = true;
            }

            // Returns true if at least one element of any kind was removed, and false when the
            // name matched nothing.
            return removed;
        }

        public IEnumerator<ISheet> GetEnumerator()
        {
            // Windows sharing a default non-empty name form one group and yield at most one sheet.
            var sheetWindowGroups = _workbook.Raw
                .GetWindows()
                .GroupBy(w => w.Name.DefaultNonEmptyValue())
                .ToList()
                .Where(winG => _sheetFactory.IsSheet(winG))
                .ToList();

            // Dashboards and worksheets whose names appear here are skipped below, so a
            // window-backed sheet is not produced twice.
            var windowNames = new HashSet<string>(sheetWindowGroups
                .Select(winG => winG.Key), SeldavexConstants.CaseSensitiveStringComparer);

            // Groups for which Create returns null are dropped.
            var sheetsGbWindows = sheetWindowGroups
                .Select(winG => _sheetFactory.Create(_workbook, winG, _dataSourceFieldFactory, _renderer, _zoneFactory))
                .ExceptNulls();

            var sheetsWithOutWindows = _workbook.Raw.GetDashboards()
                .GroupBy(dash => @dash.Name.DefaultNonEmptyValue())
                .Where(dashG => !windowNames.Contains(dashG.Key))
                .Select(dashG => _sheetFactory.Create(_workbook, @dashG, _zoneFactory));

            var worksheetsNoWindows = _workbook.Raw.GetWorksheets()
                .GroupBy(ws => ws.Name.DefaultNonEmptyValue())
                .Where(wsG => !windowNames.Contains(wsG.Key))
                .Select(wsG => _sheetFactory.Create(_workbook, @wsG, _dataSourceFieldFactory, _renderer));
            
            // Window-backed sheets come first, then window-less dashboards, then window-less
            // worksheets. Sheet creation is lazy and happens as the caller iterates.
            return sheetsGbWindows
                .Concat(sheetsWithOutWindows)
                .Concat(worksheetsNoWindows)
                .GetEnumerator();
        }
        
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public ISheet this[string name] => ByName(name);
    }
}
