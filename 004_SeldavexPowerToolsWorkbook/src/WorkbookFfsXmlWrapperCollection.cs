/*
 * Base for wrapper collections that read and write a TableauFile's workbook XML. It keeps the
 * owning file and exposes its XFile.Workbook as WorkbookXml. It can also run Initialize right away
 * from the constructor.
 */
using System;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook
{
    internal abstract class WorkbookFfsXmlWrapperCollection<TItem, TXmlItem> :
        FfsXmlWrapperCollection<TItem, TXmlItem>
        where TItem : IFfsXmlWrapper<TXmlItem>
        where TXmlItem : XTypedElement
    {
        protected TableauFile Workbook { get; }
        protected Physical.Workbook WorkbookXml => Workbook.XFile.Workbook;

        public WorkbookFfsXmlWrapperCollection(TableauFile workbook, bool initialize = true)
        {
            // Workbook is assigned before Initialize runs, so any code that Initialize reaches
            // through Workbook or WorkbookXml finds it set.
            Workbook = workbook ?? throw new ArgumentNullException(nameof(workbook));
            if (initialize)
            {
                Initialize();
            }
        }
    }
}
