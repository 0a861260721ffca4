/*
 * Maps the workbook XML's window entries to Window items. InitializeXmlCollection makes sure a
 * Windows container exists and that every container has a non-null Window list.
 * GetAllXmlCollections returns those lists. GroupByFfs groups entries by the value of
 * Name.DefaultNonEmptyValue(), and CreateItemFromFfsGroup turns each group into one Window tied to
 * the workbook.
 */
using System.Collections.Generic;
using System.Linq;
using static Seldavex.PowerTools.Workbook.Physical.Workbook;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType;

namespace Seldavex.PowerTools.Workbook
{
    internal sealed class WindowXmlWrapperCollection : WorkbookFfsXmlWrapperCollection<Window, WindowLocalType>
    {
        public WindowXmlWrapperCollection(TableauFile workbook) : base(workbook, true)
        {
        }

        protected override IEnumerable<IList<WindowLocalType>> GetAllXmlCollections()
        {
            return WorkbookXml.Windows.Select(ws => ws.Window);
        }

        protected override void InitializeXmlCollection()
        {
            var workbookXml = WorkbookXml;
            if (workbookXml.Windows.IsNullOrEmpty())
            {
                // When the Windows array is null or has no elements, it is replaced by a single
                // new container.
                workbookXml.Windows = new[] { new WindowsLocalType() };
            }

            foreach (WindowsLocalType sliceColl in workbookXml.Windows)
            {
                // A missing list becomes an empty one, so the Select in GetAllXmlCollections never
                // returns a null list.
                if (sliceColl.Window == null)
                {
                    sliceColl.Window = new List<WindowLocalType>();
                }
            }
        }

        protected override IEnumerable<IEnumerable<WindowLocalType>> GroupByFfs(IEnumerable<WindowLocalType> xmlItems)
        {
            return xmlItems.GroupBy(w => w.Name.DefaultNonEmptyValue());
        }

        protected override Window CreateItemFromFfsGroup(IEnumerable<WindowLocalType> ffsXmlGroup)
        {
            return new Window(ffsXmlGroup, Workbook);
        }
    }
}
