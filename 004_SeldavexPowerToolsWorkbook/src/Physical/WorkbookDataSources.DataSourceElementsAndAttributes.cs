/*
 * Gives the nested DataSourceLocalType typed, list-valued access to its child elements and
 * attributes, one property per XML name. Every property follows the same pattern. The getter
 * lazily builds a list bound to this element and one XML name, caches it in a backing field and
 * returns that cached instance on later reads. The setter uses two null checks to choose between
 * three outcomes: discard the cached list, build one from the assigned value, or pass the value to
 * the existing list. Element lists also receive LinqToXsdTypeManager.Instance, while attribute
 * lists receive an XmlTypeCode (String or Boolean) that describes the attribute text.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    
    
    /// <summary>
    ///A strongly-typed in-memory representation of a XML file.
    ///</summary>
    public partial class WorkbookDataSources : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        
        public partial class DataSourceLocalType : global::Xml.Schema.Linq.XTypedElement, ISeldavexFileRootElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            ///Returns the collection of child XML elements of type "calculated-members" that match the given filter.
            ///</summary>
            public global::System.Collections.Generic.IList<WorkbookDataSources.DataSourceLocalType.CalculatedMembersLocalType> CalculatedMembers {
                // The getter never returns null. On the first read, or on the first read after the
                // setter was given null, it builds a list and stores it in
                // _calculatedMembersElements. Every later read returns that same instance until
                // the setter drops it.
                get {
                    if ((_calculatedMembersElements == null)) {
                        // The list is constructed with this element as owner,
                        // LinqToXsdTypeManager.Instance as the type manager, and the local name
                        // calculated-members. A typo in that string would still compile but would
                        // make the list follow a different child element.
                        _calculatedMembersElements = new FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.CalculatedMembersLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("calculated-members", ""));
                    }
                    // Callers receive the cached instance itself, so adding to or removing from
                    // the returned list acts on the list this element holds.
                    return _calculatedMembersElements;
                }
                // Three outcomes: a null value drops the list, a non-null value with nothing
                // cached builds a list through Initialize, and a non-null value with a list
                // already cached reuses that list through SetList.
                set {
                    // Assigning null when nothing is cached falls through both checks and does
                    // nothing.
                    if ((value == null)) {
                        if ((_calculatedMembersElements != null)) {
                            // Clear runs before the reference is dropped, so a caller still
                            // holding the instance from an earlier get sees it emptied rather than
                            // left with stale contents.
                            _calculatedMembersElements.Clear();
                            // Nulling the field is what makes the next get build a new list
                            // instead of returning the cleared one.
                            _calculatedMembersElements = null;
                        }
                    }
                    else {
                        if ((_calculatedMembersElements == null)) {
                            // Example: with no list cached, assigning a list of two items calls
                            // Initialize with those two items plus the same owner, type manager
                            // and name that the getter uses. The result becomes the cached list.
                            _calculatedMembersElements = FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.CalculatedMembersLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("calculated-members", ""));
                        }
                        else {
                            // The cached instance is kept and only handed to SetList with the new
                            // value, so earlier references stay attached. Assigning three items
                            // right after the two-item example above goes through this branch, not
                            // Initialize.
                            global::Xml.Schema.Linq.XTypedServices.SetList<WorkbookDataSources.DataSourceLocalType.CalculatedMembersLocalType>(this._calculatedMembersElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Returns the collection of child XML elements of type "extract" that match the given filter.
            ///</summary>
            public global::System.Collections.Generic.IList<WorkbookDataSources.DataSourceLocalType.ExtractLocalType> Extract {
                // Same lazy pattern as CalculatedMembers, backed by _extractElements, keyed on the
                // child name extract, with items typed as ExtractLocalType.
                get {
                    if ((_extractElements == null)) {
                        // The type argument ExtractLocalType must match the one used in Initialize
                        // and SetList below; changing only one of them puts the three out of step.
                        _extractElements = new FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.ExtractLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("extract", ""));
                    }
                    return _extractElements;
                }
                set {
                    // A null assignment clears and drops _extractElements; any other value is
                    // routed by whether a list is already cached.
                    if ((value == null)) {
                        if ((_extractElements != null)) {
                            _extractElements.Clear();
                            _extractElements = null;
                        }
                    }
                    else {
                        if ((_extractElements == null)) {
                            _extractElements = FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.ExtractLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("extract", ""));
                        }
                        else {
                            // Reusing the existing list keeps one instance per property for the
                            // lifetime of this element, unless a null assignment intervenes.
                            global::Xml.Schema.Linq.XTypedServices.SetList<WorkbookDataSources.DataSourceLocalType.ExtractLocalType>(this._extractElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Returns the collection of child XML elements of type "layout" that match the given filter.
            ///</summary>
            public global::System.Collections.Generic.IList<WorkbookDataSources.DataSourceLocalType.LayoutLocalType> Layout {
                // Lazily builds and caches the list for child elements named layout, with items
                // typed as LayoutLocalType.
                get {
                    if ((_layoutElements == null)) {
                        _layoutElements = new FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.LayoutLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("layout", ""));
                    }
                    return _layoutElements;
                }
                set {
                    // Same null handling as the other properties: clear, then forget, so the
                    // following get starts with a new list.
                    if ((value == null)) {
                        if ((_layoutElements != null)) {
                            _layoutElements.Clear();
                            _layoutElements = null;
                        }
                    }
                    else {
                        if ((_layoutElements == null)) {
                            // Initialize is the only path that assigns a non-null list in the
                            // setter; the getter's constructor call is the other.
                            _layoutElements = FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.LayoutLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("layout", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<WorkbookDataSources.DataSourceLocalType.LayoutLocalType>(this._layoutElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Returns the collection of child XML elements of type "style" that match the given filter.
            ///</summary>
            public global::System.Collections.Generic.IList<StylesheetStyle> Style {
                // The items here are StylesheetStyle, a type that is not nested inside
                // DataSourceLocalType. The list is still bound to this element and to the child
                // name style.
                get {
                    if ((_styleElements == null)) {
                        // Only the XML name and the item type differ from the nested-type
                        // properties; the owner and type manager arguments are the same.
                        _styleElements = new FeatureFlag.XFeatureFlagTypedElementList<StylesheetStyle>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("style", ""));
                    }
                    return _styleElements;
                }
                set {
                    if ((value == null)) {
                        if ((_styleElements != null)) {
                            // Clear empties the cached style list before _styleElements is set to
                            // null.
                            _styleElements.Clear();
                            _styleElements = null;
                        }
                    }
                    else {
                        if ((_styleElements == null)) {
                            _styleElements = FeatureFlag.XFeatureFlagTypedElementList<StylesheetStyle>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("style", ""));
                        }
                        else {
                            // SetList receives the cached list and the assigned value, keeping
                            // _styleElements pointing at the same instance.
                            global::Xml.Schema.Linq.XTypedServices.SetList<StylesheetStyle>(this._styleElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Returns the collection of child XML elements of type "semantic-values" that match the given filter.
            ///</summary>
            public global::System.Collections.Generic.IList<WorkbookDataSources.DataSourceLocalType.SemanticValuesLocalType> SemanticValues {
                // Lazily builds and caches the list for child elements named semantic-values, with
                // items typed as SemanticValuesLocalType.
                get {
                    if ((_semanticValuesElements == null)) {
                        _semanticValuesElements = new FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.SemanticValuesLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("semantic-values", ""));
                    }
                    return _semanticValuesElements;
                }
                set {
                    // Passing null is the way to reset this property; the next read returns an
                    // empty, newly built list rather than null.
                    if ((value == null)) {
                        if ((_semanticValuesElements != null)) {
                            _semanticValuesElements.Clear();
                            _semanticValuesElements = null;
                        }
                    }
                    else {
                        if ((_semanticValuesElements == null)) {
                            // Built only when the field is null at the moment of assignment, which
                            // covers first use and use after a null assignment.
                            _semanticValuesElements = FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.SemanticValuesLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("semantic-values", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<WorkbookDataSources.DataSourceLocalType.SemanticValuesLocalType>(this._semanticValuesElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Returns the collection of child XML elements of type "date-options" that match the given filter.
            ///</summary>
            public global::System.Collections.Generic.IList<DateOptions> DateOptions {
                // The item type is the top-level DateOptions type, which shares its name with this
                // property. The XML name is date-options.
                get {
                    if ((_dateOptionsElements == null)) {
                        _dateOptionsElements = new FeatureFlag.XFeatureFlagTypedElementList<DateOptions>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("date-options", ""));
                    }
                    return _dateOptionsElements;
                }
                set {
                    // The null check must come before the cached-list check so that a null value
                    // never reaches Initialize or SetList.
                    if ((value == null)) {
                        if ((_dateOptionsElements != null)) {
                            _dateOptionsElements.Clear();
                            _dateOptionsElements = null;
                        }
                    }
                    else {
                        if ((_dateOptionsElements == null)) {
                            // Initialize receives the value together with the owner, type manager
                            // and name date-options, so the new list is bound exactly as the
                            // getter would bind it.
                            _dateOptionsElements = FeatureFlag.XFeatureFlagTypedElementList<DateOptions>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("date-options", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<DateOptions>(this._dateOptionsElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Returns the collection of child XML elements of type "default-date-format" that match the given filter.
            ///</summary>
            public global::System.Collections.Generic.IList<WorkbookDataSources.DataSourceLocalType.DefaultDateFormatLocalType> DefaultDateFormat {
                // Lazily builds and caches the list for child elements named default-date-format,
                // with items typed as DefaultDateFormatLocalType.
                get {
                    if ((_defaultDateFormatElements == null)) {
                        _defaultDateFormatElements = new FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.DefaultDateFormatLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("default-date-format", ""));
                    }
                    return _defaultDateFormatElements;
                }
                set {
                    if ((value == null)) {
                        if ((_defaultDateFormatElements != null)) {
                            // Clear runs on _defaultDateFormatElements only when it exists, so a
                            // null assignment on a never-read property is harmless.
                            _defaultDateFormatElements.Clear();
                            _defaultDateFormatElements = null;
                        }
                    }
                    else {
                        if ((_defaultDateFormatElements == null)) {
                            _defaultDateFormatElements = FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.DefaultDateFormatLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("default-date-format", ""));
                        }
                        else {
                            // The existing list is reused, so a reference obtained earlier from
                            // the getter remains the list this element holds.
                            global::Xml.Schema.Linq.XTypedServices.SetList<WorkbookDataSources.DataSourceLocalType.DefaultDateFormatLocalType>(this._defaultDateFormatElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Returns the collection of child XML elements of type "default-sorts" that match the given filter.
            ///</summary>
            public global::System.Collections.Generic.IList<DefaultSorts> DefaultSorts {
                // The item type is the top-level DefaultSorts type, which shares its name with the
                // property. The XML name is default-sorts.
                get {
                    if ((_defaultSortsElements == null)) {
                        _defaultSortsElements = new FeatureFlag.XFeatureFlagTypedElementList<DefaultSorts>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("default-sorts", ""));
                    }
                    return _defaultSortsElements;
                }
                set {
                    // Null drops the cached sorts list; non-null either initializes it or passes
                    // the value to SetList.
                    if ((value == null)) {
                        if ((_defaultSortsElements != null)) {
                            _defaultSortsElements.Clear();
                            _defaultSortsElements = null;
                        }
                    }
                    else {
                        if ((_defaultSortsElements == null)) {
                            _defaultSortsElements = FeatureFlag.XFeatureFlagTypedElementList<DefaultSorts>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("default-sorts", ""));
                        }
                        else {
                            // SetList is generic over DefaultSorts, matching the cached list's
                            // item type.
                            global::Xml.Schema.Linq.XTypedServices.SetList<DefaultSorts>(this._defaultSortsElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Returns the collection of child XML elements of type "field-sort-info" that match the given filter.
            ///</summary>
            public global::System.Collections.Generic.IList<WorkbookDataSources.DataSourceLocalType.FieldSortInfoLocalType> FieldSortInfo {
                // Lazily builds and caches the list for child elements named field-sort-info, with
                // items typed as FieldSortInfoLocalType.
                get {
                    if ((_fieldSortInfoElements == null)) {
                        _fieldSortInfoElements = new FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.FieldSortInfoLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("field-sort-info", ""));
                    }
                    return _fieldSortInfoElements;
                }
                set {
                    if ((value == null)) {
                        if ((_fieldSortInfoElements != null)) {
                            // Emptying before dropping means an old reference to this list sees no
                            // items after a null assignment.
                            _fieldSortInfoElements.Clear();
                            _fieldSortInfoElements = null;
                        }
                    }
                    else {
                        if ((_fieldSortInfoElements == null)) {
                            // The value is wrapped through Initialize rather than stored directly,
                            // so the cached list always has the FeatureFlag list type that the
                            // getter also produces.
                            _fieldSortInfoElements = FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.FieldSortInfoLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("field-sort-info", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<WorkbookDataSources.DataSourceLocalType.FieldSortInfoLocalType>(this._fieldSortInfoElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Returns the collection of child XML elements of type "datasource-dependencies" that match the given filter.
            ///</summary>
            public global::System.Collections.Generic.IList<DataSourceDependencies> DataSourceDependencies {
                // The XML name is datasource-dependencies, written without a hyphen between data
                // and source, unlike the property name. Searches in workbook files must use that
                // exact spelling.
                get {
                    if ((_dataSourceDependenciesElements == null)) {
                        // The item type is the top-level DataSourceDependencies type, which shares
                        // its name with this property.
                        _dataSourceDependenciesElements = new FeatureFlag.XFeatureFlagTypedElementList<DataSourceDependencies>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("datasource-dependencies", ""));
                    }
                    return _dataSourceDependenciesElements;
                }
                set {
                    if ((value == null)) {
                        if ((_dataSourceDependenciesElements != null)) {
                            _dataSourceDependenciesElements.Clear();
                            _dataSourceDependenciesElements = null;
                        }
                    }
                    else {
                        if ((_dataSourceDependenciesElements == null)) {
                            _dataSourceDependenciesElements = FeatureFlag.XFeatureFlagTypedElementList<DataSourceDependencies>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("datasource-dependencies", ""));
                        }
                        else {
                            // SetList receives the cached list and the value, so
                            // _dataSourceDependenciesElements keeps its identity across repeated
                            // assignments.
                            global::Xml.Schema.Linq.XTypedServices.SetList<DataSourceDependencies>(this._dataSourceDependenciesElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Returns the collection of child XML elements of type "explainability" that match the given filter.
            ///</summary>
            public global::System.Collections.Generic.IList<WorkbookDataSources.DataSourceLocalType.ExplainabilityLocalType> Explainability {
                // Lazily builds and caches the list for child elements named explainability, with
                // items typed as ExplainabilityLocalType.
                get {
                    if ((_explainabilityElements == null)) {
                        _explainabilityElements = new FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.ExplainabilityLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("explainability", ""));
                    }
                    return _explainabilityElements;
                }
                set {
                    // As in every other property here, null means drop the list, not store an
                    // empty one.
                    if ((value == null)) {
                        if ((_explainabilityElements != null)) {
                            _explainabilityElements.Clear();
                            _explainabilityElements = null;
                        }
                    }
                    else {
                        if ((_explainabilityElements == null)) {
                            // First non-null assignment with nothing cached: Initialize builds the
                            // list that _explainabilityElements then holds.
                            _explainabilityElements = FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.ExplainabilityLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("explainability", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<WorkbookDataSources.DataSourceLocalType.ExplainabilityLocalType>(this._explainabilityElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Returns the collection of child XML elements of type "filter" that match the given filter.
            ///</summary>
            public global::System.Collections.Generic.IList<Filter> Filter {
                // The item type is the top-level Filter type, which shares its name with the
                // property. The XML name is filter.
                get {
                    if ((_filterElements == null)) {
                        _filterElements = new FeatureFlag.XFeatureFlagTypedElementList<Filter>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("filter", ""));
                    }
                    return _filterElements;
                }
                set {
                    // A null value clears _filterElements and forgets it; the next get binds a new
                    // list to filter.
                    if ((value == null)) {
                        if ((_filterElements != null)) {
                            _filterElements.Clear();
                            _filterElements = null;
                        }
                    }
                    else {
                        if ((_filterElements == null)) {
                            _filterElements = FeatureFlag.XFeatureFlagTypedElementList<Filter>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("filter", ""));
                        }
                        else {
                            // A later assignment keeps the existing filter list and gives it the
                            // new value through SetList.
                            global::Xml.Schema.Linq.XTypedServices.SetList<Filter>(this._filterElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Returns the collection of child XML elements of type "analytic-model" that match the given filter.
            ///</summary>
            public global::System.Collections.Generic.IList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType> AnalyticModel {
                // Lazily builds and caches the list for child elements named analytic-model, with
                // items typed as AnalyticModelLocalType.
                get {
                    if ((_analyticModelElements == null)) {
                        _analyticModelElements = new FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("analytic-model", ""));
                    }
                    return _analyticModelElements;
                }
                set {
                    if ((value == null)) {
                        // Reached only when a list was already built; otherwise the null
                        // assignment leaves nothing to clear.
                        if ((_analyticModelElements != null)) {
                            _analyticModelElements.Clear();
                            _analyticModelElements = null;
                        }
                    }
                    else {
                        if ((_analyticModelElements == null)) {
                            // The name analytic-model passed here must match the getter's name
                            // string, or the two paths would bind lists to different children.
                            _analyticModelElements = FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("analytic-model", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType>(this._analyticModelElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Returns the collection of child XML elements of type "object-graph" that match the given filter.
            ///</summary>
            public global::System.Collections.Generic.IList<WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType> ObjectGraph {
                // Lazily builds and caches the list for child elements named object-graph, with
                // items typed as ObjectGraphLocalType.
                get {
                    if ((_objectGraphElements == null)) {
                        _objectGraphElements = new FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("object-graph", ""));
                    }
                    return _objectGraphElements;
                }
                set {
                    if ((value == null)) {
                        if ((_objectGraphElements != null)) {
                            // Clear then null, in that order: nulling first would lose the
                            // reference needed to clear the list.
                            _objectGraphElements.Clear();
                            _objectGraphElements = null;
                        }
                    }
                    else {
                        if ((_objectGraphElements == null)) {
                            _objectGraphElements = FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("object-graph", ""));
                        }
                        else {
                            // SetList keeps _objectGraphElements as the same instance and passes
                            // it the assigned value.
                            global::Xml.Schema.Linq.XTypedServices.SetList<WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType>(this._objectGraphElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Returns the collection of child XML elements of type "default-calendar-type" that match the given filter.
            ///</summary>
            public global::System.Collections.Generic.IList<WorkbookDataSources.DataSourceLocalType.DefaultCalendarTypeLocalType> DefaultCalendarType {
                // Lazily builds and caches the list for child elements named
                // default-calendar-type, with items typed as DefaultCalendarTypeLocalType.
                get {
                    if ((_defaultCalendarTypeElements == null)) {
                        _defaultCalendarTypeElements = new FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.DefaultCalendarTypeLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("default-calendar-type", ""));
                    }
                    return _defaultCalendarTypeElements;
                }
                set {
                    if ((value == null)) {
                        if ((_defaultCalendarTypeElements != null)) {
                            // Same reset rule as the other element properties: empty the cached
                            // list, then forget it.
                            _defaultCalendarTypeElements.Clear();
                            _defaultCalendarTypeElements = null;
                        }
                    }
                    else {
                        if ((_defaultCalendarTypeElements == null)) {
                            _defaultCalendarTypeElements = FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.DefaultCalendarTypeLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("default-calendar-type", ""));
                        }
                        else {
                            // This is the last element-list property; each one uses the same
                            // three-way setter and differs only in field, item type and name.
                            global::Xml.Schema.Linq.XTypedServices.SetList<WorkbookDataSources.DataSourceLocalType.DefaultCalendarTypeLocalType>(this._defaultCalendarTypeElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Returns the collection of "xml:base" XML attributes of the current XML element that match the given filter.
            ///</summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Base {
                // Attribute lists differ from the element lists above. No type manager is passed;
                // an XmlTypeCode describes the attribute text instead, here String. The property
                // type is the concrete FeatureFlag attribute list rather than IList.
                get {
                    if ((_baseAttributes == null)) {
                        // The namespace argument is the reserved XML namespace, so this list
                        // matches the xml:base attribute and not an unqualified attribute named
                        // base.
                        _baseAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("base", "http://www.w3.org/XML/1998/namespace"), System.Xml.Schema.XmlTypeCode.String);
                    }
                    return _baseAttributes;
                }
                set {
                    if ((value == null)) {
                        // A null assignment clears _baseAttributes before forgetting it, mirroring
                        // the element properties.
                        if ((_baseAttributes != null)) {
                            _baseAttributes.Clear();
                            _baseAttributes = null;
                        }
                    }
                    else {
                        if ((_baseAttributes == null)) {
                            // Initialize takes the value before the name and type code, an
                            // argument order that differs from the element-list Initialize calls.
                            _baseAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("base", "http://www.w3.org/XML/1998/namespace"), System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            // SetList is instantiated with XFeatureFlagTypedAttribute<string>, so
                            // the list's items are attribute wrapper objects, not raw strings.
                            global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._baseAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Returns the collection of "caption" XML attributes of the current XML element that match the given filter.
            ///</summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Caption {
                // Lazily builds and caches the attribute list for caption, with String as the type
                // code.
                get {
                    if ((_captionAttributes == null)) {
                        _captionAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("caption", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    return _captionAttributes;
                }
                set {
                    if ((value == null)) {
                        // Null drops the caption list; the next read creates a new one bound to
                        // caption.
                        if ((_captionAttributes != null)) {
                            _captionAttributes.Clear();
                            _captionAttributes = null;
                        }
                    }
                    else {
                        if ((_captionAttributes == null)) {
                            _captionAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("caption", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            // The existing caption list is kept and handed the new value.
                            global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._captionAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Returns the collection of "formatted-name" XML attributes of the current XML element that match the given filter.
            ///</summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> FormattedName {
                // Lazily builds and caches the attribute list for formatted-name, whose XML name
                // is hyphenated unlike the property name.
                get {
                    if ((_formattedNameAttributes == null)) {
                        _formattedNameAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("formatted-name", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    return _formattedNameAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((_formattedNameAttributes != null)) {
                            _formattedNameAttributes.Clear();
                            _formattedNameAttributes = null;
                        }
                    }
                    else {
                        if ((_formattedNameAttributes == null)) {
                            // The name and type code must match the getter's constructor call so
                            // that both paths bind to the same formatted-name attribute.
                            _formattedNameAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("formatted-name", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._formattedNameAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Returns the collection of "hasconnection" XML attributes of the current XML element that match the given filter.
            ///</summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>> HasConnection {
                // Unlike the string attributes, this list holds Nullable<bool> values and is
                // created with XmlTypeCode.Boolean. The XML name hasconnection is all lowercase,
                // while the property is HasConnection.
                get {
                    if ((_hasConnectionAttributes == null)) {
                        // Nullable<bool> appears in the field's list type, in this constructor, in
                        // Initialize and in SetList; changing only one of them puts them out of
                        // step.
                        _hasConnectionAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>>(this, System.Xml.Linq.XName.Get("hasconnection", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    return _hasConnectionAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((_hasConnectionAttributes != null)) {
                            // Clearing and nulling leaves no cached hasconnection list until the
                            // next get.
                            _hasConnectionAttributes.Clear();
                            _hasConnectionAttributes = null;
                        }
                    }
                    else {
                        if ((_hasConnectionAttributes == null)) {
                            _hasConnectionAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>>.Initialize(this, value, System.Xml.Linq.XName.Get("hasconnection", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                        }
                        else {
                            // The SetList type argument wraps Nullable<bool> in
                            // XFeatureFlagTypedAttribute, matching the items of
                            // _hasConnectionAttributes.
                            global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<global::System.Nullable<bool>>>(this._hasConnectionAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Returns the collection of "inline" XML attributes of the current XML element that match the given filter.
            ///</summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>> Inline {
                // Second Boolean attribute: the list for inline, holding Nullable<bool> with
                // XmlTypeCode.Boolean, built on first read and cached.
                get {
                    if ((_inlineAttributes == null)) {
                        _inlineAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>>(this, System.Xml.Linq.XName.Get("inline", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    return _inlineAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((_inlineAttributes != null)) {
                            // Null resets the inline list in the same clear-then-forget order as
                            // every other property.
                            _inlineAttributes.Clear();
                            _inlineAttributes = null;
                        }
                    }
                    else {
                        if ((_inlineAttributes == null)) {
                            // Built through Initialize only when no inline list is cached at the
                            // time of assignment.
                            _inlineAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>>.Initialize(this, value, System.Xml.Linq.XName.Get("inline", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<global::System.Nullable<bool>>>(this._inlineAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Returns the collection of "name" XML attributes of the current XML element that match the given filter.
            ///</summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
                // Lazily builds and caches the String-typed attribute list for name.
                get {
                    if ((_nameAttributes == null)) {
                        _nameAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    return _nameAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((_nameAttributes != null)) {
                            // Clear runs before the field is nulled, so earlier holders of the
                            // name list see it emptied.
                            _nameAttributes.Clear();
                            _nameAttributes = null;
                        }
                    }
                    else {
                        if ((_nameAttributes == null)) {
                            _nameAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            // The existing name list is reused, with the value passed to SetList.
                            global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._nameAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Returns the collection of "source-platform" XML attributes of the current XML element that match the given filter.
            ///</summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> SourcePlatform {
                // Lazily builds and caches the String-typed attribute list for source-platform,
                // the last property of this class.
                get {
                    if ((_sourcePlatformAttributes == null)) {
                        _sourcePlatformAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("source-platform", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    return _sourcePlatformAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((_sourcePlatformAttributes != null)) {
                            // Empties _sourcePlatformAttributes before dropping it, so the next
                            // get rebinds a new list to source-platform.
                            _sourcePlatformAttributes.Clear();
                            _sourcePlatformAttributes = null;
                        }
                    }
                    else {
                        if ((_sourcePlatformAttributes == null)) {
                            // Initialize receives the same name and String type code as the
                            // getter, so either path yields a list bound to the same attribute.
                            _sourcePlatformAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("source-platform", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            // With a list already cached, the assignment keeps the instance and
                            // hands it the value through SetList.
                            global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._sourcePlatformAttributes, value);
                        }
                    }
                }
            }
        }
    }
}
