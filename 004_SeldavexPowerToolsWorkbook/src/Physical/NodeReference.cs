/*
 * Wraps a "node-reference" XML element as a typed LINQ to XSD object with "fields", "multibucket"
 * and "axis" child elements and a "duplicate-index" attribute. Each collection property creates a
 * feature-flag list on first use, bound to this element and one child or attribute name, so reads
 * and writes go through that list to the underlying XElement. Static constructors fill a per-type
 * dictionary that maps child names to wrapper classes, and build a content model, and both are
 * exposed through IXMetaData together with LinqToXsdTypeManager.Instance. Nested types model the
 * "fields" container with its "field" children and the text-only "axis" element.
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
    /// Typed view over an XElement whose schema name is "node-reference"; the four cached list
    /// fields stay null until their property is first read or assigned.
    /// </summary>
    public class NodeReference : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        
        /// <summary>
        /// Cached wrapper for the "fields" children; it is set to null again when Fields is
        /// assigned null, and the next read then builds a new one.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<FieldsLocalType> _fieldsElements;
        
        /// <summary>
        /// Cached wrapper for the "multibucket" children, kept under the same lazy rules as the
        /// fields list.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<BucketList> _multibucketElements;
        
        /// <summary>
        /// Cached wrapper for the "axis" children, kept under the same lazy rules as the fields
        /// list.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<AxisLocalType> _axisElements;
        
        /// <summary>
        /// Cached list for the "duplicate-index" attribute, with items typed as int? and created by
        /// the DuplicateIndex property.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<int>> _duplicateIndexAttributes;
        
        /// <summary>
        /// Shared by every NodeReference instance; it maps each local child element name to the
        /// class that wraps it and is filled once in the static constructor.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;
        
        /// <summary>
        /// Shared description of the allowed children; it is built once and returned unchanged by
        /// GetContentModel.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        
        /// <summary>
        /// Converts an existing XElement to this type through LinqToXsdTypeManager.Instance, for
        /// example (NodeReference)xe on an element read from a document.
        /// </summary>
        public static explicit operator NodeReference(XElement xe) {
            return XTypedServices.ToXTypedElement<NodeReference>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// The dictionary has to be allocated before BuildElementDictionary runs, because that
        /// method calls Add on it; swapping the two steps would throw inside the type initializer
        /// and leave NodeReference unusable. The content model names the same three children as the
        /// dictionary.
        /// </summary>
        static NodeReference() {
            localElementDictionary = new Dictionary<XName, System.Type>();
            BuildElementDictionary();
            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                        new UnorderedSequenceItemContentModelEntity(XName.Get("fields", ""), false), 
                        new UnorderedSequenceItemContentModelEntity(XName.Get("multibucket", ""), false), 
                        new UnorderedSequenceItemContentModelEntity(XName.Get("axis", ""), false)});
        }
        
        /// <summary>
        /// Gives each child name a position index: fields 0, multibucket 1, axis 2. This is the
        /// same order the content model lists them in, so changing one list without the other would
        /// leave the two orders out of step.
        /// </summary>
        public NodeReference() {
            this.RegisterChildElementOrder(XName.Get("fields", ""), 0);
            this.RegisterChildElementOrder(XName.Get("multibucket", ""), 1);
            this.RegisterChildElementOrder(XName.Get("axis", ""), 2);
        }
        
        /// <summary>
        /// The getter never returns null: the first read builds an empty list over this element's
        /// "fields" children, and later reads return that instance until the setter replaces or
        /// drops it. In the setter, null clears the cached list and discards it; a non-null value
        /// either initializes a new list from it or, when a list is already cached, replaces that
        /// list's contents through XTypedServices.SetList.
        /// </summary>
        public IList<FieldsLocalType> Fields {
            get {
                if ((_fieldsElements == null)) {
                    _fieldsElements = new FeatureFlag.XFeatureFlagTypedElementList<FieldsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("fields", ""));
                }
                return _fieldsElements;
            }
            set {
                if ((value == null)) {
                    if ((_fieldsElements != null)) {
                        _fieldsElements.Clear();
                        _fieldsElements = null;
                    }
                } else {
                    if ((_fieldsElements == null)) {
                        _fieldsElements = XFeatureFlagTypedElementList<FieldsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("fields", ""));
                    } else {
                        XTypedServices.SetList(_fieldsElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Same lazy-create, clear and replace rules as Fields, applied to the "multibucket"
        /// children, each wrapped as BucketList.
        /// </summary>
        public IList<BucketList> Multibucket {
            get {
                if ((_multibucketElements == null)) {
                    _multibucketElements = new FeatureFlag.XFeatureFlagTypedElementList<BucketList>(this, LinqToXsdTypeManager.Instance, XName.Get("multibucket", ""));
                }
                return _multibucketElements;
            }
            set {
                if ((value == null)) {
                    if ((_multibucketElements != null)) {
                        _multibucketElements.Clear();
                        _multibucketElements = null;
                    }
                } else {
                    if ((_multibucketElements == null)) {
                        _multibucketElements = XFeatureFlagTypedElementList<BucketList>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("multibucket", ""));
                    } else {
                        XTypedServices.SetList(_multibucketElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same rules as Fields, applied to the "axis" children, each wrapped as AxisLocalType.
        /// </summary>
        public IList<AxisLocalType> Axis {
            get {
                if ((_axisElements == null)) {
                    _axisElements = new FeatureFlag.XFeatureFlagTypedElementList<AxisLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("axis", ""));
                }
                return _axisElements;
            }
            set {
                if ((value == null)) {
                    if ((_axisElements != null)) {
                        _axisElements.Clear();
                        _axisElements = null;
                    }
                } else {
                    if ((_axisElements == null)) {
                        _axisElements = XFeatureFlagTypedElementList<AxisLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("axis", ""));
                    } else {
                        XTypedServices.SetList(_axisElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Attribute counterpart of the element lists: the "duplicate-index" attribute is read and
        /// written as xs:int and held as int? items. The setter follows the same null, initialize
        /// and replace branches as Fields.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<int>> DuplicateIndex {
            get {
                if ((_duplicateIndexAttributes == null)) {
                    _duplicateIndexAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<int>>(this, XName.Get("duplicate-index", ""), XmlTypeCode.Int);
                }
                return _duplicateIndexAttributes;
            }
            set {
                if ((value == null)) {
                    if ((_duplicateIndexAttributes != null)) {
                        _duplicateIndexAttributes.Clear();
                        _duplicateIndexAttributes = null;
                    }
                } else {
                    if ((_duplicateIndexAttributes == null)) {
                        _duplicateIndexAttributes = XFeatureFlagTypedAttributeList<Nullable<int>>.Initialize(this, value, XName.Get("duplicate-index", ""), XmlTypeCode.Int);
                    } else {
                        // The item type XFeatureFlagTypedAttribute<int?> is passed to SetList
                        // explicitly, so value is treated as a list of those attribute items.
                        XTypedServices.SetList<XFeatureFlagTypedAttribute<Nullable<int>>>(_duplicateIndexAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// These are explicit interface members, so they can be reached only through an IXMetaData
        /// reference and not directly on a NodeReference variable; they expose the static metadata
        /// built above.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        Dictionary<XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }
        
        /// <summary>
        /// Element name this class maps to; it matches the child name VisualCoordinate registers
        /// for its node-reference children.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                return XName.Get("node-reference", "");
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
        /// Delegates to XTypedServices.CloneXTypedElement, which is declared to return
        /// XTypedElement, so a caller that needs a NodeReference must cast the result.
        /// </summary>
        public override global::Xml.Schema.Linq.XTypedElement Clone() {
            return XTypedServices.CloneXTypedElement(this);
        }

        /// <summary>
        /// Runs once, from the static constructor. Dictionary.Add throws ArgumentException on a
        /// repeated key, so each child name may appear here only once.
        /// </summary>
        static void BuildElementDictionary() {
            localElementDictionary.Add(XName.Get("fields", ""), typeof(FieldsLocalType));
            localElementDictionary.Add(XName.Get("multibucket", ""), typeof(BucketList));
            localElementDictionary.Add(XName.Get("axis", ""), typeof(AxisLocalType));
        }

        /// <summary>
        /// Returns the static model built in the static constructor, so every instance shares the
        /// same object.
        /// </summary>
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            return contentModel;
        }
        
        /// <summary>
        /// Wrapper for the "fields" child: a container whose only registered child is "field". It
        /// has its own static dictionary and content model, built in the same order as in the outer
        /// class.
        /// </summary>
        public class FieldsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private FeatureFlag.XFeatureFlagTypedElementList<FieldLocalType> _fieldElements;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            public static explicit operator FieldsLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<FieldsLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Same ordering rule as the outer static constructor: allocate the dictionary, then
            /// fill it, then build the model.
            /// </summary>
            static FieldsLocalType() {
                localElementDictionary = new Dictionary<XName, System.Type>();
                BuildElementDictionary();
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("field", ""), true)});
            }
            
            /// <summary>
            /// "field" is the only registered child, at index 0.
            /// </summary>
            public FieldsLocalType() {
                this.RegisterChildElementOrder(XName.Get("field", ""), 0);
            }
            
            /// <summary>
            /// Lazy list of "field" children. Assigning null clears the list and discards it, and a
            /// non-null value initializes or replaces it, as with NodeReference.Fields.
            /// </summary>
            public IList<FieldLocalType> Field {
                get {
                    if ((_fieldElements == null)) {
                        _fieldElements = new FeatureFlag.XFeatureFlagTypedElementList<FieldLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("field", ""));
                    }
                    return _fieldElements;
                }
                set {
                    if ((value == null)) {
                        if ((_fieldElements != null)) {
                            _fieldElements.Clear();
                            _fieldElements = null;
                        }
                    } else {
                        if ((_fieldElements == null)) {
                            _fieldElements = XFeatureFlagTypedElementList<FieldLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("field", ""));
                        } else {
                            XTypedServices.SetList(_fieldElements, value);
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
                    return XName.Get("fields", "");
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
            
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return XTypedServices.CloneXTypedElement(this);
            }

            static void BuildElementDictionary() {
                // The value type here is the single item type, as in the outer dictionaries.
                localElementDictionary.Add(XName.Get("field", ""), typeof(FieldLocalType));
            }

            /// <summary>
            /// Returns the one-entry model from the static constructor, shared by every
            /// FieldsLocalType instance.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }

            /// <summary>
            /// Leaf element that holds only text: it has no child dictionary and no registered
            /// child order, and GetContentModel returns ContentModelEntity.Default.
            /// </summary>
            public class FieldLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                public static explicit operator FieldLocalType(XElement xe) {
                    return XTypedServices.ToXTypedElement<FieldLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                public FieldLocalType() {
                }
                
                /// <summary>
                /// Returns null when no underlying XElement is attached (Untyped is null).
                /// Otherwise it passes the element's text through the built-in xs:string datatype's
                /// ChangeType, so &lt;field&gt;Region&lt;/field&gt; yields "Region".
                /// </summary>
                public string TypedValue {
                    get {
                        XElement untypedElement = Untyped;
                        if ((untypedElement == null)) {
                            return default(string);
                        }
                        return ((string)(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(untypedElement.Value, typeof(string))));
                    }
                    // Writes through SetValue with the same xs:string datatype the getter uses to
                    // read, so a value that is set is returned unchanged by the next get.
                    set {
                        SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return XName.Get("field", "");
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
                /// Delegates cloning to XTypedServices, like the outer classes; the result must be
                /// cast back to FieldLocalType.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return XTypedServices.CloneXTypedElement(this);
                }

                /// <summary>
                /// Default model: no child elements are described, in line with the text-only
                /// content.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
        }
        
        /// <summary>
        /// Text-only "axis" element built like FieldLocalType: no child dictionary and no order
        /// registration, and TypedValue reads and writes the element text as xs:string.
        /// </summary>
        public class AxisLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            public static explicit operator AxisLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<AxisLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            public AxisLocalType() {
            }
            
            /// <summary>
            /// Same rule as FieldLocalType.TypedValue: null when no element is attached, otherwise
            /// the text converted through the xs:string datatype; only the type names are written
            /// fully qualified here.
            /// </summary>
            public string TypedValue {
                get {
                    XElement untypedElement = Untyped;
                    if ((untypedElement == null)) {
                        return default(string);
                    }
                    return ((string)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(untypedElement.Value, typeof(string))));
                }
                set {
                    SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype);
                }
            }
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return XName.Get("axis", "");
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
            
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return XTypedServices.CloneXTypedElement(this);
            }

            /// <summary>
            /// No child elements are described, because this type carries only its text value.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return global::Xml.Schema.Linq.ContentModelEntity.Default;
            }
        }
    }
}
