/*
 * Wraps an unqualified XML element named "filter" in a typed object built on the LinqToXsd runtime
 * (Xml.Schema.Linq). Its properties expose the child elements min, max, groupfilter, preset and
 * target, and fourteen attributes, each through a list wrapper tied to this element and to one
 * XName. Each wrapper is created lazily on first read or first assignment, and is the only
 * per-instance state. The element dictionary and content model are static, shared by every
 * instance, and built once in the static constructor. The nested MinLocalType and MaxLocalType
 * wrap the min and max children as elements holding a string value.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    using System;
    using System.Diagnostics;
    using System.Xml.Schema;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using System.Collections;
    using global::Xml.Schema.Linq;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Seldavex.PowerTools.Workbook;
    using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
    
    
    public class FilterOrHideDataFilter : XTypedElement, IXMetaData
    {
        
        /// <summary>
        /// Backing wrapper for the "min" children. It stays null until Min is first read or
        /// assigned, and goes back to null when Min is set to null, so the getter builds a new one
        /// on the next read.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<FilterOrHideDataFilter.MinLocalType> _minElements;
        
        /// <summary>
        /// Backing wrapper for the "max" children, with the same null-until-used rule as
        /// _minElements.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<FilterOrHideDataFilter.MaxLocalType> _maxElements;
        
        /// <summary>
        /// Backing wrapper for the "groupfilter" children, typed as SetFunctionGroupFilter rather
        /// than as a nested local type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.SetFunctionGroupFilter> _groupFilterElements;
        
        /// <summary>
        /// Backing wrapper for the "preset" children, typed as FilterFilterPresetsGPreset.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.FilterFilterPresetsGPreset> _presetElements;
        
        /// <summary>
        /// Backing wrapper for the "target" children. Target is the only child that the static
        /// dictionary maps to a concrete type instead of the open IList&lt;&gt;.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.FilterTarget> _targetElements;
        
        /// <summary>
        /// The attribute wrappers from here on are lists even for a single attribute. Each property
        /// passes the XmlTypeCode matching its type argument: Boolean for the nullable bools, Int
        /// for the nullable ints and String for the strings.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<Nullable<bool>> _affectTotalsAttributes;
        
        /// <summary>
        /// Backs Class, bound to the attribute named "class".
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _classAttributes;
        
        /// <summary>
        /// Backs Column, bound to the attribute named "column".
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _columnAttributes;
        
        /// <summary>
        /// Backs Context, a Boolean-typed attribute named "context".
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<Nullable<bool>> _contextAttributes;
        
        /// <summary>
        /// Backs FilterGroup, bound to the hyphenated attribute "filter-group" with
        /// XmlTypeCode.Int.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<Nullable<int>> _filterGroupAttributes;
        
        /// <summary>
        /// Backs FirstPeriod, bound to "first-period" as an Int.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<Nullable<int>> _firstPeriodAttributes;
        
        /// <summary>
        /// Backs IncludeFuture, bound to "include-future" as a Boolean.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<Nullable<bool>> _includeFutureAttributes;
        
        /// <summary>
        /// Backs IncludeNull, bound to "include-null" as a Boolean.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<Nullable<bool>> _includeNullAttributes;
        
        /// <summary>
        /// Backs IncludedValues, bound to "included-values" as a String, so any structure inside
        /// the text is not interpreted here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _includedValuesAttributes;
        
        /// <summary>
        /// Backs Kind, bound to "kind" as a String.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _kindAttributes;
        
        /// <summary>
        /// Backs LastPeriod, bound to "last-period" as an Int.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<Nullable<int>> _lastPeriodAttributes;
        
        /// <summary>
        /// Backs PeriodAnchor, bound to "period-anchor" as a String.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _periodAnchorAttributes;
        
        /// <summary>
        /// Backs PeriodType, bound to "period-type". PeriodTypeV2 has a separate attribute name, so
        /// the two are stored independently and neither setter touches the other.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _periodTypeAttributes;
        
        /// <summary>
        /// Backs PeriodTypeV2, bound to "period-type-v2" as a String.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _periodTypeV2Attributes;
        
        #region Extension methods
        /// <summary>
        /// Cast the XElement to the current element or to an element derived from the current element.
        /// </summary>
        /// <param name="xe">XElement</param>
        static public explicit operator FilterOrHideDataFilter(XElement xe)
        {
            // Resolves the type through the same singleton type manager that
            // IXMetaData.TypeManager returns, so casts and metadata lookups use one registry.
            return XTypedServices.ToXTypedElement<FilterOrHideDataFilter>(xe, LinqToXsdTypeManager.Instance);
        }
        #endregion

        #region IXMetaData implementation
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
        {
            get
            {
                // Returns the static dictionary filled by BuildElementDictionary. Every instance
                // shares it, so any change to it affects all filters.
                return localElementDictionary;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName
        {
            get
            {
                // The empty namespace means only unqualified "filter" elements match. A namespaced
                // element with the same local name would not.
                return XName.Get("filter", "");
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                // Reports this type as a schema fragment rather than as a top-level schema
                // element.
                return SchemaOrigin.Fragment;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }

        public override XTypedElement Clone() 
        {
            // Delegates to XTypedServices, so the clone comes back as an XTypedElement and callers
            // must cast it back to FilterOrHideDataFilter.
            return XTypedServices.CloneXTypedElement(this);
        }
        #endregion

        static FilterOrHideDataFilter()
        {
            // The dictionary must be allocated before BuildElementDictionary runs, because that
            // method only calls Add. Reversing these two lines would throw inside the type
            // initializer and make the class unusable.
            localElementDictionary = new Dictionary<XName, Type>();
            BuildElementDictionary();
            // Lists the five children as an unordered sequence. The boolean argument is false for
            // the first four and true only for target, which matches target being the one name
            // mapped to a concrete type in the dictionary.
            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                        new UnorderedSequenceItemContentModelEntity(XName.Get("min", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("max", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("groupfilter", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("preset", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("target", ""), true)});
        }
        
        public FilterOrHideDataFilter()
        {
            // Gives each child name a position from 0 to 4, in the same order as the static
            // content model. A new child element needs an entry both here and in the static
            // constructor.
            RegisterChildElementOrder(XName.Get("min", ""), 0);
            RegisterChildElementOrder(XName.Get("max", ""), 1);
            RegisterChildElementOrder(XName.Get("groupfilter", ""), 2);
            RegisterChildElementOrder(XName.Get("preset", ""), 3);
            RegisterChildElementOrder(XName.Get("target", ""), 4);
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IList<FilterOrHideDataFilter.MinLocalType> Min
        {
            get
            {
                // Lazy creation means that reading Min on a new filter returns a wrapper bound to
                // "min" without any assignment first.
                if ((this._minElements == null))
                {
                    this._minElements = new XFeatureFlagTypedElementList<FilterOrHideDataFilter.MinLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("min", ""));
                }
                return this._minElements;
            }
            set
            {
                // A null assignment clears the existing wrapper before dropping it, so the bound
                // "min" content is emptied, not just forgotten. If no wrapper exists yet, nothing
                // is created.
                if ((value == null))
                {
                    if ((this._minElements != null))
                    {
                        this._minElements.Clear();
                        this._minElements = null;
                    }
                    return;
                }
                if ((this._minElements == null))
                {
                    // On the first non-null assignment the wrapper is built directly from the
                    // value by Initialize. The early return skips SetList, because the value has
                    // already been applied.
                    this._minElements = XFeatureFlagTypedElementList<FilterOrHideDataFilter.MinLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("min", ""));
                    return;
                }
                // Once a wrapper exists, its contents are replaced through SetList and the wrapper
                // object is kept. A list reference obtained earlier from the getter therefore
                // stays the live one.
                XTypedServices.SetList(this._minElements, value);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IList<FilterOrHideDataFilter.MaxLocalType> Max
        {
            get
            {
                // Same lazy creation as Min, keyed to "max" and typed as MaxLocalType.
                if ((this._maxElements == null))
                {
                    this._maxElements = new XFeatureFlagTypedElementList<FilterOrHideDataFilter.MaxLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("max", ""));
                }
                return this._maxElements;
            }
            set
            {
                // Null clears and discards the "max" wrapper. Assigning an empty list instead
                // keeps a wrapper alive.
                if ((value == null))
                {
                    if ((this._maxElements != null))
                    {
                        this._maxElements.Clear();
                        this._maxElements = null;
                    }
                    return;
                }
                if ((this._maxElements == null))
                {
                    // First assignment builds the wrapper from the value, then returns so that
                    // SetList is not applied a second time.
                    this._maxElements = XFeatureFlagTypedElementList<FilterOrHideDataFilter.MaxLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("max", ""));
                    return;
                }
                // Replaces the contents of the existing wrapper while keeping its identity.
                XTypedServices.SetList(this._maxElements, value);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IList<SetFunctionGroupFilter> GroupFilter
        {
            get
            {
                // Lazily binds "groupfilter" children as SetFunctionGroupFilter items.
                if ((this._groupFilterElements == null))
                {
                    this._groupFilterElements = new XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.SetFunctionGroupFilter>(this, LinqToXsdTypeManager.Instance, XName.Get("groupfilter", ""));
                }
                return this._groupFilterElements;
            }
            set
            {
                if ((value == null))
                {
                    // Null clears and discards the groupfilter wrapper, following the same order
                    // as Min: Clear first, then drop the reference.
                    if ((this._groupFilterElements != null))
                    {
                        this._groupFilterElements.Clear();
                        this._groupFilterElements = null;
                    }
                    return;
                }
                if ((this._groupFilterElements == null))
                {
                    // First assignment initializes the wrapper from the value and returns.
                    this._groupFilterElements = XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.SetFunctionGroupFilter>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("groupfilter", ""));
                    return;
                }
                // Later assignments replace the items in place through SetList.
                XTypedServices.SetList(this._groupFilterElements, value);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IList<Seldavex.PowerTools.Workbook.Physical.FilterFilterPresetsGPreset> Preset
        {
            get
            {
                // Lazily binds "preset" children as FilterFilterPresetsGPreset items.
                if ((this._presetElements == null))
                {
                    this._presetElements = new XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.FilterFilterPresetsGPreset>(this, LinqToXsdTypeManager.Instance, XName.Get("preset", ""));
                }
                return this._presetElements;
            }
            set
            {
                if ((value == null))
                {
                    // Null clears and discards the preset wrapper. The next read builds a new
                    // empty binding.
                    if ((this._presetElements != null))
                    {
                        this._presetElements.Clear();
                        this._presetElements = null;
                    }
                    return;
                }
                if ((this._presetElements == null))
                {
                    // First assignment initializes the wrapper from the value and returns.
                    this._presetElements = XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.FilterFilterPresetsGPreset>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("preset", ""));
                    return;
                }
                // Later assignments replace the preset items in place.
                XTypedServices.SetList(this._presetElements, value);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IList<Seldavex.PowerTools.Workbook.Physical.FilterTarget> Target
        {
            get
            {
                // Lazily binds "target" children as FilterTarget items, the one child whose
                // content-model entry carries true.
                if ((this._targetElements == null))
                {
                    this._targetElements = new XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.FilterTarget>(this, LinqToXsdTypeManager.Instance, XName.Get("target", ""));
                }
                return this._targetElements;
            }
            set
            {
                if ((value == null))
                {
                    // Null clears and discards the target wrapper.
                    if ((this._targetElements != null))
                    {
                        this._targetElements.Clear();
                        this._targetElements = null;
                    }
                    return;
                }
                if ((this._targetElements == null))
                {
                    // First assignment initializes the wrapper from the value and returns.
                    this._targetElements = XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.FilterTarget>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("target", ""));
                    return;
                }
                // Later assignments replace the target items in place.
                XTypedServices.SetList(this._targetElements, value);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public XFeatureFlagTypedAttributeList<Nullable<bool>> AffectTotals
        {
            get
            {
                // Binds the attribute "affect-totals" with XmlTypeCode.Boolean. Items are nullable
                // bools, so an entry can be null as well as true or false.
                if ((this._affectTotalsAttributes == null))
                {
                    this._affectTotalsAttributes = new XFeatureFlagTypedAttributeList<Nullable<bool>>(this, XName.Get("affect-totals", ""), XmlTypeCode.Boolean);
                }
                return this._affectTotalsAttributes;
            }
            set
            {
                // Null clears the attribute wrapper and drops it. This uses the same
                // clear-then-null order as the element properties.
                if ((value == null))
                {
                    if ((this._affectTotalsAttributes != null))
                    {
                        this._affectTotalsAttributes.Clear();
                        this._affectTotalsAttributes = null;
                    }
                    return;
                }
                if ((this._affectTotalsAttributes == null))
                {
                    // The attribute Initialize takes no type manager, unlike the element lists. It
                    // takes the XmlTypeCode instead.
                    this._affectTotalsAttributes = XFeatureFlagTypedAttributeList<Nullable<bool>>.Initialize(this, value, XName.Get("affect-totals", ""), XmlTypeCode.Boolean);
                    return;
                }
                // Replaces the attribute values in place, keeping the wrapper object.
                XTypedServices.SetList(this._affectTotalsAttributes, value);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public XFeatureFlagTypedAttributeList<string> Class
        {
            get
            {
                // Binds the attribute "class" as a String.
                if ((this._classAttributes == null))
                {
                    this._classAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("class", ""), XmlTypeCode.String);
                }
                return this._classAttributes;
            }
            set
            {
                if ((value == null))
                {
                    // Null clears and discards the class wrapper.
                    if ((this._classAttributes != null))
                    {
                        this._classAttributes.Clear();
                        this._classAttributes = null;
                    }
                    return;
                }
                if ((this._classAttributes == null))
                {
                    // First assignment initializes from the value and returns.
                    this._classAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("class", ""), XmlTypeCode.String);
                    return;
                }
                // Later assignments replace values in place.
                XTypedServices.SetList(this._classAttributes, value);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public XFeatureFlagTypedAttributeList<string> Column
        {
            get
            {
                // Binds the attribute "column" as a String.
                if ((this._columnAttributes == null))
                {
                    this._columnAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("column", ""), XmlTypeCode.String);
                }
                return this._columnAttributes;
            }
            set
            {
                if ((value == null))
                {
                    // Null clears and discards the column wrapper.
                    if ((this._columnAttributes != null))
                    {
                        this._columnAttributes.Clear();
                        this._columnAttributes = null;
                    }
                    return;
                }
                if ((this._columnAttributes == null))
                {
                    // First assignment initializes from the value and returns.
                    this._columnAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("column", ""), XmlTypeCode.String);
                    return;
                }
                // Later assignments replace values in place.
                XTypedServices.SetList(this._columnAttributes, value);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public XFeatureFlagTypedAttributeList<Nullable<bool>> Context
        {
            get
            {
                // Binds the attribute "context" with XmlTypeCode.Boolean.
                if ((this._contextAttributes == null))
                {
                    this._contextAttributes = new XFeatureFlagTypedAttributeList<Nullable<bool>>(this, XName.Get("context", ""), XmlTypeCode.Boolean);
                }
                return this._contextAttributes;
            }
            set
            {
                if ((value == null))
                {
                    // Null clears and discards the context wrapper.
                    if ((this._contextAttributes != null))
                    {
                        this._contextAttributes.Clear();
                        this._contextAttributes = null;
                    }
                    return;
                }
                if ((this._contextAttributes == null))
                {
                    // First assignment initializes from the value and returns.
                    this._contextAttributes = XFeatureFlagTypedAttributeList<Nullable<bool>>.Initialize(this, value, XName.Get("context", ""), XmlTypeCode.Boolean);
                    return;
                }
                // Later assignments replace values in place.
                XTypedServices.SetList(this._contextAttributes, value);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public XFeatureFlagTypedAttributeList<Nullable<int>> FilterGroup
        {
            get
            {
                // Binds "filter-group" with XmlTypeCode.Int. The property name drops the hyphen,
                // so a search for the attribute name will not find FilterGroup.
                if ((this._filterGroupAttributes == null))
                {
                    this._filterGroupAttributes = new XFeatureFlagTypedAttributeList<Nullable<int>>(this, XName.Get("filter-group", ""), XmlTypeCode.Int);
                }
                return this._filterGroupAttributes;
            }
            set
            {
                if ((value == null))
                {
                    // Null clears and discards the filter-group wrapper.
                    if ((this._filterGroupAttributes != null))
                    {
                        this._filterGroupAttributes.Clear();
                        this._filterGroupAttributes = null;
                    }
                    return;
                }
                if ((this._filterGroupAttributes == null))
                {
                    // First assignment initializes from the value and returns.
                    this._filterGroupAttributes = XFeatureFlagTypedAttributeList<Nullable<int>>.Initialize(this, value, XName.Get("filter-group", ""), XmlTypeCode.Int);
                    return;
                }
                // Later assignments replace values in place.
                XTypedServices.SetList(this._filterGroupAttributes, value);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public XFeatureFlagTypedAttributeList<Nullable<int>> FirstPeriod
        {
            get
            {
                // Binds "first-period" with XmlTypeCode.Int. Its items are nullable ints, the same
                // type as LastPeriod.
                if ((this._firstPeriodAttributes == null))
                {
                    this._firstPeriodAttributes = new XFeatureFlagTypedAttributeList<Nullable<int>>(this, XName.Get("first-period", ""), XmlTypeCode.Int);
                }
                return this._firstPeriodAttributes;
            }
            set
            {
                if ((value == null))
                {
                    // Null clears and discards the first-period wrapper.
                    if ((this._firstPeriodAttributes != null))
                    {
                        this._firstPeriodAttributes.Clear();
                        this._firstPeriodAttributes = null;
                    }
                    return;
                }
                if ((this._firstPeriodAttributes == null))
                {
                    // First assignment initializes from the value and returns.
                    this._firstPeriodAttributes = XFeatureFlagTypedAttributeList<Nullable<int>>.Initialize(this, value, XName.Get("first-period", ""), XmlTypeCode.Int);
                    return;
                }
                // Later assignments replace values in place.
                XTypedServices.SetList(this._firstPeriodAttributes, value);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public XFeatureFlagTypedAttributeList<Nullable<bool>> IncludeFuture
        {
            get
            {
                // Binds "include-future" with XmlTypeCode.Boolean.
                if ((this._includeFutureAttributes == null))
                {
                    this._includeFutureAttributes = new XFeatureFlagTypedAttributeList<Nullable<bool>>(this, XName.Get("include-future", ""), XmlTypeCode.Boolean);
                }
                return this._includeFutureAttributes;
            }
            set
            {
                if ((value == null))
                {
                    // Null clears and discards the include-future wrapper.
                    if ((this._includeFutureAttributes != null))
                    {
                        this._includeFutureAttributes.Clear();
                        this._includeFutureAttributes = null;
                    }
                    return;
                }
                if ((this._includeFutureAttributes == null))
                {
                    // First assignment initializes from the value and returns.
                    this._includeFutureAttributes = XFeatureFlagTypedAttributeList<Nullable<bool>>.Initialize(this, value, XName.Get("include-future", ""), XmlTypeCode.Boolean);
                    return;
                }
                // Later assignments replace values in place.
                XTypedServices.SetList(this._includeFutureAttributes, value);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public XFeatureFlagTypedAttributeList<Nullable<bool>> IncludeNull
        {
            get
            {
                // Binds "include-null" with XmlTypeCode.Boolean. This concerns an attribute named
                // include-null and is unrelated to the null checks in this setter.
                if ((this._includeNullAttributes == null))
                {
                    this._includeNullAttributes = new XFeatureFlagTypedAttributeList<Nullable<bool>>(this, XName.Get("include-null", ""), XmlTypeCode.Boolean);
                }
                return this._includeNullAttributes;
            }
            set
            {
                if ((value == null))
                {
                    // A null property value clears and discards the include-null wrapper.
                    if ((this._includeNullAttributes != null))
                    {
                        this._includeNullAttributes.Clear();
                        this._includeNullAttributes = null;
                    }
                    return;
                }
                if ((this._includeNullAttributes == null))
                {
                    // First assignment initializes from the value and returns.
                    this._includeNullAttributes = XFeatureFlagTypedAttributeList<Nullable<bool>>.Initialize(this, value, XName.Get("include-null", ""), XmlTypeCode.Boolean);
                    return;
                }
                // Later assignments replace values in place.
                XTypedServices.SetList(this._includeNullAttributes, value);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public XFeatureFlagTypedAttributeList<string> IncludedValues
        {
            get
            {
                // Binds "included-values" as a String, so the whole attribute text is kept as one
                // string per entry.
                if ((this._includedValuesAttributes == null))
                {
                    this._includedValuesAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("included-values", ""), XmlTypeCode.String);
                }
                return this._includedValuesAttributes;
            }
            set
            {
                if ((value == null))
                {
                    // Null clears and discards the included-values wrapper.
                    if ((this._includedValuesAttributes != null))
                    {
                        this._includedValuesAttributes.Clear();
                        this._includedValuesAttributes = null;
                    }
                    return;
                }
                if ((this._includedValuesAttributes == null))
                {
                    // First assignment initializes from the value and returns.
                    this._includedValuesAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("included-values", ""), XmlTypeCode.String);
                    return;
                }
                // Later assignments replace values in place.
                XTypedServices.SetList(this._includedValuesAttributes, value);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public XFeatureFlagTypedAttributeList<string> Kind
        {
            get
            {
                if ((this._kindAttributes == null))
                {
                    // Binds the attribute "kind" as a String.
                    this._kindAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("kind", ""), XmlTypeCode.String);
                }
                return this._kindAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._kindAttributes != null))
                    {
                        // Null clears and discards the kind wrapper.
                        this._kindAttributes.Clear();
                        this._kindAttributes = null;
                    }
                    return;
                }
                if ((this._kindAttributes == null))
                {
                    // First assignment initializes from the value and returns.
                    this._kindAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("kind", ""), XmlTypeCode.String);
                    return;
                }
                // Later assignments replace values in place.
                XTypedServices.SetList(this._kindAttributes, value);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public XFeatureFlagTypedAttributeList<Nullable<int>> LastPeriod
        {
            get
            {
                if ((this._lastPeriodAttributes == null))
                {
                    // Binds "last-period" with XmlTypeCode.Int, paired in type with FirstPeriod.
                    this._lastPeriodAttributes = new XFeatureFlagTypedAttributeList<Nullable<int>>(this, XName.Get("last-period", ""), XmlTypeCode.Int);
                }
                return this._lastPeriodAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._lastPeriodAttributes != null))
                    {
                        // Null clears and discards the last-period wrapper.
                        this._lastPeriodAttributes.Clear();
                        this._lastPeriodAttributes = null;
                    }
                    return;
                }
                if ((this._lastPeriodAttributes == null))
                {
                    // First assignment initializes from the value and returns.
                    this._lastPeriodAttributes = XFeatureFlagTypedAttributeList<Nullable<int>>.Initialize(this, value, XName.Get("last-period", ""), XmlTypeCode.Int);
                    return;
                }
                // Later assignments replace values in place.
                XTypedServices.SetList(this._lastPeriodAttributes, value);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public XFeatureFlagTypedAttributeList<string> PeriodAnchor
        {
            get
            {
                if ((this._periodAnchorAttributes == null))
                {
                    // Binds "period-anchor" as a String.
                    this._periodAnchorAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("period-anchor", ""), XmlTypeCode.String);
                }
                return this._periodAnchorAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._periodAnchorAttributes != null))
                    {
                        // Null clears and discards the period-anchor wrapper.
                        this._periodAnchorAttributes.Clear();
                        this._periodAnchorAttributes = null;
                    }
                    return;
                }
                if ((this._periodAnchorAttributes == null))
                {
                    // First assignment initializes from the value and returns.
                    this._periodAnchorAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("period-anchor", ""), XmlTypeCode.String);
                    return;
                }
                // Later assignments replace values in place.
                XTypedServices.SetList(this._periodAnchorAttributes, value);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public XFeatureFlagTypedAttributeList<string> PeriodType
        {
            get
            {
                if ((this._periodTypeAttributes == null))
                {
                    // Binds "period-type" as a String. It is separate from the "period-type-v2"
                    // binding below.
                    this._periodTypeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("period-type", ""), XmlTypeCode.String);
                }
                return this._periodTypeAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._periodTypeAttributes != null))
                    {
                        // Null clears and discards the period-type wrapper only. PeriodTypeV2 is
                        // left as it is.
                        this._periodTypeAttributes.Clear();
                        this._periodTypeAttributes = null;
                    }
                    return;
                }
                if ((this._periodTypeAttributes == null))
                {
                    // First assignment initializes from the value and returns.
                    this._periodTypeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("period-type", ""), XmlTypeCode.String);
                    return;
                }
                // Later assignments replace values in place.
                XTypedServices.SetList(this._periodTypeAttributes, value);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public XFeatureFlagTypedAttributeList<string> PeriodTypeV2
        {
            get
            {
                if ((this._periodTypeV2Attributes == null))
                {
                    // Binds "period-type-v2" as a String.
                    this._periodTypeV2Attributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("period-type-v2", ""), XmlTypeCode.String);
                }
                return this._periodTypeV2Attributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._periodTypeV2Attributes != null))
                    {
                        // Null clears and discards the period-type-v2 wrapper.
                        this._periodTypeV2Attributes.Clear();
                        this._periodTypeV2Attributes = null;
                    }
                    return;
                }
                if ((this._periodTypeV2Attributes == null))
                {
                    // First assignment initializes from the value and returns.
                    this._periodTypeV2Attributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("period-type-v2", ""), XmlTypeCode.String);
                    return;
                }
                // Later assignments replace values in place.
                XTypedServices.SetList(this._periodTypeV2Attributes, value);
            }
        }
        
        /// <summary>
        /// Maps each child name to a Type, shared by all instances. Four names map to the open
        /// generic IList&lt;&gt;, and only "target" maps to FilterTarget.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary;
        
        /// <summary>
        /// Unordered-sequence model of the five children, assigned once in the static constructor
        /// and returned by GetContentModel.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;
        
        /// <summary>
        /// Runs once, from the static constructor. Dictionary.Add throws ArgumentException on a
        /// repeated key, so a duplicate name here, or a second call, would fail type
        /// initialization.
        /// </summary>
        private static void BuildElementDictionary()
        {
            localElementDictionary.Add(XName.Get("min", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("max", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("groupfilter", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("preset", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("target", ""), typeof(FilterTarget));
        }
        
        /// <summary>
        /// Returns the shared static model, so every instance reports the same content model
        /// object.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return contentModel;
        }
        
        /// <summary>
        /// Typed wrapper for one "min" child, whose value is read and written as a string.
        /// </summary>
        public class MinLocalType : XTypedElement, IXMetaData
        {
            #region Extension methods
            /// <summary>
            /// Cast the XElement to the current element or to an element derived from the current element.
            /// </summary>
            /// <param name="xe">XElement</param>
            static public explicit operator MinLocalType(XElement xe)
            {
                // Uses the same singleton type manager as the outer filter.
                return XTypedServices.ToXTypedElement<MinLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            #endregion

            #region IXMetaData implementation
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // Unqualified "min", matching the name the outer Min property binds to.
                    return XName.Get("min", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
                    // Also a fragment, like the enclosing filter.
                    return SchemaOrigin.Fragment;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager
            {
                get
                {
                    return LinqToXsdTypeManager.Instance;
                }
            }

            public override XTypedElement Clone() 
            {
                // Delegates to XTypedServices, so the result must be cast back to MinLocalType.
                return XTypedServices.CloneXTypedElement(this);
            }
            #endregion

            public MinLocalType()
            {
            }
            
            /// <summary>
            /// The value stays a string, for example "5" for the element text 5. It is not parsed
            /// as a number, even though the element is called min.
            /// </summary>
            public string TypedValue
            {
                get
                {
                    XElement e = Untyped;
                    // If Untyped is null the getter returns null. Otherwise the element text goes
                    // through the built-in string datatype's ChangeType, which yields the text as
                    // a string.
                    return e == null ? default(string) : (string)XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(e.Value, typeof(string));
                }
                set
                {
                    // Writes through SetValue with the same built-in string datatype the getter
                    // uses, so a value written here reads back the same way.
                    SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
                }
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Returns the library default instead of a static model of its own, since this
                // type registers no child elements.
                return ContentModelEntity.Default;
            }
        }
        
        /// <summary>
        /// Typed wrapper for one "max" child, mirroring MinLocalType except for the element name.
        /// </summary>
        public class MaxLocalType : XTypedElement, IXMetaData
        {
            #region Extension methods
            /// <summary>
            /// Cast the XElement to the current element or to an element derived from the current element.
            /// </summary>
            /// <param name="xe">XElement</param>
            static public explicit operator MaxLocalType(XElement xe)
            {
                // Uses the same singleton type manager as the outer filter.
                return XTypedServices.ToXTypedElement<MaxLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            #endregion

            #region IXMetaData implementation
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // Unqualified "max", matching the outer Max binding.
                    return XName.Get("max", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
                    // Also a fragment.
                    return SchemaOrigin.Fragment;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager
            {
                get
                {
                    return LinqToXsdTypeManager.Instance;
                }
            }

            public override XTypedElement Clone() 
            {
                // Delegates cloning, so the caller casts the result back to MaxLocalType.
                return XTypedServices.CloneXTypedElement(this);
            }
            #endregion

            public MaxLocalType()
            {
            }
            
            /// <summary>
            /// As with MinLocalType, the value is kept as a string and never parsed as a number.
            /// </summary>
            public string TypedValue
            {
                get
                {
                    XElement e = Untyped;
                    // Null Untyped yields null. Otherwise the text is passed through the built-in
                    // string datatype's ChangeType.
                    return e == null ? default(string) : (string)XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(e.Value, typeof(string));
                }
                set
                {
                    // Sets the value with the built-in string datatype, symmetric with the getter.
                    SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
                }
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Uses the default content model; no child elements are registered for max.
                return ContentModelEntity.Default;
            }
        }
    }
}
