/*
 * Wraps a text-bearing workbook element as a typed object. Its body text is read and written as an
 * xs:string, and its "resource-id" attribute is kept as a string attribute list. The attribute
 * list is created on first use and bound to this element. The explicit conversion and Clone
 * resolve through the shared LinqToXsdTypeManager.
 */
using System;
using System.Diagnostics;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using global::Xml.Schema.Linq;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Physical
{
    /// <summary>
    /// The type manager maps both "description" and "name" to this class, while SchemaName reports
    /// "name".
    /// </summary>
    public class LocalizedTextCT : XTypedElement, IXMetaData
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<String> _resourceIdAttributes;
        public static explicit operator LocalizedTextCT(XElement xe)
        {
            return XTypedServices.ToXTypedElement<LocalizedTextCT>(xe, LinqToXsdTypeManager.Instance);
        }

        public LocalizedTextCT()
        {
        }

        /// <summary>
        /// Returns null when there is no underlying element. Otherwise the element's text is passed
        /// through the built-in xs:string datatype's ChangeType, so the result is the element text
        /// as a .NET string.
        /// </summary>
        public string TypedValue
        {
            get
            {
                XElement element = Untyped;
                if (element == null)
                    return null;
                return (string)XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(element.Value, typeof(string));
            }
            // Writes through SetValue with the same xs:string datatype that the getter uses, so a
            // value written here reads back as the same string.
            set { SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype); }
        }

        public XFeatureFlagTypedAttributeList<String> ResourceId
        {
            // Never returns null. The first read builds an empty list bound to the unnamespaced
            // "resource-id" attribute, and later reads reuse that instance.
            get
            {
                if (_resourceIdAttributes == null)
                    _resourceIdAttributes = new XFeatureFlagTypedAttributeList<String>(this, XName.Get("resource-id", ""), XmlTypeCode.String);
                return _resourceIdAttributes;
            }
            set
            {
                // Assigning null clears the current list and drops it, so the next read builds a
                // new empty list.
                if (value == null)
                {
                    if (_resourceIdAttributes != null)
                    {
                        _resourceIdAttributes.Clear();
                        _resourceIdAttributes = null;
                    }
                    return;
                }
                // With no list yet, Initialize builds one from value bound to this element.
                // Otherwise SetList refills the existing instance, so references already handed
                // out stay current.
                if (_resourceIdAttributes == null)
                {
                    _resourceIdAttributes = XFeatureFlagTypedAttributeList<String>.Initialize(this, value, XName.Get("resource-id", ""), XmlTypeCode.String);
                    return;
                }
                XTypedServices.SetList<XFeatureFlagTypedAttribute<String>>(_resourceIdAttributes, value);
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName
        {
            get { return XName.Get("name", ""); }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get { return SchemaOrigin.Fragment; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get { return LinqToXsdTypeManager.Instance; }
        }

        public override XTypedElement Clone()
        {
            return XTypedServices.CloneXTypedElement<LocalizedTextCT>(this);
        }

        ContentModelEntity IXMetaData.GetContentModel()
        {
            return ContentModelEntity.Default;
        }
    }
}
