/*
 * Gives typed access to one reference-line XML element that sits inside the pane, table, worksheet
 * and workbook types: a list of reference-line-value child elements, plus one typed list per
 * attribute name. Every list field starts out null. Its property builds the list on first read,
 * bound to this element, the XML name and, for attributes, the XmlTypeCode used for conversion.
 * Each setter does one of three things: it clears and drops the list on null, builds the list from
 * the given values when none exists yet, or replaces the contents of the existing list. The static
 * constructor fills the shared element dictionary and builds an unordered content model with one
 * child name. Each instance then registers that child's order.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;
    using System.Xml.XPath;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using System.Diagnostics;
    using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
    using global::Xml.Schema.Linq;
	
	public partial class Workbook : XTypedElement, IXMetaData, IDisposable, IStyleLocalTypeContainer<StylesheetStyle>, ISeldavexFileRootElement
	{
		
		public partial class WorksheetsLocalType : XTypedElement, IXMetaData
		{
			
			public partial class WorksheetLocalType : XTypedElement, IXMetaData
			{
				
				public partial class TableLocalType : XTypedElement, IXMetaData, IStyleLocalTypeContainer<StylesheetStyle>
				{
					
					public partial class PanesLocalType : XTypedElement, IXMetaData
					{
						
						public partial class PaneLocalType : XTypedElement, IXMetaData, IStyleLocalTypeContainer<StylesheetStyle>
						{
	
							public partial class ReferenceLineLocalType : XTypedElement, IXMetaData
							{
								
								/// <summary>
								/// Backing list for ReferenceLineValue. It stays null until the
								/// property is first read or set, and goes back to null when the
								/// property is set to null.
								/// </summary>
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedElementList<ReferenceLineValueLocalType> _referenceLineValueElements;
								
								/// <summary>
								/// The attribute-list fields below follow the same lazy pattern as
								/// the element list. Each one is bound to a single attribute name
								/// and type code only when its property first creates it.
								/// </summary>
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedAttributeList<string> _axisColumnAttributes;
								
								/// <summary>
								/// Holds Nullable&lt;bool&gt;, unlike
								/// _enableInstantAnalyticsAttributes, which holds plain bool. The
								/// properties for both pass XmlTypeCode.Boolean, so the type code
								/// alone does not tell nullable from non-nullable lists apart.
								/// </summary>
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _boxplotMarkExclusionAttributes;
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedAttributeList<string> _boxplotWhiskerTypeAttributes;
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedAttributeList<bool> _enableInstantAnalyticsAttributes;
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _fillAboveAttributes;
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _fillBelowAttributes;
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedAttributeList<string> _formulaAttributes;
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedAttributeList<string> _idAttributes;
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedAttributeList<string> _labelAttributes;
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedAttributeList<string> _labelTypeAttributes;
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedAttributeList<string> _pairedDistributionIdAttributes;
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedAttributeList<string> _pairedIdAttributes;
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _percentageBandsAttributes;
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedAttributeList<string> _probabilityAttributes;
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedAttributeList<string> _referenceParameterAttributes;
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedAttributeList<string> _scopeAttributes;
						
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedAttributeList<string> _showLinesAttributes;
						
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _symmetricAttributes;
						
								/// <summary>
								/// Holds Nullable&lt;int&gt;, while _zOrderAttributes below holds
								/// plain int. Of these two integer lists, only this one can hold a
								/// null entry at the type level.
								/// </summary>
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedAttributeList<System.Nullable<int>> _tileCountAttributes;
						
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedAttributeList<string> _tooltipAttributes;
						
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedAttributeList<string> _tooltipTypeAttributes;
						
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedAttributeList<string> _typeAttributes;
						
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedAttributeList<string> _valueAttributes;
						
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedAttributeList<string> _valueColumnAttributes;
						
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private XFeatureFlagTypedAttributeList<int> _zOrderAttributes;
								
								/// <summary>
								/// Turns an existing XElement into this typed class through the
								/// LINQ to XSD type manager. Parsed XML can therefore be cast
								/// straight to ReferenceLineLocalType, and its lazily built lists
								/// are then bound to that wrapper.
								/// </summary>
								public static explicit operator ReferenceLineLocalType(XElement xe)
								{
									return XTypedServices.ToXTypedElement<ReferenceLineLocalType>(xe, LinqToXsdTypeManager.Instance);
								}
				
								/// <summary>
								/// One dictionary is shared by all instances. The field initializer
								/// creates it, and C# runs static initializers before the static
								/// constructor body, so BuildElementDictionary always finds it
								/// allocated.
								/// </summary>
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private static Dictionary<XName, System.Type> localElementDictionary = new Dictionary<XName, System.Type>();
								
								/// <summary>
								/// Assigned exactly once, in the static constructor, and shared by
								/// every instance of the class.
								/// </summary>
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private static ContentModelEntity contentModel;

								static ReferenceLineLocalType()
								{
									// Runs inside the type's static constructor, so the shared
									// dictionary is filled before the first instance is
									// constructed or the explicit conversion runs.
									BuildElementDictionary();
									// The model is an unordered sequence with exactly one item,
									// the reference-line-value element name, passed with true as
									// its second argument. No attribute names appear here;
									// attributes are reached only through the typed lists.
									contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {new UnorderedSequenceItemContentModelEntity(XName.Get("reference-line-value", ""), true)});
								}
								
								public ReferenceLineLocalType()
								{
									// Registers reference-line-value at order index 0 for every
									// new instance. It is the only child name this constructor
									// registers.
									RegisterChildElementOrder(XName.Get("reference-line-value", ""), 0);
								}
                                /// <summary>
                                /// Exposes the reference-line-value children as a typed list. The
                                /// getter never returns null, because it creates the list on
                                /// demand.
                                /// </summary>
                                public IList<ReferenceLineValueLocalType> ReferenceLineValue
                                {
                                    get
                                    {
                                        // On the first read, a list is built that is tied to this
                                        // element, the type manager and the child name. Later
                                        // reads return that same object, so changes made through
                                        // one reference show up through every other.
                                        if (_referenceLineValueElements == null)
                                        {
                                            _referenceLineValueElements = new XFeatureFlagTypedElementList<ReferenceLineValueLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("reference-line-value", ""));
                                        }
                                        return _referenceLineValueElements;
                                    }
                                    set
                                    {
					                    // A null value removes the list. For example, after two
					                    // items have been added, setting null clears both items
					                    // and nulls the field, and the next read builds a new,
					                    // empty wrapper.
					                    if (value == null)
					                    {
						                    // If the list was never created, assigning null
						                    // changes nothing, because the outer check skips both
						                    // steps.
						                    if (_referenceLineValueElements != null)
						                    {
							                    // Clearing before dropping the reference also
							                    // empties the list object that earlier callers may
							                    // still hold. Nulling the field alone would leave
							                    // their copy with its old entries.
							                    _referenceLineValueElements.Clear();
							                    _referenceLineValueElements = null;
						                    }
					                    }
					                    else
					                    {
						                    // On the first non-null assignment, Initialize builds
						                    // the wrapper directly from value. Assigning a
						                    // two-item list while the field is null gives a
						                    // wrapper seeded with those two items, with no empty
						                    // list created first.
						                    if (_referenceLineValueElements == null)
						                    {
							                    _referenceLineValueElements = XFeatureFlagTypedElementList<ReferenceLineValueLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("reference-line-value", ""));
						                    }
						                    else
						                    {
							                    // Once a wrapper exists, SetList replaces its
							                    // contents in place. A reference obtained from an
							                    // earlier read is still the object this property
							                    // returns afterwards.
							                    XTypedServices.SetList(_referenceLineValueElements, value);
						                    }
					                    }
                                    }
                                }
								/// <summary>
								/// Gives the axis-column attribute as a list of strings typed
								/// XmlTypeCode.String. The getter and setter follow the same
								/// three-way pattern as ReferenceLineValue. The attribute list's
								/// Initialize takes no type manager, only this element, the values,
								/// the name and the type code.
								/// </summary>
								public XFeatureFlagTypedAttributeList<string> AxisColumn
								{
									get
									{
										if (_axisColumnAttributes == null)
										{
											// Built lazily, so reading AxisColumn on a fresh
											// instance returns an empty-looking list object rather
											// than null. Callers need no null check before adding
											// values.
											_axisColumnAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("axis-column", ""), XmlTypeCode.String);
										}
										return _axisColumnAttributes;
									}
									set
					                {
					                    if (value == null)
					                    {
						                    if (_axisColumnAttributes != null)
						                    {
							                    // Clear runs while the field still points at the
							                    // list, so any other holder of the same list sees it
							                    // emptied before this property forgets it.
							                    _axisColumnAttributes.Clear();
							                    _axisColumnAttributes = null;
						                    }
					                    }
					                    else
					                    {
						                    if (_axisColumnAttributes == null)
						                    {
							                    // Runs only when no list exists yet. Assigning a
							                    // list straight after construction, with no earlier
							                    // read, goes through Initialize instead of SetList.
							                    _axisColumnAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("axis-column", ""), XmlTypeCode.String);
						                    }
						                    else
						                    {
							                    XTypedServices.SetList(_axisColumnAttributes, value);
						                    }
					                    }
                                    }
								}
								/// <summary>
								/// Gives boxplot-mark-exclusion as a list of Nullable&lt;bool&gt;
								/// converted with XmlTypeCode.Boolean. Lifecycle: created on first
								/// read, dropped on null assignment, and rebuilt fresh on the next
								/// read.
								/// </summary>
								public XFeatureFlagTypedAttributeList<System.Nullable<bool>> BoxplotMarkExclusion
								{
									get
									{
										if (_boxplotMarkExclusionAttributes == null)
										{
											// The Boolean type code here goes with a nullable
											// element type. EnableInstantAnalytics uses the same
											// code with plain bool.
											_boxplotMarkExclusionAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("boxplot-mark-exclusion", ""), XmlTypeCode.Boolean);
										}
										return _boxplotMarkExclusionAttributes;
									}
									set
					                {
					                    if (value == null)
					                    {
						                    if (_boxplotMarkExclusionAttributes != null)
						                    {
							                    // Empties the list before the field is reset, for
							                    // the same reason as in the other setters.
							                    _boxplotMarkExclusionAttributes.Clear();
							                    _boxplotMarkExclusionAttributes = null;
						                    }
					                    }
					                    else
					                    {
						                    if (_boxplotMarkExclusionAttributes == null)
						                    {
							                    _boxplotMarkExclusionAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("boxplot-mark-exclusion", ""), XmlTypeCode.Boolean);
						                    }
						                    else
						                    {
							                    XTypedServices.SetList(_boxplotMarkExclusionAttributes, value);
						                    }
					                    }
                                    }
								}
								/// <summary>
								/// Gives boxplot-whisker-type as strings. Any string is accepted at
								/// this level, because the list uses XmlTypeCode.String and nothing
								/// here checks the text against a fixed set of values.
								/// </summary>
								public XFeatureFlagTypedAttributeList<string> BoxplotWhiskerType
								{
									get
									{
										if (_boxplotWhiskerTypeAttributes == null)
										{
											_boxplotWhiskerTypeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("boxplot-whisker-type", ""), XmlTypeCode.String);
										}
										return _boxplotWhiskerTypeAttributes;
									}
									set
					                {
					                    if (value == null)
					                    {
						                    // Reached only when null is assigned and a list
						                    // already exists. Otherwise a null assignment is a
						                    // no-op.
						                    if (_boxplotWhiskerTypeAttributes != null)
						                    {
							                    _boxplotWhiskerTypeAttributes.Clear();
							                    _boxplotWhiskerTypeAttributes = null;
						                    }
					                    }
					                    else
					                    {
						                    if (_boxplotWhiskerTypeAttributes == null)
						                    {
							                    // Seeds a new wrapper from the given values when the
							                    // property has never been read or assigned.
							                    _boxplotWhiskerTypeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("boxplot-whisker-type", ""), XmlTypeCode.String);
						                    }
						                    else
						                    {
							                    XTypedServices.SetList(_boxplotWhiskerTypeAttributes, value);
						                    }
					                    }
                                    }
                                }
								/// <summary>
								/// Gives enable-instant-analytics as plain bool entries. Unlike the
								/// nullable flags in this class, this list's element type cannot
								/// hold null.
								/// </summary>
								public XFeatureFlagTypedAttributeList<bool> EnableInstantAnalytics
                                {
                                    get
									{
										if (_enableInstantAnalyticsAttributes == null)
										{
											// Created on first read with XmlTypeCode.Boolean. Two
											// reads in a row return the same list object.
											_enableInstantAnalyticsAttributes = new XFeatureFlagTypedAttributeList<bool>(this, XName.Get("enable-instant-analytics", ""), XmlTypeCode.Boolean);
										}
										return _enableInstantAnalyticsAttributes;
									}
									set
					                {
					                    if (value == null)
					                    {
						                    if (_enableInstantAnalyticsAttributes != null)
						                    {
							                    _enableInstantAnalyticsAttributes.Clear();
							                    _enableInstantAnalyticsAttributes = null;
						                    }
					                    }
					                    else
					                    {
						                    if (_enableInstantAnalyticsAttributes == null)
						                    {
							                    // When the field is null, the assigned values become
							                    // the content of a newly initialized wrapper bound
							                    // to enable-instant-analytics.
							                    _enableInstantAnalyticsAttributes = XFeatureFlagTypedAttributeList<bool>.Initialize(this, value, XName.Get("enable-instant-analytics", ""), XmlTypeCode.Boolean);
						                    }
						                    else
						                    {
							                    // Updates the existing wrapper in place instead of
							                    // replacing it, so the field keeps the same object
							                    // across repeated assignments.
							                    XTypedServices.SetList(_enableInstantAnalyticsAttributes, value);
						                    }
					                    }
                                    }
								}
								/// <summary>
								/// Gives fill-above as Nullable&lt;bool&gt;. It matches FillBelow
								/// in every step except the attribute name and backing field.
								/// </summary>
								public XFeatureFlagTypedAttributeList<System.Nullable<bool>> FillAbove
                                {
                                    get
                                    {
                                        if (_fillAboveAttributes == null)
                                        {
                                            // Bound to the fill-above name on creation. This list
                                            // and the FillBelow list are separate objects, so a
                                            // change to one does not affect the other.
                                            _fillAboveAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("fill-above", ""), XmlTypeCode.Boolean);
                                        }
                                        return _fillAboveAttributes;
                                    }
                                    set
					                {
					                    if (value == null)
					                    {
						                    if (_fillAboveAttributes != null)
						                    {
							                    // Setting FillAbove to null clears only this list.
							                    // FillBelow keeps its entries.
							                    _fillAboveAttributes.Clear();
							                    _fillAboveAttributes = null;
						                    }
					                    }
					                    else
					                    {
						                    if (_fillAboveAttributes == null)
						                    {
							                    _fillAboveAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("fill-above", ""), XmlTypeCode.Boolean);
						                    }
						                    else
						                    {
							                    XTypedServices.SetList(_fillAboveAttributes, value);
						                    }
					                    }
                                    }
								}
								/// <summary>
								/// Gives fill-below as Nullable&lt;bool&gt;, converted with
								/// XmlTypeCode.Boolean like FillAbove.
								/// </summary>
								public XFeatureFlagTypedAttributeList<System.Nullable<bool>> FillBelow
                                {
                                    get
                                    {
                                        if (_fillBelowAttributes == null)
                                        {
                                            // Created on first access. Assigning null and then
                                            // reading gives a different list object from the one
                                            // returned before the null assignment.
                                            _fillBelowAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("fill-below", ""), XmlTypeCode.Boolean);
                                        }
                                        return _fillBelowAttributes;
                                    }
                                    set
					                {
					                    if (value == null)
					                    {
						                    if (_fillBelowAttributes != null)
						                    {
							                    _fillBelowAttributes.Clear();
							                    _fillBelowAttributes = null;
						                    }
					                    }
					                    else
					                    {
						                    if (_fillBelowAttributes == null)
						                    {
							                    // Takes the Initialize path only while the field is
							                    // null, either right after construction or right
							                    // after a null assignment.
							                    _fillBelowAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("fill-below", ""), XmlTypeCode.Boolean);
						                    }
						                    else
						                    {
							                    XTypedServices.SetList(_fillBelowAttributes, value);
						                    }
					                    }
                                    }
								}
								/// <summary>
								/// Gives the formula attribute as strings. Formula text is stored
								/// as given, with no parsing or validation in this class.
								/// </summary>
								public XFeatureFlagTypedAttributeList<string> Formula
                                {
                                    get
                                    {
                                        if (_formulaAttributes == null)
                                        {
                                            _formulaAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("formula", ""), XmlTypeCode.String);
                                        }
                                        return _formulaAttributes;
                                    }
                                    set
					                {
					                    if (value == null)
					                    {
						                    if (_formulaAttributes != null)
						                    {
							                    // Clearing first means a caller still holding the
							                    // old Formula list sees it empty, instead of a stale
							                    // copy of the previous strings.
							                    _formulaAttributes.Clear();
							                    _formulaAttributes = null;
						                    }
					                    }
					                    else
					                    {
						                    if (_formulaAttributes == null)
						                    {
							                    _formulaAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("formula", ""), XmlTypeCode.String);
						                    }
						                    else
						                    {
							                    XTypedServices.SetList(_formulaAttributes, value);
						                    }
					                    }
                                    }
								}
								/// <summary>
								/// Gives the id attribute as strings typed XmlTypeCode.String.
								/// Example trace: two reads return the same list. Assigning null
								/// and reading again returns a new, empty list, and the old list
								/// object is left empty.
								/// </summary>
								public XFeatureFlagTypedAttributeList<string> Id
                                {
                                    get
                                    {
                                        if (_idAttributes == null)
                                        {
                                            // The list is bound to the name id. This is separate
                                            // from PairedId and PairedDistributionId, which use
                                            // their own names and fields.
                                            _idAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("id", ""), XmlTypeCode.String);
                                        }
                                        return _idAttributes;
                                    }
                                    set
					                {
					                    if (value == null)
					                    {
						                    if (_idAttributes != null)
						                    {
							                    _idAttributes.Clear();
							                    _idAttributes = null;
						                    }
					                    }
					                    else
					                    {
						                    if (_idAttributes == null)
						                    {
							                    _idAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("id", ""), XmlTypeCode.String);
						                    }
						                    else
						                    {
							                    // Replaces the contents of the existing Id list
							                    // through SetList, so the identity of the list
							                    // object is kept.
							                    XTypedServices.SetList(_idAttributes, value);
						                    }
					                    }
                                    }
								}
								/// <summary>
								/// Gives the label attribute as strings, with the same lazy-get and
								/// clear-or-initialize-or-replace set pattern as the other string
								/// attributes.
								/// </summary>
								public XFeatureFlagTypedAttributeList<string> Label
                                {
                                    get
									{
								        if (_labelAttributes == null)
								        {
									        // Created with XmlTypeCode.String on first read. Until
									        // then, _labelAttributes is null and LabelType is
									        // unaffected.
									        _labelAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("label", ""), XmlTypeCode.String);
								        }
								        return _labelAttributes;
							        }
							        set
					                {
					                    if (value == null)
					                    {
						                    if (_labelAttributes != null)
						                    {
							                    _labelAttributes.Clear();
							                    _labelAttributes = null;
						                    }
					                    }
					                    else
					                    {
						                    if (_labelAttributes == null)
						                    {
							                    // Initializes the Label list from the assigned
							                    // values when no list exists yet.
							                    _labelAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("label", ""), XmlTypeCode.String);
						                    }
						                    else
						                    {
							                    XTypedServices.SetList(_labelAttributes, value);
						                    }
					                    }
                                    }
								}
								/// <summary>
								/// Gives label-type as strings. It is stored in a field separate
								/// from Label, so setting one does not change the other.
								/// </summary>
								public XFeatureFlagTypedAttributeList<string> LabelType
                                {
                                    get
									{
								        if (_labelTypeAttributes == null)
								        {
									        _labelTypeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("label-type", ""), XmlTypeCode.String);
								        }
								        return _labelTypeAttributes;
							        }
							        set
					                {
					                    if (value == null)
					                    {
						                    if (_labelTypeAttributes != null)
						                    {
							                    // Runs only when a LabelType list was already
							                    // created. The list is emptied first, and then the
							                    // field is reset so the next read rebuilds it.
							                    _labelTypeAttributes.Clear();
							                    _labelTypeAttributes = null;
						                    }
					                    }
					                    else
					                    {
						                    if (_labelTypeAttributes == null)
						                    {
							                    _labelTypeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("label-type", ""), XmlTypeCode.String);
						                    }
						                    else
						                    {
							                    XTypedServices.SetList(_labelTypeAttributes, value);
						                    }
					                    }
                                    }
								}
								/// <summary>
								/// Gives paired-distribution-id as strings. This class does not
								/// check the value against any Id value; it only stores the
								/// strings.
								/// </summary>
								public XFeatureFlagTypedAttributeList<string> PairedDistributionId
                                {
                                    get
                                    {
                                        if (_pairedDistributionIdAttributes == null)
                                        {
                                            // Bound to paired-distribution-id on first read.
                                            // Without this lazy creation, the getter would return
                                            // null on a fresh instance.
                                            _pairedDistributionIdAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("paired-distribution-id", ""), XmlTypeCode.String);
                                        }
                                        return _pairedDistributionIdAttributes;
                                    }
                                    set
					                {
					                    if (value == null)
					                    {
						                    if (_pairedDistributionIdAttributes != null)
						                    {
							                    _pairedDistributionIdAttributes.Clear();
							                    _pairedDistributionIdAttributes = null;
						                    }
					                    }
					                    else
					                    {
						                    if (_pairedDistributionIdAttributes == null)
						                    {
							                    // Seeds a new PairedDistributionId list from the
							                    // given values when none exists.
							                    _pairedDistributionIdAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("paired-distribution-id", ""), XmlTypeCode.String);
						                    }
						                    else
						                    {
							                    XTypedServices.SetList(_pairedDistributionIdAttributes, value);
						                    }
					                    }
                                    }
								}
								/// <summary>
								/// Gives paired-id as strings. Its getter and setter have the same
								/// shape as the other string attributes, differing only in name and
								/// field.
								/// </summary>
								public XFeatureFlagTypedAttributeList<string> PairedId
                                {
                                    get
                                    {
                                        if (_pairedIdAttributes == null)
                                        {
                                            _pairedIdAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("paired-id", ""), XmlTypeCode.String);
                                        }
                                        return _pairedIdAttributes;
                                    }
                                    set
									{
					                    if (value == null)
					                    {
						                    if (_pairedIdAttributes != null)
						                    {
							                    // Null assignment empties the existing PairedId list
							                    // before dropping it, so the next read starts from
							                    // an empty, newly bound list.
							                    _pairedIdAttributes.Clear();
							                    _pairedIdAttributes = null;
						                    }
					                    }
					                    else
					                    {
						                    if (_pairedIdAttributes == null)
						                    {
							                    _pairedIdAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("paired-id", ""), XmlTypeCode.String);
						                    }
						                    else
						                    {
							                    // Reuses the existing PairedId wrapper and swaps in
							                    // the new values.
							                    XTypedServices.SetList(_pairedIdAttributes, value);
						                    }
					                    }
                                    }
								}
								
								/// <summary>
								/// Gives percentage-bands as Nullable&lt;bool&gt; with
								/// XmlTypeCode.Boolean. It follows the same lifecycle as the other
								/// lists: null until first use, cleared and reset on null, and
								/// initialized or updated in place on a non-null value.
								/// </summary>
								public XFeatureFlagTypedAttributeList<System.Nullable<bool>> PercentageBands
								{
									get
									{
										if (_percentageBandsAttributes == null)
										{
											// On first read, a list bound to percentage-bands is
											// created and stored. Every later read returns that
											// list until null is assigned.
											_percentageBandsAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("percentage-bands", ""), XmlTypeCode.Boolean);
										}
										return _percentageBandsAttributes;
									}
									set
					                {
					                    if (value == null)
					                    {
						                    if (_percentageBandsAttributes != null)
						                    {
							                    _percentageBandsAttributes.Clear();
							                    _percentageBandsAttributes = null;
						                    }
					                    }
					                    else
					                    {
						                    if (_percentageBandsAttributes == null)
						                    {
							                    // When the field is null, a non-null value goes
							                    // through Initialize, for example assigning a
							                    // one-item list right after construction.
							                    _percentageBandsAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("percentage-bands", ""), XmlTypeCode.Boolean);
						                    }
						                    else
						                    {
							                    // Otherwise SetList overwrites the current entries.
							                    // A reference taken earlier therefore shows the new
							                    // values, not the old ones.
							                    XTypedServices.SetList(_percentageBandsAttributes, value);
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
