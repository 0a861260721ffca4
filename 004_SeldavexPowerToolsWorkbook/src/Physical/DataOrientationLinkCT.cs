/*
 * Wraps one workbook element as a typed object that exposes its "text" and "url" string
 * attributes. Each attribute list is built on first use and tied to this element under its
 * attribute name. The explicit conversion and Clone both go through XTypedServices with the shared
 * LinqToXsdTypeManager instance, so the element is read against the same type tables as the rest
 * of the workbook model.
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
    /// The type manager maps both "additional-resource" and "video-link" to this class, but
    /// SchemaName reports only "video-link", whichever name the element was read under.
    /// </summary>
    public class DataOrientationLinkCT : XTypedElement, IXMetaData
    {
        /// <summary>
        /// Null until Text is first read or given a non-null list, and set back to null when Text
        /// is assigned null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<String> _textAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<String> _urlAttributes;
        /// <summary>
        /// Passing the shared manager tells the conversion which schema names belong to which
        /// generated classes.
        /// </summary>
        public static explicit operator DataOrientationLinkCT(XElement xe)
        {
            return XTypedServices.ToXTypedElement<DataOrientationLinkCT>(xe, LinqToXsdTypeManager.Instance);
        }

        public DataOrientationLinkCT()
        {
        }

        public XFeatureFlagTypedAttributeList<String> Text
        {
            // Never returns null. The first read builds an empty list bound to this element and
            // the unnamespaced "text" attribute, and later reads return that same instance.
            get
            {
                if (_textAttributes == null)
                    _textAttributes = new XFeatureFlagTypedAttributeList<String>(this, XName.Get("text", ""), XmlTypeCode.String);
                return _textAttributes;
            }
            set
            {
                // Assigning null clears the current list and drops it, so the next read starts
                // over with a fresh empty list.
                if (value == null)
                {
                    if (_textAttributes != null)
                    {
                        _textAttributes.Clear();
                        _textAttributes = null;
                    }
                    return;
                }
                // With no list yet, Initialize builds one from value that is already bound to this
                // element. Otherwise the existing instance is kept and refilled through SetList,
                // so callers holding the old reference still see the current values.
                if (_textAttributes == null)
                {
                    _textAttributes = XFeatureFlagTypedAttributeList<String>.Initialize(this, value, XName.Get("text", ""), XmlTypeCode.String);
                    return;
                }
                XTypedServices.SetList<XFeatureFlagTypedAttribute<String>>(_textAttributes, value);
            }
        }

        /// <summary>
        /// Follows the same pattern as Text: created on read, cleared and dropped on null, and
        /// refilled in place on assignment. It covers the "url" attribute.
        /// </summary>
        public XFeatureFlagTypedAttributeList<String> Url
        {
            get
            {
                if (_urlAttributes == null)
                    _urlAttributes = new XFeatureFlagTypedAttributeList<String>(this, XName.Get("url", ""), XmlTypeCode.String);
                return _urlAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_urlAttributes != null)
                    {
                        _urlAttributes.Clear();
                        _urlAttributes = null;
                    }
                    return;
                }
                if (_urlAttributes == null)
                {
                    _urlAttributes = XFeatureFlagTypedAttributeList<String>.Initialize(this, value, XName.Get("url", ""), XmlTypeCode.String);
                    return;
                }
                XTypedServices.SetList<XFeatureFlagTypedAttribute<String>>(_urlAttributes, value);
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName
        {
            get { return XName.Get("video-link", ""); }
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
            return XTypedServices.CloneXTypedElement<DataOrientationLinkCT>(this);
        }

        /// <summary>
        /// Returns the default content model because the class declares attributes only and no
        /// sequence of child elements.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return ContentModelEntity.Default;
        }
    }
}
