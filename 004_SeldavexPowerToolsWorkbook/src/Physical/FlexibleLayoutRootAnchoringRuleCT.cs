/*
 * Gives typed access to one anchoring rule element through four attributes: anchor-point,
 * anchor-type, user-provided and value. Each attribute is held in an
 * XFeatureFlagTypedAttributeList that is bound to this element and built lazily, so reads and
 * writes after the first go through the same list. An instance comes either from the explicit cast
 * of an XElement or from the parameterless constructor. The IXMetaData members report the schema
 * name, origin, type manager and the default content model, since no child elements are declared
 * here.
 */
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using System;
using System.Xml.Linq;
using System.Xml.Schema;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical
{
    /// <summary>
    /// The only instance state is four list references, and each stays null until its property is
    /// first read or assigned.
    /// </summary>
    public class FlexibleLayoutRootAnchoringRuleCT : XTypedElement, IXMetaData
    {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _anchorPointAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _anchorTypeAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<bool> _userProvidedAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<decimal> _valueAttributes;
        
        /// <summary>
        /// Converts an XElement through XTypedServices with the shared LinqToXsdTypeManager rather
        /// than by a plain reference conversion.
        /// </summary>
        public static explicit operator FlexibleLayoutRootAnchoringRuleCT(XElement xe) {
            return XTypedServices.ToXTypedElement<FlexibleLayoutRootAnchoringRuleCT>(xe, LinqToXsdTypeManager.Instance);
        }
        
        public FlexibleLayoutRootAnchoringRuleCT() {
        }
        
        public XFeatureFlagTypedAttributeList<string> AnchorPoint {
            get {
                // Built on first read with the name anchor-point in no namespace and string
                // typing, so this getter never returns null.
                if ((this._anchorPointAttributes == null)) {
                    this._anchorPointAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("anchor-point", ""), XmlTypeCode.String);
                }
                return this._anchorPointAttributes;
            }
            // The setter handles three cases. Null clears and drops an existing list, and does
            // nothing if none was built. A value with no list yet builds one through Initialize. A
            // value with a list already present is copied in via SetList, so the field keeps the
            // same list object that earlier callers hold.
            set {
                if ((value == null)) {
                    if ((this._anchorPointAttributes != null)) {
                        // The list is cleared before the reference is dropped, so it is emptied
                        // rather than only forgotten, and the next read builds a new empty list.
                        this._anchorPointAttributes.Clear();
                        this._anchorPointAttributes = null;
                    }
                }
                else if ((this._anchorPointAttributes == null)) {
                    this._anchorPointAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("anchor-point", ""), XmlTypeCode.String);
                }
                else {
                    XTypedServices.SetList(this._anchorPointAttributes, value);
                }
            }
        }
        
        public XFeatureFlagTypedAttributeList<string> AnchorType {
            get {
                if ((this._anchorTypeAttributes == null)) {
                    this._anchorTypeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("anchor-type", ""), XmlTypeCode.String);
                }
                return this._anchorTypeAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._anchorTypeAttributes != null)) {
                        this._anchorTypeAttributes.Clear();
                        this._anchorTypeAttributes = null;
                    }
                }
                else if ((this._anchorTypeAttributes == null)) {
                    this._anchorTypeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("anchor-type", ""), XmlTypeCode.String);
                }
                else {
                    XTypedServices.SetList(this._anchorTypeAttributes, value);
                }
            }
        }
        
        public XFeatureFlagTypedAttributeList<bool> UserProvided {
            get {
                if ((this._userProvidedAttributes == null)) {
                    // Typed with XmlTypeCode.Boolean, so entries are bool values instead of
                    // strings.
                    this._userProvidedAttributes = new XFeatureFlagTypedAttributeList<bool>(this, XName.Get("user-provided", ""), XmlTypeCode.Boolean);
                }
                return this._userProvidedAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._userProvidedAttributes != null)) {
                        this._userProvidedAttributes.Clear();
                        this._userProvidedAttributes = null;
                    }
                }
                else if ((this._userProvidedAttributes == null)) {
                    this._userProvidedAttributes = XFeatureFlagTypedAttributeList<bool>.Initialize(this, value, XName.Get("user-provided", ""), XmlTypeCode.Boolean);
                }
                else {
                    XTypedServices.SetList(this._userProvidedAttributes, value);
                }
            }
        }
        
        public XFeatureFlagTypedAttributeList<decimal> Value {
            get {
                if ((this._valueAttributes == null)) {
                    // Decimal typing holds a value such as 12.5 exactly in base ten, with no
                    // binary floating-point rounding.
                    this._valueAttributes = new XFeatureFlagTypedAttributeList<decimal>(this, XName.Get("value", ""), XmlTypeCode.Decimal);
                }
                return this._valueAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._valueAttributes != null)) {
                        this._valueAttributes.Clear();
                        this._valueAttributes = null;
                    }
                }
                else if ((this._valueAttributes == null)) {
                    this._valueAttributes = XFeatureFlagTypedAttributeList<decimal>.Initialize(this, value, XName.Get("value", ""), XmlTypeCode.Decimal);
                }
                else {
                    XTypedServices.SetList(this._valueAttributes, value);
                }
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName {
            get {
                // The name reported as this type's schema name, in no namespace.
                return XName.Get("first-rule", "");
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin {
            get {
                return SchemaOrigin.Fragment;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        public override XTypedElement Clone() {
            // Copies through XTypedServices with this class as the type argument, so the result is
            // typed as XTypedElement but is a FlexibleLayoutRootAnchoringRuleCT.
            return XTypedServices.CloneXTypedElement<FlexibleLayoutRootAnchoringRuleCT>(this);
        }
        
        ContentModelEntity IXMetaData.GetContentModel() {
            // The default model is returned because this type exposes attributes only and
            // registers no child element order.
            return ContentModelEntity.Default;
        }
    }
}
