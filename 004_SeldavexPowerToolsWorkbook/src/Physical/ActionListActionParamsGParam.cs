/*
 * Wraps an XML element named "param" as a typed object whose "name" and "value" attributes are
 * each exposed as a list of string attributes. Each list is created lazily, on first read or first
 * non-null assignment, and is bound to this element. The metadata members report the schema name,
 * a fragment origin and the shared type manager, which the explicit conversion also uses.
 */
using System;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Linq;
using System.Xml.Serialization;
using global::Xml.Schema.Linq;
using System.Linq.Expressions;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using System.Collections.Immutable;

namespace Seldavex.PowerTools.Workbook.Physical
{
    public class ActionListActionParamsGParam : XTypedElement, IXMetaData
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _nameAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _valueAttributes;
        /// <summary>Converts an <see cref="XElement" /> to an <see cref="ActionListActionParamsGParam" /> instance.</summary>
        public static explicit operator ActionListActionParamsGParam(XElement xe)
        {
            // Conversion uses the same shared LinqToXsdTypeManager instance that
            // IXMetaData.TypeManager reports.
            return XTypedServices.ToXTypedElement<ActionListActionParamsGParam>(xe, LinqToXsdTypeManager.Instance);
        }
        /// <summary>Initializes a new instance of the <see cref="ActionListActionParamsGParam" /> class.</summary>
        public ActionListActionParamsGParam()
        {
        }
        /// <summary>
        /// The getter never returns null, because a missing list is created empty on first read.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Name
        {
            get
            {
                if (_nameAttributes == null)
                {
                    _nameAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), XmlTypeCode.String);
                }
                return _nameAttributes;
            }
            set
            {
                // A null value clears the existing list before the field is dropped. If no list
                // exists yet, assigning null does nothing.
                if (value == null)
                {
                    if (_nameAttributes != null)
                    {
                        _nameAttributes.Clear();
                        _nameAttributes = null;
                        return;
                    }
                }
                else
                {
                    // When there is no list yet, Initialize builds one from the given values.
                    // Otherwise the existing list object is kept and the new values are applied to
                    // it through SetList, so a list obtained earlier from the getter is still the
                    // one in use.
                    if (_nameAttributes == null)
                    {
                        _nameAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), XmlTypeCode.String);
                        return;
                    }
                    XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_nameAttributes, value);
                }
            }
        }
        /// <summary>
        /// Follows the same lazy-creation and assignment rules as Name, but for the "value"
        /// attribute.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Value
        {
            get
            {
                if (_valueAttributes == null)
                {
                    _valueAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("value", ""), XmlTypeCode.String);
                }
                return _valueAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_valueAttributes != null)
                    {
                        _valueAttributes.Clear();
                        _valueAttributes = null;
                        return;
                    }
                }
                else
                {
                    if (_valueAttributes == null)
                    {
                        _valueAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("value", ""), XmlTypeCode.String);
                        return;
                    }
                    XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_valueAttributes, value);
                }
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName { get { return XName.Get("param", ""); } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin { get { return SchemaOrigin.Fragment; } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager { get { return LinqToXsdTypeManager.Instance; } }
        /// <summary>Clones this element and its subtree including text nodes and attributes.</summary>
        public override XTypedElement Clone()
        {
            // Delegates to XTypedServices with this type as the generic argument.
            return XTypedServices.CloneXTypedElement<ActionListActionParamsGParam>(this);
        }
        /// <summary>
        /// Returns the default entity, since the two attribute lists hold all of this type's data.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return ContentModelEntity.Default;
        }
    }
}
