using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// A list of wrapper objects, each over the feature-flag variants of one XML item; edits write
    /// through to the XML collections.
    /// </summary>
    internal interface IFfsXmlWrapperCollection<TItem, TXmlItem> : IList<TItem>
        where TItem : IFfsXmlWrapper<TXmlItem>
        where TXmlItem : global::Xml.Schema.Linq.XTypedElement
    {
    }
}
