/*
 * Wraps the workbook's dashboard XML entries that are flagged as storyboards and builds one
 * Storyboard per grouped entry set. Entries whose IsStoryboard is false are left out of this
 * collection.
 */
using System.Collections.Generic;
using DashboardLocalType = Seldavex.PowerTools.Workbook.Physical.Workbook.DashboardsLocalType.DashboardLocalType;

namespace Seldavex.PowerTools.Workbook
{
    internal sealed class StoryboardXmlWrapperCollection : DashboardLikeXmlWrapperCollection<Storyboard>
    {
        public StoryboardXmlWrapperCollection(TableauFile workbook)
            : base(workbook)
        {
        }

        protected override bool IncludeXmlItemInCollection(DashboardLocalType item)
        {
            return item.IsStoryboard;
        }

        protected override Storyboard CreateItemFromFfsGroup(IEnumerable<DashboardLocalType> ffsXmlGroup)
        {
            return new Storyboard(ffsXmlGroup, Workbook);
        }
    }
}
