/*
 * Defines strongly typed LINQ to XSD wrappers for four XML elements nested in a worksheet table:
 * trail-overrides, which holds a list of trail-override children; trail-override, which carries
 * tuple-reference children plus id and state attributes; tooltip-style, with a tooltip-mode
 * attribute; and forecast-specification, with a set of typed attributes. Every property shown
 * follows one pattern: the getter lazily creates a list bound to this element and an XML name, and
 * the setter either clears and drops the list on null, builds one from the given values when none
 * exists, or copies the values into the existing list. Schema metadata is exposed through explicit
 * IXMetaData members that all return the singleton LinqToXsdTypeManager. TrailOverrideLocalType
 * builds its element dictionary and content model once, in its static constructor.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    using Seldavex.PowerTools.Versioning;
    using static Seldavex.PowerTools.Workbook.Pane;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using System.Diagnostics;
    using global::Xml.Schema.Linq;
    
    
    /// <summary>
    ///A strongly-typed element named "workbook"
    ///</summary>
    public partial class Workbook : XTypedElement, IXMetaData, IDisposable, IStyleLocalTypeContainer<StylesheetStyle>, ISeldavexFileRootElement
    {
        
        /// <summary>
        ///An element type named "WorksheetsLocalType".  
        ///</summary>
        public partial class WorksheetsLocalType : XTypedElement, IXMetaData
        {
            public partial class WorksheetLocalType : XTypedElement, IXMetaData
            {
                public partial class TableLocalType : XTypedElement, IXMetaData, IStyleLocalTypeContainer<StylesheetStyle>
                {
                    /// <summary>
                    ///An element type named "TrailOverridesLocalType".  
                    ///</summary>
                    public partial class TrailOverridesLocalType : XTypedElement, IXMetaData
                    {
                        /// <summary>
                        /// Registers 'trail-override' at child-order position 0, the only child
                        /// name this element registers; the same name must stay in step with the
                        /// getter, the dictionary entry and the child type's SchemaName.
                        /// </summary>
                        public TrailOverridesLocalType() : 
                                base() 
                        {
							this.RegisterChildElementOrder(XName.Get("trail-override", ""), 0);
						}
						
                        ///<summary>
                        ///Represents the strongly typed list of child element 'trail-override".
                        ///</summary>					
						public IList<TrailOverrideLocalType> TrailOverride
						{
							// Lazy creation means reading the property never returns null: the
							// first read on an element with no children yields an empty list that
							// is then cached in the field.
							get
							{
								if (_trailOverrideElements == null)
								{
									// The list is tied to this element, the shared type manager
									// and the child name, so it reads and writes 'trail-override'
									// children of this element rather than holding its own copy.
									_trailOverrideElements = new FeatureFlag.XFeatureFlagTypedElementList<TrailOverrideLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("trail-override", ""));
								}
								return _trailOverrideElements;
							}
							// There are three cases. Null with an existing list clears that list
							// and drops it, so the next get builds a fresh empty one. A non-null
							// value with no list yet builds one through Initialize. A non-null
							// value with an existing list replaces that list's contents in place.
							set
							{
								if ((value == null))
								{
									if ((_trailOverrideElements != null))
									{
										// Clear runs before the field is nulled, so the list's
										// content is emptied and not just forgotten; if the field
										// was already null, setting null does nothing.
										_trailOverrideElements.Clear();
										_trailOverrideElements = null;
									}
								}
								else
								{
									if ((_trailOverrideElements == null))
									{
										_trailOverrideElements = FeatureFlag.XFeatureFlagTypedElementList<TrailOverrideLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("trail-override", ""));
									}
									else
									{
										// SetList keeps the same list object, so a caller that
										// read TrailOverride earlier and still holds that
										// reference sees the new items.
										XTypedServices.SetList(this._trailOverrideElements, value);
									}
								}
							}
						}

                        /// <summary>
                        /// Returns the static map from child XML names to CLR types that
                        /// BuildElementDictionary fills; it is hidden from the debugger like the
                        /// other metadata members.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary => 
							localElementDictionary;
					
						/// <summary>
						/// Note the plural: this element is 'trail-overrides', while its children
						/// are 'trail-override'.
						/// </summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName => 
							XName.Get("trail-overrides", "");
					
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        SchemaOrigin IXMetaData.TypeOrigin => 
							SchemaOrigin.Element;

						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        ILinqToXsdTypeManager IXMetaData.TypeManager => 
                            LinqToXsdTypeManager.Instance;

                        /// <summary>
                        /// Passing the concrete type argument makes the clone come back as a
                        /// TrailOverridesLocalType, though the declared return type is the
                        /// XTypedElement base.
                        /// </summary>
                        public override XTypedElement Clone()
                        {
							return XTypedServices.CloneXTypedElement<TrailOverridesLocalType>(this);
                        }

                        /// <summary>
                        /// Dictionary.Add throws on a duplicate key, so this must run once per
                        /// dictionary, and only after the dictionary has been created.
                        /// </summary>
                        private static void BuildElementDictionary()
                        {
							localElementDictionary.Add(XName.Get("trail-override", ""), typeof(TrailOverrideLocalType));
						}
						
						/// <summary>
						/// Hands back the shared static content model, so every instance reports
						/// the same structure.
						/// </summary>
						ContentModelEntity IXMetaData.GetContentModel()
						{
							return contentModel;
						}
						
                        /// <summary>
                        ///An element type named "TrailOverrideLocalType".  
                        ///</summary>
                        public partial class TrailOverrideLocalType : XTypedElement, IXMetaData
                        {
							/// <summary>
							/// Backing list for TupleReference; it stays null until the first get
							/// or a non-null set.
							/// </summary>
							[DebuggerBrowsable(DebuggerBrowsableState.Never)]
							private FeatureFlag.XFeatureFlagTypedElementList<TupleReference> _tupleReferenceElements;
                            
							/// <summary>
							/// Backing list for the 'id' attribute, typed as int and paired with
							/// XmlTypeCode.Int in the Id property.
							/// </summary>
							[DebuggerBrowsable(DebuggerBrowsableState.Never)]
							private FeatureFlag.XFeatureFlagTypedAttributeList<int> _idAttributes;
							
							[DebuggerBrowsable(DebuggerBrowsableState.Never)]
							private FeatureFlag.XFeatureFlagTypedAttributeList<string> _stateAttributes;
							
							/// <summary>
							/// Shared by all instances and built once in the static constructor;
							/// instance code only reads it.
							/// </summary>
							[DebuggerBrowsable(DebuggerBrowsableState.Never)]
							private static Dictionary<XName, Type> localElementDictionary;
							
							/// <summary>
							/// Static content model describing the allowed children; built once in
							/// the static constructor.
							/// </summary>
							[DebuggerBrowsable(DebuggerBrowsableState.Never)]
							private static ContentModelEntity contentModel;

                            /// <summary>
                            /// Wraps an existing XElement as this typed class through the shared
                            /// type manager, for example (TrailOverrideLocalType)someXElement.
                            /// </summary>
                            public static explicit operator TrailOverrideLocalType(XElement xe) => 
                                XTypedServices.ToXTypedElement<TrailOverrideLocalType>(xe, LinqToXsdTypeManager.Instance);
                            
							/// <summary>
							/// The order matters here: the dictionary must exist before
							/// BuildElementDictionary calls Add on it, or that call throws a
							/// NullReferenceException.
							/// </summary>
							static TrailOverrideLocalType()
							{
								localElementDictionary = new Dictionary<XName, Type>();
								BuildElementDictionary();
								// The model is an unordered sequence with a single item,
								// 'tuple-reference', built with the false flag exactly as given;
								// adding a child type means adding an item here as well as a
								// dictionary entry.
								contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                            new UnorderedSequenceItemContentModelEntity(XName.Get("tuple-reference", ""), false)});
							}
							
                            /// <summary>
                            /// Registers 'tuple-reference' at child-order position 0, mirroring how
                            /// the parent registers 'trail-override'.
                            /// </summary>
                            public TrailOverrideLocalType() : 
                                    base() 
                            {
								this.RegisterChildElementOrder(XName.Get("tuple-reference", ""), 0);
							}
							
                            ///<summary>
                            ///Represents the strongly typed list of child element 'tuple-reference".
                            ///</summary>					
							public IList<TupleReference> TupleReference
							{
								// Same lazy pattern as the parent's list: never null on read, and
								// an empty list when the element has no tuple-reference children.
								get
								{
									if (_tupleReferenceElements == null)
									{
										_tupleReferenceElements = new FeatureFlag.XFeatureFlagTypedElementList<TupleReference>(this, LinqToXsdTypeManager.Instance, XName.Get("tuple-reference", ""));
									}
									return _tupleReferenceElements;
								}
								set
								{
									if ((value == null))
									{
										if ((_tupleReferenceElements != null))
										{
											_tupleReferenceElements.Clear();
											_tupleReferenceElements = null;
										}
									}
									else
									{
										if ((_tupleReferenceElements == null))
										{
											// Used only when no list exists yet; it builds a list
											// bound to this element from the supplied values.
											_tupleReferenceElements = FeatureFlag.XFeatureFlagTypedElementList<TupleReference>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("tuple-reference", ""));
										}
										else
										{
											// The existing list object is kept and its contents
											// are replaced by the values in value.
											XTypedServices.SetList(this._tupleReferenceElements, value);
										}
									}
								}
							}
							
                            ///<summary>
                            ///Represents the strongly typed property of attribute 'Id".
                            ///</summary>					
							public FeatureFlag.XFeatureFlagTypedAttributeList<int> Id
							{
								// Attributes are held as typed lists too. The int type argument
								// and XmlTypeCode.Int must agree, so change both together if the
								// attribute's type changes.
								get
								{
									if (_idAttributes == null)
									{
										_idAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<int>(this, XName.Get("id", ""), XmlTypeCode.Int);
									}
									return _idAttributes;
								}
								set
								{
									// Setting Id to null clears any existing attribute list and
									// forgets it, so a later read builds a new, empty one.
									if ((value == null))
									{
										if ((_idAttributes != null))
										{
											_idAttributes.Clear();
											_idAttributes = null;
										}
									}
									else
									{
										if ((_idAttributes == null))
										{
											_idAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<int>.Initialize(this, value, XName.Get("id", ""), XmlTypeCode.Int);
										}
										else
										{
											XTypedServices.SetList(this._idAttributes, value);
										}
									}
								}
							}
							
                            ///<summary>
                            ///Represents the strongly typed property of attribute 'State".
                            ///</summary>					
							public FeatureFlag.XFeatureFlagTypedAttributeList<string> State
							{
								// Same pattern as Id, but string-typed with XmlTypeCode.String for
								// the 'state' attribute.
								get
								{
									if (_stateAttributes == null)
									{
										_stateAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("state", ""), XmlTypeCode.String);
									}
									return _stateAttributes;
								}
								set
								{
									// Null clears and drops the list. A non-null value either
									// initializes a new list or overwrites the current one in
									// place.
									if ((value == null))
									{
										if ((_stateAttributes != null))
										{
											_stateAttributes.Clear();
											_stateAttributes = null;
										}
									}
									else
									{
										if ((_stateAttributes == null))
										{
											_stateAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("state", ""), XmlTypeCode.String);
										}
										else
										{
											XTypedServices.SetList(this._stateAttributes, value);
										}
									}
								}
							}

                            /// <summary>
                            /// Exposes the static dictionary that the static constructor filled
                            /// with the single 'tuple-reference' entry.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            Dictionary<XName, Type> IXMetaData.LocalElementsDictionary => 
								localElementDictionary;
						
							/// <summary>
							/// Must equal the name the parent uses for its child list and
							/// dictionary entry, or the parent's typed list and this type would not
							/// line up.
							/// </summary>
							[DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            XName IXMetaData.SchemaName => 
								XName.Get("trail-override", "");
						
							[DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            SchemaOrigin IXMetaData.TypeOrigin => 
								SchemaOrigin.Element;

							[DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            ILinqToXsdTypeManager IXMetaData.TypeManager => 
                                LinqToXsdTypeManager.Instance;

                            /// <summary>
                            /// The type argument keeps the clone typed as TrailOverrideLocalType.
                            /// </summary>
                            public override XTypedElement Clone()
                            {
								return XTypedServices.CloneXTypedElement<TrailOverrideLocalType>(this);
                            }

                            private static void BuildElementDictionary()
                            {
								// Maps 'tuple-reference' to the TupleReference type; the key must
								// not repeat, since Add throws on duplicates.
								localElementDictionary.Add(XName.Get("tuple-reference", ""), typeof(TupleReference));
							}
							
							/// <summary>
							/// Returns the unordered-sequence model built in the static
							/// constructor.
							/// </summary>
							ContentModelEntity IXMetaData.GetContentModel()
							{
								return contentModel;
							}
						}
					}

                    /// <summary>
                    ///An element type named "TooltipStyleLocalType".  
                    ///</summary>
                    public partial class TooltipStyleLocalType : XTypedElement, IXMetaData
                    {
						/// <summary>
						/// Backing list for the 'tooltip-mode' attribute; it stays null until first
						/// accessed or set.
						/// </summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private FeatureFlag.XFeatureFlagTypedAttributeList<string> _tooltipModeAttributes;
						
                        /// <summary>
                        /// Wraps an existing XElement as a TooltipStyleLocalType through the shared
                        /// type manager.
                        /// </summary>
                        public static explicit operator TooltipStyleLocalType(XElement xe) => 
                            XTypedServices.ToXTypedElement<TooltipStyleLocalType>(xe, LinqToXsdTypeManager.Instance);
                        
                        /// <summary>
                        /// Unlike the trail types, this constructor registers no child element
                        /// order; the shown members handle only an attribute.
                        /// </summary>
                        public TooltipStyleLocalType() : 
                                base() 
                        {
						}
						
                        ///<summary>
                        ///Represents the strongly typed property of attribute 'TooltipMode".
                        ///</summary>					
						public FeatureFlag.XFeatureFlagTypedAttributeList<string> TooltipMode
						{
							// Lazily creates the string attribute list paired with
							// XmlTypeCode.String.
							get
							{
								if (_tooltipModeAttributes == null)
								{
									_tooltipModeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("tooltip-mode", ""), XmlTypeCode.String);
								}
								return _tooltipModeAttributes;
							}
							set
							{
								// Null clears and drops the list; otherwise the setter either
								// initializes a new list or replaces the existing list's contents
								// in place.
								if ((value == null))
								{
									if ((_tooltipModeAttributes != null))
									{
										_tooltipModeAttributes.Clear();
										_tooltipModeAttributes = null;
									}
								}
								else
								{
									if ((_tooltipModeAttributes == null))
									{
										_tooltipModeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("tooltip-mode", ""), XmlTypeCode.String);
									}
									else
									{
										XTypedServices.SetList(this._tooltipModeAttributes, value);
									}
								}
							}
						}

						/// <summary>
						/// Schema name reported for this element, hidden from the debugger.
						/// </summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName => 
							XName.Get("tooltip-style", "");
					
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        SchemaOrigin IXMetaData.TypeOrigin => 
							SchemaOrigin.Element;

						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        ILinqToXsdTypeManager IXMetaData.TypeManager => 
                            LinqToXsdTypeManager.Instance;

                        /// <summary>
                        /// Returns a TooltipStyleLocalType, selected by the type argument.
                        /// </summary>
                        public override XTypedElement Clone()
                        {
							return XTypedServices.CloneXTypedElement<TooltipStyleLocalType>(this);
                        }

						/// <summary>
						/// Returns the shared ContentModelEntity.Default instead of a per-type
						/// static model.
						/// </summary>
						ContentModelEntity IXMetaData.GetContentModel()
						{
							return ContentModelEntity.Default;
						}
					}

                    /// <summary>
                    ///An element type named "ForecastSpecificationLocalType".  
                    ///</summary>
                    public partial class ForecastSpecificationLocalType : XTypedElement, IXMetaData
                    {
						/// <summary>
						/// Each attribute of forecast-specification has its own lazily created,
						/// typed backing list; each field stays null until its property is read or
						/// set to a non-null value.
						/// </summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private FeatureFlag.XFeatureFlagTypedAttributeList<bool> _autoForecastAggAttributes;
						
						/// <summary>
						/// Decimal-typed; paired with XmlTypeCode.Decimal in BandConfidenceLevel.
						/// </summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private FeatureFlag.XFeatureFlagTypedAttributeList<decimal> _bandConfidenceLevelAttributes;
						
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private FeatureFlag.XFeatureFlagTypedAttributeList<bool> _enabledAttributes;
						
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private FeatureFlag.XFeatureFlagTypedAttributeList<string> _fillTypeAttributes;
						
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private FeatureFlag.XFeatureFlagTypedAttributeList<string> _forecastAggAttributes;
						
						/// <summary>
						/// Int-typed; paired with XmlTypeCode.Int in IgnoreLast.
						/// </summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private FeatureFlag.XFeatureFlagTypedAttributeList<int> _ignoreLastAttributes;
						
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private FeatureFlag.XFeatureFlagTypedAttributeList<string> _modelTypeAttributes;
						
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private FeatureFlag.XFeatureFlagTypedAttributeList<string> _rangePeriodsAttributes;
						
						/// <summary>
						/// The type argument here is nullable int, unlike the plain int used for
						/// the other integer attributes.
						/// </summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _rangeSizeAttributes;
						
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private FeatureFlag.XFeatureFlagTypedAttributeList<string> _rangeTypeAttributes;
						
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private FeatureFlag.XFeatureFlagTypedAttributeList<string> _seasonTypeAttributes;
						
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private FeatureFlag.XFeatureFlagTypedAttributeList<bool> _showPredictionBandsAttributes;
						
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private FeatureFlag.XFeatureFlagTypedAttributeList<string> _trendTypeAttributes;

                        /// <summary>
                        /// Wraps an existing XElement as a ForecastSpecificationLocalType through
                        /// the shared type manager.
                        /// </summary>
                        public static explicit operator ForecastSpecificationLocalType(XElement xe) => 
                            XTypedServices.ToXTypedElement<ForecastSpecificationLocalType>(xe, LinqToXsdTypeManager.Instance);
                        
                        /// <summary>
                        /// Registers no child element order; everything shown on this type is an
                        /// attribute.
                        /// </summary>
                        public ForecastSpecificationLocalType() : 
                                base() 
                        {
						}
						
                        ///<summary>
                        ///Represents the strongly typed property of attribute 'AutoForecastAgg".
                        ///</summary>					
						public FeatureFlag.XFeatureFlagTypedAttributeList<bool> AutoForecastAgg
						{
							// The bool type argument pairs with XmlTypeCode.Boolean; both must
							// change together.
							get
							{
								if (_autoForecastAggAttributes == null)
								{
									_autoForecastAggAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool>(this, XName.Get("auto-forecast-agg", ""), XmlTypeCode.Boolean);
								}
								return _autoForecastAggAttributes;
							}
							set
							{
								if ((value == null))
								{
									if ((_autoForecastAggAttributes != null))
									{
										_autoForecastAggAttributes.Clear();
										_autoForecastAggAttributes = null;
									}
								}
								else
								{
									if ((_autoForecastAggAttributes == null))
									{
										// Runs only when no list exists yet. Otherwise the next
										// branch overwrites the current list in place, keeping any
										// reference a caller already holds.
										_autoForecastAggAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool>.Initialize(this, value, XName.Get("auto-forecast-agg", ""), XmlTypeCode.Boolean);
									}
									else
									{
										XTypedServices.SetList(this._autoForecastAggAttributes, value);
									}
								}
							}
						}
						
                        ///<summary>
                        ///Represents the strongly typed property of attribute 'BandConfidenceLevel".
                        ///</summary>					
						public FeatureFlag.XFeatureFlagTypedAttributeList<decimal> BandConfidenceLevel
						{
							// Lazily builds the decimal list for 'band-confidence-level'.
							get
							{
								if (_bandConfidenceLevelAttributes == null)
								{
									_bandConfidenceLevelAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<decimal>(this, XName.Get("band-confidence-level", ""), XmlTypeCode.Decimal);
								}
								return _bandConfidenceLevelAttributes;
							}
							set
							{
								if ((value == null))
								{
									if ((_bandConfidenceLevelAttributes != null))
									{
										_bandConfidenceLevelAttributes.Clear();
										// The list is cleared before being dropped, so its content
										// is emptied and a later read starts from an empty list.
										_bandConfidenceLevelAttributes = null;
									}
								}
								else
								{
									if ((_bandConfidenceLevelAttributes == null))
									{
										_bandConfidenceLevelAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<decimal>.Initialize(this, value, XName.Get("band-confidence-level", ""), XmlTypeCode.Decimal);
									}
									else
									{
										XTypedServices.SetList(this._bandConfidenceLevelAttributes, value);
									}
								}
							}
						}
						
                        ///<summary>
                        ///Represents the strongly typed property of attribute 'Enabled".
                        ///</summary>					
						public FeatureFlag.XFeatureFlagTypedAttributeList<bool> Enabled
						{
							// Bool-typed 'enabled' attribute, following the same lazy pattern.
							get
							{
								if (_enabledAttributes == null)
								{
									_enabledAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool>(this, XName.Get("enabled", ""), XmlTypeCode.Boolean);
								}
								return _enabledAttributes;
							}
							set
							{
								if ((value == null))
								{
									if ((_enabledAttributes != null))
									{
										_enabledAttributes.Clear();
										_enabledAttributes = null;
									}
								}
								else
								{
									if ((_enabledAttributes == null))
									{
										_enabledAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool>.Initialize(this, value, XName.Get("enabled", ""), XmlTypeCode.Boolean);
									}
									else
									{
										XTypedServices.SetList(this._enabledAttributes, value);
									}
								}
							}
						}
						
                        ///<summary>
                        ///Represents the strongly typed property of attribute 'FillType".
                        ///</summary>					
						public FeatureFlag.XFeatureFlagTypedAttributeList<string> FillType
						{
							// String-typed 'fill-type' attribute list.
							get
							{
								if (_fillTypeAttributes == null)
								{
									_fillTypeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("fill-type", ""), XmlTypeCode.String);
								}
								return _fillTypeAttributes;
							}
							set
							{
								if ((value == null))
								{
									if ((_fillTypeAttributes != null))
									{
										_fillTypeAttributes.Clear();
										_fillTypeAttributes = null;
									}
								}
								else
								{
									if ((_fillTypeAttributes == null))
									{
										_fillTypeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("fill-type", ""), XmlTypeCode.String);
									}
									else
									{
										XTypedServices.SetList(this._fillTypeAttributes, value);
									}
								}
							}
						}
						
                        ///<summary>
                        ///Represents the strongly typed property of attribute 'ForecastAgg".
                        ///</summary>					
						public FeatureFlag.XFeatureFlagTypedAttributeList<string> ForecastAgg
						{
							// String-typed 'forecast-agg' attribute list. It is separate from the
							// bool 'auto-forecast-agg' list above.
							get
							{
								if (_forecastAggAttributes == null)
								{
									_forecastAggAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("forecast-agg", ""), XmlTypeCode.String);
								}
								return _forecastAggAttributes;
							}
							set
							{
								if ((value == null))
								{
									if ((_forecastAggAttributes != null))
									{
										_forecastAggAttributes.Clear();
										_forecastAggAttributes = null;
									}
								}
								else
								{
									if ((_forecastAggAttributes == null))
									{
										_forecastAggAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("forecast-agg", ""), XmlTypeCode.String);
									}
									else
									{
										XTypedServices.SetList(this._forecastAggAttributes, value);
									}
								}
							}
						}
						
                        ///<summary>
                        ///Represents the strongly typed property of attribute 'IgnoreLast".
                        ///</summary>					
						public FeatureFlag.XFeatureFlagTypedAttributeList<int> IgnoreLast
						{
							// Int-typed 'ignore-last' attribute list paired with XmlTypeCode.Int.
							get
							{
								if (_ignoreLastAttributes == null)
								{
									_ignoreLastAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<int>(this, XName.Get("ignore-last", ""), XmlTypeCode.Int);
								}
								return _ignoreLastAttributes;
							}
							set
							{
								if ((value == null))
								{
									if ((_ignoreLastAttributes != null))
									{
										_ignoreLastAttributes.Clear();
										_ignoreLastAttributes = null;
									}
								}
								else
								{
									if ((_ignoreLastAttributes == null))
									{
										_ignoreLastAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<int>.Initialize(this, value, XName.Get("ignore-last", ""), XmlTypeCode.Int);
									}
									else
									{
										XTypedServices.SetList(this._ignoreLastAttributes, value);
									}
								}
							}
						}
						
                        ///<summary>
                        ///Represents the strongly typed property of attribute 'ModelType".
                        ///</summary>					
						public FeatureFlag.XFeatureFlagTypedAttributeList<string> ModelType
						{
							// String-typed 'model-type' attribute list.
							get
							{
								if (_modelTypeAttributes == null)
								{
									_modelTypeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("model-type", ""), XmlTypeCode.String);
								}
								return _modelTypeAttributes;
							}
							set
							{
								// Null clears and drops the list; a non-null value initializes a
								// new list or replaces the current one's contents in place.
								if ((value == null))
								{
									if ((_modelTypeAttributes != null))
									{
										_modelTypeAttributes.Clear();
										_modelTypeAttributes = null;
									}
								}
								else
								{
									if ((_modelTypeAttributes == null))
									{
										_modelTypeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("model-type", ""), XmlTypeCode.String);
									}
									else
									{
										XTypedServices.SetList(this._modelTypeAttributes, value);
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
