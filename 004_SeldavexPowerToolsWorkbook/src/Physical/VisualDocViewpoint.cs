/*
 * Gives typed, list-based access to a viewpoint XML element, its eleven kinds of child element and
 * its name attribute, using the LINQ to XSD runtime (XTypedElement, IXMetaData, XTypedServices). A
 * static constructor builds a name-to-type dictionary and an unordered content model that every
 * instance shares, and each instance constructor ranks the eleven child names 0 to 10. Each
 * property builds its FeatureFlag list on first read, tied to this element and one XML name.
 * Assigning null clears and drops that list; assigning a list either builds it from the value or
 * refills the existing one. The nested classes type the child elements: CurrentPageLocalType holds
 * multibucket children, and the others each carry one attribute list.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    using System;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using global::Xml.Schema.Linq;
    using System.Diagnostics;
    
    /// <summary>
    /// Typed view over a "viewpoint" element (see IXMetaData.SchemaName). Every child property
    /// exposes an IList rather than a single value, so each child kind may occur any number of
    /// times as far as this class is concerned, including zero.
    /// </summary>
    public class VisualDocViewpoint : XTypedElement, IXMetaData {
        
        /// <summary>
        /// Backing list for CurrentPage. It stays null until the getter first runs, and it goes
        /// back to null when null is assigned. Each later read then builds a fresh list over the
        /// same "current-page" name.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<CurrentPageLocalType> _currentPageElements;
        
        /// <summary>
        /// Backing list for Zoom. It is built lazily by the getter and reset to null by a null
        /// assignment, the same way as every other backing field in this class.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<ZoomLocalType> _zoomElements;
        
        /// <summary>
        /// Backing list for SelectionCollection. Its items are the top-level SelectionCollection
        /// type, not a nested local type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<SelectionCollection> _selectionCollectionElements;
        
        /// <summary>
        /// Backing list for Highlight. Its items are HighlightSpecification, while the XML child
        /// name is "highlight".
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<HighlightSpecification> _highlightElements;
        
        /// <summary>
        /// Backing list for the "floating-toolbar-visibility" children. Each item carries an
        /// int-typed value attribute list.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<FloatingToolbarVisibilityLocalType> _floatingToolbarVisibilityElements;
        
        /// <summary>
        /// Backing list for the "geo-search-visibility" children. Each item carries a nullable
        /// boolean value attribute list.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<GeoSearchVisibilityLocalType> _geoSearchVisibilityElements;
        
        /// <summary>
        /// Backing list for the "map-scale-visibility" children. Its item type has the same shape
        /// as the geo-search one.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<MapScaleVisibilityLocalType> _mapScaleVisibilityElements;
        
        /// <summary>
        /// Backing list for the "default-map-tool-selection" children. Each item carries an
        /// int-typed tool attribute list.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<DefaultMapToolSelectionLocalType> _defaultMapToolSelectionElements;
        
        /// <summary>
        /// Backing list for the "map-navigation" children. Each item carries a non-nullable boolean
        /// value attribute list.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<MapNavigationLocalType> _mapNavigationElements;
        
        /// <summary>
        /// Backing list for the "default-map-unit-selection" children. Each item carries an int?
        /// mapunit attribute list.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<DefaultMapUnitSelectionLocalType> _defaultMapUnitSelectionElements;
        
        /// <summary>
        /// Backing list for the "layer-control" children. Each item carries a bool? attribute list
        /// named toolbar-button-enabled.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<LayerControlLocalType> _layerControlElements;
        
        /// <summary>
        /// Backing list for the "name" attribute, typed as string. It is built without the type
        /// manager, unlike the element lists.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
        
        /// <summary>
        /// Shared by all instances. It maps each of the eleven child names to the open generic
        /// IList&lt;&gt; type and is returned through IXMetaData.LocalElementsDictionary.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;
        
        /// <summary>
        /// Shared by all instances. It holds the unordered sequence of the eleven child names and
        /// is returned by IXMetaData.GetContentModel.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;
        
        /// <summary>
        /// Wraps an existing XElement as a VisualDocViewpoint through
        /// XTypedServices.ToXTypedElement, resolved against the shared LinqToXsdTypeManager
        /// instance, so callers can cast parsed XML directly.
        /// </summary>
        public static explicit operator VisualDocViewpoint(XElement xe) {
            return XTypedServices.ToXTypedElement<VisualDocViewpoint>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Runs once per type before first use. Both static members must be ready before any
        /// instance answers an IXMetaData query.
        /// </summary>
        static VisualDocViewpoint() {
            // The dictionary must exist before BuildElementDictionary runs, because that method
            // only calls Add on this field and would fail on a null reference if the two steps
            // were swapped.
            localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
            BuildElementDictionary();
            // Lists all eleven child names as items of an unordered sequence, each created with
            // the flag false. The names and their listing order match the ranks set in the
            // instance constructor and the keys in the dictionary.
            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                        new UnorderedSequenceItemContentModelEntity(XName.Get("current-page", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("zoom", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("selection-collection", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("highlight", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("floating-toolbar-visibility", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("geo-search-visibility", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("map-scale-visibility", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("default-map-tool-selection", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("map-navigation", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("default-map-unit-selection", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("layer-control", ""), false)});
        }
        
        /// <summary>
        /// Gives each child name a rank so the base element knows their relative order. For
        /// example, current-page is ranked 0 and layer-control 10, which follows the listing order
        /// of the content model.
        /// </summary>
        public VisualDocViewpoint() {
            // The names use the empty namespace, as everywhere in this file, so they match only
            // unqualified child elements.
            this.RegisterChildElementOrder(XName.Get("current-page", ""), 0);
            this.RegisterChildElementOrder(XName.Get("zoom", ""), 1);
            this.RegisterChildElementOrder(XName.Get("selection-collection", ""), 2);
            this.RegisterChildElementOrder(XName.Get("highlight", ""), 3);
            this.RegisterChildElementOrder(XName.Get("floating-toolbar-visibility", ""), 4);
            this.RegisterChildElementOrder(XName.Get("geo-search-visibility", ""), 5);
            this.RegisterChildElementOrder(XName.Get("map-scale-visibility", ""), 6);
            this.RegisterChildElementOrder(XName.Get("default-map-tool-selection", ""), 7);
            this.RegisterChildElementOrder(XName.Get("map-navigation", ""), 8);
            this.RegisterChildElementOrder(XName.Get("default-map-unit-selection", ""), 9);
            // Ten is the last of eleven ranks (0 to 10). A new child kind would need the next rank
            // here, a content-model item and a dictionary entry, all using the same name.
            this.RegisterChildElementOrder(XName.Get("layer-control", ""), 10);
        }
        
        /// <summary>
        /// Getter: builds the list on first read over this element and "current-page", then returns
        /// that same object on later reads. Setter: null clears and drops the list; a non-null
        /// value either initializes a new list or refills the existing one.
        /// </summary>
        public System.Collections.Generic.IList<VisualDocViewpoint.CurrentPageLocalType> CurrentPage {
            get {
                // Lazy creation means a viewpoint with no current-page children still returns an
                // empty list rather than null, so callers can iterate or Add without a null check.
                if ((this._currentPageElements == null)) {
                    this._currentPageElements = new FeatureFlag.XFeatureFlagTypedElementList<VisualDocViewpoint.CurrentPageLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("current-page", ""));
                }
                return this._currentPageElements;
            }
            set {
                // Assigning null is a request to remove the children, not to store null. The
                // existing list is cleared, then the field is dropped so the next get starts over.
                if ((value == null)) {
                    // If the list was never built there is nothing to clear, so assigning null to
                    // an untouched property does nothing.
                    if ((this._currentPageElements != null)) {
                        // Clear runs before the field is nulled, because once the reference is
                        // gone this object can no longer reach that list.
                        this._currentPageElements.Clear();
                        this._currentPageElements = null;
                    }
                }
                else {
                    // The first assignment goes through Initialize, which receives this element,
                    // the type manager, the value and the child name. No empty list is built
                    // first.
                    if ((this._currentPageElements == null)) {
                        this._currentPageElements = FeatureFlag.XFeatureFlagTypedElementList<VisualDocViewpoint.CurrentPageLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("current-page", ""));
                    }
                    else {
                        // When the list already exists, XTypedServices.SetList refills that same
                        // list object from value. References obtained from earlier gets therefore
                        // stay in use and see the new contents.
                        XTypedServices.SetList(this._currentPageElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same lazy-get and null-clears setter pattern as CurrentPage, over the "zoom" child name
        /// and items of ZoomLocalType.
        /// </summary>
        public System.Collections.Generic.IList<VisualDocViewpoint.ZoomLocalType> Zoom {
            get {
                if ((this._zoomElements == null)) {
                    // The list is created with this element as owner, so it works on this
                    // element's own zoom children.
                    this._zoomElements = new FeatureFlag.XFeatureFlagTypedElementList<VisualDocViewpoint.ZoomLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("zoom", ""));
                }
                return this._zoomElements;
            }
            set {
                if ((value == null)) {
                    if ((this._zoomElements != null)) {
                        this._zoomElements.Clear();
                        this._zoomElements = null;
                    }
                }
                else {
                    // Example: with _zoomElements null, assigning a list of two ZoomLocalType
                    // items goes through Initialize. Assigning a second list afterwards takes the
                    // SetList branch instead.
                    if ((this._zoomElements == null)) {
                        this._zoomElements = FeatureFlag.XFeatureFlagTypedElementList<VisualDocViewpoint.ZoomLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("zoom", ""));
                    }
                    else {
                        XTypedServices.SetList(this._zoomElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// The property name matches its item type, SelectionCollection. Inside this class the type
        /// argument still names the top-level type, because the property is not a type.
        /// </summary>
        public System.Collections.Generic.IList<SelectionCollection> SelectionCollection {
            get {
                if ((this._selectionCollectionElements == null)) {
                    // Bound to "selection-collection", which is rank 2 in the constructor and item
                    // 3 of the content model.
                    this._selectionCollectionElements = new FeatureFlag.XFeatureFlagTypedElementList<SelectionCollection>(this, LinqToXsdTypeManager.Instance, XName.Get("selection-collection", ""));
                }
                return this._selectionCollectionElements;
            }
            set {
                // The null branch behaves the same as in CurrentPage: clear, then forget, so a
                // later get returns a new empty list.
                if ((value == null)) {
                    if ((this._selectionCollectionElements != null)) {
                        this._selectionCollectionElements.Clear();
                        this._selectionCollectionElements = null;
                    }
                }
                else {
                    if ((this._selectionCollectionElements == null)) {
                        this._selectionCollectionElements = FeatureFlag.XFeatureFlagTypedElementList<SelectionCollection>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("selection-collection", ""));
                    }
                    else {
                        XTypedServices.SetList(this._selectionCollectionElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Exposes the "highlight" children as HighlightSpecification items, a type declared
        /// outside this class, unlike most of the local types here.
        /// </summary>
        public System.Collections.Generic.IList<HighlightSpecification> Highlight {
            get {
                if ((this._highlightElements == null)) {
                    this._highlightElements = new FeatureFlag.XFeatureFlagTypedElementList<HighlightSpecification>(this, LinqToXsdTypeManager.Instance, XName.Get("highlight", ""));
                }
                return this._highlightElements;
            }
            set {
                if ((value == null)) {
                    if ((this._highlightElements != null)) {
                        this._highlightElements.Clear();
                        this._highlightElements = null;
                    }
                }
                else {
                    if ((this._highlightElements == null)) {
                        // Initialize is the generic static on the list type, called with the same
                        // four arguments as the other element properties.
                        this._highlightElements = FeatureFlag.XFeatureFlagTypedElementList<HighlightSpecification>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("highlight", ""));
                    }
                    else {
                        XTypedServices.SetList(this._highlightElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Items are FloatingToolbarVisibilityLocalType, whose single attribute list is typed int.
        /// </summary>
        public System.Collections.Generic.IList<VisualDocViewpoint.FloatingToolbarVisibilityLocalType> FloatingToolbarVisibility {
            get {
                if ((this._floatingToolbarVisibilityElements == null)) {
                    // Built over the "floating-toolbar-visibility" child name, which is rank 4.
                    this._floatingToolbarVisibilityElements = new FeatureFlag.XFeatureFlagTypedElementList<VisualDocViewpoint.FloatingToolbarVisibilityLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("floating-toolbar-visibility", ""));
                }
                return this._floatingToolbarVisibilityElements;
            }
            set {
                if ((value == null)) {
                    if ((this._floatingToolbarVisibilityElements != null)) {
                        this._floatingToolbarVisibilityElements.Clear();
                        this._floatingToolbarVisibilityElements = null;
                    }
                }
                else {
                    if ((this._floatingToolbarVisibilityElements == null)) {
                        this._floatingToolbarVisibilityElements = FeatureFlag.XFeatureFlagTypedElementList<VisualDocViewpoint.FloatingToolbarVisibilityLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("floating-toolbar-visibility", ""));
                    }
                    else {
                        XTypedServices.SetList(this._floatingToolbarVisibilityElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Items are GeoSearchVisibilityLocalType, whose value attribute uses the nullable boolean
        /// list class.
        /// </summary>
        public System.Collections.Generic.IList<VisualDocViewpoint.GeoSearchVisibilityLocalType> GeoSearchVisibility {
            get {
                if ((this._geoSearchVisibilityElements == null)) {
                    this._geoSearchVisibilityElements = new FeatureFlag.XFeatureFlagTypedElementList<VisualDocViewpoint.GeoSearchVisibilityLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("geo-search-visibility", ""));
                }
                return this._geoSearchVisibilityElements;
            }
            set {
                if ((value == null)) {
                    if ((this._geoSearchVisibilityElements != null)) {
                        this._geoSearchVisibilityElements.Clear();
                        this._geoSearchVisibilityElements = null;
                    }
                }
                else {
                    if ((this._geoSearchVisibilityElements == null)) {
                        // As elsewhere, Initialize runs only when no list object exists yet; every
                        // later non-null assignment reuses the object through SetList.
                        this._geoSearchVisibilityElements = FeatureFlag.XFeatureFlagTypedElementList<VisualDocViewpoint.GeoSearchVisibilityLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("geo-search-visibility", ""));
                    }
                    else {
                        XTypedServices.SetList(this._geoSearchVisibilityElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Items are MapScaleVisibilityLocalType, which has the same shape as the geo-search local
        /// type but a different element name.
        /// </summary>
        public System.Collections.Generic.IList<VisualDocViewpoint.MapScaleVisibilityLocalType> MapScaleVisibility {
            get {
                if ((this._mapScaleVisibilityElements == null)) {
                    this._mapScaleVisibilityElements = new FeatureFlag.XFeatureFlagTypedElementList<VisualDocViewpoint.MapScaleVisibilityLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("map-scale-visibility", ""));
                }
                return this._mapScaleVisibilityElements;
            }
            set {
                if ((value == null)) {
                    if ((this._mapScaleVisibilityElements != null)) {
                        this._mapScaleVisibilityElements.Clear();
                        this._mapScaleVisibilityElements = null;
                    }
                }
                else {
                    if ((this._mapScaleVisibilityElements == null)) {
                        // Bound to "map-scale-visibility", which is rank 6.
                        this._mapScaleVisibilityElements = FeatureFlag.XFeatureFlagTypedElementList<VisualDocViewpoint.MapScaleVisibilityLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("map-scale-visibility", ""));
                    }
                    else {
                        XTypedServices.SetList(this._mapScaleVisibilityElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Items are DefaultMapToolSelectionLocalType, whose tool attribute list is typed int.
        /// </summary>
        public System.Collections.Generic.IList<VisualDocViewpoint.DefaultMapToolSelectionLocalType> DefaultMapToolSelection {
            get {
                if ((this._defaultMapToolSelectionElements == null)) {
                    this._defaultMapToolSelectionElements = new FeatureFlag.XFeatureFlagTypedElementList<VisualDocViewpoint.DefaultMapToolSelectionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("default-map-tool-selection", ""));
                }
                return this._defaultMapToolSelectionElements;
            }
            set {
                if ((value == null)) {
                    if ((this._defaultMapToolSelectionElements != null)) {
                        this._defaultMapToolSelectionElements.Clear();
                        this._defaultMapToolSelectionElements = null;
                    }
                }
                else {
                    if ((this._defaultMapToolSelectionElements == null)) {
                        this._defaultMapToolSelectionElements = FeatureFlag.XFeatureFlagTypedElementList<VisualDocViewpoint.DefaultMapToolSelectionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("default-map-tool-selection", ""));
                    }
                    else {
                        // SetList keeps the existing list instance, so a caller holding the old
                        // reference sees the new items.
                        XTypedServices.SetList(this._defaultMapToolSelectionElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Items are MapNavigationLocalType, whose value attribute uses the non-nullable boolean
        /// list class.
        /// </summary>
        public System.Collections.Generic.IList<VisualDocViewpoint.MapNavigationLocalType> MapNavigation {
            get {
                if ((this._mapNavigationElements == null)) {
                    this._mapNavigationElements = new FeatureFlag.XFeatureFlagTypedElementList<VisualDocViewpoint.MapNavigationLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("map-navigation", ""));
                }
                return this._mapNavigationElements;
            }
            set {
                if ((value == null)) {
                    if ((this._mapNavigationElements != null)) {
                        this._mapNavigationElements.Clear();
                        this._mapNavigationElements = null;
                    }
                }
                else {
                    if ((this._mapNavigationElements == null)) {
                        // Bound to "map-navigation", which is rank 8.
                        this._mapNavigationElements = FeatureFlag.XFeatureFlagTypedElementList<VisualDocViewpoint.MapNavigationLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("map-navigation", ""));
                    }
                    else {
                        XTypedServices.SetList(this._mapNavigationElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Items are DefaultMapUnitSelectionLocalType, whose mapunit attribute list is typed int?,
        /// unlike the plain int of the tool selection.
        /// </summary>
        public System.Collections.Generic.IList<VisualDocViewpoint.DefaultMapUnitSelectionLocalType> DefaultMapUnitSelection {
            get {
                if ((this._defaultMapUnitSelectionElements == null)) {
                    this._defaultMapUnitSelectionElements = new FeatureFlag.XFeatureFlagTypedElementList<VisualDocViewpoint.DefaultMapUnitSelectionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("default-map-unit-selection", ""));
                }
                return this._defaultMapUnitSelectionElements;
            }
            set {
                if ((value == null)) {
                    if ((this._defaultMapUnitSelectionElements != null)) {
                        this._defaultMapUnitSelectionElements.Clear();
                        this._defaultMapUnitSelectionElements = null;
                    }
                }
                else {
                    if ((this._defaultMapUnitSelectionElements == null)) {
                        this._defaultMapUnitSelectionElements = FeatureFlag.XFeatureFlagTypedElementList<VisualDocViewpoint.DefaultMapUnitSelectionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("default-map-unit-selection", ""));
                    }
                    else {
                        XTypedServices.SetList(this._defaultMapUnitSelectionElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Items are LayerControlLocalType. This is the last child kind, rank 10.
        /// </summary>
        public System.Collections.Generic.IList<VisualDocViewpoint.LayerControlLocalType> LayerControl {
            get {
                if ((this._layerControlElements == null)) {
                    this._layerControlElements = new FeatureFlag.XFeatureFlagTypedElementList<VisualDocViewpoint.LayerControlLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("layer-control", ""));
                }
                return this._layerControlElements;
            }
            set {
                if ((value == null)) {
                    if ((this._layerControlElements != null)) {
                        this._layerControlElements.Clear();
                        this._layerControlElements = null;
                    }
                }
                else {
                    if ((this._layerControlElements == null)) {
                        // Bound to "layer-control". The same name string appears in the content
                        // model, the dictionary and the constructor rank, and all of them must
                        // match.
                        this._layerControlElements = FeatureFlag.XFeatureFlagTypedElementList<VisualDocViewpoint.LayerControlLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("layer-control", ""));
                    }
                    else {
                        XTypedServices.SetList(this._layerControlElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the attribute list itself rather than a string, so the "name" attribute is read
        /// and written through list operations. It follows the same lazy-get and null-clears
        /// pattern as the element properties.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
            get {
                if ((this._nameAttributes == null)) {
                    // Attribute lists take an XmlTypeCode (String here) instead of the type
                    // manager that element lists receive, because their values are simple-typed.
                    this._nameAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), XmlTypeCode.String);
                }
                return this._nameAttributes;
            }
            set {
                // Assigning null clears the attribute list and drops it. A later get builds a
                // fresh, empty one over "name".
                if ((value == null)) {
                    if ((this._nameAttributes != null)) {
                        this._nameAttributes.Clear();
                        this._nameAttributes = null;
                    }
                }
                else {
                    if ((this._nameAttributes == null)) {
                        // Initialize for attribute lists takes the owner, the value, the attribute
                        // name and the type code, in that order.
                        this._nameAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), XmlTypeCode.String);
                    }
                    else {
                        XTypedServices.SetList(this._nameAttributes, value);
                    }
                }
            }
        }
        /// <summary>
        /// Hands the runtime the shared static dictionary, not a copy, so every instance reports
        /// the same eleven entries.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        System.Collections.Generic.Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName {
            get {
                return XName.Get("viewpoint", "");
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

        /// <summary>
        /// Produces the copy through XTypedServices.CloneXTypedElement and returns it as the base
        /// XTypedElement, so callers must cast it back.
        /// </summary>
        public override XTypedElement Clone() {
            return XTypedServices.CloneXTypedElement(this);
        }
        
        /// <summary>
        /// Called only from the static constructor, after the dictionary has been created.
        /// Dictionary.Add throws on a duplicate key, so each name must appear once.
        /// </summary>
        private static void BuildElementDictionary() {
            // Each entry stores the open generic IList<> rather than the concrete item type, which
            // mirrors that every child here is exposed as a list.
            localElementDictionary.Add(XName.Get("current-page", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("zoom", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("selection-collection", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("highlight", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("floating-toolbar-visibility", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("geo-search-visibility", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("map-scale-visibility", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("default-map-tool-selection", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("map-navigation", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("default-map-unit-selection", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("layer-control", ""), typeof(System.Collections.Generic.IList<>));
        }

        /// <summary>
        /// Returns the unordered sequence built in the static constructor, shared by every
        /// instance.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel() { return contentModel; }
        
        /// <summary>
        /// Types a "current-page" child element. It uses the same static dictionary, content model
        /// and ordering pattern as the outer class, scaled down to a single child name,
        /// "multibucket".
        /// </summary>
        public class CurrentPageLocalType : XTypedElement, IXMetaData {
            
            /// <summary>
            /// Built on the first Multibucket get and reset to null by assigning null. Its items
            /// are BucketList.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private FeatureFlag.XFeatureFlagTypedElementList<BucketList> _multibucketElements;
            
            /// <summary>
            /// Nested-class static fields are separate from the outer class's fields of the same
            /// name, so this dictionary holds only the multibucket entry.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;
            
            /// <summary>
            /// Lets callers cast a raw current-page XElement to this typed view through the shared
            /// type manager.
            /// </summary>
            public static explicit operator VisualDocViewpoint.CurrentPageLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<VisualDocViewpoint.CurrentPageLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// As in the outer class, the dictionary is created before BuildElementDictionary adds
            /// to it, and the content model lists just "multibucket".
            /// </summary>
            static CurrentPageLocalType() {
                localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
                BuildElementDictionary();
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("multibucket", ""), false)});
            }
            
            /// <summary>
            /// Only one child name exists, so it gets rank 0.
            /// </summary>
            public CurrentPageLocalType() {
                this.RegisterChildElementOrder(XName.Get("multibucket", ""), 0);
            }
            
            /// <summary>
            /// Same getter and setter pattern as the outer properties, bound to "multibucket" with
            /// BucketList items.
            /// </summary>
            public System.Collections.Generic.IList<BucketList> Multibucket {
                get {
                    if ((this._multibucketElements == null)) {
                        this._multibucketElements = new FeatureFlag.XFeatureFlagTypedElementList<BucketList>(this, LinqToXsdTypeManager.Instance, XName.Get("multibucket", ""));
                    }
                    return this._multibucketElements;
                }
                set {
                    // A null assignment clears any built list and drops it. Otherwise the value
                    // goes through Initialize the first time and through SetList after that.
                    if ((value == null)) {
                        if ((this._multibucketElements != null)) {
                            this._multibucketElements.Clear();
                            this._multibucketElements = null;
                        }
                    }
                    else {
                        if ((this._multibucketElements == null)) {
                            this._multibucketElements = FeatureFlag.XFeatureFlagTypedElementList<BucketList>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("multibucket", ""));
                        }
                        else {
                            XTypedServices.SetList(this._multibucketElements, value);
                        }
                    }
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                get {
                    // Schema name "current-page", matching the child name that the outer
                    // CurrentPage property uses.
                    return XName.Get("current-page", "");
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
                return XTypedServices.CloneXTypedElement(this);
            }
            
            /// <summary>
            /// Adds the single multibucket entry with the open IList&lt;&gt; type, the same way the
            /// outer BuildElementDictionary does.
            /// </summary>
            private static void BuildElementDictionary() {
                localElementDictionary.Add(XName.Get("multibucket", ""), typeof(System.Collections.Generic.IList<>));
            }

            /// <summary>
            /// Returns the one-item unordered sequence built in this class's static constructor.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel() { return contentModel; }
        }
        
        /// <summary>
        /// Types a "zoom" child element. It has no child elements of its own, only a string-typed
        /// "type" attribute list, so there is no static dictionary or content model.
        /// </summary>
        public class ZoomLocalType : XTypedElement, IXMetaData {
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private FeatureFlag.XFeatureFlagTypedAttributeList<string> _typeAttributes;
            
            public static explicit operator VisualDocViewpoint.ZoomLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<VisualDocViewpoint.ZoomLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Has an empty body because there are no child element names to rank.
            /// </summary>
            public ZoomLocalType() {
            }
            
            /// <summary>
            /// Built lazily over the "type" attribute with XmlTypeCode.String. Assigning null
            /// clears and drops it, and a non-null value goes through Initialize or SetList.
            /// </summary>
            public FeatureFlag.XFeatureFlagTypedAttributeList<string> Type {
                get {
                    if ((this._typeAttributes == null)) {
                        this._typeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("type", ""), XmlTypeCode.String);
                    }
                    return this._typeAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._typeAttributes != null)) {
                            this._typeAttributes.Clear();
                            this._typeAttributes = null;
                        }
                    }
                    else {
                        if ((this._typeAttributes == null)) {
                            this._typeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("type", ""), XmlTypeCode.String);
                        }
                        else {
                            XTypedServices.SetList(this._typeAttributes, value);
                        }
                    }
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                get {
                    // Schema name "zoom", matching the outer Zoom property's child name.
                    return XName.Get("zoom", "");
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

            /// <summary>
            /// Copies through XTypedServices.CloneXTypedElement, like every type in this file.
            /// </summary>
            public override XTypedElement Clone() {
                return XTypedServices.CloneXTypedElement(this);
            }

            /// <summary>
            /// Returns the library's ContentModelEntity.Default instead of a built model, because
            /// this type declares no child elements.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel() { return ContentModelEntity.Default; }
        }
        
        /// <summary>
        /// Types a "floating-toolbar-visibility" element whose only member is a "value" attribute
        /// list typed int with XmlTypeCode.Int.
        /// </summary>
        public class FloatingToolbarVisibilityLocalType : XTypedElement, IXMetaData {
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private FeatureFlag.XFeatureFlagTypedAttributeList<int> _valueAttributes;
            
            public static explicit operator VisualDocViewpoint.FloatingToolbarVisibilityLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<VisualDocViewpoint.FloatingToolbarVisibilityLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            public FloatingToolbarVisibilityLocalType() {
            }
            
            /// <summary>
            /// Built on first read. Assigning null clears and forgets it, and a later read starts a
            /// new int-typed list over "value".
            /// </summary>
            public FeatureFlag.XFeatureFlagTypedAttributeList<int> Value {
                get {
                    if ((this._valueAttributes == null)) {
                        this._valueAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<int>(this, XName.Get("value", ""), XmlTypeCode.Int);
                    }
                    return this._valueAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._valueAttributes != null)) {
                            this._valueAttributes.Clear();
                            this._valueAttributes = null;
                        }
                    }
                    else {
                        if ((this._valueAttributes == null)) {
                            this._valueAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<int>.Initialize(this, value, XName.Get("value", ""), XmlTypeCode.Int);
                        }
                        else {
                            XTypedServices.SetList(this._valueAttributes, value);
                        }
                    }
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                get {
                    // Schema name "floating-toolbar-visibility", matching rank 4 in the outer
                    // constructor.
                    return XName.Get("floating-toolbar-visibility", "");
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
                return XTypedServices.CloneXTypedElement(this);
            }

            /// <summary>
            /// No child elements, so the default content model is returned.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel() { return ContentModelEntity.Default; }
        }
        
        /// <summary>
        /// Types a "geo-search-visibility" element whose "value" attribute uses the nullable
        /// boolean list class.
        /// </summary>
        public class GeoSearchVisibilityLocalType : XTypedElement, IXMetaData {
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private FeatureFlag.XFeatureFlagNullableBooleanAttributeList _valueAttributes;
            
            public static explicit operator VisualDocViewpoint.GeoSearchVisibilityLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<VisualDocViewpoint.GeoSearchVisibilityLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            public GeoSearchVisibilityLocalType() {
            }
            
            /// <summary>
            /// Both the constructor and Initialize receive XmlTypeCode.Boolean plus the strings "1"
            /// and "0". The same arguments are used for the map-scale and map-navigation value
            /// lists.
            /// </summary>
            public FeatureFlag.XFeatureFlagNullableBooleanAttributeList Value {
                get {
                    if ((this._valueAttributes == null)) {
                        this._valueAttributes = new FeatureFlag.XFeatureFlagNullableBooleanAttributeList(this, XName.Get("value", ""), XmlTypeCode.Boolean, "1", "0");
                    }
                    return this._valueAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._valueAttributes != null)) {
                            this._valueAttributes.Clear();
                            this._valueAttributes = null;
                        }
                    }
                    else {
                        if ((this._valueAttributes == null)) {
                            // Initialize takes the same extra "1" and "0" arguments as the
                            // constructor above, so a list built from an assigned value is
                            // configured the same way as one built by the getter.
                            this._valueAttributes = FeatureFlag.XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, XName.Get("value", ""), XmlTypeCode.Boolean, "1", "0");
                        }
                        else {
                            XTypedServices.SetList(this._valueAttributes, value);
                        }
                    }
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                get {
                    // Schema name "geo-search-visibility", matching rank 5 in the outer
                    // constructor.
                    return XName.Get("geo-search-visibility", "");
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
                return XTypedServices.CloneXTypedElement(this);
            }

            ContentModelEntity IXMetaData.GetContentModel() { return ContentModelEntity.Default; }
        }
        
        /// <summary>
        /// Types a "map-scale-visibility" element. Its members match GeoSearchVisibilityLocalType
        /// exactly except for the schema name.
        /// </summary>
        public class MapScaleVisibilityLocalType : XTypedElement, IXMetaData {
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private FeatureFlag.XFeatureFlagNullableBooleanAttributeList _valueAttributes;
            
            public static explicit operator VisualDocViewpoint.MapScaleVisibilityLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<VisualDocViewpoint.MapScaleVisibilityLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            public MapScaleVisibilityLocalType() {
            }
            
            public FeatureFlag.XFeatureFlagNullableBooleanAttributeList Value {
                get {
                    if ((this._valueAttributes == null)) {
                        // Uses the same nullable boolean list class, type code and "1"/"0"
                        // arguments as the geo-search value list.
                        this._valueAttributes = new FeatureFlag.XFeatureFlagNullableBooleanAttributeList(this, XName.Get("value", ""), XmlTypeCode.Boolean, "1", "0");
                    }
                    return this._valueAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._valueAttributes != null)) {
                            this._valueAttributes.Clear();
                            this._valueAttributes = null;
                        }
                    }
                    else {
                        if ((this._valueAttributes == null)) {
                            this._valueAttributes = FeatureFlag.XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, XName.Get("value", ""), XmlTypeCode.Boolean, "1", "0");
                        }
                        else {
                            XTypedServices.SetList(this._valueAttributes, value);
                        }
                    }
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                get {
                    // Schema name "map-scale-visibility", matching rank 6.
                    return XName.Get("map-scale-visibility", "");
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
                return XTypedServices.CloneXTypedElement(this);
            }

            ContentModelEntity IXMetaData.GetContentModel() { return ContentModelEntity.Default; }
        }

        /// <summary>
        /// Types a "default-map-tool-selection" element whose only member is a "tool" attribute
        /// list typed int.
        /// </summary>
        public class DefaultMapToolSelectionLocalType : XTypedElement, IXMetaData {
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private FeatureFlag.XFeatureFlagTypedAttributeList<int> _toolAttributes;
            
            public static explicit operator VisualDocViewpoint.DefaultMapToolSelectionLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<VisualDocViewpoint.DefaultMapToolSelectionLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            public DefaultMapToolSelectionLocalType() {
            }
            
            /// <summary>
            /// Lazily built over "tool" with XmlTypeCode.Int. A null assignment clears it and drops
            /// the reference.
            /// </summary>
            public FeatureFlag.XFeatureFlagTypedAttributeList<int> Tool {
                get {
                    if ((this._toolAttributes == null)) {
                        this._toolAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<int>(this, XName.Get("tool", ""), XmlTypeCode.Int);
                    }
                    return this._toolAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._toolAttributes != null)) {
                            this._toolAttributes.Clear();
                            this._toolAttributes = null;
                        }
                    }
                    else {
                        if ((this._toolAttributes == null)) {
                            this._toolAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<int>.Initialize(this, value, XName.Get("tool", ""), XmlTypeCode.Int);
                        }
                        else {
                            XTypedServices.SetList(this._toolAttributes, value);
                        }
                    }
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                get {
                    // Schema name "default-map-tool-selection", matching rank 7.
                    return XName.Get("default-map-tool-selection", "");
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
                return XTypedServices.CloneXTypedElement(this);
            }

            ContentModelEntity IXMetaData.GetContentModel() { return ContentModelEntity.Default; }
        }

        /// <summary>
        /// Types a "map-navigation" element. Its "value" attribute uses the non-nullable boolean
        /// list class, unlike the nullable one in the two visibility types.
        /// </summary>
        public class MapNavigationLocalType : XTypedElement, IXMetaData {
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private FeatureFlag.XFeatureFlagBooleanAttributeList _valueAttributes;
            
            public static explicit operator VisualDocViewpoint.MapNavigationLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<VisualDocViewpoint.MapNavigationLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            public MapNavigationLocalType() {
            }
            
            /// <summary>
            /// Receives XmlTypeCode.Boolean and the strings "1" and "0", the same as the nullable
            /// variants, with only the list class differing.
            /// </summary>
            public FeatureFlag.XFeatureFlagBooleanAttributeList Value {
                get {
                    if ((this._valueAttributes == null)) {
                        this._valueAttributes = new FeatureFlag.XFeatureFlagBooleanAttributeList(this, XName.Get("value", ""), XmlTypeCode.Boolean, "1", "0");
                    }
                    return this._valueAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._valueAttributes != null)) {
                            this._valueAttributes.Clear();
                            this._valueAttributes = null;
                        }
                    }
                    else {
                        if ((this._valueAttributes == null)) {
                            this._valueAttributes = FeatureFlag.XFeatureFlagBooleanAttributeList.Initialize(this, value, XName.Get("value", ""), XmlTypeCode.Boolean, "1", "0");
                        }
                        else {
                            XTypedServices.SetList(this._valueAttributes, value);
                        }
                    }
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                get {
                    // Schema name "map-navigation", matching rank 8.
                    return XName.Get("map-navigation", "");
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
                return XTypedServices.CloneXTypedElement(this);
            }

            ContentModelEntity IXMetaData.GetContentModel() { return ContentModelEntity.Default; }
        }

        /// <summary>
        /// Types a "default-map-unit-selection" element whose only member is a "mapunit" attribute
        /// list typed int?. XmlTypeCode.Int is still passed.
        /// </summary>
        public class DefaultMapUnitSelectionLocalType : XTypedElement, IXMetaData {
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _mapunitAttributes;
            
            public static explicit operator VisualDocViewpoint.DefaultMapUnitSelectionLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<VisualDocViewpoint.DefaultMapUnitSelectionLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            public DefaultMapUnitSelectionLocalType() {
            }
            
            /// <summary>
            /// Lazily created over "mapunit". Assigning null clears the list and drops it rather
            /// than storing a null element.
            /// </summary>
            public FeatureFlag.XFeatureFlagTypedAttributeList<int?> Mapunit {
                get {
                    if ((this._mapunitAttributes == null)) {
                        this._mapunitAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, XName.Get("mapunit", ""), XmlTypeCode.Int);
                    }
                    return this._mapunitAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._mapunitAttributes != null)) {
                            this._mapunitAttributes.Clear();
                            this._mapunitAttributes = null;
                        }
                    }
                    else {
                        if ((this._mapunitAttributes == null)) {
                            this._mapunitAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("mapunit", ""), XmlTypeCode.Int);
                        }
                        else {
                            XTypedServices.SetList(this._mapunitAttributes, value);
                        }
                    }
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                get {
                    // Schema name "default-map-unit-selection", matching rank 9.
                    return XName.Get("default-map-unit-selection", "");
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
                return XTypedServices.CloneXTypedElement(this);
            }

            ContentModelEntity IXMetaData.GetContentModel() { return ContentModelEntity.Default; }
        }

        /// <summary>
        /// Types a "layer-control" element whose only member is a "toolbar-button-enabled"
        /// attribute list typed bool?.
        /// </summary>
        public class LayerControlLocalType : XTypedElement, IXMetaData {
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _toolbarButtonEnabledAttributes;
            
            public static explicit operator VisualDocViewpoint.LayerControlLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<VisualDocViewpoint.LayerControlLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            public LayerControlLocalType() {
            }
            
            /// <summary>
            /// Unlike the three boolean value lists above, this one is a generic typed list created
            /// with XmlTypeCode.Boolean alone, without the "1" and "0" strings.
            /// </summary>
            public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ToolbarButtonEnabled {
                get {
                    if ((this._toolbarButtonEnabledAttributes == null)) {
                        this._toolbarButtonEnabledAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("toolbar-button-enabled", ""), XmlTypeCode.Boolean);
                    }
                    return this._toolbarButtonEnabledAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._toolbarButtonEnabledAttributes != null)) {
                            this._toolbarButtonEnabledAttributes.Clear();
                            this._toolbarButtonEnabledAttributes = null;
                        }
                    }
                    else {
                        if ((this._toolbarButtonEnabledAttributes == null)) {
                            this._toolbarButtonEnabledAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("toolbar-button-enabled", ""), XmlTypeCode.Boolean);
                        }
                        else {
                            XTypedServices.SetList(this._toolbarButtonEnabledAttributes, value);
                        }
                    }
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                get {
                    // Schema name "layer-control", matching rank 10, the last of the outer child
                    // names.
                    return XName.Get("layer-control", "");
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

            /// <summary>
            /// Copies through XTypedServices.CloneXTypedElement and returns the base type, as every
            /// Clone in this file does.
            /// </summary>
            public override XTypedElement Clone() {
                return XTypedServices.CloneXTypedElement(this);
            }

            /// <summary>
            /// No child elements, so the library default content model is returned, as in the other
            /// attribute-only local types.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel() { return ContentModelEntity.Default; }
        }
    }
}
