/*
 * Maps a layout-options XML element onto typed C# members. It exposes three repeatable child
 * elements (title, caption and alt-text), each holding a list of formatted-text children. It also
 * exposes twenty-four attributes as feature-flag attribute lists typed bool?, string or int?.
 * Every member is backed by a private field that stays null until the property is first read; the
 * getter then builds a list bound to this element and one fixed XML name, and later reads return
 * that same list. The setter does one of three things: it drops the list, builds it from the given
 * values, or refills the existing one. Each type's static constructor fills a name-to-type
 * dictionary and an unordered-sequence content model. The IXMetaData members hand these, with the
 * shared LinqToXsdTypeManager, to the LinqToXsd runtime.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    
    
    /// <summary>
    /// Wrapper for the layout-options element. The root schema name and both per-type static tables
    /// live here, and the three nested classes below follow the same shape at one level deeper.
    /// </summary>
    public class VizLayoutOptions : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        
        /// <summary>
        /// Backing list for the title children. A null field only means no wrapper has been built
        /// yet, not that the element has no title children, because the Title getter creates the
        /// list on demand over this element. Read it through Title rather than testing this field.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<TitleLocalType> _titleElements;
        
        /// <summary>
        /// Backing list for caption children, created on the first Caption read and reset to null
        /// by assigning null to Caption.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<CaptionLocalType> _captionElements;
        
        /// <summary>
        /// Backing list for alt-text children, with the same lazy creation and null reset as the
        /// title and caption lists.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<AltTextLocalType> _altTextElements;
        
        /// <summary>
        /// Each attribute-list field follows the element lists' rule: its property's getter creates
        /// it with one fixed attribute name and an XmlTypeCode that matches the C# type argument,
        /// and its setter sets it back to null when given null.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _exportAllViewPagesAttributes;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _exportCenterHorzAttributes;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _exportCenterVertAttributes;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _exportColorLegendAttributes;
        
        /// <summary>
        /// The two legend attributes and the orientation attribute are typed string with
        /// XmlTypeCode.String, so whatever text they carry passes through without being limited to
        /// a fixed set of values here.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _exportLegendDirectionAttributes;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _exportLegendLocationAttributes;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _exportMapLegendAttributes;
        
        /// <summary>
        /// The four margin attributes are strings rather than numbers, so a value such as "0.5" or
        /// one with a unit suffix is held as text; any numeric parsing has to happen in the caller.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _exportMarginBottomAttributes;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _exportMarginLeftAttributes;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _exportMarginRightAttributes;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _exportMarginTopAttributes;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _exportNoCaptionAttributes;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _exportNoTitleAttributes;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _exportOrientationAttributes;
        
        /// <summary>
        /// Page counts use int? with XmlTypeCode.Int, so their values are 32-bit integers.
        /// ExportScalePercent follows the same typing.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _exportPagesAcrossAttributes;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _exportPagesDownAttributes;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _exportPerPageHeadersAttributes;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _exportScaleFitpageAttributes;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _exportScaleModeAutoAttributes;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _exportScalePercentAttributes;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _exportShapeLegendAttributes;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _exportSizeLegendAttributes;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _exportSmartBreaksAttributes;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _exportVisualAttributes;
        
        /// <summary>
        /// Shared by every instance of this class. The static constructor fills it once, and
        /// IXMetaData.LocalElementsDictionary returns it. Instances never add to it.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
        
        /// <summary>
        /// Built once in the static constructor, after the dictionary. GetContentModel returns this
        /// single object to every instance, so changing it would affect all layout-options wrappers
        /// at once.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        
        /// <summary>
        /// Turns an untyped XElement into this wrapper through the shared type manager, the same
        /// manager every IXMetaData.TypeManager in this file returns. That keeps conversions
        /// consistent with the child-list properties, which pass the same instance.
        /// </summary>
        public static explicit operator VizLayoutOptions(System.Xml.Linq.XElement xe) {
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<VizLayoutOptions>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Runs once per AppDomain before the first use of the type. It is the only place the two
        /// static tables are assigned.
        /// </summary>
        static VizLayoutOptions() {
            // The dictionary must exist before BuildElementDictionary calls Add on it. Swapping
            // these two lines would make Add run against null inside type initialisation, and
            // every later use of the class would then fail with a TypeInitializationException.
            VizLayoutOptions.localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
            VizLayoutOptions.BuildElementDictionary();
            // Describes the content as an unordered sequence of three items, title, caption and
            // alt-text, each built with the same false flag. These are the same three names
            // registered with ranks in the instance constructor and used by the three element-list
            // properties.
            VizLayoutOptions.contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("title", ""), false), new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("caption", ""), false), new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("alt-text", ""), false));
        }
        
        /// <summary>
        /// Gives each child element name a rank on this instance: title 0, caption 1, alt-text 2.
        /// The ranks follow the order the names appear in the content model, so a new child name
        /// added to the model needs a matching registration here with the next index.
        /// </summary>
        public VizLayoutOptions() {
            this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("title", ""), 0);
            this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("caption", ""), 1);
            this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("alt-text", ""), 2);
        }
        
        /// <summary>
        /// Wrapper for one title child of layout-options. Its only content is a list of
        /// formatted-text elements, and it carries the full IXMetaData surface so the type manager
        /// can treat it like the outer type.
        /// </summary>
        public class TitleLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            /// Lazily created backing list for formatted-text children. It is null until
            /// FormattedText is read or assigned a non-null list.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private FeatureFlag.XFeatureFlagTypedElementList<FormattedText> _formattedTextElements;
            
            /// <summary>
            /// Per-type table, separate from the outer class's table. Its only entry maps
            /// formatted-text to the FormattedText class.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
            
            /// <summary>
            /// Content model for a title: an unordered sequence whose only item is formatted-text.
            /// It is shared by all TitleLocalType instances.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Converts an XElement to a TitleLocalType using the same type manager as the outer
            /// class, so a title element read from elsewhere gets the same wrapper type the Title
            /// list produces.
            /// </summary>
            public static explicit operator VizLayoutOptions.TitleLocalType(System.Xml.Linq.XElement xe) {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<VizLayoutOptions.TitleLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Runs once for the nested type, independently of the outer static constructor.
            /// Reading VizLayoutOptions alone does not fill this table.
            /// </summary>
            static TitleLocalType() {
                VizLayoutOptions.TitleLocalType.localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                VizLayoutOptions.TitleLocalType.BuildElementDictionary();
                // Same construction as the outer model, but with a single formatted-text item.
                // Because it is an unordered sequence of one item, order among title children does
                // not come into it.
                VizLayoutOptions.TitleLocalType.contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("formatted-text", ""), false));
            }
            
            /// <summary>
            /// Registers rank 0 for formatted-text, the only child name this type has, matching the
            /// single item in its content model.
            /// </summary>
            public TitleLocalType() {
                this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("formatted-text", ""), 0);
            }

            /// <summary>
            /// The property shares its name with the FormattedText type. Inside this class, the
            /// generic argument FormattedText still resolves to the type, because only a type is
            /// valid there.
            /// </summary>
            public System.Collections.Generic.IList<FormattedText> FormattedText {
                get {
                    // First read builds a list bound to this title and the formatted-text name.
                    // Every later read returns that same object until the setter assigns null.
                    if ((this._formattedTextElements == null)) {
                        this._formattedTextElements = new FeatureFlag.XFeatureFlagTypedElementList<FormattedText>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("formatted-text", ""));
                    }
                    return this._formattedTextElements;
                }
                // Three cases. Null clears the list and forgets it. A non-null value with no list
                // yet builds one from that value. A non-null value with a list already present
                // refills the existing list in place.
                set {
                    // Null with no list built does nothing, so assigning null to a never-read
                    // property does not create a wrapper first.
                    if ((value == null)) {
                        if ((this._formattedTextElements != null)) {
                            // Clear runs before the reference is dropped, so whatever the list
                            // removes on Clear is removed from this element, not just forgotten by
                            // the field. A list reference a caller kept from an earlier get is no
                            // longer the one this property returns.
                            this._formattedTextElements.Clear();
                            this._formattedTextElements = null;
                        }
                    }
                    else {
                        // Example: on a fresh title, FormattedText = new List<FormattedText> { a,
                        // b } takes this branch, and Initialize builds the list from those two
                        // items under the formatted-text name.
                        if ((this._formattedTextElements == null)) {
                            this._formattedTextElements = FeatureFlag.XFeatureFlagTypedElementList<FormattedText>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("formatted-text", ""));
                        }
                        else {
                            // When a list already exists, SetList refills that same object with
                            // the new items. References obtained earlier from the getter therefore
                            // stay attached to the live list, unlike after a null assignment.
                            global::Xml.Schema.Linq.XTypedServices.SetList<FormattedText>(this._formattedTextElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Explicit interface implementation, so the model is reachable only through
            /// IXMetaData. It returns the shared static object, never a per-instance copy.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return VizLayoutOptions.TitleLocalType.contentModel;
            }
            
            /// <summary>
            /// Hands the static table to the library. The library receives the same Dictionary
            /// object, so anything that mutates it changes lookups for every title.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    return VizLayoutOptions.TitleLocalType.localElementDictionary;
                }
            }
            
            /// <summary>
            /// Returns the same singleton type manager the conversion operator and the list
            /// constructors use.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// The name this type reports as its schema name, the same title name the outer class
            /// registers and uses for its Title list.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return System.Xml.Linq.XName.Get("title", "");
                }
            }
            
            /// <summary>
            /// Reports SchemaOrigin.Fragment, as every type in this file does.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }

            /// <summary>
            /// Calls the library's typed clone with the nested type as the type argument. The
            /// declared return type is still the base XTypedElement, so callers cast to
            /// TitleLocalType to reach FormattedText.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<VizLayoutOptions.TitleLocalType>(this);
            }
            
            /// <summary>
            /// Registers formatted-text under its element class. Registering the same name a second
            /// time would throw during static initialisation.
            /// </summary>
            private static void BuildElementDictionary() {
                // typeof(FormattedText) is the concrete element class, the same type argument used
                // by the formatted-text list above.
                VizLayoutOptions.TitleLocalType.localElementDictionary.Add(System.Xml.Linq.XName.Get("formatted-text", ""), typeof(FormattedText));
            }
        }
        
        /// <summary>
        /// Wrapper for one caption child. Its members match TitleLocalType line for line, except
        /// for the schema name and the static tables, which belong to this type alone.
        /// </summary>
        public class CaptionLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            /// Backing list for formatted-text inside a caption, with the same lazy creation and
            /// null reset as in the title type.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private FeatureFlag.XFeatureFlagTypedElementList<FormattedText> _formattedTextElements;
            
            /// <summary>
            /// Caption's own name-to-type table, filled by its own static constructor. It is
            /// separate from the title and alt-text tables even though its contents are the same.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
            
            /// <summary>
            /// Caption's own unordered-sequence model. It is built independently, so changing the
            /// title model does not change this one.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Converts an XElement to a CaptionLocalType through the shared type manager, as the
            /// Caption list does for its items.
            /// </summary>
            public static explicit operator VizLayoutOptions.CaptionLocalType(System.Xml.Linq.XElement xe) {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<VizLayoutOptions.CaptionLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// The dictionary is assigned before BuildElementDictionary runs for the same reason as
            /// in the outer type: Add on a null table would fail type initialisation.
            /// </summary>
            static CaptionLocalType() {
                VizLayoutOptions.CaptionLocalType.localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                VizLayoutOptions.CaptionLocalType.BuildElementDictionary();
                // A single-item unordered sequence of formatted-text, built with the same false
                // flag as the other models in this file.
                VizLayoutOptions.CaptionLocalType.contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("formatted-text", ""), false));
            }
            
            /// <summary>
            /// Rank 0 for formatted-text, the only child name this type has.
            /// </summary>
            public CaptionLocalType() {
                this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("formatted-text", ""), 0);
            }

            /// <summary>
            /// Same getter and setter logic as the title version, bound to this caption element and
            /// the formatted-text name.
            /// </summary>
            public System.Collections.Generic.IList<FormattedText> FormattedText {
                get {
                    // Built on the first read and reused until a null assignment.
                    if ((this._formattedTextElements == null)) {
                        this._formattedTextElements = new FeatureFlag.XFeatureFlagTypedElementList<FormattedText>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("formatted-text", ""));
                    }
                    return this._formattedTextElements;
                }
                // A null value clears and forgets the list. A non-null value either builds the
                // list with Initialize or refills the existing one with SetList, depending on
                // whether a list already exists.
                set {
                    if ((value == null)) {
                        if ((this._formattedTextElements != null)) {
                            // Clearing before dropping the field means assigning null empties the
                            // caption's formatted-text content rather than only forgetting the
                            // list.
                            this._formattedTextElements.Clear();
                            this._formattedTextElements = null;
                        }
                    }
                    else {
                        if ((this._formattedTextElements == null)) {
                            // Reached only when no list exists yet. For example, a caption that
                            // was never read and is assigned a one-item list gets a new list built
                            // from that single item.
                            this._formattedTextElements = FeatureFlag.XFeatureFlagTypedElementList<FormattedText>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("formatted-text", ""));
                        }
                        else {
                            // Refills the existing list, so a reference a caller kept from an
                            // earlier get still shows the new contents.
                            global::Xml.Schema.Linq.XTypedServices.SetList<FormattedText>(this._formattedTextElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Returns the caption's static model through the IXMetaData interface.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return VizLayoutOptions.CaptionLocalType.contentModel;
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    // Returns the caption's static table.
                    return VizLayoutOptions.CaptionLocalType.localElementDictionary;
                }
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    // Returns the same type manager singleton as the rest of the file.
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    // The schema name for this type, the same name the outer Caption list and
                    // content model use.
                    return System.Xml.Linq.XName.Get("caption", "");
                }
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    // Reports SchemaOrigin.Fragment, like its sibling types.
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }

            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                // Typed clone with CaptionLocalType as the type argument. The result is declared
                // as XTypedElement and needs a cast to reach FormattedText.
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<VizLayoutOptions.CaptionLocalType>(this);
            }
            
            /// <summary>
            /// Called once from the static constructor, after the table has been created.
            /// </summary>
            private static void BuildElementDictionary() {
                VizLayoutOptions.CaptionLocalType.localElementDictionary.Add(System.Xml.Linq.XName.Get("formatted-text", ""), typeof(FormattedText));
            }
        }
        
        /// <summary>
        /// Wrapper for one alt-text child. It has the same structure as the title and caption
        /// types, with its own schema name and static tables.
        /// </summary>
        public class AltTextLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            /// Backing list for the alt-text's formatted-text children. It is null until first
            /// used.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private FeatureFlag.XFeatureFlagTypedElementList<FormattedText> _formattedTextElements;
            
            /// <summary>
            /// Alt-text's own name-to-type table, holding one formatted-text entry once the static
            /// constructor has run.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
            
            /// <summary>
            /// Alt-text's own single-item content model.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Converts an XElement to an AltTextLocalType through the shared type manager.
            /// </summary>
            public static explicit operator VizLayoutOptions.AltTextLocalType(System.Xml.Linq.XElement xe) {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<VizLayoutOptions.AltTextLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Creates the table, fills it, then builds the model. Filling must come after creation
            /// for Add to have a target.
            /// </summary>
            static AltTextLocalType() {
                VizLayoutOptions.AltTextLocalType.localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                VizLayoutOptions.AltTextLocalType.BuildElementDictionary();
                // Formatted-text is the only item, built with the same false flag as the other
                // models.
                VizLayoutOptions.AltTextLocalType.contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("formatted-text", ""), false));
            }
            
            /// <summary>
            /// Rank 0 for formatted-text, matching the single model item.
            /// </summary>
            public AltTextLocalType() {
                this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("formatted-text", ""), 0);
            }

            /// <summary>
            /// Same lazy list pattern, bound to this alt-text element.
            /// </summary>
            public System.Collections.Generic.IList<FormattedText> FormattedText {
                get {
                    // The first read creates the list, and later reads reuse it.
                    if ((this._formattedTextElements == null)) {
                        this._formattedTextElements = new FeatureFlag.XFeatureFlagTypedElementList<FormattedText>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("formatted-text", ""));
                    }
                    return this._formattedTextElements;
                }
                // Null clears and forgets the list. Otherwise the list is initialised from the
                // value or refilled in place.
                set {
                    if ((value == null)) {
                        if ((this._formattedTextElements != null)) {
                            // Clearing first removes what the list manages before the field is
                            // reset, so the next read builds a fresh list.
                            this._formattedTextElements.Clear();
                            this._formattedTextElements = null;
                        }
                    }
                    else {
                        if ((this._formattedTextElements == null)) {
                            // Initialize runs only when no list has been built yet, taking the
                            // caller's items as its starting contents.
                            this._formattedTextElements = FeatureFlag.XFeatureFlagTypedElementList<FormattedText>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("formatted-text", ""));
                        }
                        else {
                            // SetList keeps the existing list object and replaces its items with
                            // the value's.
                            global::Xml.Schema.Linq.XTypedServices.SetList<FormattedText>(this._formattedTextElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Returns the alt-text static model through IXMetaData.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return VizLayoutOptions.AltTextLocalType.contentModel;
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    // Returns the alt-text static table.
                    return VizLayoutOptions.AltTextLocalType.localElementDictionary;
                }
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    // Returns the shared type manager singleton.
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    // The schema name for this type, the same name the outer AltText list and
                    // content model use.
                    return System.Xml.Linq.XName.Get("alt-text", "");
                }
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    // Reports SchemaOrigin.Fragment, as the other types in this file do.
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }

            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                // Typed clone for AltTextLocalType, returned as the base type.
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<VizLayoutOptions.AltTextLocalType>(this);
            }
            
            private static void BuildElementDictionary() {
                // The only entry in the alt-text table.
                VizLayoutOptions.AltTextLocalType.localElementDictionary.Add(System.Xml.Linq.XName.Get("formatted-text", ""), typeof(FormattedText));
            }
        }
        
        /// <summary>
        /// Repeatable title children of layout-options. Each item is a TitleLocalType, and the list
        /// is bound to this element and the title name.
        /// </summary>
        public System.Collections.Generic.IList<TitleLocalType> Title {
            get {
                // First read creates the list. Every later read returns that same object, so
                // callers can hold it and add to it directly.
                if ((this._titleElements == null)) {
                    this._titleElements = new FeatureFlag.XFeatureFlagTypedElementList<TitleLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("title", ""));
                }
                return this._titleElements;
            }
            // Assigning null, a new list, or a replacement list takes one of three separate paths
            // below. Only the null path changes which object the getter returns afterwards.
            set {
                if ((value == null)) {
                    // Null with no list built does nothing, so no wrapper is created just to be
                    // discarded.
                    if ((this._titleElements != null)) {
                        // Example: after Title = null, the next Title read builds a brand-new
                        // list. A list reference taken before the null assignment is no longer the
                        // one this property returns.
                        this._titleElements.Clear();
                        this._titleElements = null;
                    }
                }
                else {
                    if ((this._titleElements == null)) {
                        // Example: on a fresh instance, Title = new List<TitleLocalType> { t1, t2
                        // } lands here, and Initialize builds the list from those two items under
                        // the title name.
                        this._titleElements = FeatureFlag.XFeatureFlagTypedElementList<TitleLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("title", ""));
                    }
                    else {
                        // Any later non-null assignment reuses the existing list and replaces its
                        // items, so the getter keeps returning the same object.
                        global::Xml.Schema.Linq.XTypedServices.SetList<TitleLocalType>(this._titleElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Repeatable caption children, each a CaptionLocalType. It uses the same lazy list and
        /// three-way setter as Title.
        /// </summary>
        public System.Collections.Generic.IList<CaptionLocalType> Caption {
            get {
                // Built on demand from this element and the caption name.
                if ((this._captionElements == null)) {
                    this._captionElements = new FeatureFlag.XFeatureFlagTypedElementList<CaptionLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("caption", ""));
                }
                return this._captionElements;
            }
            set {
                // Null path: clears and forgets the list if one exists, and otherwise does
                // nothing.
                if ((value == null)) {
                    if ((this._captionElements != null)) {
                        // Clear runs before the field is reset, so what the list removes leaves
                        // this element.
                        this._captionElements.Clear();
                        this._captionElements = null;
                    }
                }
                else {
                    if ((this._captionElements == null)) {
                        // Reached only when no list exists yet, building it from the supplied
                        // captions.
                        this._captionElements = FeatureFlag.XFeatureFlagTypedElementList<CaptionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("caption", ""));
                    }
                    else {
                        // Refills the existing caption list in place rather than swapping the
                        // object.
                        global::Xml.Schema.Linq.XTypedServices.SetList<CaptionLocalType>(this._captionElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Repeatable alt-text children, each an AltTextLocalType, using the same list handling as
        /// Title and Caption.
        /// </summary>
        public System.Collections.Generic.IList<AltTextLocalType> AltText {
            get {
                // Built on demand from this element and the alt-text name.
                if ((this._altTextElements == null)) {
                    this._altTextElements = new FeatureFlag.XFeatureFlagTypedElementList<AltTextLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("alt-text", ""));
                }
                return this._altTextElements;
            }
            set {
                // A null value resets the list. Any other value initialises the list or refills
                // the existing one.
                if ((value == null)) {
                    if ((this._altTextElements != null)) {
                        // Clearing before the reset means the removal reaches the element rather
                        // than just the field.
                        this._altTextElements.Clear();
                        this._altTextElements = null;
                    }
                }
                else {
                    if ((this._altTextElements == null)) {
                        // Initialize is used only while the field is still null.
                        this._altTextElements = FeatureFlag.XFeatureFlagTypedElementList<AltTextLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("alt-text", ""));
                    }
                    else {
                        // Replaces the alt-text items inside the list that already exists.
                        global::Xml.Schema.Linq.XTypedServices.SetList<AltTextLocalType>(this._altTextElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// export-all-view-pages attribute as a list of bool? entries. It is created with
        /// XmlTypeCode.Boolean to match the type argument. Unlike the element lists, the property
        /// exposes the concrete feature-flag list type rather than IList.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ExportAllViewPages {
            get {
                // Built on the first read with the attribute name and type code. It is reused
                // afterwards until the setter receives null.
                if ((this._exportAllViewPagesAttributes == null)) {
                    this._exportAllViewPagesAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("export-all-view-pages", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._exportAllViewPagesAttributes;
            }
            // Same three-way setter as the element lists. The attribute version takes the value
            // before the name in Initialize, and passes the type code as a fourth argument.
            set {
                if ((value == null)) {
                    if ((this._exportAllViewPagesAttributes != null)) {
                        // Clearing before dropping the list means the entries it manages are
                        // removed, not merely forgotten.
                        this._exportAllViewPagesAttributes.Clear();
                        this._exportAllViewPagesAttributes = null;
                    }
                }
                else {
                    if ((this._exportAllViewPagesAttributes == null)) {
                        // Example: assigning a non-null list to a never-read ExportAllViewPages
                        // lands here. The new list gets the caller's entries plus the attribute
                        // name and Boolean type code.
                        this._exportAllViewPagesAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("export-all-view-pages", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        // SetList is typed on the single-entry attribute type, so the existing
                        // list is refilled with the value's entries and keeps its name and type
                        // code.
                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(this._exportAllViewPagesAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// export-center-horz attribute: bool? entries, created with XmlTypeCode.Boolean.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ExportCenterHorz {
            get {
                // Lazily built with the attribute name and Boolean type code.
                if ((this._exportCenterHorzAttributes == null)) {
                    this._exportCenterHorzAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("export-center-horz", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._exportCenterHorzAttributes;
            }
            // Null resets the list. Otherwise the list is initialised from the value or refilled
            // in place.
            set {
                if ((value == null)) {
                    if ((this._exportCenterHorzAttributes != null)) {
                        this._exportCenterHorzAttributes.Clear();
                        this._exportCenterHorzAttributes = null;
                    }
                }
                else {
                    if ((this._exportCenterHorzAttributes == null)) {
                        // Used only when no list has been created yet.
                        this._exportCenterHorzAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("export-center-horz", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        // Refills the existing list, so the object returned by the getter stays
                        // the same.
                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(this._exportCenterHorzAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// export-center-vert attribute, typed like its horizontal counterpart: bool? entries with
        /// XmlTypeCode.Boolean.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ExportCenterVert {
            get {
                // Created on the first read and reused afterwards.
                if ((this._exportCenterVertAttributes == null)) {
                    this._exportCenterVertAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("export-center-vert", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._exportCenterVertAttributes;
            }
            // Same setter paths as ExportCenterHorz.
            set {
                if ((value == null)) {
                    if ((this._exportCenterVertAttributes != null)) {
                        this._exportCenterVertAttributes.Clear();
                        this._exportCenterVertAttributes = null;
                    }
                }
                else {
                    if ((this._exportCenterVertAttributes == null)) {
                        this._exportCenterVertAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("export-center-vert", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(this._exportCenterVertAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// export-color-legend attribute: bool? entries with XmlTypeCode.Boolean. It is one of four
        /// legend toggles alongside the map, shape and size legends.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ExportColorLegend {
            get {
                // Created with the attribute name and Boolean type code on the first read.
                if ((this._exportColorLegendAttributes == null)) {
                    this._exportColorLegendAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("export-color-legend", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._exportColorLegendAttributes;
            }
            // Null clears and forgets the list. A non-null value initialises or refills it.
            set {
                if ((value == null)) {
                    if ((this._exportColorLegendAttributes != null)) {
                        this._exportColorLegendAttributes.Clear();
                        this._exportColorLegendAttributes = null;
                    }
                }
                else {
                    if ((this._exportColorLegendAttributes == null)) {
                        this._exportColorLegendAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("export-color-legend", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(this._exportColorLegendAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// export-legend-direction attribute, held as string entries with XmlTypeCode.String, so
        /// any text value is accepted as-is here.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> ExportLegendDirection {
            get {
                // Built on the first read with the String type code.
                if ((this._exportLegendDirectionAttributes == null)) {
                    this._exportLegendDirectionAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("export-legend-direction", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._exportLegendDirectionAttributes;
            }
            // Same three-way setter. Note that the null check is on the whole list, not on any
            // single string value.
            set {
                if ((value == null)) {
                    if ((this._exportLegendDirectionAttributes != null)) {
                        this._exportLegendDirectionAttributes.Clear();
                        this._exportLegendDirectionAttributes = null;
                    }
                }
                else {
                    if ((this._exportLegendDirectionAttributes == null)) {
                        // Initialize receives the String type code that matches the string type
                        // argument.
                        this._exportLegendDirectionAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("export-legend-direction", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        // SetList is typed on XFeatureFlagTypedAttribute<string>, the entry type
                        // for this list.
                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._exportLegendDirectionAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// export-legend-location attribute, with string entries and XmlTypeCode.String like the
        /// direction attribute.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> ExportLegendLocation {
            get {
                // Created lazily with the attribute name and String type code.
                if ((this._exportLegendLocationAttributes == null)) {
                    this._exportLegendLocationAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("export-legend-location", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._exportLegendLocationAttributes;
            }
            // Null resets the list. Otherwise the list is initialised or refilled.
            set {
                if ((value == null)) {
                    if ((this._exportLegendLocationAttributes != null)) {
                        this._exportLegendLocationAttributes.Clear();
                        this._exportLegendLocationAttributes = null;
                    }
                }
                else {
                    if ((this._exportLegendLocationAttributes == null)) {
                        this._exportLegendLocationAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("export-legend-location", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._exportLegendLocationAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// export-map-legend attribute: bool? entries with XmlTypeCode.Boolean.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ExportMapLegend {
            get {
                // Built on first access and reused afterwards.
                if ((this._exportMapLegendAttributes == null)) {
                    this._exportMapLegendAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("export-map-legend", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._exportMapLegendAttributes;
            }
            // Setter paths match the other Boolean attributes.
            set {
                if ((value == null)) {
                    if ((this._exportMapLegendAttributes != null)) {
                        this._exportMapLegendAttributes.Clear();
                        this._exportMapLegendAttributes = null;
                    }
                }
                else {
                    if ((this._exportMapLegendAttributes == null)) {
                        this._exportMapLegendAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("export-map-legend", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(this._exportMapLegendAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// export-margin-bottom attribute, typed string rather than numeric. A value such as "1.25"
        /// stays text, and nothing here checks that it is a number.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> ExportMarginBottom {
            get {
                // Created on the first read with the String type code.
                if ((this._exportMarginBottomAttributes == null)) {
                    this._exportMarginBottomAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("export-margin-bottom", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._exportMarginBottomAttributes;
            }
            // Null clears and forgets the list. A non-null value initialises or refills it.
            set {
                if ((value == null)) {
                    if ((this._exportMarginBottomAttributes != null)) {
                        this._exportMarginBottomAttributes.Clear();
                        this._exportMarginBottomAttributes = null;
                    }
                }
                else {
                    if ((this._exportMarginBottomAttributes == null)) {
                        this._exportMarginBottomAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("export-margin-bottom", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._exportMarginBottomAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// export-margin-left attribute, a string-typed margin like the bottom one.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> ExportMarginLeft {
            get {
                // Built lazily with the attribute name and String type code.
                if ((this._exportMarginLeftAttributes == null)) {
                    this._exportMarginLeftAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("export-margin-left", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._exportMarginLeftAttributes;
            }
            // Same setter handling as the other margins.
            set {
                if ((value == null)) {
                    if ((this._exportMarginLeftAttributes != null)) {
                        this._exportMarginLeftAttributes.Clear();
                        this._exportMarginLeftAttributes = null;
                    }
                }
                else {
                    if ((this._exportMarginLeftAttributes == null)) {
                        this._exportMarginLeftAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("export-margin-left", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._exportMarginLeftAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// export-margin-right attribute, a string-typed margin.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> ExportMarginRight {
            get {
                // Created on the first read.
                if ((this._exportMarginRightAttributes == null)) {
                    this._exportMarginRightAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("export-margin-right", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._exportMarginRightAttributes;
            }
            // Null resets the list. Otherwise the list is initialised or refilled in place.
            set {
                if ((value == null)) {
                    if ((this._exportMarginRightAttributes != null)) {
                        this._exportMarginRightAttributes.Clear();
                        this._exportMarginRightAttributes = null;
                    }
                }
                else {
                    if ((this._exportMarginRightAttributes == null)) {
                        this._exportMarginRightAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("export-margin-right", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._exportMarginRightAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// export-margin-top attribute, the last of the four string-typed margins.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> ExportMarginTop {
            get {
                // Built on first access with XmlTypeCode.String.
                if ((this._exportMarginTopAttributes == null)) {
                    this._exportMarginTopAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("export-margin-top", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._exportMarginTopAttributes;
            }
            // Same three-way setter as the other margins.
            set {
                if ((value == null)) {
                    if ((this._exportMarginTopAttributes != null)) {
                        this._exportMarginTopAttributes.Clear();
                        this._exportMarginTopAttributes = null;
                    }
                }
                else {
                    if ((this._exportMarginTopAttributes == null)) {
                        this._exportMarginTopAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("export-margin-top", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._exportMarginTopAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// export-no-caption attribute: bool? entries with XmlTypeCode.Boolean. It is stored
        /// separately from the Caption element list, and nothing in this class ties the two
        /// together.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ExportNoCaption {
            get {
                // Created lazily with the Boolean type code.
                if ((this._exportNoCaptionAttributes == null)) {
                    this._exportNoCaptionAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("export-no-caption", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._exportNoCaptionAttributes;
            }
            // Null resets the list. A non-null value initialises or refills it.
            set {
                if ((value == null)) {
                    if ((this._exportNoCaptionAttributes != null)) {
                        this._exportNoCaptionAttributes.Clear();
                        this._exportNoCaptionAttributes = null;
                    }
                }
                else {
                    if ((this._exportNoCaptionAttributes == null)) {
                        this._exportNoCaptionAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("export-no-caption", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(this._exportNoCaptionAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// export-no-title attribute: bool? entries. Like export-no-caption, it is independent of
        /// the Title element list within this class.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ExportNoTitle {
            get {
                // Built on the first read.
                if ((this._exportNoTitleAttributes == null)) {
                    this._exportNoTitleAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("export-no-title", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._exportNoTitleAttributes;
            }
            // Same setter paths as the other Boolean attributes.
            set {
                if ((value == null)) {
                    if ((this._exportNoTitleAttributes != null)) {
                        this._exportNoTitleAttributes.Clear();
                        this._exportNoTitleAttributes = null;
                    }
                }
                else {
                    if ((this._exportNoTitleAttributes == null)) {
                        this._exportNoTitleAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("export-no-title", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(this._exportNoTitleAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// export-orientation attribute, held as string entries with XmlTypeCode.String, so no
        /// fixed set of values is enforced by this class.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> ExportOrientation {
            get {
                // Created on first access with the String type code.
                if ((this._exportOrientationAttributes == null)) {
                    this._exportOrientationAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("export-orientation", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._exportOrientationAttributes;
            }
            // Null clears the list. Otherwise the list is initialised or refilled.
            set {
                if ((value == null)) {
                    if ((this._exportOrientationAttributes != null)) {
                        this._exportOrientationAttributes.Clear();
                        this._exportOrientationAttributes = null;
                    }
                }
                else {
                    if ((this._exportOrientationAttributes == null)) {
                        this._exportOrientationAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("export-orientation", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._exportOrientationAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// export-pages-across attribute: int? entries with XmlTypeCode.Int, so values are 32-bit
        /// integers.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<int?> ExportPagesAcross {
            get {
                // Built lazily with the Int type code, which matches the int? type argument.
                if ((this._exportPagesAcrossAttributes == null)) {
                    this._exportPagesAcrossAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, System.Xml.Linq.XName.Get("export-pages-across", ""), System.Xml.Schema.XmlTypeCode.Int);
                }
                return this._exportPagesAcrossAttributes;
            }
            // Same three-way setter. A null list resets the property, which is separate from a
            // null entry value inside the list.
            set {
                if ((value == null)) {
                    if ((this._exportPagesAcrossAttributes != null)) {
                        this._exportPagesAcrossAttributes.Clear();
                        this._exportPagesAcrossAttributes = null;
                    }
                }
                else {
                    if ((this._exportPagesAcrossAttributes == null)) {
                        // Initialize receives XmlTypeCode.Int alongside the caller's entries.
                        this._exportPagesAcrossAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, System.Xml.Linq.XName.Get("export-pages-across", ""), System.Xml.Schema.XmlTypeCode.Int);
                    }
                    else {
                        // Refills the existing int? list with entries of
                        // XFeatureFlagTypedAttribute<int?>.
                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<int?>>(this._exportPagesAcrossAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// export-pages-down attribute, typed like pages-across: int? with XmlTypeCode.Int.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<int?> ExportPagesDown {
            get {
                // Created on the first read.
                if ((this._exportPagesDownAttributes == null)) {
                    this._exportPagesDownAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, System.Xml.Linq.XName.Get("export-pages-down", ""), System.Xml.Schema.XmlTypeCode.Int);
                }
                return this._exportPagesDownAttributes;
            }
            // Setter paths match ExportPagesAcross.
            set {
                if ((value == null)) {
                    if ((this._exportPagesDownAttributes != null)) {
                        this._exportPagesDownAttributes.Clear();
                        this._exportPagesDownAttributes = null;
                    }
                }
                else {
                    if ((this._exportPagesDownAttributes == null)) {
                        this._exportPagesDownAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, System.Xml.Linq.XName.Get("export-pages-down", ""), System.Xml.Schema.XmlTypeCode.Int);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<int?>>(this._exportPagesDownAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// export-per-page-headers attribute: bool? entries with XmlTypeCode.Boolean.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ExportPerPageHeaders {
            get {
                // Built on first access.
                if ((this._exportPerPageHeadersAttributes == null)) {
                    this._exportPerPageHeadersAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("export-per-page-headers", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._exportPerPageHeadersAttributes;
            }
            // Null resets the list. Otherwise it is initialised or refilled.
            set {
                if ((value == null)) {
                    if ((this._exportPerPageHeadersAttributes != null)) {
                        this._exportPerPageHeadersAttributes.Clear();
                        this._exportPerPageHeadersAttributes = null;
                    }
                }
                else {
                    if ((this._exportPerPageHeadersAttributes == null)) {
                        this._exportPerPageHeadersAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("export-per-page-headers", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(this._exportPerPageHeadersAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// export-scale-fitpage attribute: bool? entries. It is one of three scale settings here,
        /// alongside scale-mode-auto and scale-percent.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ExportScaleFitpage {
            get {
                // Created lazily with the Boolean type code.
                if ((this._exportScaleFitpageAttributes == null)) {
                    this._exportScaleFitpageAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("export-scale-fitpage", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._exportScaleFitpageAttributes;
            }
            // Same setter handling as the other Boolean attributes.
            set {
                if ((value == null)) {
                    if ((this._exportScaleFitpageAttributes != null)) {
                        this._exportScaleFitpageAttributes.Clear();
                        this._exportScaleFitpageAttributes = null;
                    }
                }
                else {
                    if ((this._exportScaleFitpageAttributes == null)) {
                        this._exportScaleFitpageAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("export-scale-fitpage", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(this._exportScaleFitpageAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// export-scale-mode-auto attribute: bool? entries with XmlTypeCode.Boolean. No rule in
        /// this class relates it to the fit-page or percent settings.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ExportScaleModeAuto {
            get {
                // Built on the first read.
                if ((this._exportScaleModeAutoAttributes == null)) {
                    this._exportScaleModeAutoAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("export-scale-mode-auto", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._exportScaleModeAutoAttributes;
            }
            // Null clears and forgets the list. A non-null value initialises or refills it.
            set {
                if ((value == null)) {
                    if ((this._exportScaleModeAutoAttributes != null)) {
                        this._exportScaleModeAutoAttributes.Clear();
                        this._exportScaleModeAutoAttributes = null;
                    }
                }
                else {
                    if ((this._exportScaleModeAutoAttributes == null)) {
                        this._exportScaleModeAutoAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("export-scale-mode-auto", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(this._exportScaleModeAutoAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// export-scale-percent attribute: int? entries with XmlTypeCode.Int. No range is checked
        /// here, so any 32-bit value passes through this class.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<int?> ExportScalePercent {
            get {
                // Created on first access with the Int type code.
                if ((this._exportScalePercentAttributes == null)) {
                    this._exportScalePercentAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, System.Xml.Linq.XName.Get("export-scale-percent", ""), System.Xml.Schema.XmlTypeCode.Int);
                }
                return this._exportScalePercentAttributes;
            }
            // Same three-way setter as the other int? attributes.
            set {
                if ((value == null)) {
                    if ((this._exportScalePercentAttributes != null)) {
                        this._exportScalePercentAttributes.Clear();
                        this._exportScalePercentAttributes = null;
                    }
                }
                else {
                    if ((this._exportScalePercentAttributes == null)) {
                        this._exportScalePercentAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, System.Xml.Linq.XName.Get("export-scale-percent", ""), System.Xml.Schema.XmlTypeCode.Int);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<int?>>(this._exportScalePercentAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// export-shape-legend attribute: bool? entries with XmlTypeCode.Boolean.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ExportShapeLegend {
            get {
                // Built lazily.
                if ((this._exportShapeLegendAttributes == null)) {
                    this._exportShapeLegendAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("export-shape-legend", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._exportShapeLegendAttributes;
            }
            // Setter paths match the other legend toggles.
            set {
                if ((value == null)) {
                    if ((this._exportShapeLegendAttributes != null)) {
                        this._exportShapeLegendAttributes.Clear();
                        this._exportShapeLegendAttributes = null;
                    }
                }
                else {
                    if ((this._exportShapeLegendAttributes == null)) {
                        this._exportShapeLegendAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("export-shape-legend", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(this._exportShapeLegendAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// export-size-legend attribute: bool? entries with XmlTypeCode.Boolean.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ExportSizeLegend {
            get {
                // Created on the first read.
                if ((this._exportSizeLegendAttributes == null)) {
                    this._exportSizeLegendAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("export-size-legend", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._exportSizeLegendAttributes;
            }
            // Null resets the list. Otherwise it is initialised or refilled in place.
            set {
                if ((value == null)) {
                    if ((this._exportSizeLegendAttributes != null)) {
                        this._exportSizeLegendAttributes.Clear();
                        this._exportSizeLegendAttributes = null;
                    }
                }
                else {
                    if ((this._exportSizeLegendAttributes == null)) {
                        this._exportSizeLegendAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("export-size-legend", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(this._exportSizeLegendAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// export-smart-breaks attribute: bool? entries with XmlTypeCode.Boolean.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ExportSmartBreaks {
            get {
                // Built on first access.
                if ((this._exportSmartBreaksAttributes == null)) {
                    this._exportSmartBreaksAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("export-smart-breaks", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._exportSmartBreaksAttributes;
            }
            // Same setter handling as the other Boolean attributes.
            set {
                if ((value == null)) {
                    if ((this._exportSmartBreaksAttributes != null)) {
                        this._exportSmartBreaksAttributes.Clear();
                        this._exportSmartBreaksAttributes = null;
                    }
                }
                else {
                    if ((this._exportSmartBreaksAttributes == null)) {
                        this._exportSmartBreaksAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("export-smart-breaks", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(this._exportSmartBreaksAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// export-visual attribute, the last of the twenty-four attribute properties: bool? entries
        /// with XmlTypeCode.Boolean.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ExportVisual {
            get {
                // Created lazily with the attribute name and Boolean type code.
                if ((this._exportVisualAttributes == null)) {
                    this._exportVisualAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("export-visual", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._exportVisualAttributes;
            }
            // Null clears and forgets the list. A non-null value initialises it or refills the
            // existing one.
            set {
                if ((value == null)) {
                    if ((this._exportVisualAttributes != null)) {
                        this._exportVisualAttributes.Clear();
                        this._exportVisualAttributes = null;
                    }
                }
                else {
                    if ((this._exportVisualAttributes == null)) {
                        this._exportVisualAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("export-visual", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(this._exportVisualAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns the outer content model built in the static constructor. It is reachable only
        /// through the IXMetaData interface.
        /// </summary>
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            return VizLayoutOptions.contentModel;
        }
        
        /// <summary>
        /// Returns the outer static table itself, so any change to it would be seen by every
        /// layout-options instance.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
            get {
                return VizLayoutOptions.localElementDictionary;
            }
        }
        
        /// <summary>
        /// The same type manager singleton used by the conversion operator and every list
        /// constructor in this class.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// The root name this wrapper reports to the library, paired with the title, caption and
        /// alt-text names reported by the nested types.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                return System.Xml.Linq.XName.Get("layout-options", "");
            }
        }
        
        /// <summary>
        /// Reports SchemaOrigin.Fragment, as every type in this file does.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
            get {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }

        /// <summary>
        /// Typed clone with VizLayoutOptions as the type argument. The result is declared as
        /// XTypedElement, so callers cast it back to reach Title or the Export properties.
        /// </summary>
        public override global::Xml.Schema.Linq.XTypedElement Clone() {
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<VizLayoutOptions>(this);
        }
        
        /// <summary>
        /// Called only from the static constructor, after the table has been assigned. It adds one
        /// entry for each of the three child names used in the content model.
        /// </summary>
        private static void BuildElementDictionary() {
            VizLayoutOptions.localElementDictionary.Add(System.Xml.Linq.XName.Get("title", ""), typeof(System.Collections.Generic.IList<>));
            VizLayoutOptions.localElementDictionary.Add(System.Xml.Linq.XName.Get("caption", ""), typeof(System.Collections.Generic.IList<>));
            VizLayoutOptions.localElementDictionary.Add(System.Xml.Linq.XName.Get("alt-text", ""), typeof(System.Collections.Generic.IList<>));
        }
    }
}
