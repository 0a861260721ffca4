/*
 * Filter action over ActionLocalType elements, with all its queries and copying inherited from
 * ActionLocalTypeBase.
 */
using System.Collections.Generic;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.ActionsLocalType;
using ActionLocalType = Seldavex.PowerTools.Workbook.Physical.Workbook.ActionsLocalType.ActionLocalType;

namespace Seldavex.PowerTools.Workbook.Actions
{
    public sealed class FilterAction : ActionLocalTypeBase
    {
        /// <summary>
        /// With no initializer this returns default(ActionType), which is Filter, the enum's first
        /// member with value 0.
        /// </summary>
        public override ActionType ActionType { get; }
        internal FilterAction(IEnumerable<ActionLocalType> ffsXmlSet, TableauFile workbook) : base(ffsXmlSet, workbook)
        {
        }
    }
}
