/*
 * Presents the story points stored inside a storyboard's flipboard XML as StoryPoint objects tied
 * to that storyboard. GetAllXmlCollections collects every StoryPoint list under every flipboard's
 * StoryPoints elements. GroupByFfs groups the entries by Id, and CreateItemFromFfsGroup wraps each
 * group with the owning storyboard. InitializeXmlCollection fills in missing StoryPoints elements
 * and lists, so every element has a list to read and add to.
 */
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Dashboards;
using Seldavex.PowerTools.Workbook.Physical;
using FlipboardLocalType = Seldavex.PowerTools.Workbook.Physical.DashboardZone.FlipboardLocalType;
using StoryPointsLocalType = Seldavex.PowerTools.Workbook.Physical.DashboardZone.FlipboardLocalType.StoryPointsLocalType;
using StoryPointLocalType = Seldavex.PowerTools.Workbook.Physical.DashboardZone.FlipboardLocalType.StoryPointsLocalType.StoryPointLocalType;

namespace Seldavex.PowerTools.Workbook
{
    internal sealed class StoryPointXmlWrapperCollection : FfsXmlWrapperCollection<StoryPoint, StoryPointLocalType>
    {
        private readonly IEnumerable<FlipboardLocalType> _flipboardsXml;
        private readonly Storyboard _storyboard;

        public StoryPointXmlWrapperCollection(IEnumerable<FlipboardLocalType> flipboardsXml, Storyboard storyboard)
        {
            // Both arguments are checked for null and stored before Initialize() runs, because the
            // overrides below read these fields.
            _flipboardsXml = Guard.AgainstNull(flipboardsXml, "flipboardsXml");
            _storyboard = Guard.AgainstNull(storyboard, "storyboard");

            Initialize();
        }

        protected override IEnumerable<IList<StoryPointLocalType>> GetAllXmlCollections()
        {
            return
                _flipboardsXml
                    .SelectMany(f => f.StoryPoints).Select(sps => sps.StoryPoint);
        }

        protected override void InitializeXmlCollection()
        {
            foreach (var f in _flipboardsXml)
            {
                if (f.StoryPoints.IsNullOrEmpty())
                {
                    // A flipboard without StoryPoints gets one empty element, and each element
                    // gets a non-null list. This way the SelectMany in GetAllXmlCollections finds
                    // a list for every element.
                    f.StoryPoints = new List<StoryPointsLocalType> { new StoryPointsLocalType() };
                }

                foreach (var sp in f.StoryPoints)
                {
                    if (sp.StoryPoint == null)
                    {
                        sp.StoryPoint = new List<StoryPointLocalType>();
                    }
                }
            }
        }

        protected override IEnumerable<IEnumerable<StoryPointLocalType>> GroupByFfs(IEnumerable<StoryPointLocalType> xmlItems)
        {
            // Entries that share an Id become one StoryPoint.
            return xmlItems.GroupBy(sp => sp.Id);
        }

        protected override StoryPoint CreateItemFromFfsGroup(IEnumerable<StoryPointLocalType> ffsXmlGroup)
        {
            return new StoryPoint(ffsXmlGroup, _storyboard);
        }
    }
}
