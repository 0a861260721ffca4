/*
 * Models one strip of cards on a worksheet edge. The strip can be backed by several physical strip
 * elements. The constructor groups those elements' card entries and turns each group with a
 * recognised type into a Card, dropping the rest. Size reads its value from the first strip
 * element and writes to every one of them.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

#nullable enable

namespace Seldavex.PowerTools.Workbook.Cards
{
    public sealed class CardStrip
    {
        private readonly IEnumerable<Physical.Workbook.WindowsLocalType.WindowLocalType.CardsLocalType.EdgeLocalType.StripLocalType> _stripFfsXmlSet;

        internal CardStrip([NotNull] Worksheet worksheet,
            [NotNull] IEnumerable<Physical.Workbook.WindowsLocalType.WindowLocalType.CardsLocalType.EdgeLocalType.StripLocalType> stripFfsXmlSet)
        {
            Guard.AgainstNull(worksheet, nameof(worksheet));
            Guard.AgainstNullOrEmpty(stripFfsXmlSet, nameof(stripFfsXmlSet));
            _stripFfsXmlSet = stripFfsXmlSet.ToArray();
            Items = new CardCollection();
            // Each group from IndexByMangledName is handed to the factory as one card, so one Card
            // may combine entries from several strip elements.
            var cardXmlGroups = stripFfsXmlSet.IndexByMangledName(c => c.Card).ToImmutableArray();
            foreach (var cardXmlGroup in cardXmlGroups)
            {
                // Groups without a recognised type are skipped here, so Create never sees a group
                // with no parsable type.
                if (CardFactory.ItemSupported(cardXmlGroup))
                {
                    Items.Add(CardFactory.Create(worksheet, cardXmlGroup));
                }
            }
        }

        public int Size
        {
            // Reading from First is safe because the constructor rejects an empty strip set.
            get => _stripFfsXmlSet.First().Size.DefaultNonEmptyValue();
            set
            {
                // Every strip element gets the new size, which keeps them agreeing with what the
                // getter reads from the first one.
                foreach (var cardStrip in _stripFfsXmlSet)
                {
                    cardStrip.Size.SetAllOrCreateSingle(value);
                }
            }
        }

        [NotNull] public CardCollection Items { get; }
    }
}
