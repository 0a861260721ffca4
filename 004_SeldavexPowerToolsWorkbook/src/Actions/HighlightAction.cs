/*
 * Highlight action over ActionLocalType elements that reports Highlight and inherits its queries
 * and copying from ActionLocalTypeBase.
 */
using System.Collections.Generic;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.ActionsLocalType;
using ActionLocalType = Seldavex.PowerTools.Workbook.Physical.Workbook.ActionsLocalType.ActionLocalType;

namespace Seldavex.PowerTools.Workbook.Actions
{
    public sealed class HighlightAction : ActionLocalTypeBase
    {
        public override ActionType ActionType { get; } = ActionType.Highlight;
        internal HighlightAction(IEnumerable<ActionLocalType> ffsXmlSet, TableauFile workbook) : base(ffsXmlSet, workbook)
        {
        }
    }
}
