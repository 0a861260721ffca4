/*
 * Maps the workbook XML's thumbnail entries to Thumbnail items. InitializeXmlCollection makes sure
 * at least one Thumbnails container exists and that each one has a non-null list.
 * GetAllXmlCollections then returns those lists. GroupByFfs groups the XML entries by the value of
 * Name.DefaultNonEmptyValue(), and CreateItemFromFfsGroup wraps each group, along with the owning
 * workbook, in one Thumbnail.
 */
using System.Collections.Generic;
using System.Linq;
using static Seldavex.PowerTools.Workbook.Physical.Workbook;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.ThumbnailsLocalType;

namespace Seldavex.PowerTools.Workbook
{
    internal sealed class ThumbnailXmlWrapperCollection : WorkbookFfsXmlWrapperCollection<Thumbnail, ThumbnailLocalType>
    {
        public ThumbnailXmlWrapperCollection(TableauFile workbook) : base(workbook, true)
        {
        }

        protected override IEnumerable<IList<ThumbnailLocalType>> GetAllXmlCollections()
        {
            return WorkbookXml.Thumbnails.Select(ts => ts.Thumbnail);
        }

        protected override void InitializeXmlCollection()
        {
            var workbookXml = WorkbookXml;
            if (workbookXml.Thumbnails.IsNullOrEmpty())
            {
                // A null or empty Thumbnails array is replaced by a one-element array, so later
                // code always has a container to use.
                workbookXml.Thumbnails = new[] { new ThumbnailsLocalType() };
            }

            foreach (ThumbnailsLocalType th in workbookXml.Thumbnails)
            {
                // A container loaded without a thumbnail list gets an empty one, so
                // GetAllXmlCollections never returns a null list.
                if (th.Thumbnail == null)
                {
                    th.Thumbnail = new List<ThumbnailLocalType>();
                }
            }
        }

        protected override IEnumerable<IEnumerable<ThumbnailLocalType>> GroupByFfs(IEnumerable<ThumbnailLocalType> xmlItems)
        {
            return xmlItems.GroupBy(t => t.Name.DefaultNonEmptyValue());
        }

        protected override Thumbnail CreateItemFromFfsGroup(IEnumerable<ThumbnailLocalType> ffsXmlGroup)
        {
            return new(ffsXmlGroup, Workbook);
        }
    }
}
