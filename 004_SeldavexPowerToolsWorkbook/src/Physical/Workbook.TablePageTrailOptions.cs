
/*
 * Gives typed access to the page-trail-options element of a table, whose fifteen attributes each
 * sit behind an XFeatureFlagTypedAttributeList bound to this element, an attribute name and an XML
 * schema type code. Every property getter builds its list on first read and returns that cached
 * list afterwards. Every setter either empties and drops the list when handed null, or loads the
 * given values into a new list (via Initialize) or the existing one (via XTypedServices.SetList).
 * The file also supplies LinqToXsd metadata for the annotation body element and the
 * trail-overrides element. That metadata covers the schema name, element origin, the shared
 * LinqToXsdTypeManager instance, cloning and content model.
 */
namespace Seldavex.PowerTools.Workbook.Physical;

public partial class Workbook : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, System.IDisposable, IStyleLocalTypeContainer<StylesheetStyle>, ISeldavexFileRootElement 
{
    public partial class WorksheetsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
    {
        public partial class WorksheetLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            public partial class TableLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, IStyleLocalTypeContainer<StylesheetStyle>
            {
                public partial class AnnotationsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                {
                    public partial class AnnotationLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                    {
                        public partial class BodyLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                        {
                            /// <summary>
                            /// Explicit interface member, so it is reached only through an
                            /// IXMetaData reference; the attribute keeps it out of debugger views.
                            /// </summary>
                            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                                get {
                                    // Builds the XName fresh on every read rather than caching it;
                                    // XName.Get returns an equal name each time, so comparisons
                                    // against it stay consistent.
                                    return System.Xml.Linq.XName.Get("body", "");
                                }
                            }

                            /// <summary>
                            /// Reports that this wrapper stands for an element declaration, not a
                            /// named schema type.
                            /// </summary>
                            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                                get {
                                    // Element origin matches the other wrappers in this file, each
                                    // of which returns the same value from TypeOrigin.
                                    return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                }
                            }

                            /// <summary>
                            /// Returns the process-wide type manager, the same instance the
                            /// explicit XElement casts in this file pass to ToXTypedElement, so
                            /// lookups through metadata and conversions through casts use one
                            /// registry.
                            /// </summary>
                            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                                get {
                                    // LinqToXsdTypeManager.Instance is a static singleton;
                                    // swapping it here alone would make this wrapper disagree with
                                    // its siblings.
                                    return LinqToXsdTypeManager.Instance;
                                }
                            }

                            /// <summary>
                            /// Produces a copy of this body wrapper through the LinqToXsd clone
                            /// service; the result is typed as the base XTypedElement, so callers
                            /// cast it back to BodyLocalType.
                            /// </summary>
                            public override global::Xml.Schema.Linq.XTypedElement Clone()
                            {
                                // Cloning is delegated entirely to XTypedServices, so whatever
                                // copy depth that service uses applies here unchanged.
                                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                            }

