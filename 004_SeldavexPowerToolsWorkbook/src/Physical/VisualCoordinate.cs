/*
 * Wraps an XML element named "x-coord" as a typed LINQ to XSD object whose only child elements are
 * "node-reference" entries, each exposed as a NodeReference, and which has "axis-value" and
 * "cell-offset" string attributes. The child list and both attribute lists are created on first
 * access and bound to this element by name, so edits go through them to the underlying XElement.
 * The static constructor fills the child-name-to-class dictionary and a one-entry content model,
 * which IXMetaData exposes along with LinqToXsdTypeManager.Instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using System.Xml.Schema;
using global::Xml.Schema.Linq;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Physical
{
    /// <summary>
    /// SchemaName reports "x-coord", so that name, and not the class name, is the element name this
    /// type is described by.
    /// </summary>
    public class VisualCoordinate : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        
        /// <summary>
        /// Cached list of node-reference children; it is null until the NodeReference property is
        /// first read or set, and null again after that property is assigned null.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<NodeReference> _nodeReferenceElements;
        
        /// <summary>
        /// Cached list for the "axis-value" attribute, created by AxisValue and reset to null when
        /// that property is assigned null.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _axisValueAttributes;
        
        /// <summary>
        /// Cached list for the "cell-offset" attribute, with the same lifecycle as the axis-value
        /// list.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _cellOffsetAttributes;
        
        /// <summary>
        /// Shared by all instances; it maps the single child name "node-reference" to its wrapper
        /// class and is filled once in the static constructor.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        
        public static explicit operator VisualCoordinate(XElement xe) {
            return XTypedServices.ToXTypedElement<VisualCoordinate>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// The dictionary must exist before BuildElementDictionary calls Add on it; if that order
        /// were reversed, the type initializer would fail and every later use of VisualCoordinate
        /// would throw.
        /// </summary>
        static VisualCoordinate() {
            localElementDictionary = new Dictionary<XName, System.Type>();
            BuildElementDictionary();
            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                        new UnorderedSequenceItemContentModelEntity(XName.Get("node-reference", ""), false)});
        }
        
        /// <summary>
        /// "node-reference" is the only registered child, at index 0, matching the single content
        /// model entry.
        /// </summary>
        public VisualCoordinate() {
            this.RegisterChildElementOrder(XName.Get("node-reference", ""), 0);
        }
        
        /// <summary>
        /// The getter never returns null and returns the same list until the setter replaces or
        /// drops it. The setter's null, initialize and replace branches match those of
        /// NodeReference.Fields.
        /// </summary>
        public IList<NodeReference> NodeReference {
            get {
                if ((_nodeReferenceElements == null)) {
                    _nodeReferenceElements = new FeatureFlag.XFeatureFlagTypedElementList<NodeReference>(this, LinqToXsdTypeManager.Instance, XName.Get("node-reference", ""));
                }
                return _nodeReferenceElements;
            }
            set {
                if ((value == null)) {
                    if ((_nodeReferenceElements != null)) {
                        _nodeReferenceElements.Clear();
                        _nodeReferenceElements = null;
                    }
                } else {
                    if ((_nodeReferenceElements == null)) {
                        _nodeReferenceElements = XFeatureFlagTypedElementList<NodeReference>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("node-reference", ""));
                    } else {
                        XTypedServices.SetList(_nodeReferenceElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// The "axis-value" attribute, handled as xs:string items. Assigning null clears the cached
        /// list and discards it, so the next read starts a new empty one.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> AxisValue {
            get {
                if ((_axisValueAttributes == null)) {
                    _axisValueAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("axis-value", ""), XmlTypeCode.String);
                }
                return _axisValueAttributes;
            }
            set {
                if ((value == null)) {
                    if ((_axisValueAttributes != null)) {
                        _axisValueAttributes.Clear();
                        _axisValueAttributes = null;
                    }
                } else {
                    if ((_axisValueAttributes == null)) {
                        _axisValueAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("axis-value", ""), XmlTypeCode.String);
                    } else {
                        XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_axisValueAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same handling as AxisValue for the "cell-offset" attribute; values stay strings, so no
        /// numeric parsing happens in this class.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> CellOffset {
            get {
                if ((_cellOffsetAttributes == null)) {
                    _cellOffsetAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("cell-offset", ""), XmlTypeCode.String);
                }
                return _cellOffsetAttributes;
            }
            set {
                if ((value == null)) {
                    if ((_cellOffsetAttributes != null)) {
                        _cellOffsetAttributes.Clear();
                        _cellOffsetAttributes = null;
                    }
                } else {
                    if ((_cellOffsetAttributes == null)) {
                        _cellOffsetAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("cell-offset", ""), XmlTypeCode.String);
                    } else {
                        XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_cellOffsetAttributes, value);
                    }
                }
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        Dictionary<XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                return XName.Get("x-coord", "");
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
            get {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Delegates to XTypedServices.CloneXTypedElement; the result is typed as XTypedElement and
        /// must be cast back to VisualCoordinate.
        /// </summary>
        public override global::Xml.Schema.Linq.XTypedElement Clone() {
            return XTypedServices.CloneXTypedElement(this);
        }

        /// <summary>
        /// Runs once, from the static constructor; a second Add of the same name would throw
        /// ArgumentException.
        /// </summary>
        static void BuildElementDictionary() {
            // The value type is the element class each "node-reference" child is converted to.
            localElementDictionary.Add(XName.Get("node-reference", ""), typeof(NodeReference));
        }

        /// <summary>
        /// Returns the one-entry model built in the static constructor, the same object for every
        /// instance.
        /// </summary>
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            return contentModel;
        }
    }
}
