/*
 * Lets an object expose its backing set of typed XML elements, read and replaced as a whole; T
 * must derive from XTypedElement.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Seldavex.PowerTools.Workbook.Physical;
using Schemas = Seldavex.PowerTools.Workbook.Physical;
using XmlSchema = System.Xml.Schema;
using Xsl = System.Xml.Xsl;

namespace Seldavex.PowerTools.Workbook
{
    internal interface IFfsXmlWrapper<T> where T : global::Xml.Schema.Linq.XTypedElement
    {
        IEnumerable<T> FfsXmlSet { get; set; }
    }
}