                            /// <summary>
                            /// Supplies the content model the LinqToXsd runtime asks for when it
                            /// needs this element's child structure.
                            /// </summary>
                            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                            {
                                // The default entity declares no child structure for body, unlike
                                // TrailOverridesLocalType, which builds its own model below.
                                return global::Xml.Schema.Linq.ContentModelEntity.Default;
                            }
                        }

                    }

                }

                public partial class TrailOverridesLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                {
                    /// <summary>
                    /// Static map from child element names to their wrapper types, shared by every
                    /// trail-overrides instance and filled once by the static constructor.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
                    /// <summary>
                    /// Static content model shared by every instance; it is built once and never
                    /// reassigned in this file.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                    /// <summary>
                    /// Lets parsed XML be viewed through this typed class: an XElement cast to
                    /// TrailOverridesLocalType is wrapped using the shared type manager.
                    /// </summary>
                    public static explicit operator TrailOverridesLocalType(System.Xml.Linq.XElement xe)
                    {
                        // ToXTypedElement resolves the wrapper for the given element through
                        // LinqToXsdTypeManager.Instance, the same manager the metadata members
                        // report.
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<TrailOverridesLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    /// <summary>
                    /// Runs once per application domain, before the first use of the type, so both
                    /// static fields are ready before any instance or cast touches them.
                    /// </summary>
                    static TrailOverridesLocalType()
                    {
                        // The dictionary must exist before BuildElementDictionary runs, because
                        // that call fills it; reversing these two steps would leave it working on
                        // a null field.
                        localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                        // Registers the known child element names and their wrapper types into
                        // localElementDictionary.
                        BuildElementDictionary();
                        // The model is built from an array holding exactly one item, for the
                        // trail-override child element, with true passed as that item's second
                        // argument.
                        contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[]
                        {
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("trail-override", @""), true)
                        });
                    }
                    /// <summary>
                    /// Backing field for the typed list of trail-override children; it starts null
                    /// and nothing in this file assigns it.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedElementList<TrailOverrideLocalType> _trailOverrideElements;
                }
                /// <summary>
                /// Not declared partial, unlike the classes around it, so every member of this
                /// class is the one written here: fifteen attribute properties, a cast, a
                /// constructor and IXMetaData support.
                /// </summary>
                public class PageTrailOptionsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                {
                    /// <summary>
                    /// Wraps an existing page-trail-options XElement so its attributes can be read
                    /// and written through the typed properties below.
                    /// </summary>
                    public static explicit operator PageTrailOptionsLocalType(System.Xml.Linq.XElement xe)
                    {
                        // Conversion goes through the shared type manager, matching the
                        // TypeManager value this class reports.
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<PageTrailOptionsLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    /// <summary>
                    /// Cache for the Enabled list. Like every field below, null means no list has
                    /// been built yet or the property was last set to null.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _enabledAttributes;
                    /// <summary>
                    /// Cache for the End list, whose values are read and written as int through
                    /// XmlTypeCode.Int.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _endAttributes;
                    /// <summary>
                    /// Cache for the LineColor list; string type code, so values pass through
                    /// without numeric or boolean conversion.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<string> _lineColorAttributes;
                    /// <summary>
                    /// Cache for the LineColorAuto list, typed as nullable bool.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _lineColorAutoAttributes;
                    /// <summary>
                    /// Cache for the LinePattern list, typed as string.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<string> _linePatternAttributes;
                    /// <summary>
                    /// Cache for the LineStrokeWidth list, the only decimal-typed attribute in this
                    /// class.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<decimal?> _lineStrokeWidthAttributes;
                    /// <summary>
                    /// Cache for the Lines list, typed as nullable bool.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _linesAttributes;
                    /// <summary>
                    /// Cache for the MarkColor list, typed as string.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<string> _markColorAttributes;
                    /// <summary>
                    /// Cache for the MarkColorAuto list, typed as nullable bool.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _markColorAutoAttributes;
                    /// <summary>
                    /// Cache for the MarkLinePattern list, typed as string.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<string> _markLinePatternAttributes;
                    /// <summary>
                    /// Cache for the MarkType list, typed as string.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<string> _markTypeAttributes;
                    /// <summary>
                    /// Cache for the Marks list, typed as nullable bool.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _marksAttributes;
                    /// <summary>
                    /// Cache for the Size list, typed as int.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _sizeAttributes;
                    /// <summary>
                    /// Cache for the Start list, typed as int.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _startAttributes;
                    /// <summary>
                    /// Cache for the TrailEffect list, typed as string.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<string> _trailEffectAttributes;

                    /// <summary>
                    /// Sets no attributes and builds no lists, so every backing field starts null
                    /// until its property is first read or assigned.
                    /// </summary>
                    public PageTrailOptionsLocalType()
                    {
                    }

                    /// <summary>
                    /// Exposes the enabled attribute as a boolean list; reading never returns null
                    /// because the getter builds a list on demand.
                    /// </summary>
                    public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> Enabled {
                        get {
                            // Lazy creation: the first read builds the list and later reads return
                            // that same object, so changes made through one reference are visible
                            // through the next.
                            if ((_enabledAttributes == null)) {
                                // Binds the list to this element, the attribute name enabled and
                                // the Boolean type code, which decides how attribute text is
                                // converted to and from bool.
                                _enabledAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("enabled", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            return _enabledAttributes;
                        }
                        // The setter copies values rather than keeping the caller's list as the
                        // backing field.
                        set {
                            // A null value means remove: the list is emptied and the cache
                            // dropped.
                            if ((value == null)) {
                                // Goes through the Enabled getter instead of the field, so when no
                                // list exists yet one is built just to be cleared; the other
                                // setters in this class check the field first and skip that step.
                                Enabled.Clear();
                                // Dropping the cache means the next read builds a fresh, empty
                                // list.
                                _enabledAttributes = null;
                            }
                            else {
                                // With no list built yet, Initialize creates one bound to this
                                // element and seeded with value's items.
                                if ((_enabledAttributes == null)) {
                                    _enabledAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("enabled", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                else {
                                    // An existing list is refilled in place by SetList, so
                                    // references obtained from earlier reads stay attached to this
                                    // element.
                                    global::Xml.Schema.Linq.XTypedServices.SetList(_enabledAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Exposes the end attribute as an int list. For example, assigning a list
                    /// holding 10 when nothing has been read yet takes the Initialize branch;
                    /// assigning a list holding 12 afterwards takes the SetList branch and reuses
                    /// the same backing list.
                    /// </summary>
                    public FeatureFlag.XFeatureFlagTypedAttributeList<int?> End {
                        get {
                            if ((_endAttributes == null)) {
                                _endAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, System.Xml.Linq.XName.Get("end", ""), System.Xml.Schema.XmlTypeCode.Int);
                            }
                            return _endAttributes;
                        }
                        set {
                            // Setting null when no list was ever built does nothing, because of
                            // the inner check.
                            if ((value == null)) {
                                // Only an existing list is cleared, so no list is created just to
                                // be thrown away.
                                if ((_endAttributes != null)) {
                                    _endAttributes.Clear();
                                    _endAttributes = null;
                                }
                            }
                            else {
                                if ((_endAttributes == null)) {
                                    // Initialize receives the Int type code, so the values are
                                    // handled as int, matching the int? list type.
                                    _endAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, System.Xml.Linq.XName.Get("end", ""), System.Xml.Schema.XmlTypeCode.Int);
                                }
                                else {
                                    // Reuses the cached list rather than replacing it, keeping
                                    // earlier references to End valid.
                                    global::Xml.Schema.Linq.XTypedServices.SetList(_endAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Exposes the line-color attribute as a string list, using the same
                    /// build-on-read and clear-or-load pattern as the other properties.
                    /// </summary>
                    public FeatureFlag.XFeatureFlagTypedAttributeList<string> LineColor {
                        get {
                            if ((_lineColorAttributes == null)) {
                                _lineColorAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("line-color", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            return _lineColorAttributes;
                        }
                        set {
                            // Null clears any existing values and drops the cache; a later read
                            // starts with an empty list.
                            if ((value == null)) {
                                if ((_lineColorAttributes != null)) {
                                    _lineColorAttributes.Clear();
                                    _lineColorAttributes = null;
                                }
                            }
                            else {
                                if ((_lineColorAttributes == null)) {
                                    // First assignment creates the list with the String type code,
                                    // so values are stored as given with no conversion.
                                    _lineColorAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("line-color", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(_lineColorAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Exposes the line-color-auto attribute as a nullable boolean list.
                    /// </summary>
                    public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> LineColorAuto {
                        get {
                            if ((_lineColorAutoAttributes == null)) {
                                _lineColorAutoAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("line-color-auto", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            return _lineColorAutoAttributes;
                        }
                        set {
                            // Null is a no-op when the list was never built, and otherwise empties
                            // and forgets it.
                            if ((value == null)) {
                                if ((_lineColorAutoAttributes != null)) {
                                    _lineColorAutoAttributes.Clear();
                                    _lineColorAutoAttributes = null;
                                }
                            }
                            else {
                                if ((_lineColorAutoAttributes == null)) {
                                    // The Boolean type code here must agree with the bool? element
                                    // type of the list, as in every property of this class.
                                    _lineColorAutoAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("line-color-auto", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(_lineColorAutoAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Exposes the line-pattern attribute as a string list.
                    /// </summary>
                    public FeatureFlag.XFeatureFlagTypedAttributeList<string> LinePattern {
                        get {
                            if ((_linePatternAttributes == null)) {
                                _linePatternAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("line-pattern", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            return _linePatternAttributes;
                        }
                        set {
                            // Null path: clear only an existing list, then drop the cache.
                            if ((value == null)) {
                                if ((_linePatternAttributes != null)) {
                                    _linePatternAttributes.Clear();
                                    _linePatternAttributes = null;
                                }
                            }
                            else {
                                if ((_linePatternAttributes == null)) {
                                    // Seeds a new list with value's items, bound to the
                                    // line-pattern attribute of this element.
                                    _linePatternAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("line-pattern", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(_linePatternAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Exposes the line-stroke-width attribute as a decimal list. For example,
                    /// assigning a list holding 1.5 to a fresh instance builds the list through
                    /// Initialize with the Decimal type code.
                    /// </summary>
                    public FeatureFlag.XFeatureFlagTypedAttributeList<decimal?> LineStrokeWidth {
                        get {
                            if ((_lineStrokeWidthAttributes == null)) {
                                _lineStrokeWidthAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<decimal?>(this, System.Xml.Linq.XName.Get("line-stroke-width", ""), System.Xml.Schema.XmlTypeCode.Decimal);
                            }
                            return _lineStrokeWidthAttributes;
                        }
                        set {
                            // Setting null empties the list if one exists; a width that was
                            // present is removed rather than set to zero.
                            if ((value == null)) {
                                if ((_lineStrokeWidthAttributes != null)) {
                                    _lineStrokeWidthAttributes.Clear();
                                    _lineStrokeWidthAttributes = null;
                                }
                            }
                            else {
                                if ((_lineStrokeWidthAttributes == null)) {
                                    // The Decimal type code matches the decimal? list type, the
                                    // only decimal pairing in this class.
                                    _lineStrokeWidthAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<decimal?>.Initialize(this, value, System.Xml.Linq.XName.Get("line-stroke-width", ""), System.Xml.Schema.XmlTypeCode.Decimal);
                                }
                                else {
                                    // Refills the existing list, so a reference to LineStrokeWidth
                                    // taken before the assignment shows the new values.
                                    global::Xml.Schema.Linq.XTypedServices.SetList(_lineStrokeWidthAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Exposes the lines attribute as a nullable boolean list.
                    /// </summary>
                    public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> Lines {
                        get {
                            if ((_linesAttributes == null)) {
                                _linesAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("lines", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            return _linesAttributes;
                        }
                        set {
                            // Null only clears and drops a list that has already been built.
                            if ((value == null)) {
                                if ((_linesAttributes != null)) {
                                    _linesAttributes.Clear();
                                    _linesAttributes = null;
                                }
                            }
                            else {
                                if ((_linesAttributes == null)) {
                                    // Creates the list bound to lines with the Boolean type code,
                                    // seeded with value's items.
                                    _linesAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("lines", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(_linesAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Exposes the mark-color attribute as a string list.
                    /// </summary>
                    public FeatureFlag.XFeatureFlagTypedAttributeList<string> MarkColor {
                        get {
                            if ((_markColorAttributes == null)) {
                                _markColorAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("mark-color", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            return _markColorAttributes;
                        }
                        set {
                            // Null removes any values and drops the cached list.
                            if ((value == null)) {
                                if ((_markColorAttributes != null)) {
                                    _markColorAttributes.Clear();
                                    _markColorAttributes = null;
                                }
                            }
                            else {
                                if ((_markColorAttributes == null)) {
                                    // First assignment builds the list for mark-color with the
                                    // String type code.
                                    _markColorAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("mark-color", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(_markColorAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Exposes the mark-color-auto attribute as a nullable boolean list.
                    /// </summary>
                    public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> MarkColorAuto {
                        get {
                            if ((_markColorAutoAttributes == null)) {
                                _markColorAutoAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("mark-color-auto", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            return _markColorAutoAttributes;
                        }
                        set {
                            // Same null handling as the other guarded setters: nothing happens if
                            // no list exists.
                            if ((value == null)) {
                                if ((_markColorAutoAttributes != null)) {
                                    _markColorAutoAttributes.Clear();
                                    _markColorAutoAttributes = null;
                                }
                            }
                            else {
                                if ((_markColorAutoAttributes == null)) {
                                    // Initialize binds the new list to mark-color-auto and
                                    // converts with the Boolean type code.
                                    _markColorAutoAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("mark-color-auto", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(_markColorAutoAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Exposes the mark-line-pattern attribute as a string list.
                    /// </summary>
                    public FeatureFlag.XFeatureFlagTypedAttributeList<string> MarkLinePattern {
                        get {
                            if ((_markLinePatternAttributes == null)) {
                                _markLinePatternAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("mark-line-pattern", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            return _markLinePatternAttributes;
                        }
                        set {
                            // Null clears existing values and resets the cache, so the next read
                            // rebuilds an empty list.
                            if ((value == null)) {
                                if ((_markLinePatternAttributes != null)) {
                                    _markLinePatternAttributes.Clear();
                                    _markLinePatternAttributes = null;
                                }
                            }
                            else {
                                if ((_markLinePatternAttributes == null)) {
                                    // Seeds a new list for mark-line-pattern from value.
                                    _markLinePatternAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("mark-line-pattern", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(_markLinePatternAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Exposes the mark-type attribute as a string list.
                    /// </summary>
                    public FeatureFlag.XFeatureFlagTypedAttributeList<string> MarkType {
                        get {
                            if ((_markTypeAttributes == null)) {
                                _markTypeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("mark-type", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            return _markTypeAttributes;
                        }
                        set {
                            // Setting null leaves an unbuilt list alone and clears a built one.
                            if ((value == null)) {
                                if ((_markTypeAttributes != null)) {
                                    _markTypeAttributes.Clear();
                                    _markTypeAttributes = null;
                                }
                            }
                            else {
                                if ((_markTypeAttributes == null)) {
                                    // The new list is bound to mark-type with the String type
                                    // code.
                                    _markTypeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("mark-type", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(_markTypeAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Exposes the marks attribute as a nullable boolean list.
                    /// </summary>
                    public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> Marks {
                        get {
                            if ((_marksAttributes == null)) {
                                _marksAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("marks", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            return _marksAttributes;
                        }
                        set {
                            // Null empties and drops the list only when one exists.
                            if ((value == null)) {
                                if ((_marksAttributes != null)) {
                                    _marksAttributes.Clear();
                                    _marksAttributes = null;
                                }
                            }
                            else {
                                if ((_marksAttributes == null)) {
                                    // Creates the list for marks with the Boolean type code from
                                    // value's items.
                                    _marksAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("marks", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(_marksAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Exposes the size attribute as an int list.
                    /// </summary>
                    public FeatureFlag.XFeatureFlagTypedAttributeList<int?> Size {
                        get {
                            if ((_sizeAttributes == null)) {
                                _sizeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, System.Xml.Linq.XName.Get("size", ""), System.Xml.Schema.XmlTypeCode.Int);
                            }
                            return _sizeAttributes;
                        }
                        set {
                            // Null clears an existing list and forgets it; reading Size afterwards
                            // returns a new empty list.
                            if ((value == null)) {
                                if ((_sizeAttributes != null)) {
                                    _sizeAttributes.Clear();
                                    _sizeAttributes = null;
                                }
                            }
                            else {
                                if ((_sizeAttributes == null)) {
                                    // Initialize uses the Int type code, matching the int? list
                                    // type.
                                    _sizeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, System.Xml.Linq.XName.Get("size", ""), System.Xml.Schema.XmlTypeCode.Int);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(_sizeAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Exposes the start attribute as an int list, paired with End, which uses the
                    /// same type code and setter pattern.
                    /// </summary>
                    public FeatureFlag.XFeatureFlagTypedAttributeList<int?> Start {
                        get {
                            if ((_startAttributes == null)) {
                                _startAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, System.Xml.Linq.XName.Get("start", ""), System.Xml.Schema.XmlTypeCode.Int);
                            }
                            return _startAttributes;
                        }
                        set {
                            // Null path identical to End: clear only if built, then drop the
                            // cache.
                            if ((value == null)) {
                                if ((_startAttributes != null)) {
                                    _startAttributes.Clear();
                                    _startAttributes = null;
                                }
                            }
                            else {
                                if ((_startAttributes == null)) {
                                    // Seeds the start list from value with the Int type code.
                                    _startAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, System.Xml.Linq.XName.Get("start", ""), System.Xml.Schema.XmlTypeCode.Int);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(_startAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Exposes the trail-effect attribute as a string list, the last of the fifteen
                    /// attribute properties.
                    /// </summary>
                    public FeatureFlag.XFeatureFlagTypedAttributeList<string> TrailEffect {
                        get {
                            if ((_trailEffectAttributes == null)) {
                                _trailEffectAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("trail-effect", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            return _trailEffectAttributes;
                        }
                        set {
                            // Null removes the values and resets the cache so the next read builds
                            // a fresh list.
                            if ((value == null)) {
                                if ((_trailEffectAttributes != null)) {
                                    _trailEffectAttributes.Clear();
                                    _trailEffectAttributes = null;
                                }
                            }
                            else {
                                if ((_trailEffectAttributes == null)) {
                                    // First assignment builds the trail-effect list with the
                                    // String type code.
                                    _trailEffectAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("trail-effect", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                else {
                                    // Later assignments refill the same list object via SetList.
                                    global::Xml.Schema.Linq.XTypedServices.SetList(_trailEffectAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Schema name for this wrapper, matching the element page-trail-options; it
                    /// has to agree with the XML element name for the typed view to correspond to
                    /// it.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return System.Xml.Linq.XName.Get("page-trail-options", "");
                        }
                    }

                    /// <summary>
                    /// Marks this wrapper as standing for an element declaration.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                        get {
                            return global::Xml.Schema.Linq.SchemaOrigin.Element;
                        }
                    }

                    /// <summary>
                    /// Returns the same shared type manager used by this class's explicit cast.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                        get {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }

                    /// <summary>
                    /// Copies this element through the LinqToXsd clone service; the result is typed
                    /// as XTypedElement and needs a cast back to PageTrailOptionsLocalType.
                    /// </summary>
                    public override global::Xml.Schema.Linq.XTypedElement Clone()
                    {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                    }

                    /// <summary>
                    /// Reports the default content model because this element's data is carried
                    /// entirely in attributes, and this class declares no child elements.
                    /// </summary>
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                    {
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                }
            }
        }
    }
}
