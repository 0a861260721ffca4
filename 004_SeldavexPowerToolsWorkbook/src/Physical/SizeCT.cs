/*
 * Wraps a size element whose "height" and "width" attributes are typed as xs:int and surfaced as
 * Int32 attribute lists. Each list is created on first read, replaced in place on assignment, and
 * cleared and dropped when set to null. Conversion from XElement and Clone both resolve through
 * the shared LinqToXsdTypeManager instance.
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
    /// The type manager maps "default-size", "max-size" and "min-size" to this class. SchemaName
    /// reports "max-size" for all three.
    /// </summary>
    public class SizeCT : XTypedElement, IXMetaData
    {
        /// <summary>
        /// Null until Height is read or given a non-null list, and set back to null when Height is
        /// assigned null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<Int32> _heightAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<Int32> _widthAttributes;
        public static explicit operator SizeCT(XElement xe)
        {
            return XTypedServices.ToXTypedElement<SizeCT>(xe, LinqToXsdTypeManager.Instance);
        }

        public SizeCT()
        {
        }

        public XFeatureFlagTypedAttributeList<Int32> Height
        {
            get
            {
                // The first read binds a new empty Int32 list to the unnamespaced "height"
                // attribute with XmlTypeCode.Int, so values are parsed and written as xs:int.
                if (_heightAttributes == null)
                    _heightAttributes = new XFeatureFlagTypedAttributeList<Int32>(this, XName.Get("height", ""), XmlTypeCode.Int);
                return _heightAttributes;
            }
            set
            {
                // Assigning null clears and drops the list, and a later read starts from a new
                // empty one.
                if (value == null)
                {
                    if (_heightAttributes != null)
                    {
                        _heightAttributes.Clear();
                        _heightAttributes = null;
                    }
                    return;
                }
                // Initialize builds the first list from value. After that, SetList refills the
                // same instance, so earlier references stay tied to this element.
                if (_heightAttributes == null)
                {
                    _heightAttributes = XFeatureFlagTypedAttributeList<Int32>.Initialize(this, value, XName.Get("height", ""), XmlTypeCode.Int);
                    return;
                }
                XTypedServices.SetList<XFeatureFlagTypedAttribute<Int32>>(_heightAttributes, value);
            }
        }

        /// <summary>
        /// Follows the same pattern as Height: created on read, cleared on null, refilled on
        /// assignment. It covers the "width" attribute, which is also typed as xs:int.
        /// </summary>
        public XFeatureFlagTypedAttributeList<Int32> Width
        {
            get
            {
                if (_widthAttributes == null)
                    _widthAttributes = new XFeatureFlagTypedAttributeList<Int32>(this, XName.Get("width", ""), XmlTypeCode.Int);
                return _widthAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_widthAttributes != null)
                    {
                        _widthAttributes.Clear();
                        _widthAttributes = null;
                    }
                    return;
                }
                if (_widthAttributes == null)
                {
                    _widthAttributes = XFeatureFlagTypedAttributeList<Int32>.Initialize(this, value, XName.Get("width", ""), XmlTypeCode.Int);
                    return;
                }
                XTypedServices.SetList<XFeatureFlagTypedAttribute<Int32>>(_widthAttributes, value);
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName
        {
            get { return XName.Get("max-size", ""); }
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
            return XTypedServices.CloneXTypedElement<SizeCT>(this);
        }

        /// <summary>
        /// Returns the default content model because the class declares only attributes and no
        /// child-element sequence.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return ContentModelEntity.Default;
        }
    }
}
