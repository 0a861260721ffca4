/*
 * Wraps the pane elements found under a worksheet's tables as Pane objects; Load rebuilds them and
 * FlushChanges writes them back. Load walks every worksheet element's tables and their panes
 * groups in order. When it finds more than one pane, it keeps the first as the aggregate pane
 * alongside the rest. FlushChanges flushes every pane and then reconciles the aggregate's tooltip
 * with the others. The constructor leaves the list empty, so Count, the indexer and enumeration
 * see nothing until Load has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType;

namespace Seldavex.PowerTools.Workbook
{
    public sealed class PaneCollection : IEnumerable<Pane>, IBufferChanges
    {
        private readonly Worksheet _worksheet;
        private readonly IList<Pane> _collection;
        /// <summary>
        /// Assigned by Load only when it finds more than one pane, and it then holds the first of
        /// them.
        /// </summary>
        private Pane _aggregatePane;

        internal PaneCollection(Worksheet worksheet)
        {
            _worksheet = worksheet ?? throw new ArgumentNullException(nameof(worksheet));
            _collection = new List<Pane>();
        }

        internal void Load()
        {
            // Clearing first lets Load be called again without stacking duplicate panes.
            _collection.Clear();

            // The cast reaches the worksheet's underlying elements; the chain flattens worksheets,
            // then tables, then panes groups, then individual pane elements.
            var panesLocalTypePanes = ((IFfsXmlWrapper<WorksheetLocalType>)_worksheet).FfsXmlSet
                .SelectMany(ws => ws.Table)
                .SelectMany(xt => xt.Panes)
                .IndexByMangledName(ps => ps.Pane).ToImmutableArray();

            // Zero panes leave the collection empty, and one pane gives no aggregate. With three
            // panes, the first becomes the aggregate and two more follow it, so Count is 3.
            if (panesLocalTypePanes.Length == 1)
            {
                _collection.Add(new Pane(panesLocalTypePanes[0], _worksheet));
            }
            else if (panesLocalTypePanes.Length > 1)
            {
                _aggregatePane = new Pane(panesLocalTypePanes[0], _worksheet);
                _collection.Add(_aggregatePane);

                foreach (var panesLocalTypePane in panesLocalTypePanes.Skip(1))
                {
                    _collection.Add(new Pane(panesLocalTypePane, _worksheet));
                }
            }
        }

        public int Count => _collection.Count;

        public Pane this[int index] => _collection[index];

        /// <summary>
        /// Every pane is flushed before the tooltip check, so the comparison below sees flushed
        /// values.
        /// </summary>
        void IBufferChanges.FlushChanges()
        {
            foreach (Pane item in _collection)
            {
                ((IBufferChanges)item).FlushChanges();
            }

            // If no other pane's tooltip equals the aggregate's, the aggregate takes a tooltip
            // copied from the first pane in the collection other than the aggregate.
            if (_aggregatePane != null && !_collection.Any(x =>
                !ReferenceEquals(x, _aggregatePane)
                && MarkTooltipComparer.Instance.Equals(x.Mark.Tooltip, _aggregatePane.Mark.Tooltip)))
            {
                // An aggregate exists only when there are at least two panes, so FirstOrDefault
                // finds a non-aggregate tooltip here.
                _aggregatePane.Mark.Tooltip.CopyFrom(
                    _collection.Where(x => !ReferenceEquals(x, _aggregatePane)).Select(x => x.Mark.Tooltip).FirstOrDefault());
            }
        }

        public IEnumerator<Pane> GetEnumerator() => _collection.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => _collection.GetEnumerator();
    }
}
