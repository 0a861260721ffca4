/*
 * Typed wrappers over three parts of the workbook XML: a manifest's resources, where each resource
 * has text children and id attributes and each text has a locale attribute; the list of referenced
 * views, each with instances and viewId attributes; and the explain-data element, with
 * explanation-types children plus enabled-for-viewer and extreme-values-enabled-for-all
 * attributes. Each type that has child elements keeps a per-class static element dictionary and
 * content model, built once in its static constructor, and registers its child order in its
 * instance constructor. Children and attributes are exposed through XFeatureFlagTyped list
 * wrappers, bound to the underlying element by unqualified name and created lazily on first get.
 * Explicit casts from XElement and Clone both go through XTypedServices with the shared
 * LinqToXsdTypeManager. The explicit IXMetaData members report the schema name, origin, type
 * manager and content model to the library.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Collections;
using global::Xml.Schema.Linq;
using System;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;


namespace Seldavex.PowerTools.Workbook.Physical
{
    public partial class Workbook
    {
        public partial class ReferencedExtensionsLocalType : XTypedElement, IXMetaData
        {
            /// <summary>
            /// The individual extensions, when using extensions that are global, are stored here.
            /// </summary>
            public partial class ReferencedExtensionLocalType : XTypedElement, IXMetaData
            {
                public partial class ManifestLocalType : XTypedElement, IXMetaData
                {
                    /// <summary>
                    /// The resources
                    /// </summary>
                    public partial class ResourcesLocalType : XTypedElement, IXMetaData
                    {
                        /// <summary>
                        /// Maps the unqualified "resource" child name to ResourceLocalType in this
                        /// class's static dictionary. Dictionary.Add throws ArgumentException on a
                        /// duplicate key, so a second call on the same dictionary would fail rather
                        /// than overwrite the entry.
                        /// </summary>
                        private static void BuildElementDictionary() {
                            localElementDictionary.Add(XName.Get("resource", ""), typeof(ResourceLocalType));
                        }

                        /// <summary>
                        /// Returns the single static model shared by every instance, so no instance
                        /// can change the content model for the others.
                        /// </summary>
                        ContentModelEntity IXMetaData.GetContentModel() {
                            return contentModel;
                        }

                        /// <summary>
                        /// An individual resource.
                        /// </summary>
                        public partial class ResourceLocalType : XTypedElement, IXMetaData
                        {
                            /// <summary>
                            /// Stays null until the Text getter or setter first needs it. Null here
                            /// means no wrapper has been built yet, not that the element has no
                            /// text children.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            private XFeatureFlagTypedElementList<TextLocalType> _textElements;

                            /// <summary>
                            /// Built lazily by the Id property in the same way as _textElements,
                            /// and reset to null again when Id is set to null.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            private XFeatureFlagTypedAttributeList<string> _idAttributes;

                            /// <summary>
                            /// Shared by every ResourceLocalType and filled once in the static
                            /// constructor. It is handed to the library through
                            /// IXMetaData.LocalElementsDictionary.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            private static Dictionary<XName, System.Type> localElementDictionary;

                            /// <summary>
                            /// Set once in the static constructor and returned unchanged by
                            /// GetContentModel for every instance.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            private static ContentModelEntity contentModel;

                            /// <summary>
                            /// Wraps an existing XElement as a ResourceLocalType through the shared
                            /// type manager, so a parsed resource element can be used with the
                            /// typed Text and Id accessors.
                            /// </summary>
                            public static explicit operator ResourceLocalType(XElement xe) {
                                return XTypedServices.ToXTypedElement<ResourceLocalType>(xe, LinqToXsdTypeManager.Instance);
                            }

                            /// <summary>
                            /// The dictionary must be created before BuildElementDictionary runs,
                            /// because that method calls Add on it. Swapping these two lines would
                            /// throw a NullReferenceException inside the type initializer and leave
                            /// the type unusable.
                            /// </summary>
                            static ResourceLocalType() {
                                localElementDictionary = new Dictionary<XName, System.Type>();
                                ResourceLocalType.BuildElementDictionary();
                                // The model lists "text" as the only item of an unordered
                                // sequence, matching the single entry placed in the dictionary
                                // just above.
                                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                        new UnorderedSequenceItemContentModelEntity(XName.Get("text", ""), true)});
                            }

                            /// <summary>
                            /// Registers "text" at order position 0. It is the only child name this
                            /// type registers, so text children have nothing to be ordered against.
                            /// </summary>
                            public ResourceLocalType() {
                                RegisterChildElementOrder(XName.Get("text", ""), 0);
                            }

                            /// <summary>
                            /// The getter builds the wrapper on first access and then returns that
                            /// same instance, so repeated reads share one list bound to the "text"
                            /// children.
                            /// </summary>
                            public IList<TextLocalType> Text {
                                get {
                                    if ((this._textElements == null)) {
                                        this._textElements = new XFeatureFlagTypedElementList<TextLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("text", ""));
                                    }
                                    return this._textElements;
                                }
                                // Null and non-null values take different paths. Null clears and
                                // drops an existing wrapper, and does nothing when none has been
                                // built yet. A later get then builds a fresh wrapper.
                                set {
                                    if ((value == null)) {
                                        if ((this._textElements != null)) {
                                            this._textElements.Clear();
                                            this._textElements = null;
                                        }
                                    } else {
                                        // With no wrapper yet, Initialize builds one from the
                                        // given items. Otherwise SetList reuses the existing
                                        // wrapper and replaces its contents, so earlier references
                                        // to the list stay tied to this element.
                                        if ((this._textElements == null)) {
                                            this._textElements = XFeatureFlagTypedElementList<TextLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("text", ""));
                                        } else {
                                            XTypedServices.SetList<TextLocalType>(this._textElements, value);
                                        }
                                    }
                                }
                            }
                            /// <summary>
                            /// Follows the same lazy get and null-clearing set pattern as Text, but
                            /// for the "id" attribute typed as xs:string. Setting it to null with
                            /// no wrapper yet is a no-op.
                            /// </summary>
                            public XFeatureFlagTypedAttributeList<System.String> Id {
                                get {
                                    if ((this._idAttributes == null)) {
                                        this._idAttributes = new XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("id", ""), XmlTypeCode.String);
                                    }
                                    return this._idAttributes;
                                }
                                set {
                                    if ((value == null)) {
                                        if ((this._idAttributes != null)) {
                                            this._idAttributes.Clear();
                                            this._idAttributes = null;
                                        }
                                    } else {
                                        if ((this._idAttributes == null)) {
                                            this._idAttributes = XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("id", ""), XmlTypeCode.String);
                                        } else {
                                            XTypedServices.SetList<XFeatureFlagTypedAttribute<System.String>>(this._idAttributes, value);
                                        }
                                    }
                                }
                            }

                            /// <summary>
                            /// Returns the static dictionary itself, so every instance exposes one
                            /// shared map from child name to CLR type.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
                                get {
                                    return localElementDictionary;
                                }
                            }

                            /// <summary>
                            /// Reports the unqualified name "resource", the same name
                            /// ResourcesLocalType.BuildElementDictionary maps to this type. The two
                            /// must stay in step for the lookup to resolve.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            XName IXMetaData.SchemaName {
                                get {
                                    return XName.Get("resource", "");
                                }
                            }

                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            SchemaOrigin IXMetaData.TypeOrigin {
                                get {
                                    return SchemaOrigin.Element;
                                }
                            }

                            /// <summary>
                            /// Every type here returns the same LinqToXsdTypeManager.Instance,
                            /// which the casts and list wrappers also use.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            ILinqToXsdTypeManager IXMetaData.TypeManager {
                                get {
                                    return LinqToXsdTypeManager.Instance;
                                }
                            }

                            /// <summary>
                            /// Delegates the copy to XTypedServices, typed as ResourceLocalType so
                            /// the result can be cast back to this type.
                            /// </summary>
                            public override XTypedElement Clone() {
                                return XTypedServices.CloneXTypedElement<ResourceLocalType>(this);
                            }

                            /// <summary>
                            /// Maps "text" to TextLocalType. Called only from the static
                            /// constructor, after the dictionary exists, so the single Add meets an
                            /// empty map and cannot hit a duplicate key.
                            /// </summary>
                            private static void BuildElementDictionary() {
                                localElementDictionary.Add(XName.Get("text", ""), typeof(TextLocalType));
                            }

                            /// <summary>
                            /// Returns the unordered-sequence model built in the static
                            /// constructor.
                            /// </summary>
                            ContentModelEntity IXMetaData.GetContentModel() {
                                return contentModel;
                            }

                            /// <summary>
                            /// An individual piece of text of a resource
                            /// </summary>
                            public partial class TextLocalType : XTypedElement, IXMetaData
                            {
                                /// <summary>
                                /// Built lazily by the Locale property. It is the only per-instance
                                /// state of TextLocalType besides its underlying element.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                private XFeatureFlagTypedAttributeList<string> _localeAttributes;

                                /// <summary>
                                /// Wraps an XElement as TextLocalType through the shared type
                                /// manager, in the same way as the other explicit operators here.
                                /// </summary>
                                public static explicit operator TextLocalType(XElement xe) {
                                    return XTypedServices.ToXTypedElement<TextLocalType>(xe, LinqToXsdTypeManager.Instance);
                                }

                                /// <summary>
                                /// Registers no child order because TextLocalType declares no child
                                /// elements, only text content and a locale attribute.
                                /// </summary>
                                public TextLocalType() {
                                }

                                /// <summary>
                                /// Reads and writes the element's text content as xs:string. With
                                /// no underlying element, the getter returns null instead of
                                /// throwing.
                                /// </summary>
                                public string TypedValue {
                                    get {
                                        XElement untyped = this.Untyped;
                                        if ((untyped == null)) {
                                            return default(string);
                                        }
                                        // Converts the raw Value through the built-in xs:string
                                        // datatype and casts the result back to string. For an
                                        // element whose content is Hello, the result is "Hello".
                                        return (string)XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(untyped.Value, typeof(string));
                                    }
                                    // Writes through SetValue with the same xs:string datatype the
                                    // getter reads with, so a value written here reads back
                                    // through the same conversion.
                                    set {
                                        SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
                                    }
                                }
                                /// <summary>
                                /// Exposes the "locale" attribute as a typed xs:string list, using
                                /// the same lazy get and null-clearing set pattern as Id on
                                /// ResourceLocalType.
                                /// </summary>
                                public XFeatureFlagTypedAttributeList<System.String> Locale {
                                    get {
                                        if ((this._localeAttributes == null)) {
                                            this._localeAttributes = new XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("locale", ""), XmlTypeCode.String);
                                        }
                                        return this._localeAttributes;
                                    }
                                    set {
                                        if ((value == null)) {
                                            if ((this._localeAttributes != null)) {
                                                this._localeAttributes.Clear();
                                                this._localeAttributes = null;
                                            }
                                        } else {
                                            if ((this._localeAttributes == null)) {
                                                this._localeAttributes = XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("locale", ""), XmlTypeCode.String);
                                            } else {
                                                XTypedServices.SetList<XFeatureFlagTypedAttribute<System.String>>(this._localeAttributes, value);
                                            }
                                        }
                                    }
                                }

                                /// <summary>
                                /// Reports "text", the name ResourceLocalType maps to this type.
                                /// Renaming either one alone would break the lookup from parent to
                                /// child type.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                XName IXMetaData.SchemaName {
                                    get {
                                        return XName.Get("text", "");
                                    }
                                }

                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                SchemaOrigin IXMetaData.TypeOrigin {
                                    get {
                                        return SchemaOrigin.Element;
                                    }
                                }

                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                ILinqToXsdTypeManager IXMetaData.TypeManager {
                                    get {
                                        return LinqToXsdTypeManager.Instance;
                                    }
                                }

                                public override XTypedElement Clone() {
                                    return XTypedServices.CloneXTypedElement<TextLocalType>(this);
                                }

                                /// <summary>
                                /// Has no child elements and therefore no static model of its own,
                                /// so it returns the library's shared default model.
                                /// </summary>
                                ContentModelEntity IXMetaData.GetContentModel() {
                                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                                }

                            }
                        }

                    }
                }

                /// <summary>
                /// Used to communicate the underlying view are referenced in the packaged workbook
                /// </summary>
                public partial class ReferencedViewsLocalType : XTypedElement, IXMetaData
                {
                    /// <summary>
                    /// Stays null until the ReferencedView property builds it. The setter sets it
                    /// back to null when passed null.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedElementList<ReferencedViewLocalType> _referencedViewElements;

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private static Dictionary<XName, System.Type> localElementDictionary;

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private static ContentModelEntity contentModel;

                    public static explicit operator ReferencedViewsLocalType(XElement xe) {
                        return XTypedServices.ToXTypedElement<ReferencedViewsLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }

                    /// <summary>
                    /// Creates the dictionary before BuildElementDictionary adds to it, then builds
                    /// a model whose only unordered item is "referenced-view". Reversing the first
                    /// two steps would throw inside the type initializer.
                    /// </summary>
                    static ReferencedViewsLocalType() {
                        localElementDictionary = new Dictionary<XName, System.Type>();
                        ReferencedViewsLocalType.BuildElementDictionary();
                        contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                new UnorderedSequenceItemContentModelEntity(XName.Get("referenced-view", ""), true)});
                    }

                    /// <summary>
                    /// Registers "referenced-view" at order position 0, the only child name this
                    /// type orders.
                    /// </summary>
                    public ReferencedViewsLocalType() {
                        RegisterChildElementOrder(XName.Get("referenced-view", ""), 0);
                    }

                    /// <summary>
                    /// Lazily builds and then reuses one list wrapper bound to the
                    /// "referenced-view" children.
                    /// </summary>
                    public IList<ReferencedViewLocalType> ReferencedView {
                        get {
                            if ((this._referencedViewElements == null)) {
                                this._referencedViewElements = new XFeatureFlagTypedElementList<ReferencedViewLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("referenced-view", ""));
                            }
                            return this._referencedViewElements;
                        }
                        // Null clears and drops an existing wrapper. Non-null either builds a
                        // wrapper with Initialize or, when one exists, replaces its items through
                        // SetList.
                        set {
                            if ((value == null)) {
                                if ((this._referencedViewElements != null)) {
                                    this._referencedViewElements.Clear();
                                    this._referencedViewElements = null;
                                }
                            } else {
                                if ((this._referencedViewElements == null)) {
                                    this._referencedViewElements = XFeatureFlagTypedElementList<ReferencedViewLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("referenced-view", ""));
                                } else {
                                    XTypedServices.SetList<ReferencedViewLocalType>(this._referencedViewElements, value);
                                }
                            }
                        }
                    }

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
                        get {
                            return localElementDictionary;
                        }
                    }

                    /// <summary>
                    /// The container reports "referenced-views" while its children use
                    /// "referenced-view". The two names differ by one letter, and each must match
                    /// its own dictionary entry and content model.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    XName IXMetaData.SchemaName {
                        get {
                            return XName.Get("referenced-views", "");
                        }
                    }

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    SchemaOrigin IXMetaData.TypeOrigin {
                        get {
                            return SchemaOrigin.Element;
                        }
                    }

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    ILinqToXsdTypeManager IXMetaData.TypeManager {
                        get {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }

                    public override XTypedElement Clone() {
                        return XTypedServices.CloneXTypedElement<ReferencedViewsLocalType>(this);
                    }

                    /// <summary>
                    /// Maps "referenced-view" to ReferencedViewLocalType. It runs once from the
                    /// static constructor, so Add never meets a duplicate key.
                    /// </summary>
                    private static void BuildElementDictionary() {
                        localElementDictionary.Add(XName.Get("referenced-view", ""), typeof(ReferencedViewLocalType));
                    }

                    ContentModelEntity IXMetaData.GetContentModel() {
                        return contentModel;
                    }

                    public partial class ReferencedViewLocalType : XTypedElement, IXMetaData
                    {
                        /// <summary>
                        /// Holds the lazily built wrapper for the "instances" attribute, typed as
                        /// int.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedAttributeList<int> _instancesAttributes;

                        /// <summary>
                        /// Holds the lazily built wrapper for the "viewId" attribute, typed as
                        /// string.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedAttributeList<string> _viewIdAttributes;

                        public static explicit operator ReferencedViewLocalType(XElement xe) {
                            return XTypedServices.ToXTypedElement<ReferencedViewLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }

                        /// <summary>
                        /// Registers no child order because this element has only attributes and no
                        /// child elements.
                        /// </summary>
                        public ReferencedViewLocalType() {
                        }

                        /// <summary>
                        /// Pairs the CLR type int with XmlTypeCode.Int in both the constructor call
                        /// and Initialize. If either is changed, all three places need to change
                        /// together to stay consistent.
                        /// </summary>
                        public XFeatureFlagTypedAttributeList<int> Instances {
                            get {
                                if ((this._instancesAttributes == null)) {
                                    this._instancesAttributes = new XFeatureFlagTypedAttributeList<int>(this, XName.Get("instances", ""), XmlTypeCode.Int);
                                }
                                return this._instancesAttributes;
                            }
                            set {
                                if ((value == null)) {
                                    if ((this._instancesAttributes != null)) {
                                        this._instancesAttributes.Clear();
                                        this._instancesAttributes = null;
                                    }
                                } else {
                                    if ((this._instancesAttributes == null)) {
                                        this._instancesAttributes = XFeatureFlagTypedAttributeList<int>.Initialize(this, value, XName.Get("instances", ""), XmlTypeCode.Int);
                                    } else {
                                        XTypedServices.SetList<XFeatureFlagTypedAttribute<int>>(this._instancesAttributes, value);
                                    }
                                }
                            }
                        }
                        /// <summary>
                        /// Exposes "viewId" as an xs:string attribute list. The attribute name is
                        /// camel-cased, unlike the hyphenated element names in this file, and must
                        /// be spelled exactly this way to match.
                        /// </summary>
                        public XFeatureFlagTypedAttributeList<System.String> ViewId {
                            get {
                                if ((this._viewIdAttributes == null)) {
                                    this._viewIdAttributes = new XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("viewId", ""), XmlTypeCode.String);
                                }
                                return this._viewIdAttributes;
                            }
                            set {
                                if ((value == null)) {
                                    if ((this._viewIdAttributes != null)) {
                                        this._viewIdAttributes.Clear();
                                        this._viewIdAttributes = null;
                                    }
                                } else {
                                    if ((this._viewIdAttributes == null)) {
                                        this._viewIdAttributes = XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("viewId", ""), XmlTypeCode.String);
                                    } else {
                                        XTypedServices.SetList<XFeatureFlagTypedAttribute<System.String>>(this._viewIdAttributes, value);
                                    }
                                }
                            }
                        }

                        /// <summary>
                        /// Reports "referenced-view", the name the parent's dictionary maps to this
                        /// type.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName {
                            get {
                                return XName.Get("referenced-view", "");
                            }
                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        SchemaOrigin IXMetaData.TypeOrigin {
                            get {
                                return SchemaOrigin.Element;
                            }
                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        ILinqToXsdTypeManager IXMetaData.TypeManager {
                            get {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }

                        public override XTypedElement Clone() {
                            return XTypedServices.CloneXTypedElement<ReferencedViewLocalType>(this);
                        }

                        /// <summary>
                        /// Has no child elements, so it returns the library's default content model
                        /// instead of building a static one.
                        /// </summary>
                        ContentModelEntity IXMetaData.GetContentModel() {
                            return global::Xml.Schema.Linq.ContentModelEntity.Default;
                        }

                    }
                }

            }
        }

        /// <summary>
        /// This element is used for communicating the need for seldavex generated 'explain data'
        /// </summary>
        public partial class ExplainDataLocalType : XTypedElement, IXMetaData
        {
            /// <summary>
            /// Holds the lazily built wrapper over the "explanation-types" children. It stays null
            /// until first accessed.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<ExplanationTypesLocalType> _explanationTypesElements;

            /// <summary>
            /// Holds the wrapper for "enabled-for-viewer", typed as a plain bool.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<bool> _enabledForViewerAttributes;

            /// <summary>
            /// Unlike enabled-for-viewer, this list is typed as Nullable&lt;bool&gt;, while its XML
            /// type code is still xs:boolean.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _extremeValuesEnabledForAllAttributes;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static Dictionary<XName, System.Type> localElementDictionary;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;

            public static explicit operator ExplainDataLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<ExplainDataLocalType>(xe, LinqToXsdTypeManager.Instance);
            }

            /// <summary>
            /// Creates the dictionary before BuildElementDictionary adds to it, then builds a model
            /// whose single unordered item is "explanation-types".
            /// </summary>
            static ExplainDataLocalType() {
                localElementDictionary = new Dictionary<XName, System.Type>();
                ExplainDataLocalType.BuildElementDictionary();
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                        new UnorderedSequenceItemContentModelEntity(XName.Get("explanation-types", ""), true)});
            }

            /// <summary>
            /// Registers "explanation-types" at position 0, the only child name this element
            /// orders.
            /// </summary>
            public ExplainDataLocalType() {
                RegisterChildElementOrder(XName.Get("explanation-types", ""), 0);
            }

            /// <summary>
            /// Follows the same lazy get and null-clearing set pattern as the other element lists.
            /// Repeated gets return one shared wrapper until the setter is given null.
            /// </summary>
            public IList<ExplanationTypesLocalType> ExplanationTypes {
                get {
                    if ((this._explanationTypesElements == null)) {
                        this._explanationTypesElements = new XFeatureFlagTypedElementList<ExplanationTypesLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("explanation-types", ""));
                    }
                    return this._explanationTypesElements;
                }
                set {
                    if ((value == null)) {
                        if ((this._explanationTypesElements != null)) {
                            this._explanationTypesElements.Clear();
                            this._explanationTypesElements = null;
                        }
                    } else {
                        if ((this._explanationTypesElements == null)) {
                            this._explanationTypesElements = XFeatureFlagTypedElementList<ExplanationTypesLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("explanation-types", ""));
                        } else {
                            XTypedServices.SetList<ExplanationTypesLocalType>(this._explanationTypesElements, value);
                        }
                    }
                }
            }
            /// <summary>
            /// Exposes "enabled-for-viewer" as an xs:boolean attribute list. Setting it to null
            /// with no wrapper built yet does nothing.
            /// </summary>
            public XFeatureFlagTypedAttributeList<System.Boolean> EnabledForViewer {
                get {
                    if ((this._enabledForViewerAttributes == null)) {
                        this._enabledForViewerAttributes = new XFeatureFlagTypedAttributeList<System.Boolean>(this, XName.Get("enabled-for-viewer", ""), XmlTypeCode.Boolean);
                    }
                    return this._enabledForViewerAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._enabledForViewerAttributes != null)) {
                            this._enabledForViewerAttributes.Clear();
                            this._enabledForViewerAttributes = null;
                        }
                    } else {
                        if ((this._enabledForViewerAttributes == null)) {
                            this._enabledForViewerAttributes = XFeatureFlagTypedAttributeList<System.Boolean>.Initialize(this, value, XName.Get("enabled-for-viewer", ""), XmlTypeCode.Boolean);
                        } else {
                            XTypedServices.SetList<XFeatureFlagTypedAttribute<System.Boolean>>(this._enabledForViewerAttributes, value);
                        }
                    }
                }
            }
            /// <summary>
            /// The CLR type is bool? while the XML type code is Boolean. The wrapper, Initialize
            /// and SetList all use the same Nullable&lt;bool&gt; type so they stay consistent with
            /// each other.
            /// </summary>
            public XFeatureFlagTypedAttributeList<System.Nullable<System.Boolean>> ExtremeValuesEnabledForAll {
                get {
                    if ((this._extremeValuesEnabledForAllAttributes == null)) {
                        this._extremeValuesEnabledForAllAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<System.Boolean>>(this, XName.Get("extreme-values-enabled-for-all", ""), XmlTypeCode.Boolean);
                    }
                    return this._extremeValuesEnabledForAllAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._extremeValuesEnabledForAllAttributes != null)) {
                            this._extremeValuesEnabledForAllAttributes.Clear();
                            this._extremeValuesEnabledForAllAttributes = null;
                        }
                    } else {
                        if ((this._extremeValuesEnabledForAllAttributes == null)) {
                            this._extremeValuesEnabledForAllAttributes = XFeatureFlagTypedAttributeList<System.Nullable<System.Boolean>>.Initialize(this, value, XName.Get("extreme-values-enabled-for-all", ""), XmlTypeCode.Boolean);
                        } else {
                            XTypedServices.SetList<XFeatureFlagTypedAttribute<System.Nullable<System.Boolean>>>(this._extremeValuesEnabledForAllAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// Returns the static dictionary filled in the static constructor, so all instances
            /// share one map from child name to type.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
        }
    }
}
