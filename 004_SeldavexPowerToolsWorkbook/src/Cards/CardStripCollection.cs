/*
 * Gathers the card strips on one edge of a worksheet's window. Edges are matched to the edge's
 * serialized value case-sensitively, their strips are flattened and grouped by mangled name, and
 * each group becomes one CardStrip. The list is filled once in the constructor and is only
 * enumerated afterwards.
 */
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using System.Collections;
using System.Collections.Immutable;

namespace Seldavex.PowerTools.Workbook.Cards
{
    public sealed class CardStripCollection : IEnumerable<CardStrip>
    {
        private readonly IList<CardStrip> _collection;

        internal CardStripCollection(Worksheet worksheet, CardEdge edge)
        {
            Guard.AgainstNull(worksheet, nameof(worksheet));

            _collection = new List<CardStrip>();
            // A worksheet without a window gets an empty collection rather than a null one.
            if (worksheet.Window is null)
            {
                return;
            }

            string edgeName = edge.GetSeldavexValue();
            // The query is materialized with ToImmutableArray so that the grouping runs once,
            // before any CardStrip is constructed.
            var ffsXmlSets = worksheet.Window.FfsXmlSet
                            .SelectMany(win => win.Cards)
                            .SelectMany(c => c.Edge)
                            .Where(e => e.Name.ContainsValue(edgeName, SeldavexConstants.CaseSensitiveStringComparer))
                            .SelectMany(e => e.Strip)
                            .IndexByMangledName().ToImmutableArray();

            foreach (var ffsXmlSet in ffsXmlSets)
            {
                _collection.Add(new CardStrip(worksheet, ffsXmlSet));
            }
        }

        public IEnumerator<CardStrip> GetEnumerator()
        {
            return _collection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _collection.GetEnumerator();
        }
    }
}
