/*
 * URL action over ActionLocalType elements that reads and writes the URL held in each element's
 * link expressions. Reading returns the first non-empty value found, and writing puts one value on
 * every link of every element.
 */
using System.Collections.Generic;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.ActionsLocalType;
using ActionLocalType = Seldavex.PowerTools.Workbook.Physical.Workbook.ActionsLocalType.ActionLocalType;

namespace Seldavex.PowerTools.Workbook.Actions
{
    public sealed class UrlAction : ActionLocalTypeBase
    {
        public override ActionType ActionType { get; } = ActionType.Url;
        internal UrlAction(IEnumerable<ActionLocalType> ffsXmlSet, TableauFile workbook) : base(ffsXmlSet, workbook)
        {
        }

        public string Url
        {
            get
            {
                // Elements are scanned in order, and one whose Link is null is skipped. The first
                // value yielded by any link's NonEmptyAttributeValues is returned at once, and if
                // none is found the result is null.
                foreach (var actionFfsXmlSet in FfsXmlSet)
                {
                    if (actionFfsXmlSet.Link == null)
                    {
                        continue;
                    }
                    foreach (var actionFfsXmlSetLink in actionFfsXmlSet.Link)
                    {
                        foreach(var s in actionFfsXmlSetLink.Expression.NonEmptyAttributeValues())
                        {
                            return s;
                        }
                    }
                }
                return null;
            }
            set
            {
                foreach (var actionFfsXmlSet in FfsXmlSet)
                {
                    // An element with null or empty Link first gets one new link. So after a set,
                    // every element holds at least one link with the value: of two elements, one
                    // without links, both end up carrying it.
                    if (actionFfsXmlSet.Link.IsNullOrEmpty())
                    {
                        actionFfsXmlSet.Link = new ActionLocalType.LinkLocalType[] { new ActionLocalType.LinkLocalType() };
                    }
                    foreach (var actionFfsXmlSetLink in actionFfsXmlSet.Link)
                    {
                        actionFfsXmlSetLink.Expression.SetAllOrCreateSingle(value);
                    }
                }
            }
        }
    }
}
