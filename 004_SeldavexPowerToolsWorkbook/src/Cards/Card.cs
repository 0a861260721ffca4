/*
 * Provides the abstract base for worksheet cards. It checks and keeps the worksheet and the group
 * of physical card elements behind one card. It also offers overridable hooks for saving and style
 * formatting, both of which do nothing unless a subclass overrides them.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Physical;

#nullable enable

namespace Seldavex.PowerTools.Workbook.Cards
{
    public abstract class Card : IStyleFormatProviderGroup
    {
        internal abstract CardType CardType { get; }

        [NotNull] protected IEnumerable<Physical.Card> FfsXmlSet { get; }
        [NotNull] protected Worksheet Worksheet { get; }

        internal Card([NotNull] Worksheet worksheet, [NotNull] IEnumerable<Physical.Card> ffsXmlGroup)
        {
            // The card group is checked before the worksheet, so a call where both are bad reports
            // the group first.
            Guard.AgainstNullOrEmpty(ffsXmlGroup, nameof(ffsXmlGroup));
            // Copying to an array fixes the group at construction, so later changes to the
            // caller's sequence do not reach the card.
            FfsXmlSet = ffsXmlGroup.ToArray();
            Worksheet = Guard.AgainstNull(worksheet, nameof(worksheet));
        }

        internal virtual void Save()
        {
        }

        [return: NotNull]
        public virtual IEnumerable<StyleFormatProvider> GetStyleFormatProviders()
        {
            yield break;
        }
    }
}
