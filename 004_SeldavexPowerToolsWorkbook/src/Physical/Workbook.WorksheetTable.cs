/*
 * Exposes the child elements of a worksheet's XML "table" element as typed lists, and supplies the
 * metadata LINQ to XSD reads to map child element names to types. Each list property works the
 * same way. Its getter creates an XFeatureFlagTypedElementList on first access, bound to this
 * element and one child name in the empty namespace, and caches it in a private field. Its setter
 * either empties and drops that cached list, builds one from the assigned collection, or copies
 * the collection into the existing list. BuildElementDictionary fills the shared static
 * localElementDictionary, which LocalElementsDictionary returns, while GetContentModel hands back
 * the static contentModel.
 */
using System.Xml.Linq;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical
{
	public partial class Workbook : XTypedElement, IXMetaData, System.IDisposable, IStyleLocalTypeContainer<StylesheetStyle>, ISeldavexFileRootElement
	{
		public partial class WorksheetsLocalType : XTypedElement, IXMetaData
		{
			public partial class WorksheetLocalType : XTypedElement, IXMetaData
			{

				public partial class TableLocalType : XTypedElement, IXMetaData, IStyleLocalTypeContainer<StylesheetStyle>
				{
					/// <summary>
					/// List view of the "pages" children, created on demand and reused on later
					/// reads, so two reads return the same list object until the setter assigns
					/// null.
					/// </summary>
					public System.Collections.Generic.IList<TableLocalType.PagesLocalType> Pages
					{
						get
						{
							// The list is built lazily, so a table that never touches its pages
							// pays nothing. Once created, it is tied to this element and the name
							// "pages" with an empty namespace, and that name must match the
							// "pages" entry added in BuildElementDictionary.
							if (this._pagesElements == null)
							{
								this._pagesElements = new XFeatureFlagTypedElementList<TableLocalType.PagesLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("pages", ""));
							}
							return this._pagesElements;
						}

						// Assigning null resets the property, and assigning any collection
						// replaces the contents; the next get after a null assignment starts again
						// with a fresh list.
						set
						{
							// For null input, Clear runs before the field is dropped, so the
							// list's contents are emptied rather than only forgotten. If no list
							// was ever created, nothing happens.
							if (value == null)
							{
								if (this._pagesElements != null)
								{
									this._pagesElements.Clear();
									this._pagesElements = null;
								}
							}
							else
							{
								// The branch depends on whether a getter ran first. Setting Pages
								// to a two-item list before any read goes through Initialize.
								// Reading Pages once and then setting the same two items goes
								// through SetList on the cached list.
								if (this._pagesElements == null)
								{
									// Initialize builds the bound list and loads it from value in
									// one step, using the same owner, type manager and element
									// name as the getter.
									this._pagesElements = XFeatureFlagTypedElementList<TableLocalType.PagesLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("pages", ""));
								}
								else
								{
									// SetList reuses the existing list object instead of replacing
									// it, so a caller that kept a reference from an earlier get
									// still sees the new contents.
									XTypedServices.SetList(this._pagesElements, value);
								}
							}
						}
					}

					/// <summary>
					/// Holds the "join-lod-include-overrides" children, typed as WorkbookFields.
					/// The list follows the same lazy-create, clear-on-null and replace-on-set
					/// pattern as Pages.
					/// </summary>
					public System.Collections.Generic.IList<WorkbookFields> JoinLodIncludeOverrides
					{
						get
						{
							if (this._joinLodIncludeOverridesElements == null)
							{
								// JoinLodIncludeOverrides and JoinLodExcludeOverrides share the
								// element type WorkbookFields. Only the XName passed here tells
								// the two lists apart, so swapping the strings would silently swap
								// their contents.
								this._joinLodIncludeOverridesElements = new XFeatureFlagTypedElementList<WorkbookFields>(this, LinqToXsdTypeManager.Instance, XName.Get("join-lod-include-overrides", ""));
							}
							return this._joinLodIncludeOverridesElements;
						}

						set
						{
							// Null clears the cached include list and drops it, and a later get
							// recreates an empty one.
							if (value == null)
							{
								if (this._joinLodIncludeOverridesElements != null)
								{
									this._joinLodIncludeOverridesElements.Clear();
									this._joinLodIncludeOverridesElements = null;
								}
							}
							else
							{
								if (this._joinLodIncludeOverridesElements == null)
								{
									// The first assignment without a prior get builds the list
									// from value here; otherwise the existing list is refilled
									// below.
									this._joinLodIncludeOverridesElements = XFeatureFlagTypedElementList<WorkbookFields>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("join-lod-include-overrides", ""));
								}
								else
								{
									XTypedServices.SetList(this._joinLodIncludeOverridesElements, value);
								}
							}
						}
					}

					/// <summary>
					/// Counterpart of JoinLodIncludeOverrides for the "join-lod-exclude-overrides"
					/// children, with the same element type and the same accessor rules.
					/// </summary>
					public System.Collections.Generic.IList<WorkbookFields> JoinLodExcludeOverrides
					{
						get
						{
							if (this._joinLodExcludeOverridesElements == null)
							{
								// Bound to "join-lod-exclude-overrides". BuildElementDictionary
								// maps that name to IList<WorkbookFields>, the same type as the
								// include name.
								this._joinLodExcludeOverridesElements = new XFeatureFlagTypedElementList<WorkbookFields>(this, LinqToXsdTypeManager.Instance, XName.Get("join-lod-exclude-overrides", ""));
							}
							return this._joinLodExcludeOverridesElements;
						}

						set
						{
							// A null assignment affects only this exclude list; the include list
							// keeps its own field and contents.
							if (value == null)
							{
								if (this._joinLodExcludeOverridesElements != null)
								{
									this._joinLodExcludeOverridesElements.Clear();
									this._joinLodExcludeOverridesElements = null;
								}
							}
							else
							{
								if (this._joinLodExcludeOverridesElements == null)
								{
									this._joinLodExcludeOverridesElements = XFeatureFlagTypedElementList<WorkbookFields>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("join-lod-exclude-overrides", ""));
								}
								else
								{
									XTypedServices.SetList(this._joinLodExcludeOverridesElements, value);
								}
							}
						}
					}

					/// <summary>
					/// Typed list of the "subtotals" children, created on first read and cached in
					/// _subtotalsElements.
					/// </summary>
					public System.Collections.Generic.IList<TableLocalType.SubtotalsLocalType> Subtotals
					{
						get
						{
							if (this._subtotalsElements == null)
							{
								this._subtotalsElements = new XFeatureFlagTypedElementList<TableLocalType.SubtotalsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("subtotals", ""));
							}
							return this._subtotalsElements;
						}

						set
						{
							// Null empties the cached list before discarding it; the next get then
							// creates a new empty list bound to "subtotals".
							if (value == null)
							{
								if (this._subtotalsElements != null)
								{
									this._subtotalsElements.Clear();
									this._subtotalsElements = null;
								}
							}
							else
							{
								if (this._subtotalsElements == null)
								{
									// With no cached list yet, Initialize builds and fills it from
									// value. With a cached list, SetList swaps its contents in
									// place.
									this._subtotalsElements = XFeatureFlagTypedElementList<TableLocalType.SubtotalsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("subtotals", ""));
								}
								else
								{
									XTypedServices.SetList(this._subtotalsElements, value);
								}
							}
						}
					}

					/// <summary>
					/// List of the "table-calculations" children, handled with the same get and set
					/// rules as the other list properties.
					/// </summary>
					public System.Collections.Generic.IList<TableLocalType.TableCalculationsLocalType> TableCalculations
					{
						get
						{
							if (this._tableCalculationsElements == null)
							{
								// The hyphenated name "table-calculations" must match, character
								// for character, the key added in BuildElementDictionary so that
								// the property and the type map refer to the same element.
								this._tableCalculationsElements = new XFeatureFlagTypedElementList<TableLocalType.TableCalculationsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("table-calculations", ""));
							}
							return this._tableCalculationsElements;
						}

						set
						{
							// Null clears and forgets the cached list; any other value replaces
							// its contents or creates it.
							if (value == null)
							{
								if (this._tableCalculationsElements != null)
								{
									this._tableCalculationsElements.Clear();
									this._tableCalculationsElements = null;
								}
							}
							else
							{
								if (this._tableCalculationsElements == null)
								{
									this._tableCalculationsElements = XFeatureFlagTypedElementList<TableLocalType.TableCalculationsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("table-calculations", ""));
								}
								else
								{
									XTypedServices.SetList(this._tableCalculationsElements, value);
								}
							}
						}
					}

					/// <summary>
					/// Despite its singular name, ShowFullRange is a list, so any number of
					/// "show-full-range" children can be reached through it, including none.
					/// </summary>
					public System.Collections.Generic.IList<TableLocalType.ShowFullRangeLocalType> ShowFullRange
					{
						get
						{
							if (this._showFullRangeElements == null)
							{
								// On first access the list is bound to "show-full-range" and
								// cached, so later reads return the same instance.
								this._showFullRangeElements = new XFeatureFlagTypedElementList<TableLocalType.ShowFullRangeLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("show-full-range", ""));
							}
							return this._showFullRangeElements;
						}

						set
						{
							// Setting null here clears the cached list and sets the field to null;
							// a later read starts over from an empty list.
							if (value == null)
							{
								if (this._showFullRangeElements != null)
								{
									this._showFullRangeElements.Clear();
									this._showFullRangeElements = null;
								}
							}
							else
							{
								if (this._showFullRangeElements == null)
								{
									this._showFullRangeElements = XFeatureFlagTypedElementList<TableLocalType.ShowFullRangeLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("show-full-range", ""));
								}
								else
								{
									XTypedServices.SetList(this._showFullRangeElements, value);
								}
							}
						}
					}

					/// <summary>
					/// ExtendTimeSeries is also exposed as a list of "extend-time-series" children
					/// rather than as a single value.
					/// </summary>
					public System.Collections.Generic.IList<TableLocalType.ExtendTimeSeriesLocalType> ExtendTimeSeries
					{
						get
						{
							if (this._extendTimeSeriesElements == null)
							{
								this._extendTimeSeriesElements = new XFeatureFlagTypedElementList<TableLocalType.ExtendTimeSeriesLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("extend-time-series", ""));
							}
							return this._extendTimeSeriesElements;
						}

						set
						{
							// For null input, Clear runs before the field is nulled. Without it,
							// the old items would only be forgotten by this accessor, not emptied.
							if (value == null)
							{
								if (this._extendTimeSeriesElements != null)
								{
									this._extendTimeSeriesElements.Clear();
									this._extendTimeSeriesElements = null;
								}
							}
							else
							{
								if (this._extendTimeSeriesElements == null)
								{
									// On the first assignment, Initialize creates the list from
									// value with the owner, type manager and name the getter would
									// use.
									this._extendTimeSeriesElements = XFeatureFlagTypedElementList<TableLocalType.ExtendTimeSeriesLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("extend-time-series", ""));
								}
								else
								{
									XTypedServices.SetList(this._extendTimeSeriesElements, value);
								}
							}
						}
					}

					/// <summary>
					/// List of "consider-zeros-empty" children; an empty list means none are
					/// present under this table.
					/// </summary>
					public System.Collections.Generic.IList<TableLocalType.ConsiderZerosEmptyLocalType> ConsiderZerosEmpty
					{
						get
						{
							if (this._considerZerosEmptyElements == null)
							{
								// Created lazily and cached in _considerZerosEmptyElements, bound
								// to the name "consider-zeros-empty".
								this._considerZerosEmptyElements = new XFeatureFlagTypedElementList<TableLocalType.ConsiderZerosEmptyLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("consider-zeros-empty", ""));
							}
							return this._considerZerosEmptyElements;
						}

						set
						{
							if (value == null)
							{
								if (this._considerZerosEmptyElements != null)
								{
									this._considerZerosEmptyElements.Clear();
									this._considerZerosEmptyElements = null;
								}
							}
							else
							{
								if (this._considerZerosEmptyElements == null)
								{
									// When no list exists yet, it is built here from the assigned
									// collection; otherwise SetList refills the existing one.
									this._considerZerosEmptyElements = XFeatureFlagTypedElementList<TableLocalType.ConsiderZerosEmptyLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("consider-zeros-empty", ""));
								}
								else
								{
									XTypedServices.SetList(this._considerZerosEmptyElements, value);
								}
							}
						}
					}

					/// <summary>
					/// Typed list of the "percentages" children, following the shared lazy pattern.
					/// </summary>
					public System.Collections.Generic.IList<TableLocalType.PercentagesLocalType> Percentages
					{
						get
						{
							if (this._percentagesElements == null)
							{
								this._percentagesElements = new XFeatureFlagTypedElementList<TableLocalType.PercentagesLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("percentages", ""));
							}
							return this._percentagesElements;
						}

						set
						{
							// A null assignment clears and drops the cached list, and a non-null
							// one replaces or creates it.
							if (value == null)
							{
								if (this._percentagesElements != null)
								{
									this._percentagesElements.Clear();
									this._percentagesElements = null;
								}
							}
							else
							{
								if (this._percentagesElements == null)
								{
									this._percentagesElements = XFeatureFlagTypedElementList<TableLocalType.PercentagesLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("percentages", ""));
								}
								else
								{
									XTypedServices.SetList(this._percentagesElements, value);
								}
							}
						}
					}

					/// <summary>
					/// List of "mark-labels" children, cached after its first read.
					/// </summary>
					public System.Collections.Generic.IList<TableLocalType.MarkLabelsLocalType> MarkLabels
					{
						get
						{
							if (this._markLabelsElements == null)
							{
								// Binds the new list to "mark-labels", which matches the key
								// registered in BuildElementDictionary.
								this._markLabelsElements = new XFeatureFlagTypedElementList<TableLocalType.MarkLabelsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("mark-labels", ""));
							}
							return this._markLabelsElements;
						}

						set
						{
							if (value == null)
							{
								if (this._markLabelsElements != null)
								{
									this._markLabelsElements.Clear();
									this._markLabelsElements = null;
								}
							}
							else
							{
								if (this._markLabelsElements == null)
								{
									this._markLabelsElements = XFeatureFlagTypedElementList<TableLocalType.MarkLabelsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("mark-labels", ""));
								}
								else
								{
									// SetList keeps the same list instance, so references from
									// earlier reads stay valid after the assignment.
									XTypedServices.SetList(this._markLabelsElements, value);
								}
							}
						}
					}

					/// <summary>
					/// List of "annotations" children under this table, with the same create, clear
					/// and replace rules.
					/// </summary>
					public System.Collections.Generic.IList<TableLocalType.AnnotationsLocalType> Annotations
					{
						get
						{
							if (this._annotationsElements == null)
							{
								this._annotationsElements = new XFeatureFlagTypedElementList<TableLocalType.AnnotationsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("annotations", ""));
							}
							return this._annotationsElements;
						}

						set
						{
							// Null clears and forgets the annotations list. If it was never read
							// or set, nothing happens.
							if (value == null)
							{
								if (this._annotationsElements != null)
								{
									this._annotationsElements.Clear();
									this._annotationsElements = null;
								}
							}
							else
							{
								if (this._annotationsElements == null)
								{
									this._annotationsElements = XFeatureFlagTypedElementList<TableLocalType.AnnotationsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("annotations", ""));
								}
								else
								{
									XTypedServices.SetList(this._annotationsElements, value);
								}
							}
						}
					}

					/// <summary>
					/// List of "page-trail-options" children, created lazily like the other list
					/// properties.
					/// </summary>
					public System.Collections.Generic.IList<TableLocalType.PageTrailOptionsLocalType> PageTrailOptions
					{
						get
						{
							if (this._pageTrailOptionsElements == null)
							{
								this._pageTrailOptionsElements = new XFeatureFlagTypedElementList<TableLocalType.PageTrailOptionsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("page-trail-options", ""));
							}
							return this._pageTrailOptionsElements;
						}

						set
						{
							if (value == null)
							{
								if (this._pageTrailOptionsElements != null)
								{
									this._pageTrailOptionsElements.Clear();
									this._pageTrailOptionsElements = null;
								}
							}
							else
							{
								if (this._pageTrailOptionsElements == null)
								{
									this._pageTrailOptionsElements = XFeatureFlagTypedElementList<TableLocalType.PageTrailOptionsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("page-trail-options", ""));
								}
								else
								{
									XTypedServices.SetList(this._pageTrailOptionsElements, value);
								}
							}
						}
					}

					/// <summary>
					/// List of "trail-overrides" children, created and cached on first read.
					/// </summary>
					public System.Collections.Generic.IList<TableLocalType.TrailOverridesLocalType> TrailOverrides
					{
						get
						{
							if (this._trailOverridesElements == null)
							{
								this._trailOverridesElements = new XFeatureFlagTypedElementList<TableLocalType.TrailOverridesLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("trail-overrides", ""));
							}
							return this._trailOverridesElements;
						}

						set
						{
							// Null clears the cached list and drops it; otherwise the list is
							// initialized from value or refilled in place.
							if (value == null)
							{
								if (this._trailOverridesElements != null)
								{
									this._trailOverridesElements.Clear();
									this._trailOverridesElements = null;
								}
							}
							else
							{
								if (this._trailOverridesElements == null)
								{
									this._trailOverridesElements = XFeatureFlagTypedElementList<TableLocalType.TrailOverridesLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("trail-overrides", ""));
								}
								else
								{
									XTypedServices.SetList(this._trailOverridesElements, value);
								}
							}
						}
					}

					/// <summary>
					/// List of "tooltip-style" children, exposed as a list even though its name is
					/// singular.
					/// </summary>
					public System.Collections.Generic.IList<TableLocalType.TooltipStyleLocalType> TooltipStyle
					{
						get
						{
							if (this._tooltipStyleElements == null)
							{
								this._tooltipStyleElements = new XFeatureFlagTypedElementList<TableLocalType.TooltipStyleLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("tooltip-style", ""));
							}
							return this._tooltipStyleElements;
						}

						set
						{
							if (value == null)
							{
								if (this._tooltipStyleElements != null)
								{
									this._tooltipStyleElements.Clear();
									this._tooltipStyleElements = null;
								}
							}
							else
							{
								if (this._tooltipStyleElements == null)
								{
									this._tooltipStyleElements = XFeatureFlagTypedElementList<TableLocalType.TooltipStyleLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("tooltip-style", ""));
								}
								else
								{
									XTypedServices.SetList(this._tooltipStyleElements, value);
								}
							}
						}
					}

					/// <summary>
					/// List of "forecast-specification" children; its getter and setter work the
					/// same way as those of Pages.
					/// </summary>
					public System.Collections.Generic.IList<TableLocalType.ForecastSpecificationLocalType> ForecastSpecification
					{
						get
						{
							if (this._forecastSpecificationElements == null)
							{
								// Bound to "forecast-specification", the last name registered in
								// BuildElementDictionary.
								this._forecastSpecificationElements = new XFeatureFlagTypedElementList<TableLocalType.ForecastSpecificationLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("forecast-specification", ""));
							}
							return this._forecastSpecificationElements;
						}

						set
						{
							if (value == null)
							{
								if (this._forecastSpecificationElements != null)
								{
									this._forecastSpecificationElements.Clear();
									this._forecastSpecificationElements = null;
								}
							}
							else
							{
								if (this._forecastSpecificationElements == null)
								{
									this._forecastSpecificationElements = XFeatureFlagTypedElementList<TableLocalType.ForecastSpecificationLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("forecast-specification", ""));
								}
								else
								{
									XTypedServices.SetList(this._forecastSpecificationElements, value);
								}
							}
						}
					}

					/// <summary>
					/// Explicit IXMetaData members are hidden from the debugger. They are reachable
					/// only through the interface, not as public members of TableLocalType.
					/// </summary>
					[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
					System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> IXMetaData.LocalElementsDictionary
					{
						// Returns the static dictionary, so every TableLocalType instance shares
						// one name-to-type map.
						get { return localElementDictionary; }
					}

					[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
					System.Xml.Linq.XName IXMetaData.SchemaName
					{
						// The schema name "table" uses the empty namespace, as every child name in
						// this class does.
						get { return System.Xml.Linq.XName.Get("table", ""); }
					}

					[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.SchemaOrigin IXMetaData.TypeOrigin
					{
						// Reports that this type comes from an element declaration in the schema.
						get { return global::Xml.Schema.Linq.SchemaOrigin.Element; }
					}

					[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.ILinqToXsdTypeManager IXMetaData.TypeManager
					{
						// The same type-manager singleton that every list property passes when it
						// creates or initializes its list.
						get { return LinqToXsdTypeManager.Instance; }
					}

					/// <summary>
					/// Cloning is delegated entirely to XTypedServices.CloneXTypedElement; none of
					/// the cached list fields is touched here.
					/// </summary>
					public override global::Xml.Schema.Linq.XTypedElement Clone()
					{
						return XTypedServices.CloneXTypedElement(this);
					}

					/// <summary>
					/// Fills the static name-to-type map. Dictionary.Add throws on a duplicate key,
					/// so this must run only once against an empty dictionary, and each name may
					/// appear only once below.
					/// </summary>
					private static void BuildElementDictionary()
					{
						// These first entries spell out the full nested path of their types, while
						// the later ones use names relative to TableLocalType. Both forms resolve
						// to nested types of the same class.
						TableLocalType.localElementDictionary.Add(System.Xml.Linq.XName.Get("view", ""), typeof(System.Collections.Generic.IList<WorksheetsLocalType.WorksheetLocalType.TableLocalType.ViewLocalType>));
						TableLocalType.localElementDictionary.Add(System.Xml.Linq.XName.Get("style", ""), typeof(System.Collections.Generic.IList<StylesheetStyle>));
						TableLocalType.localElementDictionary.Add(System.Xml.Linq.XName.Get("panes", ""), typeof(System.Collections.Generic.IList<WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType>));
						TableLocalType.localElementDictionary.Add(System.Xml.Linq.XName.Get("mark-layout", ""), typeof(System.Collections.Generic.IList<WorksheetsLocalType.WorksheetLocalType.TableLocalType.MarkLayoutLocalType>));
						TableLocalType.localElementDictionary.Add(System.Xml.Linq.XName.Get("rows", ""), typeof(System.Collections.Generic.IList<WorksheetsLocalType.WorksheetLocalType.TableLocalType.RowsLocalType>));
						TableLocalType.localElementDictionary.Add(System.Xml.Linq.XName.Get("cols", ""), typeof(System.Collections.Generic.IList<WorksheetsLocalType.WorksheetLocalType.TableLocalType.ColsLocalType>));
						TableLocalType.localElementDictionary.Add(System.Xml.Linq.XName.Get("table-calc-densification", ""), typeof(System.Collections.Generic.IList<WorksheetsLocalType.WorksheetLocalType.TableLocalType.TableCalcDensificationLocalType>));
						// From here on, each key must equal the XName string used by the matching
						// list property, such as "pages" in Pages. A mismatch would leave the map
						// and the property pointing at different elements.
						TableLocalType.localElementDictionary.Add(System.Xml.Linq.XName.Get("pages", ""), typeof(System.Collections.Generic.IList<TableLocalType.PagesLocalType>));
						// Both join-lod override names map to IList<WorkbookFields>, so the key,
						// not the mapped type, is what separates the two entries.
						TableLocalType.localElementDictionary.Add(System.Xml.Linq.XName.Get("join-lod-include-overrides", ""), typeof(System.Collections.Generic.IList<WorkbookFields>));
						TableLocalType.localElementDictionary.Add(System.Xml.Linq.XName.Get("join-lod-exclude-overrides", ""), typeof(System.Collections.Generic.IList<WorkbookFields>));
						TableLocalType.localElementDictionary.Add(System.Xml.Linq.XName.Get("subtotals", ""), typeof(System.Collections.Generic.IList<TableLocalType.SubtotalsLocalType>));
						TableLocalType.localElementDictionary.Add(System.Xml.Linq.XName.Get("table-calculations", ""), typeof(System.Collections.Generic.IList<TableLocalType.TableCalculationsLocalType>));
						TableLocalType.localElementDictionary.Add(System.Xml.Linq.XName.Get("show-full-range", ""), typeof(System.Collections.Generic.IList<TableLocalType.ShowFullRangeLocalType>));
						TableLocalType.localElementDictionary.Add(System.Xml.Linq.XName.Get("extend-time-series", ""), typeof(System.Collections.Generic.IList<TableLocalType.ExtendTimeSeriesLocalType>));
						TableLocalType.localElementDictionary.Add(System.Xml.Linq.XName.Get("consider-zeros-empty", ""), typeof(System.Collections.Generic.IList<TableLocalType.ConsiderZerosEmptyLocalType>));
						TableLocalType.localElementDictionary.Add(System.Xml.Linq.XName.Get("percentages", ""), typeof(System.Collections.Generic.IList<TableLocalType.PercentagesLocalType>));
						TableLocalType.localElementDictionary.Add(System.Xml.Linq.XName.Get("mark-labels", ""), typeof(System.Collections.Generic.IList<TableLocalType.MarkLabelsLocalType>));
						TableLocalType.localElementDictionary.Add(System.Xml.Linq.XName.Get("annotations", ""), typeof(System.Collections.Generic.IList<TableLocalType.AnnotationsLocalType>));
						TableLocalType.localElementDictionary.Add(System.Xml.Linq.XName.Get("page-trail-options", ""), typeof(System.Collections.Generic.IList<TableLocalType.PageTrailOptionsLocalType>));
						TableLocalType.localElementDictionary.Add(System.Xml.Linq.XName.Get("trail-overrides", ""), typeof(System.Collections.Generic.IList<TableLocalType.TrailOverridesLocalType>));
						TableLocalType.localElementDictionary.Add(System.Xml.Linq.XName.Get("tooltip-style", ""), typeof(System.Collections.Generic.IList<TableLocalType.TooltipStyleLocalType>));
						// This is the last registration; adding a new child list means adding both
						// a property and an entry here with the same name.
						TableLocalType.localElementDictionary.Add(System.Xml.Linq.XName.Get("forecast-specification", ""), typeof(System.Collections.Generic.IList<TableLocalType.ForecastSpecificationLocalType>));
					}

					/// <summary>
					/// Returns the shared static content model rather than building one for each
					/// instance.
					/// </summary>
					global::Xml.Schema.Linq.ContentModelEntity IXMetaData.GetContentModel()
					{
						return TableLocalType.contentModel;
					}
				}
			}
		}
	}
}
