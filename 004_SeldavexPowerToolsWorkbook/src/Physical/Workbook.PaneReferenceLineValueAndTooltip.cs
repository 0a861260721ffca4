/*
 * Wraps a pane's reference-line XML element, its reference-line-value child and a
 * customized-tooltip element as typed LINQ to XSD objects whose properties read and write
 * attributes and child elements of the underlying tree. Each list property caches a wrapper in a
 * private field. The getter builds the wrapper on first use and reuses it afterwards. The setter
 * does one of three things: it drops the wrapper on null, builds one already holding the values,
 * or refreshes the existing one in place through XTypedServices.SetList. The IXMetaData members
 * report the element name, its origin and the shared LinqToXsdTypeManager instance, which the
 * explicit casts and Clone also pass to the library.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    
    
    public partial class Workbook : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, System.IDisposable, IStyleLocalTypeContainer<StylesheetStyle>, ISeldavexFileRootElement {
        
        public partial class WorksheetsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            public partial class WorksheetLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                public partial class TableLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, IStyleLocalTypeContainer<StylesheetStyle> {
                    
                    public partial class PanesLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                        
                        public partial class PaneLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, IStyleLocalTypeContainer<StylesheetStyle> {
                            
                            public partial class ReferenceLineLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                                
                                /// <summary>
                                /// Typed wrapper for a reference-line-value element. Its content
                                /// model is the library default and it exposes no child elements.
                                /// Its state is three string-typed attribute lists, factor,
                                /// percentage and percentile, each created only when first read or
                                /// assigned.
                                /// </summary>
                                public class ReferenceLineValueLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                                    
                                    /// <summary>
                                    /// Cache for the factor attribute wrapper. It is null until
                                    /// Factor is read or assigned with a non-null value, and it is
                                    /// set back to null when Factor is assigned null. It is hidden
                                    /// from debugger variable windows like the other caches.
                                    /// </summary>
                                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _factorAttributes;
                                    
                                    /// <summary>
                                    /// Cache for the percentage attribute wrapper, with the same
                                    /// lifecycle as the factor cache: null at first, filled by the
                                    /// Percentage getter or setter, and nulled again by assigning
                                    /// null.
                                    /// </summary>
                                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _percentageAttributes;
                                    
                                    /// <summary>
                                    /// Cache for the percentile attribute wrapper. It follows the
                                    /// same lifecycle as the other two caches, driven only by the
                                    /// Percentile property.
                                    /// </summary>
                                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _percentileAttributes;
                                    
                                    /// <summary>
                                    /// Allows writing (ReferenceLineValueLocalType)someXElement.
                                    /// The library's ToXTypedElement does the wrapping with the
                                    /// same LinqToXsdTypeManager instance that the TypeManager
                                    /// property reports, so a cast and a metadata lookup agree on
                                    /// the manager.
                                    /// </summary>
                                    public static explicit operator Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.ReferenceLineLocalType.ReferenceLineValueLocalType(System.Xml.Linq.XElement xe) {
                                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.ReferenceLineLocalType.ReferenceLineValueLocalType>(xe, LinqToXsdTypeManager.Instance);
                                    }
                                    
                                    /// <summary>
                                    /// The parameterless constructor registers no child element
                                    /// order, unlike the tooltip type's constructor, because this
                                    /// type exposes no child elements to order.
                                    /// </summary>
                                    public ReferenceLineValueLocalType() {
                                    }
                                    
                                    /// <summary>
                                    /// Values of the factor attribute, with local name factor in no
                                    /// namespace and XmlTypeCode.String, exposed as a list wrapper
                                    /// bound to this element. Reading the property never returns
                                    /// null.
                                    /// </summary>
                                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Factor {
                                        get {
                                            // The first read creates the wrapper through its
                                            // constructor. Every later read returns the same
                                            // instance, so a caller holding the list keeps seeing
                                            // later in-place updates made through SetList.
                                            if ((this._factorAttributes == null)) {
                                                this._factorAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("factor", ""), System.Xml.Schema.XmlTypeCode.String);
                                            }
                                            return this._factorAttributes;
                                        }
                                        set {
                                            // Assigning null clears the cached wrapper, if one was
                                            // built, and then forgets it. If no wrapper exists
                                            // yet, null does nothing. In both cases the next read
                                            // builds a new wrapper through the getter.
                                            if ((value == null)) {
                                                if ((this._factorAttributes != null)) {
                                                    this._factorAttributes.Clear();
                                                    this._factorAttributes = null;
                                                }
                                            }
                                            else {
                                                if ((this._factorAttributes == null)) {
                                                    // No wrapper exists yet, so Initialize builds one
                                                    // that already holds the assigned values instead of
                                                    // creating an empty wrapper and filling it
                                                    // afterwards.
                                                    this._factorAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("factor", ""), System.Xml.Schema.XmlTypeCode.String);
                                                }
                                                else {
                                                    // A wrapper already exists, so SetList replaces its
                                                    // contents and the field keeps the same object. For
                                                    // example, set Factor to ["a"] and then to
                                                    // ["b","c"]: the first assignment goes through
                                                    // Initialize, the second through SetList, and both
                                                    // reads return one instance.
                                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._factorAttributes, value);
                                                }
                                            }
                                        }
                                    }
                                    
                                    /// <summary>
                                    /// Values of the percentage attribute, in no namespace and
                                    /// string-typed. Its get and set follow the same three paths as
                                    /// Factor but work on their own cache.
                                    /// </summary>
                                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Percentage {
                                        get {
                                            // The wrapper is built lazily, so an element that
                                            // never touches Percentage keeps the field null.
                                            if ((this._percentageAttributes == null)) {
                                                this._percentageAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("percentage", ""), System.Xml.Schema.XmlTypeCode.String);
                                            }
                                            return this._percentageAttributes;
                                        }
                                        set {
                                            // Null clears and drops the percentage wrapper. A
                                            // later read starts from a newly constructed wrapper
                                            // rather than the cleared one.
                                            if ((value == null)) {
                                                if ((this._percentageAttributes != null)) {
                                                    this._percentageAttributes.Clear();
                                                    this._percentageAttributes = null;
                                                }
                                            }
                                            else {
                                                // This is the first non-null assignment with nothing
                                                // cached, so the wrapper is created already holding
                                                // the given values.
                                                if ((this._percentageAttributes == null)) {
                                                    this._percentageAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("percentage", ""), System.Xml.Schema.XmlTypeCode.String);
                                                }
                                                else {
                                                    // This is a repeat assignment, so the cached wrapper
                                                    // is updated in place and references callers already
                                                    // hold stay valid.
                                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._percentageAttributes, value);
                                                }
                                            }
                                        }
                                    }
                                    
                                    /// <summary>
                                    /// Values of the percentile attribute, string-typed and in no
                                    /// namespace. It is the last of the three attribute properties
                                    /// this wrapper exposes.
                                    /// </summary>
                                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Percentile {
                                        get {
                                            // The wrapper is created on first access and reused
                                            // afterwards.
                                            if ((this._percentileAttributes == null)) {
                                                this._percentileAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("percentile", ""), System.Xml.Schema.XmlTypeCode.String);
                                            }
                                            return this._percentileAttributes;
                                        }
                                        set {
                                            // Null is accepted as a reset: the existing wrapper,
                                            // if any, is cleared and the cache emptied. Without a
                                            // prior wrapper nothing happens.
                                            if ((value == null)) {
                                                if ((this._percentileAttributes != null)) {
                                                    this._percentileAttributes.Clear();
                                                    this._percentileAttributes = null;
                                                }
                                            }
                                            else {
                                                if ((this._percentileAttributes == null)) {
                                                    // Initialize receives this element, the values, the
                                                    // attribute name and XmlTypeCode.String in that
                                                    // order. The getter's constructor takes the same
                                                    // arguments minus the values.
                                                    this._percentileAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("percentile", ""), System.Xml.Schema.XmlTypeCode.String);
                                                }
                                                else {
                                                    // The existing wrapper is refilled through SetList
                                                    // rather than replaced, which keeps the field and
                                                    // any outside references pointing at one object.
                                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._percentileAttributes, value);
                                                }
                                            }
                                        }
                                    }
                                    
                                    /// <summary>
                                    /// This is the name the library associates with this wrapper:
                                    /// reference-line-value in no namespace. It matches the key
                                    /// that BuildElementDictionary registers for this type, so the
                                    /// two must change together.
                                    /// </summary>
                                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                                    System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                                        get {
                                            return System.Xml.Linq.XName.Get("reference-line-value", "");
                                        }
                                    }
                                    
                                    /// <summary>
                                    /// The type is reported as coming from an element declaration,
                                    /// which is the same origin the reference-line and tooltip
                                    /// types report.
                                    /// </summary>
                                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                                        get {
                                            return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                        }
                                    }
                                    
                                    /// <summary>
                                    /// This returns the process-wide LinqToXsdTypeManager.Instance,
                                    /// which is also what the explicit cast passes, so both use one
                                    /// manager.
                                    /// </summary>
                                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                                        get {
                                            return LinqToXsdTypeManager.Instance;
                                        }
                                    }
                                    
                                    /// <summary>
                                    /// CloneXTypedElement is instantiated with this type, so the
                                    /// XTypedElement it returns can be cast back to
                                    /// ReferenceLineValueLocalType by callers.
                                    /// </summary>
                                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.ReferenceLineLocalType.ReferenceLineValueLocalType>(this);
                                    }
                                    
                                    /// <summary>
                                    /// With no declared children, the library's default content
                                    /// model is enough; there is no static model to build.
                                    /// </summary>
                                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                                    }
                                }
                                
                                /// <summary>
                                /// Values of the reference-line element's probability attribute,
                                /// string-typed, cached in _probabilityAttributes. Like every
                                /// attribute property of this element, it uses a lazy getter and a
                                /// three-way setter.
                                /// </summary>
                                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Probability {
                                    get {
                                        // The first read creates the wrapper, and later reads
                                        // return that same wrapper.
                                        if ((this._probabilityAttributes == null)) {
                                            this._probabilityAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("probability", ""), System.Xml.Schema.XmlTypeCode.String);
                                        }
                                        return this._probabilityAttributes;
                                    }
                                    set {
                                        // Null clears the existing probability wrapper and nulls
                                        // the field; if none was built, the call has no effect.
                                        if ((value == null)) {
                                            if ((this._probabilityAttributes != null)) {
                                                this._probabilityAttributes.Clear();
                                                this._probabilityAttributes = null;
                                            }
                                        }
                                        else {
                                            if ((this._probabilityAttributes == null)) {
                                                // With no cached wrapper, Initialize creates one
                                                // holding the assigned values.
                                                this._probabilityAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("probability", ""), System.Xml.Schema.XmlTypeCode.String);
                                            }
                                            else {
                                                // With a cached wrapper, SetList overwrites its
                                                // contents and keeps the instance.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._probabilityAttributes, value);
                                            }
                                        }
                                    }
                                }
                                
                                /// <summary>
                                /// Values of the reference-parameter attribute; the hyphenated XML
                                /// name reference-parameter maps to this PascalCase property. It is
                                /// string-typed and has no namespace.
                                /// </summary>
                                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> ReferenceParameter {
                                    get {
                                        // The wrapper is built lazily on first read.
                                        if ((this._referenceParameterAttributes == null)) {
                                            this._referenceParameterAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("reference-parameter", ""), System.Xml.Schema.XmlTypeCode.String);
                                        }
                                        return this._referenceParameterAttributes;
                                    }
                                    set {
                                        // Null resets the cache after clearing the old wrapper.
                                        // Until then, reads keep returning the same object.
                                        if ((value == null)) {
                                            if ((this._referenceParameterAttributes != null)) {
                                                this._referenceParameterAttributes.Clear();
                                                this._referenceParameterAttributes = null;
                                            }
                                        }
                                        else {
                                            if ((this._referenceParameterAttributes == null)) {
                                                // The first non-null assignment creates the wrapper
                                                // directly from the values.
                                                this._referenceParameterAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("reference-parameter", ""), System.Xml.Schema.XmlTypeCode.String);
                                            }
                                            else {
                                                // Later assignments refill the same wrapper through
                                                // SetList.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._referenceParameterAttributes, value);
                                            }
                                        }
                                    }
                                }
                                
                                /// <summary>
                                /// Values of the scope attribute, string-typed and in no namespace,
                                /// cached in _scopeAttributes.
                                /// </summary>
                                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Scope {
                                    get {
                                        // The wrapper is created on first read, so repeated reads
                                        // do not rebuild it.
                                        if ((this._scopeAttributes == null)) {
                                            this._scopeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("scope", ""), System.Xml.Schema.XmlTypeCode.String);
                                        }
                                        return this._scopeAttributes;
                                    }
                                    set {
                                        // Assigning null clears and forgets the scope wrapper. The
                                        // getter then builds a fresh one on demand.
                                        if ((value == null)) {
                                            if ((this._scopeAttributes != null)) {
                                                this._scopeAttributes.Clear();
                                                this._scopeAttributes = null;
                                            }
                                        }
                                        else {
                                            if ((this._scopeAttributes == null)) {
                                                // Initialize is used only when no wrapper is cached
                                                // yet.
                                                this._scopeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("scope", ""), System.Xml.Schema.XmlTypeCode.String);
                                            }
                                            else {
                                                // Otherwise the cached wrapper is updated in place.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._scopeAttributes, value);
                                            }
                                        }
                                    }
                                }
                                
                                /// <summary>
                                /// Values of the show-lines attribute. Although the name reads like
                                /// a flag, it is typed as string with XmlTypeCode.String here,
                                /// unlike the Boolean-typed Symmetric.
                                /// </summary>
                                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> ShowLines {
                                    get {
                                        // The wrapper is built lazily and reused.
                                        if ((this._showLinesAttributes == null)) {
                                            this._showLinesAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("show-lines", ""), System.Xml.Schema.XmlTypeCode.String);
                                        }
                                        return this._showLinesAttributes;
                                    }
                                    set {
                                        // Null clears the existing wrapper, if any, and drops the
                                        // cached reference.
                                        if ((value == null)) {
                                            if ((this._showLinesAttributes != null)) {
                                                this._showLinesAttributes.Clear();
                                                this._showLinesAttributes = null;
                                            }
                                        }
                                        else {
                                            if ((this._showLinesAttributes == null)) {
                                                // With nothing cached, the wrapper is created
                                                // already holding the assigned strings.
                                                this._showLinesAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("show-lines", ""), System.Xml.Schema.XmlTypeCode.String);
                                            }
                                            else {
                                                // With a wrapper cached, its contents are replaced
                                                // and the instance is kept.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._showLinesAttributes, value);
                                            }
                                        }
                                    }
                                }
                                
                                /// <summary>
                                /// Values of the symmetric attribute. This is one of the typed
                                /// properties: its items are bool? and its wrapper is built with
                                /// XmlTypeCode.Boolean, whereas most neighbours use string and
                                /// XmlTypeCode.String.
                                /// </summary>
                                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> Symmetric {
                                    get {
                                        if ((this._symmetricAttributes == null)) {
                                            // The type argument and XmlTypeCode.Boolean are passed
                                            // together here and again in Initialize. Changing one
                                            // without the other makes the getter and the setter
                                            // build differently configured wrappers.
                                            this._symmetricAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, System.Xml.Linq.XName.Get("symmetric", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                        }
                                        return this._symmetricAttributes;
                                    }
                                    set {
                                        if ((value == null)) {
                                            // Null clears the symmetric wrapper and resets the
                                            // cache. A list containing null items is a different
                                            // case, handled by the non-null branch.
                                            if ((this._symmetricAttributes != null)) {
                                                this._symmetricAttributes.Clear();
                                                this._symmetricAttributes = null;
                                            }
                                        }
                                        else {
                                            if ((this._symmetricAttributes == null)) {
                                                // The first non-null assignment builds a bool?
                                                // wrapper through Initialize with the same name and
                                                // type code as the getter uses.
                                                this._symmetricAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, System.Xml.Linq.XName.Get("symmetric", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                            }
                                            else {
                                                // Repeat assignments go through SetList and keep the
                                                // cached wrapper.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._symmetricAttributes, value);
                                            }
                                        }
                                    }
                                }
                                
                                /// <summary>
                                /// Values of the tile-count attribute as int? items, built with
                                /// XmlTypeCode.Int rather than a string type.
                                /// </summary>
                                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> TileCount {
                                    get {
                                        if ((this._tileCountAttributes == null)) {
                                            // The getter pairs int? with XmlTypeCode.Int, and the
                                            // Initialize call below uses the same pair, so both
                                            // paths create identically configured wrappers.
                                            this._tileCountAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>(this, System.Xml.Linq.XName.Get("tile-count", ""), System.Xml.Schema.XmlTypeCode.Int);
                                        }
                                        return this._tileCountAttributes;
                                    }
                                    set {
                                        if ((value == null)) {
                                            // Null removes the cached wrapper after clearing it.
                                            if ((this._tileCountAttributes != null)) {
                                                this._tileCountAttributes.Clear();
                                                this._tileCountAttributes = null;
                                            }
                                        }
                                        else {
                                            if ((this._tileCountAttributes == null)) {
                                                // When nothing is cached, a wrapper holding the
                                                // assigned int? values is created.
                                                this._tileCountAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>.Initialize(this, value, System.Xml.Linq.XName.Get("tile-count", ""), System.Xml.Schema.XmlTypeCode.Int);
                                            }
                                            else {
                                                // Otherwise the cached wrapper's contents are
                                                // replaced in place.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._tileCountAttributes, value);
                                            }
                                        }
                                    }
                                }
                                
                                /// <summary>
                                /// Values of the tooltip attribute, string-typed and in no
                                /// namespace. This attribute sits on the reference-line element
                                /// itself and is distinct from the customized-tooltip element
                                /// further below.
                                /// </summary>
                                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Tooltip {
                                    get {
                                        // The wrapper is created on first read.
                                        if ((this._tooltipAttributes == null)) {
                                            this._tooltipAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("tooltip", ""), System.Xml.Schema.XmlTypeCode.String);
                                        }
                                        return this._tooltipAttributes;
                                    }
                                    set {
                                        // Null clears and forgets the tooltip wrapper; a later
                                        // read recreates it.
                                        if ((value == null)) {
                                            if ((this._tooltipAttributes != null)) {
                                                this._tooltipAttributes.Clear();
                                                this._tooltipAttributes = null;
                                            }
                                        }
                                        else {
                                            if ((this._tooltipAttributes == null)) {
                                                // The first non-null assignment builds the wrapper
                                                // from the values.
                                                this._tooltipAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("tooltip", ""), System.Xml.Schema.XmlTypeCode.String);
                                            }
                                            else {
                                                // Later assignments refill the existing wrapper.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._tooltipAttributes, value);
                                            }
                                        }
                                    }
                                }
                                
                                /// <summary>
                                /// Values of the tooltip-type attribute, string-typed, cached in
                                /// _tooltipTypeAttributes.
                                /// </summary>
                                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> TooltipType {
                                    get {
                                        // The wrapper is built lazily on first access.
                                        if ((this._tooltipTypeAttributes == null)) {
                                            this._tooltipTypeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("tooltip-type", ""), System.Xml.Schema.XmlTypeCode.String);
                                        }
                                        return this._tooltipTypeAttributes;
                                    }
                                    set {
                                        // Null clears the cached wrapper, if one exists, and nulls
                                        // the field.
                                        if ((value == null)) {
                                            if ((this._tooltipTypeAttributes != null)) {
                                                this._tooltipTypeAttributes.Clear();
                                                this._tooltipTypeAttributes = null;
                                            }
                                        }
                                        else {
                                            if ((this._tooltipTypeAttributes == null)) {
                                                // Initialize runs only when no wrapper has been
                                                // cached.
                                                this._tooltipTypeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("tooltip-type", ""), System.Xml.Schema.XmlTypeCode.String);
                                            }
                                            else {
                                                // The existing wrapper is refreshed through SetList.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._tooltipTypeAttributes, value);
                                            }
                                        }
                                    }
                                }
                                
                                /// <summary>
                                /// Values of the type attribute. The property name Type is the
                                /// generated PascalCase form of the XML name type, not the
                                /// System.Type this file uses for dictionary values.
                                /// </summary>
                                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Type {
                                    get {
                                        // The wrapper is created once and reused.
                                        if ((this._typeAttributes == null)) {
                                            this._typeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("type", ""), System.Xml.Schema.XmlTypeCode.String);
                                        }
                                        return this._typeAttributes;
                                    }
                                    set {
                                        // Null clears and drops the type wrapper.
                                        if ((value == null)) {
                                            if ((this._typeAttributes != null)) {
                                                this._typeAttributes.Clear();
                                                this._typeAttributes = null;
                                            }
                                        }
                                        else {
                                            if ((this._typeAttributes == null)) {
                                                // The first non-null assignment creates the wrapper
                                                // holding the values.
                                                this._typeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("type", ""), System.Xml.Schema.XmlTypeCode.String);
                                            }
                                            else {
                                                // Later assignments update the same wrapper.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._typeAttributes, value);
                                            }
                                        }
                                    }
                                }
                                
                                /// <summary>
                                /// Values of the value attribute. Inside the setter, the keyword
                                /// value is the assigned list, while the string "value" passed to
                                /// XName.Get is the attribute name.
                                /// </summary>
                                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Value {
                                    get {
                                        // The wrapper is built lazily.
                                        if ((this._valueAttributes == null)) {
                                            this._valueAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                                        }
                                        return this._valueAttributes;
                                    }
                                    set {
                                        // Here value is the assigned list, not the attribute, so
                                        // null means the caller is resetting Value.
                                        if ((value == null)) {
                                            if ((this._valueAttributes != null)) {
                                                this._valueAttributes.Clear();
                                                this._valueAttributes = null;
                                            }
                                        }
                                        else {
                                            if ((this._valueAttributes == null)) {
                                                // When nothing is cached, Initialize builds the
                                                // wrapper for attribute value from the assigned
                                                // list.
                                                this._valueAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                                            }
                                            else {
                                                // When a wrapper is cached, SetList replaces its
                                                // contents.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._valueAttributes, value);
                                            }
                                        }
                                    }
                                }
                                
                                /// <summary>
                                /// Values of the value-column attribute, string-typed and in no
                                /// namespace.
                                /// </summary>
                                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> ValueColumn {
                                    get {
                                        // The wrapper is created on first read and reused
                                        // afterwards.
                                        if ((this._valueColumnAttributes == null)) {
                                            this._valueColumnAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("value-column", ""), System.Xml.Schema.XmlTypeCode.String);
                                        }
                                        return this._valueColumnAttributes;
                                    }
                                    set {
                                        // Null clears the value-column wrapper and resets the
                                        // cache.
                                        if ((value == null)) {
                                            if ((this._valueColumnAttributes != null)) {
                                                this._valueColumnAttributes.Clear();
                                                this._valueColumnAttributes = null;
                                            }
                                        }
                                        else {
                                            if ((this._valueColumnAttributes == null)) {
                                                // The first non-null assignment builds the wrapper
                                                // directly from the values.
                                                this._valueColumnAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("value-column", ""), System.Xml.Schema.XmlTypeCode.String);
                                            }
                                            else {
                                                // Later assignments refill the cached wrapper.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._valueColumnAttributes, value);
                                            }
                                        }
                                    }
                                }
                                
                                /// <summary>
                                /// Values of the z-order attribute. It is the only attribute list
                                /// here typed as non-nullable int, so unlike TileCount its items
                                /// cannot be null. It is paired with XmlTypeCode.Int.
                                /// </summary>
                                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int> ZOrder {
                                    get {
                                        if ((this._zOrderAttributes == null)) {
                                            // The getter builds an int wrapper with
                                            // XmlTypeCode.Int, and Initialize below must use the
                                            // same pair.
                                            this._zOrderAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int>(this, System.Xml.Linq.XName.Get("z-order", ""), System.Xml.Schema.XmlTypeCode.Int);
                                        }
                                        return this._zOrderAttributes;
                                    }
                                    set {
                                        if ((value == null)) {
                                            // Null applies to the list itself: the cached wrapper
                                            // is cleared and the field reset.
                                            if ((this._zOrderAttributes != null)) {
                                                this._zOrderAttributes.Clear();
                                                this._zOrderAttributes = null;
                                            }
                                        }
                                        else {
                                            if ((this._zOrderAttributes == null)) {
                                                // With nothing cached, the int wrapper is created
                                                // holding the assigned numbers.
                                                this._zOrderAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int>.Initialize(this, value, System.Xml.Linq.XName.Get("z-order", ""), System.Xml.Schema.XmlTypeCode.Int);
                                            }
                                            else {
                                                // With a wrapper cached, its contents are replaced
                                                // in place.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._zOrderAttributes, value);
                                            }
                                        }
                                    }
                                }
                                
                                /// <summary>
                                /// Returns the static child-name-to-type map shared by every
                                /// reference-line instance. BuildElementDictionary fills it with
                                /// the single reference-line-value entry.
                                /// </summary>
                                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                                System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                                    get {
                                        return localElementDictionary;
                                    }
                                }
                                
                                /// <summary>
                                /// The element name the library associates with this wrapper:
                                /// reference-line in no namespace.
                                /// </summary>
                                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                                    get {
                                        return System.Xml.Linq.XName.Get("reference-line", "");
                                    }
                                }
                                
                                /// <summary>
                                /// The type is reported as coming from an element declaration,
                                /// consistent with the nested value type.
                                /// </summary>
                                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                                    get {
                                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                    }
                                }
                                
                                /// <summary>
                                /// This returns the same shared type manager used by the nested
                                /// type and by the tooltip type.
                                /// </summary>
                                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                                    get {
                                        return LinqToXsdTypeManager.Instance;
                                    }
                                }
                                
                                /// <summary>
                                /// The clone is typed as ReferenceLineLocalType through the generic
                                /// argument, so the result can be cast back by callers.
                                /// </summary>
                                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.ReferenceLineLocalType>(this);
                                }
                                
                                /// <summary>
                                /// Maps the child name reference-line-value to the nested wrapper
                                /// type, making it the only registered child. Dictionary.Add throws
                                /// on a duplicate key, so this must run exactly once for a given
                                /// dictionary.
                                /// </summary>
                                private static void BuildElementDictionary() {
                                    localElementDictionary.Add(System.Xml.Linq.XName.Get("reference-line-value", ""), typeof(ReferenceLineValueLocalType));
                                }
                                
                                /// <summary>
                                /// Returns the static content model shared by all instances, not a
                                /// per-object one.
                                /// </summary>
                                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                                    return contentModel;
                                }
                            }
                            
                            public partial class CustomizedTooltipLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                                
                                /// <summary>
                                /// Cache for the wrapper over formatted-text child elements. It is
                                /// null until FormattedText is read or assigned with a non-null
                                /// value.
                                /// </summary>
                                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FormattedText> _formattedTextElements;
                                
                                /// <summary>
                                /// Cache for a nullable-bool attribute list, hidden from the
                                /// debugger like the other caches.
                                /// </summary>
                                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _showButtonsAttributes;
                                
                                /// <summary>
                                /// The child-name-to-type map shared by all tooltip instances. The
                                /// static constructor creates it before filling it.
                                /// </summary>
                                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                                private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
                                
                                /// <summary>
                                /// The content model shared by all tooltip instances, built once in
                                /// the static constructor.
                                /// </summary>
                                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                                
                                /// <summary>
                                /// Allows writing (CustomizedTooltipLocalType)someXElement. The
                                /// wrapping is done by ToXTypedElement with the shared type
                                /// manager.
                                /// </summary>
                                public static explicit operator Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.CustomizedTooltipLocalType(System.Xml.Linq.XElement xe) {
                                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.CustomizedTooltipLocalType>(xe, LinqToXsdTypeManager.Instance);
                                }
                                
                                /// <summary>
                                /// Runs once, before the first instance is created or a static
                                /// member is used. The dictionary must exist before
                                /// BuildElementDictionary fills it, so the order of the first two
                                /// statements matters.
                                /// </summary>
                                static CustomizedTooltipLocalType() {
                                    localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                                    BuildElementDictionary();
                                    // The model is an unordered sequence with a single item,
                                    // formatted-text. It is returned by this type's content-model
                                    // lookup for every instance.
                                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                                new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("formatted-text", ""), false)});
                                }
                                
                                /// <summary>
                                /// Each new instance records formatted-text at position 0 of its
                                /// child element order. Position 0 is the only one needed because
                                /// formatted-text is the sole child name this type declares.
                                /// </summary>
                                public CustomizedTooltipLocalType() {
                                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("formatted-text", ""), 0);
                                }
                                
                                /// <summary>
                                /// The formatted-text child elements of this tooltip, exposed as an
                                /// IList of FormattedText wrappers. The list is bound to this
                                /// element and uses the shared type manager.
                                /// </summary>
                                public System.Collections.Generic.IList<FormattedText> FormattedText {
                                    get {
                                        // The first read builds the element list, and later reads
                                        // return the same instance.
                                        if ((this._formattedTextElements == null)) {
                                            this._formattedTextElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FormattedText>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("formatted-text", ""));
                                        }
                                        return this._formattedTextElements;
                                    }
                                    set {
                                        // Null clears the existing element list, if any, and
                                        // forgets it; the next read creates a new list.
                                        if ((value == null)) {
                                            if ((this._formattedTextElements != null)) {
                                                this._formattedTextElements.Clear();
                                                this._formattedTextElements = null;
                                            }
                                        }
                                        else {
                                            if ((this._formattedTextElements == null)) {
                                                // With nothing cached, Initialize builds the list
                                                // from the assigned items, passing the type manager
                                                // before the values, unlike the attribute wrappers'
                                                // Initialize.
                                                this._formattedTextElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FormattedText>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("formatted-text", ""));
                                            }
                                            else {
                                                // With a list cached, SetList replaces its items and
                                                // keeps the same list instance for callers already
                                                // holding it.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._formattedTextElements, value);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
