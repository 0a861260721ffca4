/*
 * Exposes the workbook's worksheet XML as Worksheet objects. Worksheet elements can sit in several
 * worksheets containers: GetAllXmlCollections yields the list of each container, GroupByFfs
 * gathers elements sharing a name into one group, and CreateItemFromFfsGroup turns each group into
 * one Worksheet bound to the workbook.
 */
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Workbook
{
    internal sealed class  WorksheetXmlWrapperCollection : WorkbookFfsXmlWrapperCollection<Worksheet, Physical.Workbook.WorksheetsLocalType.WorksheetLocalType>
    {
        public WorksheetXmlWrapperCollection(TableauFile workbook)
            : base(workbook, false)
        {
        }

        protected override IEnumerable<IList<Physical.Workbook.WorksheetsLocalType.WorksheetLocalType>> GetAllXmlCollections()
        {
            return WorkbookXml.Worksheets.Select(ws => ws.Worksheet);
        }

        protected override void InitializeXmlCollection()
        {
            var xmlWb = WorkbookXml;

            // Creates an empty container when there is none, then gives every container a list, so
            // new worksheets always have a place to go.
            if (xmlWb.Worksheets.IsNullOrEmpty())
            {
                xmlWb.Worksheets = new[] { new Physical.Workbook.WorksheetsLocalType() };
            }

            foreach (var sheetsXml in xmlWb.Worksheets)
            {
                if (sheetsXml.Worksheet == null)
                {
                    sheetsXml.Worksheet = new List<Physical.Workbook.WorksheetsLocalType.WorksheetLocalType>();
                }
            }
        }

        protected override Worksheet CreateItemFromFfsGroup(IEnumerable<Physical.Workbook.WorksheetsLocalType.WorksheetLocalType> ffsXmlGroup)
        {    
            return new Worksheet(ffsXmlGroup, Workbook);
        }

        protected override IEnumerable<IEnumerable<Physical.Workbook.WorksheetsLocalType.WorksheetLocalType>> GroupByFfs(IEnumerable<Physical.Workbook.WorksheetsLocalType.WorksheetLocalType> xmlItems)
        {
            // Keyed on the value DefaultNonEmptyValue gives for Name; two elements named Sales in
            // different containers become one Worksheet.
            return xmlItems.GroupBy(ws => ws.Name.DefaultNonEmptyValue());
        }
    }
}
