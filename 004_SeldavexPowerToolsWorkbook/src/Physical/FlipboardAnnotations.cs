/*
 * Maps an XML fragment of annotations onto typed C# objects through the Xml.Schema.Linq (LINQ to
 * XSD) runtime. FlipboardAnnotations wraps an "annotations" element and exposes its "annotation"
 * children as AnnotationLocalType objects. Each of those exposes six kinds of child element and
 * nine attributes, and two nested types, BodyLocalType and TextLocalType, carry only x and y
 * attributes. Every collection is created on its first read and bound to its owning element and an
 * unqualified XName. Each type with children keeps static metadata, a name-to-type dictionary and
 * a content model, built once in its static constructor and handed to the runtime through its
 * IXMetaData members.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    using System;
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using System.Xml.Linq;
    using global::Xml.Schema.Linq;
    using System.Runtime.CompilerServices;
    using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
    
    
    /// <summary>
    /// Typed wrapper for the "annotations" element, as SchemaName reports. It implements IXMetaData
    /// so the runtime can ask it for its schema name, its child-element types and its content
    /// model. All of that metadata is static and shared by every instance.
    /// </summary>
    public class FlipboardAnnotations : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        
        /// <summary>
        /// Cache for the Annotation list. It stays null until the getter first runs or the setter
        /// is given a non-null list, and it returns to null when the setter is given null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<AnnotationLocalType> _annotationElements;
        
        /// <summary>
        /// Shared by all instances; maps each known child element name to the .NET type used to
        /// wrap it. BuildElementDictionary fills it once, from the static constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;
        
        /// <summary>
        /// Describes the allowed children for the runtime: an unordered sequence holding the single
        /// item "annotation". It is built once in the static constructor, and GetContentModel
        /// returns it unchanged.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        
        /// <summary>
        /// Lets callers write (FlipboardAnnotations)someElement to view an existing XElement
        /// through this typed API. It passes the shared LinqToXsdTypeManager instance, so the
        /// conversion uses the same type manager as every other member here.
        /// </summary>
        public static explicit operator FlipboardAnnotations(XElement xe) {
            return XTypedServices.ToXTypedElement<FlipboardAnnotations>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Runs once, before the first instance is created or any static member is used.
        /// </summary>
        static FlipboardAnnotations() {
            // The dictionary must exist before BuildElementDictionary runs, because that method
            // only calls Add on it. Swapping these two lines would throw a NullReferenceException,
            // which would surface as a TypeInitializationException on first use of the class.
            localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
            BuildElementDictionary();
            // The single item names "annotation" with its flag set to true; the six items of
            // AnnotationLocalType are all passed false. This name has to match the key in
            // localElementDictionary and the name used by the Annotation property, or the three
            // would describe different children.
            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                        new UnorderedSequenceItemContentModelEntity(XName.Get("annotation", ""), true)});
        }
        
        /// <summary>
        /// Each new instance registers "annotation" at position 0 in its child element order. It is
        /// the only child name, so there is nothing else to order it against.
        /// </summary>
        public FlipboardAnnotations() {
            this.RegisterChildElementOrder(XName.Get("annotation", ""), 0);
        }
        
        /// <summary>
        /// Exposes the "annotation" children as a list of AnnotationLocalType bound to this
        /// element. Reading it never returns null.
        /// </summary>
        public System.Collections.Generic.IList<AnnotationLocalType> Annotation {
            get {
                // The first read builds an empty list wrapper tied to this element, the shared
                // type manager and the unqualified name "annotation". Later reads return that same
                // object.
                if ((this._annotationElements == null)) {
                    this._annotationElements = new XFeatureFlagTypedElementList<AnnotationLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("annotation", ""));
                }
                // The same object is returned on every read until the setter is given null.
                return this._annotationElements;
            }
            set {
                // Assigning null tears the list down. Clear is called on the existing wrapper
                // first, so its items are removed rather than just forgotten, and then the field
                // is dropped so the next read starts over with a fresh wrapper. If the list was
                // never read or assigned, null does nothing.
                if ((value == null)) {
                    if ((this._annotationElements != null)) {
                        this._annotationElements.Clear();
                        this._annotationElements = null;
                    }
                }
                else {
                    // With no wrapper yet, Initialize builds one from the given items in one step.
                    // Otherwise SetList fills the existing wrapper, and the field keeps pointing
                    // at the same object.
                    if ((this._annotationElements == null)) {
                        this._annotationElements = XFeatureFlagTypedElementList<AnnotationLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("annotation", ""));
                    }
                    else {
                        // Example: after a = x.Annotation; x.Annotation = other; the field still
                        // holds a, so a and x.Annotation are the same object. By contrast,
                        // x.Annotation = null followed by a read yields a new object that is not
                        // a.
                        XTypedServices.SetList(this._annotationElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Runtime-facing view of the static name-to-type map. The explicit interface
        /// implementation keeps it off the class's public surface.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        System.Collections.Generic.Dictionary<XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }
        
        /// <summary>
        /// Reports the element name this type stands for, "annotations", with an empty namespace.
        /// It therefore names only an unqualified element.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                return XName.Get("annotations", "");
            }
        }
        
        /// <summary>
        /// All four types in this file report SchemaOrigin.Fragment.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
            get {
                return SchemaOrigin.Fragment;
            }
        }
        
        /// <summary>
        /// Always returns the same shared type manager that the getters, the setters and the cast
        /// use.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Returns a new FlipboardAnnotations built by CloneXTypedElement. The declared return type
        /// is the base XTypedElement, so callers cast it back before using Annotation.
        /// </summary>
        public override global::Xml.Schema.Linq.XTypedElement Clone() {
            return XTypedServices.CloneXTypedElement<FlipboardAnnotations>(this);
        }
        
        /// <summary>
        /// Adds one entry per child element name. Dictionary.Add throws on a duplicate key, so
        /// registering the same name twice here would make the static constructor fail.
        /// </summary>
        private static void BuildElementDictionary() {
            localElementDictionary.Add(XName.Get("annotation", ""), typeof(AnnotationLocalType));
        }
        
        /// <summary>
        /// Returns the model built in the static constructor; every instance returns the same
        /// object.
        /// </summary>
        ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            return contentModel;
        }
        
        /// <summary>
        /// Typed wrapper for one "annotation" element. It holds six child-element lists (body,
        /// bottom-right, formatted-text, point, text, top-left) and nine attribute lists. All of
        /// them use the same read-creates, null-clears, otherwise-replace pattern as
        /// FlipboardAnnotations.Annotation.
        /// </summary>
        public class AnnotationLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            /// Each list field below is null until its property is first read or given a non-null
            /// value, and goes back to null when the property is set to null.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<BodyLocalType> _bodyElements;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<AnnotationVisualCoordinate> _bottomRightElements;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<FormattedText> _formattedTextElements;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<AnnotationVisualCoordinate> _pointElements;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<TextLocalType> _textElements;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<AnnotationVisualCoordinate> _topLeftElements;
            
            /// <summary>
            /// The fields from here on are attribute lists rather than element lists. Each type
            /// argument (string, nullable Int32 or nullable Decimal) is paired with a matching
            /// XmlTypeCode in its property.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<string> _classAttributes;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<string> _deltaTypeAttributes;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<System.Int32?> _idAttributes;
            
            /// <summary>
            /// mark-position uses a dedicated nullable Boolean list type instead of
            /// XFeatureFlagTypedAttributeList.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagNullableBooleanAttributeList _markPositionAttributes;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<System.Int32?> _pullbackAttributes;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<System.Decimal?> _textPinXAttributes;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<System.Decimal?> _textPinYAttributes;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<System.Int32?> _textWidthAttributes;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<System.Int32?> _textWidthDeltaAttributes;
            
            /// <summary>
            /// Separate from FlipboardAnnotations.localElementDictionary despite the same name. A
            /// nested class has its own static fields, so this map holds only the six children of
            /// "annotation".
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;
            
            /// <summary>
            /// Content model listing the six child names in one unordered sequence, each passed
            /// false as its flag.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Same conversion as the outer cast, but it produces an AnnotationLocalType, which
            /// helps when walking raw XElement children.
            /// </summary>
            public static explicit operator AnnotationLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<AnnotationLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Keeps the same order as the outer static constructor: create the dictionary, fill
            /// it, then build the content model.
            /// </summary>
            static AnnotationLocalType() {
                localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
                BuildElementDictionary();
                // The six names are in alphabetical order and match both the keys in
                // BuildElementDictionary and the names used by the six list properties. A name
                // added in one place but not the others would leave the runtime and the properties
                // out of step.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("body", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("bottom-right", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("formatted-text", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("point", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("text", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("top-left", ""), false)});
            }
            
            /// <summary>
            /// Registers no child element order, unlike the FlipboardAnnotations constructor, even
            /// though this type has six child names.
            /// </summary>
            public AnnotationLocalType() {
            }
            
            /// <summary>
            /// "body" children, wrapped as BodyLocalType. The getter and setter follow the pattern
            /// described for FlipboardAnnotations.Annotation.
            /// </summary>
            public System.Collections.Generic.IList<BodyLocalType> Body {
                get {
                    if ((this._bodyElements == null)) {
                        this._bodyElements = new XFeatureFlagTypedElementList<BodyLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("body", ""));
                    }
                    return this._bodyElements;
                }
                // Setting null clears and drops the wrapper. A non-null value either builds the
                // wrapper through Initialize or is placed into the existing one through SetList.
                set {
                    if ((value == null)) {
                        if ((this._bodyElements != null)) {
                            this._bodyElements.Clear();
                            this._bodyElements = null;
                        }
                    }
                    else {
                        if ((this._bodyElements == null)) {
                            this._bodyElements = XFeatureFlagTypedElementList<BodyLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("body", ""));
                        }
                        else {
                            XTypedServices.SetList(this._bodyElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// "bottom-right" children. BottomRight, Point and TopLeft all hold
            /// AnnotationVisualCoordinate items and differ only in the element name each list is
            /// bound to, so an item's role comes from which list holds it, not from its type.
            /// </summary>
            public System.Collections.Generic.IList<AnnotationVisualCoordinate> BottomRight {
                get {
                    if ((this._bottomRightElements == null)) {
                        this._bottomRightElements = new XFeatureFlagTypedElementList<AnnotationVisualCoordinate>(this, LinqToXsdTypeManager.Instance, XName.Get("bottom-right", ""));
                    }
                    return this._bottomRightElements;
                }
                set {
                    if ((value == null)) {
                        if ((this._bottomRightElements != null)) {
                            this._bottomRightElements.Clear();
                            this._bottomRightElements = null;
                        }
                    }
                    else {
                        if ((this._bottomRightElements == null)) {
                            this._bottomRightElements = XFeatureFlagTypedElementList<AnnotationVisualCoordinate>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("bottom-right", ""));
                        }
                        else {
                            XTypedServices.SetList(this._bottomRightElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// "formatted-text" children of type FormattedText. The property shares its name with
            /// its item type, which C# permits here.
            /// </summary>
            public System.Collections.Generic.IList<FormattedText> FormattedText {
                get {
                    if ((this._formattedTextElements == null)) {
                        this._formattedTextElements = new XFeatureFlagTypedElementList<FormattedText>(this, LinqToXsdTypeManager.Instance, XName.Get("formatted-text", ""));
                    }
                    return this._formattedTextElements;
                }
                set {
                    if ((value == null)) {
                        if ((this._formattedTextElements != null)) {
                            this._formattedTextElements.Clear();
                            this._formattedTextElements = null;
                        }
                    }
                    else {
                        if ((this._formattedTextElements == null)) {
                            this._formattedTextElements = XFeatureFlagTypedElementList<FormattedText>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("formatted-text", ""));
                        }
                        else {
                            XTypedServices.SetList(this._formattedTextElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// "point" children; see BottomRight for how the three coordinate lists relate.
            /// </summary>
            public System.Collections.Generic.IList<AnnotationVisualCoordinate> Point {
                get {
                    if ((this._pointElements == null)) {
                        this._pointElements = new XFeatureFlagTypedElementList<AnnotationVisualCoordinate>(this, LinqToXsdTypeManager.Instance, XName.Get("point", ""));
                    }
                    return this._pointElements;
                }
                set {
                    if ((value == null)) {
                        if ((this._pointElements != null)) {
                            this._pointElements.Clear();
                            this._pointElements = null;
                        }
                    }
                    else {
                        if ((this._pointElements == null)) {
                            this._pointElements = XFeatureFlagTypedElementList<AnnotationVisualCoordinate>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("point", ""));
                        }
                        else {
                            XTypedServices.SetList(this._pointElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// "text" children, wrapped as the nested TextLocalType. Its x and y are decimals, not
            /// the integers used by BodyLocalType.
            /// </summary>
            public System.Collections.Generic.IList<TextLocalType> Text {
                get {
                    if ((this._textElements == null)) {
                        this._textElements = new XFeatureFlagTypedElementList<TextLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("text", ""));
                    }
                    return this._textElements;
                }
                set {
                    if ((value == null)) {
                        if ((this._textElements != null)) {
                            this._textElements.Clear();
                            this._textElements = null;
                        }
                    }
                    else {
                        if ((this._textElements == null)) {
                            this._textElements = XFeatureFlagTypedElementList<TextLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("text", ""));
                        }
                        else {
                            XTypedServices.SetList(this._textElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// "top-left" children. Like BottomRight, it uses the shared coordinate type and
            /// differs only in element name.
            /// </summary>
            public System.Collections.Generic.IList<AnnotationVisualCoordinate> TopLeft {
                get {
                    if ((this._topLeftElements == null)) {
                        this._topLeftElements = new XFeatureFlagTypedElementList<AnnotationVisualCoordinate>(this, LinqToXsdTypeManager.Instance, XName.Get("top-left", ""));
                    }
                    return this._topLeftElements;
                }
                set {
                    if ((value == null)) {
                        if ((this._topLeftElements != null)) {
                            this._topLeftElements.Clear();
                            this._topLeftElements = null;
                        }
                    }
                    else {
                        if ((this._topLeftElements == null)) {
                            this._topLeftElements = XFeatureFlagTypedElementList<AnnotationVisualCoordinate>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("top-left", ""));
                        }
                        else {
                            XTypedServices.SetList(this._topLeftElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// "class" attribute as a string list. string is a reference type, so the type argument
            /// has no nullable marker, unlike the numeric attributes.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> Class {
                get {
                    if ((this._classAttributes == null)) {
                        // Attribute lists are built from the element, the name and a type code,
                        // with no type manager, unlike the element lists above.
                        this._classAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("class", ""), XmlTypeCode.String);
                    }
                    return this._classAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._classAttributes != null)) {
                            this._classAttributes.Clear();
                            this._classAttributes = null;
                        }
                    }
                    else {
                        if ((this._classAttributes == null)) {
                            this._classAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("class", ""), XmlTypeCode.String);
                        }
                        else {
                            XTypedServices.SetList(this._classAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// "delta-type" attribute, also string-typed with XmlTypeCode.String.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> DeltaType {
                get {
                    if ((this._deltaTypeAttributes == null)) {
                        this._deltaTypeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("delta-type", ""), XmlTypeCode.String);
                    }
                    return this._deltaTypeAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._deltaTypeAttributes != null)) {
                            this._deltaTypeAttributes.Clear();
                            this._deltaTypeAttributes = null;
                        }
                    }
                    else {
                        if ((this._deltaTypeAttributes == null)) {
                            this._deltaTypeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("delta-type", ""), XmlTypeCode.String);
                        }
                        else {
                            XTypedServices.SetList(this._deltaTypeAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// "id" attribute read and written as nullable Int32 under XmlTypeCode.Int. Pullback,
            /// TextWidth and TextWidthDelta use the same pairing.
            /// </summary>
            public XFeatureFlagTypedAttributeList<System.Int32?> Id {
                get {
                    if ((this._idAttributes == null)) {
                        this._idAttributes = new XFeatureFlagTypedAttributeList<System.Int32?>(this, XName.Get("id", ""), XmlTypeCode.Int);
                    }
                    return this._idAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._idAttributes != null)) {
                            this._idAttributes.Clear();
                            this._idAttributes = null;
                        }
                    }
                    else {
                        if ((this._idAttributes == null)) {
                            this._idAttributes = XFeatureFlagTypedAttributeList<System.Int32?>.Initialize(this, value, XName.Get("id", ""), XmlTypeCode.Int);
                        }
                        else {
                            XTypedServices.SetList(this._idAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// "mark-position" attribute. Besides XmlTypeCode.Boolean, both construction paths pass
            /// the two literals "1" and "0", which the plain typed lists do not take. Keep those
            /// arguments identical in the getter and the setter, or a list built by Initialize
            /// would differ from one built on first read.
            /// </summary>
            public XFeatureFlagNullableBooleanAttributeList MarkPosition {
                get {
                    if ((this._markPositionAttributes == null)) {
                        // Getter path; the Initialize call in the setter repeats the same name,
                        // type code and literals.
                        this._markPositionAttributes = new XFeatureFlagNullableBooleanAttributeList(this, XName.Get("mark-position", ""), XmlTypeCode.Boolean, "1", "0");
                    }
                    return this._markPositionAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._markPositionAttributes != null)) {
                            this._markPositionAttributes.Clear();
                            this._markPositionAttributes = null;
                        }
                    }
                    else {
                        if ((this._markPositionAttributes == null)) {
                            this._markPositionAttributes = XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, XName.Get("mark-position", ""), XmlTypeCode.Boolean, "1", "0");
                        }
                        else {
                            XTypedServices.SetList(this._markPositionAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// "pullback" attribute as nullable Int32.
            /// </summary>
            public XFeatureFlagTypedAttributeList<System.Int32?> Pullback {
                get {
                    if ((this._pullbackAttributes == null)) {
                        this._pullbackAttributes = new XFeatureFlagTypedAttributeList<System.Int32?>(this, XName.Get("pullback", ""), XmlTypeCode.Int);
                    }
                    return this._pullbackAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._pullbackAttributes != null)) {
                            this._pullbackAttributes.Clear();
                            this._pullbackAttributes = null;
                        }
                    }
                    else {
                        if ((this._pullbackAttributes == null)) {
                            this._pullbackAttributes = XFeatureFlagTypedAttributeList<System.Int32?>.Initialize(this, value, XName.Get("pullback", ""), XmlTypeCode.Int);
                        }
                        else {
                            XTypedServices.SetList(this._pullbackAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// "text-pinx" is typed as nullable Decimal with XmlTypeCode.Decimal, as is "text-piny"
            /// next, so these two can carry fractional values that the Int32 attributes cannot.
            /// </summary>
            public XFeatureFlagTypedAttributeList<System.Decimal?> TextPinX {
                get {
                    if ((this._textPinXAttributes == null)) {
                        this._textPinXAttributes = new XFeatureFlagTypedAttributeList<System.Decimal?>(this, XName.Get("text-pinx", ""), XmlTypeCode.Decimal);
                    }
                    return this._textPinXAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._textPinXAttributes != null)) {
                            this._textPinXAttributes.Clear();
                            this._textPinXAttributes = null;
                        }
                    }
                    else {
                        if ((this._textPinXAttributes == null)) {
                            this._textPinXAttributes = XFeatureFlagTypedAttributeList<System.Decimal?>.Initialize(this, value, XName.Get("text-pinx", ""), XmlTypeCode.Decimal);
                        }
                        else {
                            XTypedServices.SetList(this._textPinXAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// "text-piny"; mirrors TextPinX, with only the attribute name changed.
            /// </summary>
            public XFeatureFlagTypedAttributeList<System.Decimal?> TextPinY {
                get {
                    if ((this._textPinYAttributes == null)) {
                        this._textPinYAttributes = new XFeatureFlagTypedAttributeList<System.Decimal?>(this, XName.Get("text-piny", ""), XmlTypeCode.Decimal);
                    }
                    return this._textPinYAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._textPinYAttributes != null)) {
                            this._textPinYAttributes.Clear();
                            this._textPinYAttributes = null;
                        }
                    }
                    else {
                        if ((this._textPinYAttributes == null)) {
                            this._textPinYAttributes = XFeatureFlagTypedAttributeList<System.Decimal?>.Initialize(this, value, XName.Get("text-piny", ""), XmlTypeCode.Decimal);
                        }
                        else {
                            XTypedServices.SetList(this._textPinYAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// "text-width" as nullable Int32.
            /// </summary>
            public XFeatureFlagTypedAttributeList<System.Int32?> TextWidth {
                get {
                    if ((this._textWidthAttributes == null)) {
                        this._textWidthAttributes = new XFeatureFlagTypedAttributeList<System.Int32?>(this, XName.Get("text-width", ""), XmlTypeCode.Int);
                    }
                    return this._textWidthAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._textWidthAttributes != null)) {
                            this._textWidthAttributes.Clear();
                            this._textWidthAttributes = null;
                        }
                    }
                    else {
                        if ((this._textWidthAttributes == null)) {
                            this._textWidthAttributes = XFeatureFlagTypedAttributeList<System.Int32?>.Initialize(this, value, XName.Get("text-width", ""), XmlTypeCode.Int);
                        }
                        else {
                            XTypedServices.SetList(this._textWidthAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// "text-width-delta" as nullable Int32. The XML name is hyphenated while the property
            /// is PascalCase, so a text search for one will not find the other.
            /// </summary>
            public XFeatureFlagTypedAttributeList<System.Int32?> TextWidthDelta {
                get {
                    if ((this._textWidthDeltaAttributes == null)) {
                        this._textWidthDeltaAttributes = new XFeatureFlagTypedAttributeList<System.Int32?>(this, XName.Get("text-width-delta", ""), XmlTypeCode.Int);
                    }
                    return this._textWidthDeltaAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._textWidthDeltaAttributes != null)) {
                            this._textWidthDeltaAttributes.Clear();
                            this._textWidthDeltaAttributes = null;
                        }
                    }
                    else {
                        if ((this._textWidthDeltaAttributes == null)) {
                            this._textWidthDeltaAttributes = XFeatureFlagTypedAttributeList<System.Int32?>.Initialize(this, value, XName.Get("text-width-delta", ""), XmlTypeCode.Int);
                        }
                        else {
                            XTypedServices.SetList(this._textWidthDeltaAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Returns this nested type's own static map, not the outer class's.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            /// <summary>
            /// "annotation", the same child name FlipboardAnnotations uses for its list and maps to
            /// this type.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return XName.Get("annotation", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return SchemaOrigin.Fragment;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Returns a new AnnotationLocalType, typed as XTypedElement.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return XTypedServices.CloneXTypedElement<AnnotationLocalType>(this);
            }
            
            /// <summary>
            /// Three of the six names map to the same type, AnnotationVisualCoordinate. This is
            /// allowed because only the keys must be unique: the XNames for "point" and "top-left"
            /// are distinct keys, so both Add calls succeed.
            /// </summary>
            private static void BuildElementDictionary() {
                localElementDictionary.Add(XName.Get("body", ""), typeof(BodyLocalType));
                localElementDictionary.Add(XName.Get("bottom-right", ""), typeof(AnnotationVisualCoordinate));
                localElementDictionary.Add(XName.Get("formatted-text", ""), typeof(FormattedText));
                localElementDictionary.Add(XName.Get("point", ""), typeof(AnnotationVisualCoordinate));
                localElementDictionary.Add(XName.Get("text", ""), typeof(TextLocalType));
                localElementDictionary.Add(XName.Get("top-left", ""), typeof(AnnotationVisualCoordinate));
            }
            
            /// <summary>
            /// Returns the shared six-item model built in the static constructor.
            /// </summary>
            ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }
            
            /// <summary>
            /// Typed wrapper for a "body" element that carries only two attributes, x and y, as
            /// non-nullable Int32. It keeps no static dictionary or content model of its own.
            /// </summary>
            public class BodyLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                /// <summary>
                /// The type argument is Int32, not the Int32? used on AnnotationLocalType, so items
                /// in these lists cannot be null.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<System.Int32> _xAttributes;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<System.Int32> _yAttributes;
                
                /// <summary>
                /// Converts an XElement to BodyLocalType using the shared type manager.
                /// </summary>
                public static explicit operator BodyLocalType(XElement xe) {
                    return XTypedServices.ToXTypedElement<BodyLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                public BodyLocalType() {
                }
                
                /// <summary>
                /// "x" attribute with XmlTypeCode.Int, using the same lazy get and clear,
                /// Initialize or SetList set as every other property here.
                /// </summary>
                public XFeatureFlagTypedAttributeList<System.Int32> X {
                    get {
                        if ((this._xAttributes == null)) {
                            this._xAttributes = new XFeatureFlagTypedAttributeList<System.Int32>(this, XName.Get("x", ""), XmlTypeCode.Int);
                        }
                        return this._xAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._xAttributes != null)) {
                                this._xAttributes.Clear();
                                this._xAttributes = null;
                            }
                        }
                        else {
                            if ((this._xAttributes == null)) {
                                this._xAttributes = XFeatureFlagTypedAttributeList<System.Int32>.Initialize(this, value, XName.Get("x", ""), XmlTypeCode.Int);
                            }
                            else {
                                XTypedServices.SetList(this._xAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// "y"; mirrors X, with only the name changed.
                /// </summary>
                public XFeatureFlagTypedAttributeList<System.Int32> Y {
                    get {
                        if ((this._yAttributes == null)) {
                            this._yAttributes = new XFeatureFlagTypedAttributeList<System.Int32>(this, XName.Get("y", ""), XmlTypeCode.Int);
                        }
                        return this._yAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._yAttributes != null)) {
                                this._yAttributes.Clear();
                                this._yAttributes = null;
                            }
                        }
                        else {
                            if ((this._yAttributes == null)) {
                                this._yAttributes = XFeatureFlagTypedAttributeList<System.Int32>.Initialize(this, value, XName.Get("y", ""), XmlTypeCode.Int);
                            }
                            else {
                                XTypedServices.SetList(this._yAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// "body", the same name AnnotationLocalType maps to this type in its dictionary.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return XName.Get("body", "");
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return SchemaOrigin.Fragment;
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Returns a new BodyLocalType, typed as XTypedElement.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return XTypedServices.CloneXTypedElement<BodyLocalType>(this);
                }

                /// <summary>
                /// This type declares no child elements, and the library's
                /// ContentModelEntity.Default is returned instead of a model built here.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
            
            /// <summary>
            /// Typed wrapper for a "text" element, with the same shape as BodyLocalType except that
            /// x and y are non-nullable Decimal with XmlTypeCode.Decimal. A value such as 1.5 fits
            /// the Decimal type here but not the Int32 used by BodyLocalType.
            /// </summary>
            public class TextLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<System.Decimal> _xAttributes;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<System.Decimal> _yAttributes;
                
                public static explicit operator TextLocalType(XElement xe) {
                    return XTypedServices.ToXTypedElement<TextLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                public TextLocalType() {
                }
                
                /// <summary>
                /// "x" as Decimal. It has the same XName as BodyLocalType.X, but each list is bound
                /// to its own owning element.
                /// </summary>
                public XFeatureFlagTypedAttributeList<System.Decimal> X {
                    get {
                        if ((this._xAttributes == null)) {
                            this._xAttributes = new XFeatureFlagTypedAttributeList<System.Decimal>(this, XName.Get("x", ""), XmlTypeCode.Decimal);
                        }
                        return this._xAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._xAttributes != null)) {
                                this._xAttributes.Clear();
                                this._xAttributes = null;
                            }
                        }
                        else {
                            if ((this._xAttributes == null)) {
                                this._xAttributes = XFeatureFlagTypedAttributeList<System.Decimal>.Initialize(this, value, XName.Get("x", ""), XmlTypeCode.Decimal);
                            }
                            else {
                                XTypedServices.SetList(this._xAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// "y" as Decimal; mirrors X.
                /// </summary>
                public XFeatureFlagTypedAttributeList<System.Decimal> Y {
                    get {
                        if ((this._yAttributes == null)) {
                            this._yAttributes = new XFeatureFlagTypedAttributeList<System.Decimal>(this, XName.Get("y", ""), XmlTypeCode.Decimal);
                        }
                        return this._yAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._yAttributes != null)) {
                                this._yAttributes.Clear();
                                this._yAttributes = null;
                            }
                        }
                        else {
                            if ((this._yAttributes == null)) {
                                this._yAttributes = XFeatureFlagTypedAttributeList<System.Decimal>.Initialize(this, value, XName.Get("y", ""), XmlTypeCode.Decimal);
                            }
                            else {
                                XTypedServices.SetList(this._yAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// "text", the key AnnotationLocalType maps to this type.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return XName.Get("text", "");
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return SchemaOrigin.Fragment;
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Returns a new TextLocalType, typed as XTypedElement.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return XTypedServices.CloneXTypedElement<TextLocalType>(this);
                }

                /// <summary>
                /// As in BodyLocalType, no child elements are declared, and the library's default
                /// model is returned.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
        }
    }
}
