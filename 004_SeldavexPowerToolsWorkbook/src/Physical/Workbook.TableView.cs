/*
 * Wraps the view child of a worksheet table as a typed XML element and exposes its repeating
 * children as list properties. Each list property is backed by a private field that is created on
 * first read and bound to this element and one unqualified child name, so reads and writes share
 * the same object. The static constructor fills the shared element dictionary and builds an
 * unordered content model of sixteen child names. Each instance constructor registers those same
 * sixteen names with positions 0 to 15. An explicit cast turns a raw XElement into this type
 * through the shared type manager.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
	using System.Xml.Schema;
	using System.Xml.Linq;
	using System.Diagnostics;
	using System.Collections;
	using System.Xml.Serialization;
	using System;
	using global::Xml.Schema.Linq;
	using System.Collections.Generic;

	public partial class Workbook : XTypedElement, IXMetaData, ISeldavexFileRootElement, IStyleLocalTypeContainer<StylesheetStyle>, IDisposable {
		public partial class WorksheetsLocalType : XTypedElement, IXMetaData {
			public partial class WorksheetLocalType : XTypedElement, IXMetaData {
				public partial class TableLocalType : XTypedElement, IXMetaData, IStyleLocalTypeContainer<StylesheetStyle> {
					public partial class ViewLocalType : XTypedElement, IXMetaData, ISortOptionsElement {
						/// <summary>
						/// Lists the "datasources" children. The getter never returns null. On
						/// first read it creates an empty list tied to this element and the name
						/// "datasources", and later reads return that same instance, so changes
						/// made through it stay tied to this element.
						/// </summary>
						public IList<WorkbookDataSources> DataSources {
							get {
								if ((this._dataSourcesElements == null)) {
									this._dataSourcesElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources>(this, LinqToXsdTypeManager.Instance, XName.Get("datasources", ""));
								}
								return this._dataSourcesElements;
							}
							// Assigning null calls Clear on any existing list and then drops the
							// field, so the next read builds a fresh empty list. Assigning null
							// before any read or assignment does nothing, because the field is
							// still null.
							set {
								if ((value == null)) {
									if ((this._dataSourcesElements != null)) {
										this._dataSourcesElements.Clear();
										this._dataSourcesElements = null;
									}
								}
								else {
									// With no backing list yet, the static Initialize builds one
									// from the supplied items for this element and name. Otherwise
									// SetList is applied to the existing list, so a caller holding
									// a reference from an earlier read sees the new contents.
									if ((this._dataSourcesElements == null)) {
										this._dataSourcesElements = Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("datasources", ""));
									}
									else {
										XTypedServices.SetList<WorkbookDataSources>(this._dataSourcesElements, value);
									}
								}
							}
						}

						/// <summary>
						/// Lists the "mapsources" children with the same lazy creation, null
						/// clearing and reuse rules as DataSources. Only the item type and the
						/// child name differ; in the content model this name is marked false and it
						/// is registered at position 1.
						/// </summary>
						public IList<WorkbookMapSources> MapSources {
							get {
								if ((this._mapSourcesElements == null)) {
									this._mapSourcesElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookMapSources>(this, LinqToXsdTypeManager.Instance, XName.Get("mapsources", ""));
								}
								return this._mapSourcesElements;
							}
							set {
								if ((value == null)) {
									if ((this._mapSourcesElements != null)) {
										// Clear is called on the old list before the field is set
										// to null, so any caller still holding that list sees it
										// emptied rather than holding stale items.
										this._mapSourcesElements.Clear();
										this._mapSourcesElements = null;
									}
								}
								else {
									if ((this._mapSourcesElements == null)) {
										this._mapSourcesElements = Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookMapSources>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("mapsources", ""));
									}
									else {
										XTypedServices.SetList<WorkbookMapSources>(this._mapSourcesElements, value);
									}
								}
							}
						}

						/// <summary>
						/// Lists the "datasource-dependencies" children, registered at position 2.
						/// In the static content model this is the first of six consecutive names
						/// marked true, running through the four sort kinds at position 7.
						/// </summary>
						public IList<DataSourceDependencies> DataSourceDependencies {
							get {
								if ((this._dataSourceDependenciesElements == null)) {
									this._dataSourceDependenciesElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<DataSourceDependencies>(this, LinqToXsdTypeManager.Instance, XName.Get("datasource-dependencies", ""));
								}
								return this._dataSourceDependenciesElements;
							}
							set {
								if ((value == null)) {
									if ((this._dataSourceDependenciesElements != null)) {
										this._dataSourceDependenciesElements.Clear();
										this._dataSourceDependenciesElements = null;
									}
								}
								else {
									// The list is created here only when no read or earlier
									// assignment has created it. Creating it in the getter first
									// and then assigning goes down the SetList branch instead.
									if ((this._dataSourceDependenciesElements == null)) {
										this._dataSourceDependenciesElements = Physical.FeatureFlag.XFeatureFlagTypedElementList<DataSourceDependencies>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("datasource-dependencies", ""));
									}
									else {
										XTypedServices.SetList<DataSourceDependencies>(this._dataSourceDependenciesElements, value);
									}
								}
							}
						}

						/// <summary>
						/// Lists the "filter" children as FilterOrHideDataFilter items. The name is
						/// registered at position 3 and marked true in the content model.
						/// </summary>
						public IList<FilterOrHideDataFilter> Filter {
							get {
								if ((this._filterElements == null)) {
									this._filterElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<FilterOrHideDataFilter>(this, LinqToXsdTypeManager.Instance, XName.Get("filter", ""));
								}
								return this._filterElements;
							}
							set {
								if ((value == null)) {
									if ((this._filterElements != null)) {
										this._filterElements.Clear();
										this._filterElements = null;
									}
								}
								else {
									if ((this._filterElements == null)) {
										this._filterElements = Physical.FeatureFlag.XFeatureFlagTypedElementList<FilterOrHideDataFilter>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("filter", ""));
									}
									else {
										XTypedServices.SetList<FilterOrHideDataFilter>(this._filterElements, value);
									}
								}
							}
						}

						/// <summary>
						/// Lists the "computed-sort" children, registered at position 4. Each of
						/// the four sort kinds has its own backing field and list, so filling one
						/// sort list leaves the other three unchanged.
						/// </summary>
						public IList<ComputedSort> ComputedSort {
							get {
								if ((this._computedSortElements == null)) {
									this._computedSortElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<ComputedSort>(this, LinqToXsdTypeManager.Instance, XName.Get("computed-sort", ""));
								}
								return this._computedSortElements;
							}
							set {
								if ((value == null)) {
									if ((this._computedSortElements != null)) {
										this._computedSortElements.Clear();
										this._computedSortElements = null;
									}
								}
								else {
									if ((this._computedSortElements == null)) {
										this._computedSortElements = Physical.FeatureFlag.XFeatureFlagTypedElementList<ComputedSort>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("computed-sort", ""));
									}
									else {
										XTypedServices.SetList<ComputedSort>(this._computedSortElements, value);
									}
								}
							}
						}

						/// <summary>
						/// Lists the "manual-sort" children, registered at position 5 and marked
						/// true in the content model like the other sort kinds.
						/// </summary>
						public IList<ManualSort> ManualSort {
							get {
								if ((this._manualSortElements == null)) {
									this._manualSortElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<ManualSort>(this, LinqToXsdTypeManager.Instance, XName.Get("manual-sort", ""));
								}
								return this._manualSortElements;
							}
							set {
								if ((value == null)) {
									if ((this._manualSortElements != null)) {
										this._manualSortElements.Clear();
										this._manualSortElements = null;
									}
								}
								else {
									if ((this._manualSortElements == null)) {
										this._manualSortElements = Physical.FeatureFlag.XFeatureFlagTypedElementList<ManualSort>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("manual-sort", ""));
									}
									else {
										XTypedServices.SetList<ManualSort>(this._manualSortElements, value);
									}
								}
							}
						}

						/// <summary>
						/// Lists the "natural-sort" children, registered at position 6. It follows
						/// the same null rule: assigning null clears and drops the list, and
						/// reading again returns a new empty one.
						/// </summary>
						public IList<NaturalSort> NaturalSort {
							get {
								if ((this._naturalSortElements == null)) {
									this._naturalSortElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<NaturalSort>(this, LinqToXsdTypeManager.Instance, XName.Get("natural-sort", ""));
								}
								return this._naturalSortElements;
							}
							set {
								if ((value == null)) {
									if ((this._naturalSortElements != null)) {
										this._naturalSortElements.Clear();
										this._naturalSortElements = null;
									}
								}
								else {
									if ((this._naturalSortElements == null)) {
										this._naturalSortElements = Physical.FeatureFlag.XFeatureFlagTypedElementList<NaturalSort>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("natural-sort", ""));
									}
									else {
										XTypedServices.SetList<NaturalSort>(this._naturalSortElements, value);
									}
								}
							}
						}

						/// <summary>
						/// Lists the "alphabetic-sort" children, registered at position 7. This is
						/// the last of the six content model entries marked true; every entry after
						/// it is marked false.
						/// </summary>
						public IList<AlphabeticSort> AlphabeticSort {
							get {
								if ((this._alphabeticSortElements == null)) {
									this._alphabeticSortElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<AlphabeticSort>(this, LinqToXsdTypeManager.Instance, XName.Get("alphabetic-sort", ""));
								}
								return this._alphabeticSortElements;
							}
							set {
								if ((value == null)) {
									if ((this._alphabeticSortElements != null)) {
										this._alphabeticSortElements.Clear();
										this._alphabeticSortElements = null;
									}
								}
								else {
									if ((this._alphabeticSortElements == null)) {
										this._alphabeticSortElements = Physical.FeatureFlag.XFeatureFlagTypedElementList<AlphabeticSort>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("alphabetic-sort", ""));
									}
									else {
										XTypedServices.SetList<AlphabeticSort>(this._alphabeticSortElements, value);
									}
								}
							}
						}

						/// <summary>
						/// Lists the "perspectives" children, registered at position 8 and marked
						/// false in the content model.
						/// </summary>
						public IList<Perspectives> Perspectives {
							get {
								if ((this._perspectivesElements == null)) {
									this._perspectivesElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<Perspectives>(this, LinqToXsdTypeManager.Instance, XName.Get("perspectives", ""));
								}
								return this._perspectivesElements;
							}
							set {
								if ((value == null)) {
									if ((this._perspectivesElements != null)) {
										this._perspectivesElements.Clear();
										this._perspectivesElements = null;
									}
								}
								else {
									if ((this._perspectivesElements == null)) {
										this._perspectivesElements = Physical.FeatureFlag.XFeatureFlagTypedElementList<Perspectives>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("perspectives", ""));
									}
									else {
										XTypedServices.SetList<Perspectives>(this._perspectivesElements, value);
									}
								}
							}
						}

						/// <summary>
						/// Lists the "shelf-sorts" children as ShelfSortListGShelfSorts items. The
						/// property name follows the child name, not the item type, and the name is
						/// registered at position 9.
						/// </summary>
						public IList<ShelfSortListGShelfSorts> ShelfSorts {
							get {
								if ((this._shelfSortsElements == null)) {
									this._shelfSortsElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<ShelfSortListGShelfSorts>(this, LinqToXsdTypeManager.Instance, XName.Get("shelf-sorts", ""));
								}
								return this._shelfSortsElements;
							}
							set {
								if ((value == null)) {
									if ((this._shelfSortsElements != null)) {
										this._shelfSortsElements.Clear();
										this._shelfSortsElements = null;
									}
								}
								else {
									if ((this._shelfSortsElements == null)) {
										this._shelfSortsElements = Physical.FeatureFlag.XFeatureFlagTypedElementList<ShelfSortListGShelfSorts>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("shelf-sorts", ""));
									}
									else {
										XTypedServices.SetList<ShelfSortListGShelfSorts>(this._shelfSortsElements, value);
									}
								}
							}
						}

						/// <summary>
						/// Lists the "single-value-per-nest-shelf-sorts" children, registered at
						/// position 10. The full child name string appears three times in this
						/// property and again in both constructors, so a rename has to touch all
						/// five places.
						/// </summary>
						public IList<SingleValuePerNestShelfSortListGSingleValuePerNestShelfSorts> SingleValuePerNestShelfSorts {
							get {
								if ((this._singleValuePerNestShelfSortsElements == null)) {
									this._singleValuePerNestShelfSortsElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<SingleValuePerNestShelfSortListGSingleValuePerNestShelfSorts>(this, LinqToXsdTypeManager.Instance, XName.Get("single-value-per-nest-shelf-sorts", ""));
								}
								return this._singleValuePerNestShelfSortsElements;
							}
							set {
								if ((value == null)) {
									if ((this._singleValuePerNestShelfSortsElements != null)) {
										this._singleValuePerNestShelfSortsElements.Clear();
										this._singleValuePerNestShelfSortsElements = null;
									}
								}
								else {
									if ((this._singleValuePerNestShelfSortsElements == null)) {
										this._singleValuePerNestShelfSortsElements = Physical.FeatureFlag.XFeatureFlagTypedElementList<SingleValuePerNestShelfSortListGSingleValuePerNestShelfSorts>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("single-value-per-nest-shelf-sorts", ""));
									}
									else {
										XTypedServices.SetList<SingleValuePerNestShelfSortListGSingleValuePerNestShelfSorts>(this._singleValuePerNestShelfSortsElements, value);
									}
								}
							}
						}

						/// <summary>
						/// Lists the "hide-sort-controls" children as
						/// ViewSpecHideSortControlsGHideSortControls items, registered at position
						/// 11.
						/// </summary>
						public IList<ViewSpecHideSortControlsGHideSortControls> HideSortControls {
							get {
								if ((this._hideSortControlsElements == null)) {
									this._hideSortControlsElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<ViewSpecHideSortControlsGHideSortControls>(this, LinqToXsdTypeManager.Instance, XName.Get("hide-sort-controls", ""));
								}
								return this._hideSortControlsElements;
							}
							set {
								if ((value == null)) {
									if ((this._hideSortControlsElements != null)) {
										this._hideSortControlsElements.Clear();
										this._hideSortControlsElements = null;
									}
								}
								else {
									if ((this._hideSortControlsElements == null)) {
										this._hideSortControlsElements = Physical.FeatureFlag.XFeatureFlagTypedElementList<ViewSpecHideSortControlsGHideSortControls>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("hide-sort-controls", ""));
									}
									else {
										XTypedServices.SetList<ViewSpecHideSortControlsGHideSortControls>(this._hideSortControlsElements, value);
									}
								}
							}
						}

						/// <summary>
						/// Lists the "slices" children. The items are typed as WorkbookFields even
						/// though the child name is "slices"; the name is registered at position
						/// 12.
						/// </summary>
						public IList<WorkbookFields> Slices {
							get {
								if ((this._slicesElements == null)) {
									this._slicesElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookFields>(this, LinqToXsdTypeManager.Instance, XName.Get("slices", ""));
								}
								return this._slicesElements;
							}
							set {
								if ((value == null)) {
									if ((this._slicesElements != null)) {
										this._slicesElements.Clear();
										this._slicesElements = null;
									}
								}
								else {
									if ((this._slicesElements == null)) {
										this._slicesElements = Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookFields>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("slices", ""));
									}
									else {
										XTypedServices.SetList<WorkbookFields>(this._slicesElements, value);
									}
								}
							}
						}

						/// <summary>
						/// Lists the "aggregation" children as AggregationLocalType items,
						/// registered at position 13. It is the last list property in this part of
						/// the class.
						/// </summary>
						public IList<AggregationLocalType> Aggregation {
							get {
								if ((this._aggregationElements == null)) {
									this._aggregationElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<AggregationLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("aggregation", ""));
								}
								return this._aggregationElements;
							}
							set {
								if ((value == null)) {
									if ((this._aggregationElements != null)) {
										this._aggregationElements.Clear();
										this._aggregationElements = null;
									}
								}
								else {
									if ((this._aggregationElements == null)) {
										this._aggregationElements = Physical.FeatureFlag.XFeatureFlagTypedElementList<AggregationLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("aggregation", ""));
									}
									else {
										XTypedServices.SetList<AggregationLocalType>(this._aggregationElements, value);
									}
								}
							}
						}

						/// <summary>
						/// Static map from child name to CLR type, shared by every instance and
						/// filled once by BuildElementDictionary in the static constructor.
						/// </summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();

						/// <summary>
						/// Static content model shared by every instance. It is assigned once in
						/// the static constructor after the element dictionary is built.
						/// </summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private static ContentModelEntity contentModel;

						/// <summary>
						/// Converts a raw XElement into this typed wrapper through XTypedServices
						/// and the shared type manager instance used by every list in this class.
						/// </summary>
						public static explicit operator ViewLocalType(XElement xe) {
							return XTypedServices.ToXTypedElement<ViewLocalType>(xe, LinqToXsdTypeManager.Instance);
						}

						/// <summary>
						/// Runs once per type before first use. BuildElementDictionary is called
						/// before the content model is assigned, so the dictionary is already
						/// filled when the model is set.
						/// </summary>
						static ViewLocalType() {
							BuildElementDictionary();
							// The content model is an unordered sequence of sixteen items, in the
							// same order as the positions the instance constructor registers. Six
							// items, from "datasource-dependencies" through "alphabetic-sort",
							// pass true and the rest pass false. Every name uses the empty
							// namespace, so these are unqualified child names.
							ViewLocalType.contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity(XName.Get("datasources", ""), false), new UnorderedSequenceItemContentModelEntity(XName.Get("mapsources", ""), false), new UnorderedSequenceItemContentModelEntity(XName.Get("datasource-dependencies", ""), true), new UnorderedSequenceItemContentModelEntity(XName.Get("filter", ""), true), new UnorderedSequenceItemContentModelEntity(XName.Get("computed-sort", ""), true), new UnorderedSequenceItemContentModelEntity(XName.Get("manual-sort", ""), true), new UnorderedSequenceItemContentModelEntity(XName.Get("natural-sort", ""), true), new UnorderedSequenceItemContentModelEntity(XName.Get("alphabetic-sort", ""), true), new UnorderedSequenceItemContentModelEntity(XName.Get("perspectives", ""), false), new UnorderedSequenceItemContentModelEntity(XName.Get("shelf-sorts", ""), false), new UnorderedSequenceItemContentModelEntity(XName.Get("single-value-per-nest-shelf-sorts", ""), false), new UnorderedSequenceItemContentModelEntity(XName.Get("hide-sort-controls", ""), false), new UnorderedSequenceItemContentModelEntity(XName.Get("slices", ""), false), new UnorderedSequenceItemContentModelEntity(XName.Get("aggregation", ""), false), new UnorderedSequenceItemContentModelEntity(XName.Get("calcs-on-densified-marks", ""), false), new UnorderedSequenceItemContentModelEntity(XName.Get("extend-time-series", ""), false));
						}

						/// <summary>
						/// Registers each of the sixteen child names with a fixed position from 0
						/// to 15. This order matches the static content model, so adding or moving
						/// a child means editing both lists together.
						/// </summary>
						public ViewLocalType() {
							// Position 0 is "datasources", the first child name. The positions
							// rise by one per name down to "extend-time-series" at 15.
							base.RegisterChildElementOrder(XName.Get("datasources", ""), 0);
							base.RegisterChildElementOrder(XName.Get("mapsources", ""), 1);
							base.RegisterChildElementOrder(XName.Get("datasource-dependencies", ""), 2);
							base.RegisterChildElementOrder(XName.Get("filter", ""), 3);
							base.RegisterChildElementOrder(XName.Get("computed-sort", ""), 4);
							base.RegisterChildElementOrder(XName.Get("manual-sort", ""), 5);
							base.RegisterChildElementOrder(XName.Get("natural-sort", ""), 6);
							base.RegisterChildElementOrder(XName.Get("alphabetic-sort", ""), 7);
							base.RegisterChildElementOrder(XName.Get("perspectives", ""), 8);
							base.RegisterChildElementOrder(XName.Get("shelf-sorts", ""), 9);
							base.RegisterChildElementOrder(XName.Get("single-value-per-nest-shelf-sorts", ""), 10);
							base.RegisterChildElementOrder(XName.Get("hide-sort-controls", ""), 11);
							base.RegisterChildElementOrder(XName.Get("slices", ""), 12);
							base.RegisterChildElementOrder(XName.Get("aggregation", ""), 13);
							// Positions 14 and 15 cover "calcs-on-densified-marks" and
							// "extend-time-series". Their backing fields are declared below.
							base.RegisterChildElementOrder(XName.Get("calcs-on-densified-marks", ""), 14);
							base.RegisterChildElementOrder(XName.Get("extend-time-series", ""), 15);
						}

						/// <summary>
						/// Backing list for DataSources. It is null until the first read or a
						/// non-null assignment, and reset to null by assigning null.
						/// </summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources> _dataSourcesElements;

						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookMapSources> _mapSourcesElements;

						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private Physical.FeatureFlag.XFeatureFlagTypedElementList<DataSourceDependencies> _dataSourceDependenciesElements;

						/// <summary>
						/// Backing list for Filter. Like every list field here, it is hidden from
						/// the debugger view by the DebuggerBrowsable attribute.
						/// </summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private Physical.FeatureFlag.XFeatureFlagTypedElementList<FilterOrHideDataFilter> _filterElements;

						/// <summary>
						/// Backing lists for the four sort kinds, one field each, following the
						/// same null-until-used rule.
						/// </summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private Physical.FeatureFlag.XFeatureFlagTypedElementList<ComputedSort> _computedSortElements;

						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private Physical.FeatureFlag.XFeatureFlagTypedElementList<ManualSort> _manualSortElements;

						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private Physical.FeatureFlag.XFeatureFlagTypedElementList<NaturalSort> _naturalSortElements;

						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private Physical.FeatureFlag.XFeatureFlagTypedElementList<AlphabeticSort> _alphabeticSortElements;

						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private Physical.FeatureFlag.XFeatureFlagTypedElementList<Perspectives> _perspectivesElements;

						/// <summary>
						/// Backing list for ShelfSorts, bound to the child name "shelf-sorts" when
						/// it is created.
						/// </summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private Physical.FeatureFlag.XFeatureFlagTypedElementList<ShelfSortListGShelfSorts> _shelfSortsElements;

						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private Physical.FeatureFlag.XFeatureFlagTypedElementList<SingleValuePerNestShelfSortListGSingleValuePerNestShelfSorts> _singleValuePerNestShelfSortsElements;

						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private Physical.FeatureFlag.XFeatureFlagTypedElementList<ViewSpecHideSortControlsGHideSortControls> _hideSortControlsElements;

						/// <summary>
						/// Backing list for Slices, holding WorkbookFields items for the "slices"
						/// child name.
						/// </summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookFields> _slicesElements;

						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private Physical.FeatureFlag.XFeatureFlagTypedElementList<AggregationLocalType> _aggregationElements;

						/// <summary>
						/// List field typed for CalcsOnDensifiedMarksLocalType items. Its child
						/// name "calcs-on-densified-marks" is registered at position 14 and listed
						/// in the content model.
						/// </summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private Physical.FeatureFlag.XFeatureFlagTypedElementList<CalcsOnDensifiedMarksLocalType> _calcsOnDensifiedMarksElements;

						/// <summary>
						/// List field typed for ExtendTimeSeriesLocalType items. Its child name
						/// "extend-time-series" is registered at position 15, the last position.
						/// </summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private Physical.FeatureFlag.XFeatureFlagTypedElementList<ExtendTimeSeriesLocalType> _extendTimeSeriesElements;
					}
				}
			}
		}
	}
}
