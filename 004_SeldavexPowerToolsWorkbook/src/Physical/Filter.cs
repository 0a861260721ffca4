/*
 * Maps a no-namespace filter XML element onto a typed object built on the LinqToXsd runtime, so
 * callers read and edit its children and attributes through properties rather than raw XElement
 * calls. The static constructor runs once, before the type is first used. It fills a shared
 * name-to-type dictionary and an unordered-sequence content model, and the runtime reads both back
 * through the IXMetaData members. Each instance registers a position for the five child names.
 * Every property lazily creates a FeatureFlag list bound to this element on first read. The nested
 * MinLocalType and MaxLocalType wrap simple-content children whose text is exposed as a string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using global::Xml.Schema.Linq;


namespace Seldavex.PowerTools.Workbook.Physical {
    /// <summary>
    /// Holds no XML of its own in fields: each field below is only a lazily created view over the
    /// element this object wraps, so two Filter objects over the same XElement see the same data.
    /// </summary>
    public class Filter : XTypedElement, IXMetaData {
        
        /// <summary>
        /// Null until Min is first read or assigned, and set back to null when Min is assigned
        /// null; the getter recreates it on demand, so code in this class must go through the
        /// property rather than reading the field directly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<MinLocalType> _minElements;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<MaxLocalType> _maxElements;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<SetFunctionGroupFilter> _groupFilterElements;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<FilterFilterPresetsGPreset> _presetElements;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<FilterTarget> _targetElements;
        
        /// <summary>
        /// Same lazy pattern as the element lists, but for an attribute; it stays null until
        /// AffectTotals is touched and is reset to null by assigning null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _affectTotalsAttributes;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _classAttributes;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _columnAttributes;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _contextAttributes;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _filterGroupAttributes;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _firstPeriodAttributes;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _includeFutureAttributes;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _includeNullAttributes;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _includedValuesAttributes;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _lastPeriodAttributes;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _periodAnchorAttributes;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _periodTypeAttributes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _periodTypeV2Attributes;
        
        /// <summary>
        /// Static, so one dictionary is shared by every Filter instance; it is filled once by
        /// BuildElementDictionary from the static constructor and only read afterwards through
        /// IXMetaData.LocalElementsDictionary.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
        
        /// <summary>
        /// Static and assigned once in the static constructor; every instance returns this same
        /// object from GetContentModel.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;
        
        /// <summary>
        /// Lets callers write (Filter)someXElement; the conversion is delegated to XTypedServices
        /// with the shared type manager instead of constructing a new Filter and copying content
        /// here.
        /// </summary>
        public static explicit operator Filter(XElement xe) {
            return XTypedServices.ToXTypedElement<Filter>(xe, LinqToXsdTypeManager.Instance);
        }

        /// <summary>
        /// BuildElementDictionary is called first and exactly once here; calling it again would
        /// throw, because Dictionary.Add rejects a key that is already present.
        /// </summary>
        static Filter() {
            BuildElementDictionary();
            // Declares the five children as an unordered sequence: min, max, groupfilter, preset
            // and target may appear in any order. Only the target entry passes true as the second
            // argument, while the other four pass false.
            Filter.contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                        new UnorderedSequenceItemContentModelEntity(XName.Get("min", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("max", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("groupfilter", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("preset", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("target", ""), true)});
        }

        /// <summary>
        /// Gives the five child names the positions 0 to 4 in the same order as the content model
        /// (min 0, max 1, groupfilter 2, preset 3, target 4), so every instance carries the same
        /// ranking regardless of which property is used first.
        /// </summary>
        public Filter() {
            this.RegisterChildElementOrder(XName.Get("min", ""), 0);
            this.RegisterChildElementOrder(XName.Get("max", ""), 1);
            this.RegisterChildElementOrder(XName.Get("groupfilter", ""), 2);
            this.RegisterChildElementOrder(XName.Get("preset", ""), 3);
            this.RegisterChildElementOrder(XName.Get("target", ""), 4);
        }

        /// <summary>
        /// Exposes every min child as a typed list of MinLocalType. Reading it never returns null,
        /// because a missing list is created on the spot, bound to this element and the name min.
        /// </summary>
        public IList<MinLocalType> Min {
            get {
                // First read creates an empty list bound to this element; later reads return the
                // same object, so a reference obtained earlier stays live as long as Min is not
                // reassigned.
                if ((this._minElements == null)) {
                    this._minElements = new FeatureFlag.XFeatureFlagTypedElementList<MinLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("min", ""));
                }
                return this._minElements;
            }
            // Assigning handles three cases: null drops the list, a first non-null value builds a
            // new list from it, and any later value is written into the existing list.
            set {
                // Null means "remove all min children". The existing list is cleared before the
                // field is dropped, so the XML loses its children too, rather than only forgetting
                // the wrapper.
                if ((value == null)) {
                    if ((this._minElements != null)) {
                        this._minElements.Clear();
                        // After this, the next read of Min builds a fresh empty list; a reference
                        // taken before the null assignment still points to the old, now-empty list
                        // object.
                        this._minElements = null;
                    }
                }
                else {
                    // No list exists yet, so Initialize builds one bound to this element and fills
                    // it from value in a single step.
                    if ((this._minElements == null)) {
                        this._minElements = FeatureFlag.XFeatureFlagTypedElementList<MinLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("min", ""));
                    }
                    else {
                        // A list already exists, so SetList replaces its contents with those of
                        // value and keeps the same list object. For example, if the list held 3
                        // items and value holds 2, the list ends up with exactly those 2.
                        XTypedServices.SetList(this._minElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Same lazy get and three-way set as Min, over the max children typed as MaxLocalType.
        /// </summary>
        public IList<MaxLocalType> Max {
            get {
                if ((this._maxElements == null)) {
                    this._maxElements = new FeatureFlag.XFeatureFlagTypedElementList<MaxLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("max", ""));
                }
                return this._maxElements;
            }
            set {
                if ((value == null)) {
                    if ((this._maxElements != null)) {
                        this._maxElements.Clear();
                        this._maxElements = null;
                    }
                }
                else {
                    if ((this._maxElements == null)) {
                        this._maxElements = FeatureFlag.XFeatureFlagTypedElementList<MaxLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("max", ""));
                    }
                    else {
                        XTypedServices.SetList(this._maxElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Same lazy get and three-way set as Min, over the groupfilter children typed as
        /// SetFunctionGroupFilter; note the XML name is all lower case while the property is
        /// GroupFilter.
        /// </summary>
        public IList<SetFunctionGroupFilter> GroupFilter {
            get {
                if ((this._groupFilterElements == null)) {
                    this._groupFilterElements = new FeatureFlag.XFeatureFlagTypedElementList<SetFunctionGroupFilter>(this, LinqToXsdTypeManager.Instance, XName.Get("groupfilter", ""));
                }
                return this._groupFilterElements;
            }
            set {
                if ((value == null)) {
                    if ((this._groupFilterElements != null)) {
                        this._groupFilterElements.Clear();
                        this._groupFilterElements = null;
                    }
                }
                else {
                    if ((this._groupFilterElements == null)) {
                        this._groupFilterElements = FeatureFlag.XFeatureFlagTypedElementList<SetFunctionGroupFilter>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("groupfilter", ""));
                    }
                    else {
                        XTypedServices.SetList(this._groupFilterElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Same lazy get and three-way set as Min, over the preset children typed as
        /// FilterFilterPresetsGPreset.
        /// </summary>
        public IList<FilterFilterPresetsGPreset> Preset {
            get {
                if ((this._presetElements == null)) {
                    this._presetElements = new FeatureFlag.XFeatureFlagTypedElementList<FilterFilterPresetsGPreset>(this, LinqToXsdTypeManager.Instance, XName.Get("preset", ""));
                }
                return this._presetElements;
            }
            set {
                if ((value == null)) {
                    if ((this._presetElements != null)) {
                        this._presetElements.Clear();
                        this._presetElements = null;
                    }
                }
                else {
                    if ((this._presetElements == null)) {
                        this._presetElements = FeatureFlag.XFeatureFlagTypedElementList<FilterFilterPresetsGPreset>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("preset", ""));
                    }
                    else {
                        XTypedServices.SetList(this._presetElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Same lazy get and three-way set as Min, over the target children typed as FilterTarget;
        /// target is the child whose content-model entry and dictionary entry differ from the other
        /// four.
        /// </summary>
        public IList<FilterTarget> Target {
            get {
                if ((this._targetElements == null)) {
                    this._targetElements = new FeatureFlag.XFeatureFlagTypedElementList<FilterTarget>(this, LinqToXsdTypeManager.Instance, XName.Get("target", ""));
                }
                return this._targetElements;
            }
            set {
                if ((value == null)) {
                    if ((this._targetElements != null)) {
                        this._targetElements.Clear();
                        this._targetElements = null;
                    }
                }
                else {
                    if ((this._targetElements == null)) {
                        this._targetElements = FeatureFlag.XFeatureFlagTypedElementList<FilterTarget>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("target", ""));
                    }
                    else {
                        XTypedServices.SetList(this._targetElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Wraps the affect-totals attribute with the xs:boolean type code; the value type is
        /// bool?, so an absent value can be represented as null rather than false.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> AffectTotals {
            get {
                if ((this._affectTotalsAttributes == null)) {
                    this._affectTotalsAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("affect-totals", ""), XmlTypeCode.Boolean);
                }
                return this._affectTotalsAttributes;
            }
            // Follows the same rules as the element setters. Null clears the list and drops it,
            // the first non-null value goes through Initialize, and later values are copied in by
            // SetList.
            set {
                if ((value == null)) {
                    if ((this._affectTotalsAttributes != null)) {
                        this._affectTotalsAttributes.Clear();
                        this._affectTotalsAttributes = null;
                    }
                }
                else {
                    if ((this._affectTotalsAttributes == null)) {
                        this._affectTotalsAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("affect-totals", ""), XmlTypeCode.Boolean);
                    }
                    else {
                        XTypedServices.SetList(this._affectTotalsAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Wraps the class attribute as plain text using the xs:string type code; the hyphen-free
        /// XML name matches the property name directly.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> Class {
            get {
                if ((this._classAttributes == null)) {
                    this._classAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("class", ""), XmlTypeCode.String);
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
                        this._classAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("class", ""), XmlTypeCode.String);
                    }
                    else {
                        XTypedServices.SetList(this._classAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Wraps the column attribute as text using the xs:string type code, with the same lazy get
        /// and three-way set as AffectTotals.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> Column {
            get {
                if ((this._columnAttributes == null)) {
                    this._columnAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("column", ""), XmlTypeCode.String);
                }
                return this._columnAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._columnAttributes != null)) {
                        this._columnAttributes.Clear();
                        this._columnAttributes = null;
                    }
                }
                else {
                    if ((this._columnAttributes == null)) {
                        this._columnAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("column", ""), XmlTypeCode.String);
                    }
                    else {
                        XTypedServices.SetList(this._columnAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Wraps the context attribute as bool? using the xs:boolean type code, with the same lazy
        /// get and three-way set as AffectTotals.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> Context {
            get {
                if ((this._contextAttributes == null)) {
                    this._contextAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("context", ""), XmlTypeCode.Boolean);
                }
                return this._contextAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._contextAttributes != null)) {
                        this._contextAttributes.Clear();
                        this._contextAttributes = null;
                    }
                }
                else {
                    if ((this._contextAttributes == null)) {
                        this._contextAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("context", ""), XmlTypeCode.Boolean);
                    }
                    else {
                        XTypedServices.SetList(this._contextAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Wraps the filter-group attribute as int? using the xs:int type code, so its values are
        /// limited to the 32-bit signed range of that type.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<int?> FilterGroup {
            get {
                if ((this._filterGroupAttributes == null)) {
                    this._filterGroupAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, XName.Get("filter-group", ""), XmlTypeCode.Int);
                }
                return this._filterGroupAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._filterGroupAttributes != null)) {
                        this._filterGroupAttributes.Clear();
                        this._filterGroupAttributes = null;
                    }
                }
                else {
                    if ((this._filterGroupAttributes == null)) {
                        this._filterGroupAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("filter-group", ""), XmlTypeCode.Int);
                    }
                    else {
                        XTypedServices.SetList(this._filterGroupAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Wraps the first-period attribute as int? using the xs:int type code. It is a separate
        /// attribute from last-period, and nothing in this class checks one against the other.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<int?> FirstPeriod {
            get {
                if ((this._firstPeriodAttributes == null)) {
                    this._firstPeriodAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, XName.Get("first-period", ""), XmlTypeCode.Int);
                }
                return this._firstPeriodAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._firstPeriodAttributes != null)) {
                        this._firstPeriodAttributes.Clear();
                        this._firstPeriodAttributes = null;
                    }
                }
                else {
                    if ((this._firstPeriodAttributes == null)) {
                        this._firstPeriodAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("first-period", ""), XmlTypeCode.Int);
                    }
                    else {
                        XTypedServices.SetList(this._firstPeriodAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Wraps the include-future attribute as bool? using the xs:boolean type code, with the
        /// same lazy get and three-way set as AffectTotals.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> IncludeFuture {
            get {
                if ((this._includeFutureAttributes == null)) {
                    this._includeFutureAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("include-future", ""), XmlTypeCode.Boolean);
                }
                return this._includeFutureAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._includeFutureAttributes != null)) {
                        this._includeFutureAttributes.Clear();
                        this._includeFutureAttributes = null;
                    }
                }
                else {
                    if ((this._includeFutureAttributes == null)) {
                        this._includeFutureAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("include-future", ""), XmlTypeCode.Boolean);
                    }
                    else {
                        XTypedServices.SetList(this._includeFutureAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Wraps the include-null attribute as bool? using the xs:boolean type code; the C# name
        /// drops the hyphen while the XML name keeps it.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> IncludeNull {
            get {
                if ((this._includeNullAttributes == null)) {
                    this._includeNullAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("include-null", ""), XmlTypeCode.Boolean);
                }
                return this._includeNullAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._includeNullAttributes != null)) {
                        this._includeNullAttributes.Clear();
                        this._includeNullAttributes = null;
                    }
                }
                else {
                    if ((this._includeNullAttributes == null)) {
                        this._includeNullAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("include-null", ""), XmlTypeCode.Boolean);
                    }
                    else {
                        XTypedServices.SetList(this._includeNullAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Wraps the included-values attribute as a single string using the xs:string type code.
        /// Any splitting or parsing of that text is left to callers.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> IncludedValues {
            get {
                if ((this._includedValuesAttributes == null)) {
                    this._includedValuesAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("included-values", ""), XmlTypeCode.String);
                }
                return this._includedValuesAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._includedValuesAttributes != null)) {
                        this._includedValuesAttributes.Clear();
                        this._includedValuesAttributes = null;
                    }
                }
                else {
                    if ((this._includedValuesAttributes == null)) {
                        this._includedValuesAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("included-values", ""), XmlTypeCode.String);
                    }
                    else {
                        XTypedServices.SetList(this._includedValuesAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Wraps the last-period attribute as int? using the xs:int type code. Like first-period,
        /// it is independent, so a caller can set either one alone.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<int?> LastPeriod {
            get {
                if ((this._lastPeriodAttributes == null)) {
                    this._lastPeriodAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, XName.Get("last-period", ""), XmlTypeCode.Int);
                }
                return this._lastPeriodAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._lastPeriodAttributes != null)) {
                        this._lastPeriodAttributes.Clear();
                        this._lastPeriodAttributes = null;
                    }
                }
                else {
                    if ((this._lastPeriodAttributes == null)) {
                        this._lastPeriodAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("last-period", ""), XmlTypeCode.Int);
                    }
                    else {
                        XTypedServices.SetList(this._lastPeriodAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Wraps the period-anchor attribute as text using the xs:string type code, with the same
        /// lazy get and three-way set as AffectTotals.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> PeriodAnchor {
            get {
                if ((this._periodAnchorAttributes == null)) {
                    this._periodAnchorAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("period-anchor", ""), XmlTypeCode.String);
                }
                return this._periodAnchorAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._periodAnchorAttributes != null)) {
                        this._periodAnchorAttributes.Clear();
                        this._periodAnchorAttributes = null;
                    }
                }
                else {
                    if ((this._periodAnchorAttributes == null)) {
                        this._periodAnchorAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("period-anchor", ""), XmlTypeCode.String);
                    }
                    else {
                        XTypedServices.SetList(this._periodAnchorAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Wraps the period-type attribute as text using the xs:string type code. It is kept apart
        /// from period-type-v2, and each property reads and writes only its own attribute.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> PeriodType {
            get {
                if ((this._periodTypeAttributes == null)) {
                    this._periodTypeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("period-type", ""), XmlTypeCode.String);
                }
                return this._periodTypeAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._periodTypeAttributes != null)) {
                        this._periodTypeAttributes.Clear();
                        this._periodTypeAttributes = null;
                    }
                }
                else {
                    if ((this._periodTypeAttributes == null)) {
                        this._periodTypeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("period-type", ""), XmlTypeCode.String);
                    }
                    else {
                        XTypedServices.SetList(this._periodTypeAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Wraps the period-type-v2 attribute as text using the xs:string type code. Aside from
        /// brace layout it follows the same pattern as the other attribute properties, so both
        /// period type attributes can be present on one element.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> PeriodTypeV2
        {
            get
            {
                if ((this._periodTypeV2Attributes == null))
                {
                    this._periodTypeV2Attributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("period-type-v2", ""), XmlTypeCode.String);
                }
                return this._periodTypeV2Attributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._periodTypeV2Attributes != null))
                    {
                        this._periodTypeV2Attributes.Clear();
                        this._periodTypeV2Attributes = null;
                    }
                }
                else
                {
                    if ((this._periodTypeV2Attributes == null))
                    {
                        this._periodTypeV2Attributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("period-type-v2", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(this._periodTypeV2Attributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Hands the runtime the shared static dictionary itself, not a copy, so any change made
        /// through this member would affect every Filter.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
            get {
                return Filter.localElementDictionary;
            }
        }
        
        /// <summary>
        /// Returns the element name filter with an empty namespace, matching the no-namespace names
        /// used for all children and attributes in this class.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName {
            get {
                return XName.Get("filter", "");
            }
        }
        
        /// <summary>
        /// Reports SchemaOrigin.Fragment for this type, the same value both nested types return.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin {
            get {
                return SchemaOrigin.Fragment;
            }
        }
        
        /// <summary>
        /// Returns the single shared LinqToXsdTypeManager instance, the same one the explicit
        /// operator and the element lists use.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }

        /// <summary>
        /// Clone is delegated to XTypedServices with Filter as the type argument, so the result is
        /// typed as a Filter rather than a plain XTypedElement.
        /// </summary>
        public override XTypedElement Clone() {
            return XTypedServices.CloneXTypedElement<Filter>(this);
        }

        /// <summary>
        /// Maps each child name to a type: min, max, groupfilter and preset map to the open generic
        /// IList&lt;&gt;, while target maps to FilterTarget. It must run only once, because the Add
        /// calls would throw on a second run.
        /// </summary>
        private static void BuildElementDictionary() {
            Filter.localElementDictionary.Add(XName.Get("min", ""), typeof(IList<>));
            Filter.localElementDictionary.Add(XName.Get("max", ""), typeof(IList<>));
            Filter.localElementDictionary.Add(XName.Get("groupfilter", ""), typeof(IList<>));
            Filter.localElementDictionary.Add(XName.Get("preset", ""), typeof(IList<>));
            Filter.localElementDictionary.Add(XName.Get("target", ""), typeof(FilterTarget));
        }
        
        /// <summary>
        /// Returns the static unordered-sequence model built in the static constructor; it is never
        /// rebuilt per instance.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel() {
            return Filter.contentModel;
        }

        /// <summary>
        /// Wraps a single min child whose content is plain text. It has no child elements of its
        /// own, which is why its content model is the default one.
        /// </summary>
        public class MinLocalType : XTypedElement, IXMetaData {
            
            public static explicit operator Filter.MinLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<Filter.MinLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Reads and writes the element text as a string through the built-in xs:string
            /// datatype, rather than exposing the raw XElement.
            /// </summary>
            public string TypedValue {
                get {
                    XElement value = this.Untyped;
                    // When no underlying element exists, the getter returns null instead of
                    // throwing.
                    if ((value == null)) {
                        return default(string);
                    }
                    else {
                        // Converts the element text through the xs:string datatype's ChangeType.
                        // For <min>10</min> the text "10" comes back unchanged as the string "10";
                        // no numeric parsing takes place.
                        return ((string)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(value.Value, typeof(string))));
                    }
                }
                set {
                    // Writes the value through SetValue with the same xs:string datatype the
                    // getter reads with, so a value set as "25" reads back as "25".
                    this.SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                get {
                    return XName.Get("min", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin {
                get {
                    return SchemaOrigin.Fragment;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }

            public override XTypedElement Clone() {
                return XTypedServices.CloneXTypedElement<Filter.MinLocalType>(this);
            }
            
            /// <summary>
            /// ContentModelEntity.Default is used because this type has only text content and no
            /// child elements to order.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel() {
                return ContentModelEntity.Default;
            }
        }

        /// <summary>
        /// Mirror of MinLocalType for a single max child: it wraps plain text content and has no
        /// child elements.
        /// </summary>
        public class MaxLocalType : XTypedElement, IXMetaData {
            
            public static explicit operator Filter.MaxLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<Filter.MaxLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Reads the max text through the xs:string datatype, returning null when there is no
            /// underlying element, and writes through SetValue with that same datatype.
            /// </summary>
            public string TypedValue {
                get {
                    XElement value = this.Untyped;
                    if ((value == null)) {
                        return default(string);
                    }
                    else {
                        return ((string)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(value.Value, typeof(string))));
                    }
                }
                set {
                    this.SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                get {
                    return XName.Get("max", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin {
                get {
                    return SchemaOrigin.Fragment;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            public override XTypedElement Clone() {
                return XTypedServices.CloneXTypedElement<Filter.MaxLocalType>(this);
            }
            
            /// <summary>
            /// Returns the default content model, as MinLocalType does, because max holds only
            /// text.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel() {
                return ContentModelEntity.Default;
            }
        }
    }
}
