/*
 * Defines the caption card as a thin Card subclass whose constructor passes its worksheet and
 * physical card group straight to the base constructor for checking and storage.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Seldavex.PowerTools.Workbook.Physical;

#nullable enable

namespace Seldavex.PowerTools.Workbook.Cards
{
    public sealed class CaptionCard : Card
    {
        internal CaptionCard([NotNull] Worksheet worksheet, [NotNull] IEnumerable<Physical.Card> ffsXmlGroup) : base(worksheet, ffsXmlGroup)
        {
        }

        internal override CardType CardType { get; }
    }
}
