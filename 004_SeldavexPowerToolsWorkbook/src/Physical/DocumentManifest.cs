/*
 * Gives typed LinqToXsd access to a manifest element whose schema name is
 * "document-format-change-manifest". Its 32 possible children are all in no namespace, and each is
 * exposed as an IList property. Each property keeps a lazily created XFeatureFlagTypedElementList
 * in its own field, built from this element, the shared LinqToXsdTypeManager instance and the
 * child's XName; its setter drops, creates or refills that list. A static constructor fills a
 * name-to-type dictionary and an unordered-sequence content model with the same 32 names before
 * any instance is used, and the explicit IXMetaData members return those shared objects to the
 * library. The nested classes wrap the single child elements and declare no child or attribute
 * properties, only name, origin, manager, cloning and a default content model. Each child name
 * string appears in the getter, the setter, the dictionary, the content model and the nested
 * SchemaName, so all five copies must stay identical.
 */
using System;
using System.Diagnostics;
using System.Xml.Linq;
using System.Xml.Schema;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using Seldavex.PowerTools.Workbook.Physical;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Seldavex.PowerTools.Workbook;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical
{
    /// <summary>
    /// There are no comments for DocumentManifest complexType.
    /// </summary>
    public class DocumentManifest : XTypedElement, IXMetaData
    {
        /// <summary>
        /// Backing list for AnimationOnByDefault. It stays null until the property is read or given
        /// a non-null value, and a null assignment returns it to null. The same lifecycle holds for
        /// every list field below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<AnimationOnByDefaultLocalType> _animationOnByDefaultElements;
        /// <summary>
        /// Backing list for AutoCreateAndUpdateDsdphoneLayouts; the child name it is bound to is
        /// spelled "AutoCreateAndUpdateDSDPhoneLayouts", with different casing from the field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<AutoCreateAndUpdateDsdphoneLayoutsLocalType> _autoCreateAndUpdateDsdphoneLayoutsElements;
        /// <summary>
        /// Backing list for BasicButtonObject; null until first read or non-null assignment.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<BasicButtonObjectLocalType> _basicButtonObjectElements;
        /// <summary>
        /// Backing list for CascadingFilters; created on demand by the property getter or setter
        /// and nulled again by a null assignment.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<CascadingFiltersLocalType> _cascadingFiltersElements;
        /// <summary>
        /// Backing list for Extensions; the child element name matches the property name exactly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<ExtensionsLocalType> _extensionsElements;
        /// <summary>
        /// Backing list for GroupAction. It is independent of the GroupActionAddRemove list,
        /// because the two are bound to different child names.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<GroupActionLocalType> _groupActionElements;
        /// <summary>
        /// Backing list for GroupActionAddRemove; bound to the child name "GroupActionAddRemove",
        /// not to GroupAction.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<GroupActionAddRemoveLocalType> _groupActionAddRemoveElements;
        /// <summary>
        /// Backing list for Heatmap; null until the Heatmap property first needs it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<HeatmapLocalType> _heatmapElements;
        /// <summary>
        /// Backing list for HyperNormalizedExtracts; the child element name it is bound to contains
        /// an underscore, "Hyper_NormalizedExtracts".
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<HyperNormalizedExtractsLocalType> _hyperNormalizedExtractsElements;
        /// <summary>
        /// Backing list for Iso8601defaultCalendarPref; the XML name is
        /// "ISO8601DefaultCalendarPref", in upper-case letters, unlike the field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<Iso8601defaultCalendarPrefLocalType> _iso8601defaultCalendarPrefElements;
        /// <summary>
        /// Backing list for Iso8601periodTypes; the XML name is "ISO8601PeriodTypes".
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<Iso8601periodTypesLocalType> _iso8601periodTypesElements;
        /// <summary>
        /// Backing list for Iso8601WeekNumberingSp1; the XML name is "ISO8601WeekNumbering_SP1",
        /// with an underscore before the suffix.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<Iso8601WeekNumberingSp1LocalType> _iso8601WeekNumberingSp1Elements;
        /// <summary>
        /// Backing list for IntuitiveSorting; kept separate from the IntuitivesortingSp2 list,
        /// whose child name is different.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<IntuitiveSortingLocalType> _intuitiveSortingElements;
        /// <summary>
        /// Backing list for IntuitivesortingSp2; the XML name is "IntuitiveSorting_SP2", with a
        /// capital S and an underscore.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<IntuitivesortingSp2LocalType> _intuitivesortingSp2Elements;
        /// <summary>
        /// Backing list for LocalDataTyped; created lazily like the others.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<LocalDataTypedLocalType> _localDataTypedElements;
        /// <summary>
        /// Backing list for MapboxVectorStylesAndLayers; the child name matches the property name.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<MapboxVectorStylesAndLayersLocalType> _mapboxVectorStylesAndLayersElements;
        /// <summary>
        /// Backing list for MarkAnimation; null until first needed.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<MarkAnimationLocalType> _markAnimationElements;
        /// <summary>
        /// Backing list for NavigationAction; created by the getter or by a first non-null
        /// assignment.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<NavigationActionLocalType> _navigationActionElements;
        /// <summary>
        /// Backing list for ObjectModelEncapsulateLegacy.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<ObjectModelEncapsulateLegacyLocalType> _objectModelEncapsulateLegacyElements;
        /// <summary>
        /// Backing list for ObjectModelExtractV2; the child name keeps the "V2" suffix unchanged.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<ObjectModelExtractV2LocalType> _objectModelExtractV2Elements;
        /// <summary>
        /// Backing list for ObjectModelTableType.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<ObjectModelTableTypeLocalType> _objectModelTableTypeElements;
        /// <summary>
        /// Backing list for SchemaViewerObjectModel.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<SchemaViewerObjectModelLocalType> _schemaViewerObjectModelElements;
        /// <summary>
        /// Backing list for SetMembershipControl.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<SetMembershipControlLocalType> _setMembershipControlElements;
        /// <summary>
        /// Backing list for SheetIdentifierTracking.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<SheetIdentifierTrackingLocalType> _sheetIdentifierTrackingElements;
        /// <summary>
        /// Backing list for SortTagCleanup.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<SortTagCleanupLocalType> _sortTagCleanupElements;
        /// <summary>
        /// Backing list for SpatialFileLayer.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<SpatialFileLayerLocalType> _spatialFileLayerElements;
        /// <summary>
        /// Backing list for SpecificWebTargetsForActions.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<SpecificWebTargetsForActionsLocalType> _specificWebTargetsForActionsElements;
        /// <summary>
        /// Backing list for VconnDownstreamExtractsWithWarnings; the XML name begins "VConn", with
        /// a capital C, unlike the field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<VconnDownstreamExtractsWithWarningsLocalType> _vconnDownstreamExtractsWithWarningsElements;
        /// <summary>
        /// Backing list for WindowsPersistSimpleIdentifiers.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<WindowsPersistSimpleIdentifiersLocalType> _windowsPersistSimpleIdentifiersElements;
        /// <summary>
        /// Backing list for WorksheetBackgroundTransparency; it is a separate list from
        /// ZoneBackgroundTransparency.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<WorksheetBackgroundTransparencyLocalType> _worksheetBackgroundTransparencyElements;
        /// <summary>
        /// Backing list for ZoneBackgroundTransparency.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<ZoneBackgroundTransparencyLocalType> _zoneBackgroundTransparencyElements;
        /// <summary>
        /// Backing list for ZoneFriendlyName, the last of the 32 child lists.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<ZoneFriendlyNameLocalType> _zoneFriendlyNameElements;
        /// <summary>
        /// Shared by all instances and filled once by BuildElementDictionary. Each of the 32 child
        /// names maps to the open generic typeof(IList&lt;&gt;), and LocalElementsDictionary
        /// returns this object itself.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary;

        /// <summary>
        /// Shared unordered-sequence content model built once in the static constructor and
        /// returned by GetContentModel for every instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;

        /// <summary>
        /// Cast the XML element to the type DocumentManifest.
        /// </summary>
        /// <param name="xe">The XML element to be cast.</param>
        public static explicit operator DocumentManifest(XElement xe)
        {
            // Converts through LinqToXsd's ToXTypedElement with the same LinqToXsdTypeManager
            // singleton that the properties and metadata use, so all typed access to this element
            // goes through one type manager.
            return XTypedServices.ToXTypedElement<DocumentManifest>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// The runtime runs this static constructor once, before the type is first used. If it
        /// throws, every later use of DocumentManifest fails with a TypeInitializationException.
        /// </summary>
        static DocumentManifest()
        {
            // The dictionary has to exist before BuildElementDictionary runs, because that method
            // only calls Add on it. With the two lines swapped, the first Add would throw a
            // NullReferenceException.
            localElementDictionary = new Dictionary<XName, Type>();
            // Dictionary.Add throws on a duplicate key, so a child name entered twice in
            // BuildElementDictionary would abort the whole static constructor.
            BuildElementDictionary();
            // Lists the same 32 names, in the same order as the dictionary and the fields, as
            // items of an unordered sequence; the names must match those keys character for
            // character.
            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                new UnorderedSequenceItemContentModelEntity(XName.Get("AnimationOnByDefault", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("AutoCreateAndUpdateDSDPhoneLayouts", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("BasicButtonObject", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("CascadingFilters", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("Extensions", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("GroupAction", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("GroupActionAddRemove", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("Heatmap", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("Hyper_NormalizedExtracts", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("ISO8601DefaultCalendarPref", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("ISO8601PeriodTypes", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("ISO8601WeekNumbering_SP1", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("IntuitiveSorting", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("IntuitiveSorting_SP2", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("LocalDataTyped", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("MapboxVectorStylesAndLayers", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("MarkAnimation", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("NavigationAction", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("ObjectModelEncapsulateLegacy", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("ObjectModelExtractV2", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("ObjectModelTableType", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("SchemaViewerObjectModel", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("SetMembershipControl", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("SheetIdentifierTracking", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("SortTagCleanup", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("SpatialFileLayer", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("SpecificWebTargetsForActions", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("VConnDownstreamExtractsWithWarnings", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("WindowsPersistSimpleIdentifiers", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("WorksheetBackgroundTransparency", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("ZoneBackgroundTransparency", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("ZoneFriendlyName", ""), false)});
        }

        /// <summary>
        /// Initialize a new instance of the DocumentManifest class.
        /// </summary>
        public DocumentManifest()
        {
        }

        
        /// <summary>
        /// Gets or sets the list of AnimationOnByDefaultLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<AnimationOnByDefaultLocalType> AnimationOnByDefault
        {
            // Creates the list on first read instead of in the constructor, so the getter never
            // returns null and a manifest whose child is never touched allocates nothing.
            get
            {
                if (_animationOnByDefaultElements == null) {
                    // The list receives this element, the shared type manager and the exact child
                    // name "AnimationOnByDefault" in no namespace. If this string differed from
                    // the dictionary key and the content-model entry, the property and the
                    // metadata would refer to different children.
                    _animationOnByDefaultElements = new XFeatureFlagTypedElementList<AnimationOnByDefaultLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("AnimationOnByDefault", ""));
                }

                // Every later read returns the same instance, so a caller who keeps the list keeps
                // working on what the property exposes until a null assignment replaces the field.
                return _animationOnByDefaultElements;
            }

            // Three cases. Null discards the list. A non-null value with no list yet creates one
            // seeded from that value. A non-null value when a list exists refills that existing
            // list in place.
            set
            {
                if (value == null) {
                    // Assigning null on a manifest whose list was never created skips both steps
                    // and just returns, so clearing an untouched property costs nothing.
                    if (_animationOnByDefaultElements != null) {
                        // Clear runs before the field is nulled, so the items the list held are
                        // emptied instead of being left behind when the reference is dropped. The
                        // next read builds a fresh list object.
                        _animationOnByDefaultElements.Clear();
                        _animationOnByDefaultElements = null;
                    }

                    return;
                }

                // With no list yet, Initialize builds one already seeded from value, so the method
                // returns at once instead of falling through to SetList.
                if (_animationOnByDefaultElements == null) {
                    _animationOnByDefaultElements = XFeatureFlagTypedElementList<AnimationOnByDefaultLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("AnimationOnByDefault", ""));
                    return;
                }
                // An existing list is refilled by XTypedServices.SetList rather than replaced, so
                // the field keeps pointing at the same object. A reference obtained earlier from
                // the getter is still the object the property uses.
                XTypedServices.SetList(_animationOnByDefaultElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of AutoCreateAndUpdateDsdphoneLayoutsLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<AutoCreateAndUpdateDsdphoneLayoutsLocalType> AutoCreateAndUpdateDsdphoneLayouts
        {
            // Reads lazily, like AnimationOnByDefault; the first access creates the list and later
            // ones return it unchanged.
            get
            {
                if (_autoCreateAndUpdateDsdphoneLayoutsElements == null) {
                    // The child name here is "AutoCreateAndUpdateDSDPhoneLayouts", spelled in the
                    // casing of the XML and not of the property. XName comparison is
                    // case-sensitive, so "Dsdphone" would name a different element.
                    _autoCreateAndUpdateDsdphoneLayoutsElements = new XFeatureFlagTypedElementList<AutoCreateAndUpdateDsdphoneLayoutsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("AutoCreateAndUpdateDSDPhoneLayouts", ""));
                }

                return _autoCreateAndUpdateDsdphoneLayoutsElements;
            }

            // Null drops the list, a first non-null value creates it, and a later value overwrites
            // it in place.
            set
            {
                if (value == null) {
                    // Only an existing list needs clearing; with none, the null assignment simply
                    // returns.
                    if (_autoCreateAndUpdateDsdphoneLayoutsElements != null) {
                        _autoCreateAndUpdateDsdphoneLayoutsElements.Clear();
                        _autoCreateAndUpdateDsdphoneLayoutsElements = null;
                    }

                    return;
                }

                if (_autoCreateAndUpdateDsdphoneLayoutsElements == null) {
                    // Initialize must get the same name string as the getter,
                    // "AutoCreateAndUpdateDSDPhoneLayouts", or a list created by assignment would
                    // be bound to a different child than one created by reading.
                    _autoCreateAndUpdateDsdphoneLayoutsElements = XFeatureFlagTypedElementList<AutoCreateAndUpdateDsdphoneLayoutsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("AutoCreateAndUpdateDSDPhoneLayouts", ""));
                    return;
                }
                // Keeps the current list object and refills it from value.
                XTypedServices.SetList(_autoCreateAndUpdateDsdphoneLayoutsElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of BasicButtonObjectLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<BasicButtonObjectLocalType> BasicButtonObject
        {
            // Never returns null: the list is created on first read.
            get
            {
                if (_basicButtonObjectElements == null) {
                    // Bound to the child "BasicButtonObject" in no namespace, the same key the
                    // dictionary and content model use.
                    _basicButtonObjectElements = new XFeatureFlagTypedElementList<BasicButtonObjectLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("BasicButtonObject", ""));
                }

                return _basicButtonObjectElements;
            }

            // A null value clears and drops the list; non-null values create or refill it.
            set
            {
                if (value == null) {
                    if (_basicButtonObjectElements != null) {
                        _basicButtonObjectElements.Clear();
                        _basicButtonObjectElements = null;
                    }

                    return;
                }

                if (_basicButtonObjectElements == null) {
                    // Creates the list and seeds it from value in one call when no list exists
                    // yet.
                    _basicButtonObjectElements = XFeatureFlagTypedElementList<BasicButtonObjectLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("BasicButtonObject", ""));
                    return;
                }
                // The existing list is refilled, not swapped, so earlier references to it stay the
                // property's own list.
                XTypedServices.SetList(_basicButtonObjectElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of CascadingFiltersLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<CascadingFiltersLocalType> CascadingFilters
        {
            // Creates the CascadingFilters list lazily on first read.
            get
            {
                if (_cascadingFiltersElements == null) {
                    // Bound to "CascadingFilters"; the string must stay the same in the setter,
                    // dictionary, content model and nested SchemaName.
                    _cascadingFiltersElements = new XFeatureFlagTypedElementList<CascadingFiltersLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("CascadingFilters", ""));
                }

                return _cascadingFiltersElements;
            }

            // Handles null, first assignment and reassignment in the same three steps as the other
            // list properties.
            set
            {
                if (value == null) {
                    if (_cascadingFiltersElements != null) {
                        // Clears the old list before forgetting it, so its items do not outlive
                        // the property's reference.
                        _cascadingFiltersElements.Clear();
                        _cascadingFiltersElements = null;
                    }

                    return;
                }

                if (_cascadingFiltersElements == null) {
                    _cascadingFiltersElements = XFeatureFlagTypedElementList<CascadingFiltersLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("CascadingFilters", ""));
                    return;
                }
                // Reassignment refills the existing list through SetList instead of allocating a
                // new one.
                XTypedServices.SetList(_cascadingFiltersElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of ExtensionsLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<ExtensionsLocalType> Extensions
        {
            // The Extensions list is created on first read, and every read after that returns the
            // same object.
            get
            {
                if (_extensionsElements == null) {
                    // Bound to the child "Extensions" in no namespace.
                    _extensionsElements = new XFeatureFlagTypedElementList<ExtensionsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("Extensions", ""));
                }

                return _extensionsElements;
            }

            // Null removes the list; otherwise the list is created from value or refilled from it.
            set
            {
                if (value == null) {
                    if (_extensionsElements != null) {
                        _extensionsElements.Clear();
                        _extensionsElements = null;
                    }

                    return;
                }

                if (_extensionsElements == null) {
                    // First non-null assignment with no prior read: the list is built directly
                    // from value.
                    _extensionsElements = XFeatureFlagTypedElementList<ExtensionsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("Extensions", ""));
                    return;
                }
                // Refills the list the getter already handed out.
                XTypedServices.SetList(_extensionsElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of GroupActionLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<GroupActionLocalType> GroupAction
        {
            // Lazily creates the GroupAction list; this property never sees GroupActionAddRemove
            // children because those are bound to a different name.
            get
            {
                if (_groupActionElements == null) {
                    // The name "GroupAction" is matched exactly, so "GroupActionAddRemove"
                    // children are not part of this list.
                    _groupActionElements = new XFeatureFlagTypedElementList<GroupActionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("GroupAction", ""));
                }

                return _groupActionElements;
            }

            // Null drops the list, and any non-null value creates or refills it.
            set
            {
                if (value == null) {
                    if (_groupActionElements != null) {
                        _groupActionElements.Clear();
                        _groupActionElements = null;
                    }

                    return;
                }

                if (_groupActionElements == null) {
                    // Builds and seeds the list from value when the getter has never run.
                    _groupActionElements = XFeatureFlagTypedElementList<GroupActionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("GroupAction", ""));
                    return;
                }
                // Refills the existing list in place.
                XTypedServices.SetList(_groupActionElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of GroupActionAddRemoveLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<GroupActionAddRemoveLocalType> GroupActionAddRemove
        {
            // Created on first read, like the other list properties.
            get
            {
                if (_groupActionAddRemoveElements == null) {
                    // Bound to "GroupActionAddRemove"; it and the GroupAction list each see only
                    // their own children.
                    _groupActionAddRemoveElements = new XFeatureFlagTypedElementList<GroupActionAddRemoveLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("GroupActionAddRemove", ""));
                }

                return _groupActionAddRemoveElements;
            }

            // Null clears and forgets the list; a value creates or refills it.
            set
            {
                if (value == null) {
                    if (_groupActionAddRemoveElements != null) {
                        _groupActionAddRemoveElements.Clear();
                        _groupActionAddRemoveElements = null;
                    }

                    return;
                }

                if (_groupActionAddRemoveElements == null) {
                    // The setter and getter pass the same child name, so whichever creates the
                    // list first binds it the same way.
                    _groupActionAddRemoveElements = XFeatureFlagTypedElementList<GroupActionAddRemoveLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("GroupActionAddRemove", ""));
                    return;
                }
                // Refills the existing list from value.
                XTypedServices.SetList(_groupActionAddRemoveElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of HeatmapLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<HeatmapLocalType> Heatmap
        {
            // Heatmap reads create the list once and then reuse it.
            get
            {
                if (_heatmapElements == null) {
                    // Bound to the child "Heatmap" in no namespace.
                    _heatmapElements = new XFeatureFlagTypedElementList<HeatmapLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("Heatmap", ""));
                }

                return _heatmapElements;
            }

            // Null discards, first value creates, later value refills.
            set
            {
                if (value == null) {
                    if (_heatmapElements != null) {
                        // Clears before the reference is dropped.
                        _heatmapElements.Clear();
                        _heatmapElements = null;
                    }

                    return;
                }

                if (_heatmapElements == null) {
                    _heatmapElements = XFeatureFlagTypedElementList<HeatmapLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("Heatmap", ""));
                    return;
                }
                // Keeps the existing list and replaces its contents.
                XTypedServices.SetList(_heatmapElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of HyperNormalizedExtractsLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<HyperNormalizedExtractsLocalType> HyperNormalizedExtracts
        {
            // The list is created on first read.
            get
            {
                if (_hyperNormalizedExtractsElements == null) {
                    // The child name has an underscore, "Hyper_NormalizedExtracts", which the C#
                    // name leaves out. The string must stay in this form here, in the setter, the
                    // dictionary, the content model and the nested SchemaName.
                    _hyperNormalizedExtractsElements = new XFeatureFlagTypedElementList<HyperNormalizedExtractsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("Hyper_NormalizedExtracts", ""));
                }

                return _hyperNormalizedExtractsElements;
            }

            // Same null, create and refill branches as the other list properties.
            set
            {
                if (value == null) {
                    if (_hyperNormalizedExtractsElements != null) {
                        _hyperNormalizedExtractsElements.Clear();
                        _hyperNormalizedExtractsElements = null;
                    }

                    return;
                }

                if (_hyperNormalizedExtractsElements == null) {
                    // Uses the underscored name "Hyper_NormalizedExtracts", so a list created here
                    // is bound the same way as one created by the getter.
                    _hyperNormalizedExtractsElements = XFeatureFlagTypedElementList<HyperNormalizedExtractsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("Hyper_NormalizedExtracts", ""));
                    return;
                }
                // Refills in place rather than replacing the list object.
                XTypedServices.SetList(_hyperNormalizedExtractsElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of Iso8601defaultCalendarPrefLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<Iso8601defaultCalendarPrefLocalType> Iso8601defaultCalendarPref
        {
            // Lazily creates the list on first read.
            get
            {
                if (_iso8601defaultCalendarPrefElements == null) {
                    // The XML name is "ISO8601DefaultCalendarPref". Because XName matching is
                    // case-sensitive, the lower-case "default" of the C# name would not match.
                    _iso8601defaultCalendarPrefElements = new XFeatureFlagTypedElementList<Iso8601defaultCalendarPrefLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("ISO8601DefaultCalendarPref", ""));
                }

                return _iso8601defaultCalendarPrefElements;
            }

            // Null drops the list, and a non-null value creates or refills it.
            set
            {
                if (value == null) {
                    if (_iso8601defaultCalendarPrefElements != null) {
                        _iso8601defaultCalendarPrefElements.Clear();
                        _iso8601defaultCalendarPrefElements = null;
                    }

                    return;
                }

                if (_iso8601defaultCalendarPrefElements == null) {
                    // Passes the upper-case "ISO8601DefaultCalendarPref", the same string as the
                    // getter.
                    _iso8601defaultCalendarPrefElements = XFeatureFlagTypedElementList<Iso8601defaultCalendarPrefLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("ISO8601DefaultCalendarPref", ""));
                    return;
                }
                // Refills the list the getter already created.
                XTypedServices.SetList(_iso8601defaultCalendarPrefElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of Iso8601periodTypesLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<Iso8601periodTypesLocalType> Iso8601periodTypes
        {
            // Created on first read and reused after that.
            get
            {
                if (_iso8601periodTypesElements == null) {
                    // The XML name is "ISO8601PeriodTypes", with a capital P and upper-case ISO,
                    // unlike the property name.
                    _iso8601periodTypesElements = new XFeatureFlagTypedElementList<Iso8601periodTypesLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("ISO8601PeriodTypes", ""));
                }

                return _iso8601periodTypesElements;
            }

            // Null clears and forgets the list, and values create or refill it.
            set
            {
                if (value == null) {
                    if (_iso8601periodTypesElements != null) {
                        _iso8601periodTypesElements.Clear();
                        _iso8601periodTypesElements = null;
                    }

                    return;
                }

                if (_iso8601periodTypesElements == null) {
                    // Seeds a new list from value under "ISO8601PeriodTypes".
                    _iso8601periodTypesElements = XFeatureFlagTypedElementList<Iso8601periodTypesLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("ISO8601PeriodTypes", ""));
                    return;
                }
                // Refills in place.
                XTypedServices.SetList(_iso8601periodTypesElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of Iso8601WeekNumberingSp1LocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<Iso8601WeekNumberingSp1LocalType> Iso8601WeekNumberingSp1
        {
            // Created on first read.
            get
            {
                if (_iso8601WeekNumberingSp1Elements == null) {
                    // The XML name is "ISO8601WeekNumbering_SP1", with an underscore and
                    // upper-case suffix, while the property is Iso8601WeekNumberingSp1.
                    _iso8601WeekNumberingSp1Elements = new XFeatureFlagTypedElementList<Iso8601WeekNumberingSp1LocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("ISO8601WeekNumbering_SP1", ""));
                }

                return _iso8601WeekNumberingSp1Elements;
            }

            // Null, first value and later value are handled the same way as for every other list
            // property.
            set
            {
                if (value == null) {
                    if (_iso8601WeekNumberingSp1Elements != null) {
                        _iso8601WeekNumberingSp1Elements.Clear();
                        _iso8601WeekNumberingSp1Elements = null;
                    }

                    return;
                }

                if (_iso8601WeekNumberingSp1Elements == null) {
                    // The setter repeats the exact underscored name so both creation paths bind
                    // the same child.
                    _iso8601WeekNumberingSp1Elements = XFeatureFlagTypedElementList<Iso8601WeekNumberingSp1LocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("ISO8601WeekNumbering_SP1", ""));
                    return;
                }
                // Replaces the contents of the existing list.
                XTypedServices.SetList(_iso8601WeekNumberingSp1Elements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of IntuitiveSortingLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<IntuitiveSortingLocalType> IntuitiveSorting
        {
            // Creates the IntuitiveSorting list on first read.
            get
            {
                if (_intuitiveSortingElements == null) {
                    // Bound to "IntuitiveSorting" only. "IntuitiveSorting_SP2" children are a
                    // different name and belong to IntuitivesortingSp2.
                    _intuitiveSortingElements = new XFeatureFlagTypedElementList<IntuitiveSortingLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("IntuitiveSorting", ""));
                }

                return _intuitiveSortingElements;
            }

            // Null drops the list, and values create or refill it.
            set
            {
                if (value == null) {
                    if (_intuitiveSortingElements != null) {
                        _intuitiveSortingElements.Clear();
                        _intuitiveSortingElements = null;
                    }

                    return;
                }

                if (_intuitiveSortingElements == null) {
                    // Seeds a new list from value when none exists yet.
                    _intuitiveSortingElements = XFeatureFlagTypedElementList<IntuitiveSortingLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("IntuitiveSorting", ""));
                    return;
                }
                // Keeps the list object and refills it.
                XTypedServices.SetList(_intuitiveSortingElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of IntuitivesortingSp2LocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<IntuitivesortingSp2LocalType> IntuitivesortingSp2
        {
            // Created on first read.
            get
            {
                if (_intuitivesortingSp2Elements == null) {
                    // The XML name is "IntuitiveSorting_SP2", with a capital S and an underscore,
                    // though the property is spelled IntuitivesortingSp2.
                    _intuitivesortingSp2Elements = new XFeatureFlagTypedElementList<IntuitivesortingSp2LocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("IntuitiveSorting_SP2", ""));
                }

                return _intuitivesortingSp2Elements;
            }

            // Follows the same three-way setter logic as the other properties.
            set
            {
                if (value == null) {
                    if (_intuitivesortingSp2Elements != null) {
                        _intuitivesortingSp2Elements.Clear();
                        _intuitivesortingSp2Elements = null;
                    }

                    return;
                }

                if (_intuitivesortingSp2Elements == null) {
                    // Uses the same "IntuitiveSorting_SP2" string as the getter.
                    _intuitivesortingSp2Elements = XFeatureFlagTypedElementList<IntuitivesortingSp2LocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("IntuitiveSorting_SP2", ""));
                    return;
                }
                // Refills in place.
                XTypedServices.SetList(_intuitivesortingSp2Elements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of LocalDataTypedLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<LocalDataTypedLocalType> LocalDataTyped
        {
            // LocalDataTyped reads create the list once and then reuse it.
            get
            {
                if (_localDataTypedElements == null) {
                    // Bound to the child "LocalDataTyped" in no namespace.
                    _localDataTypedElements = new XFeatureFlagTypedElementList<LocalDataTypedLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("LocalDataTyped", ""));
                }

                return _localDataTypedElements;
            }

            // Null clears and discards; a value creates or refills.
            set
            {
                if (value == null) {
                    if (_localDataTypedElements != null) {
                        _localDataTypedElements.Clear();
                        _localDataTypedElements = null;
                    }

                    return;
                }

                if (_localDataTypedElements == null) {
                    // A first assignment builds the list straight from value.
                    _localDataTypedElements = XFeatureFlagTypedElementList<LocalDataTypedLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("LocalDataTyped", ""));
                    return;
                }
                // Refills the existing list.
                XTypedServices.SetList(_localDataTypedElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of MapboxVectorStylesAndLayersLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<MapboxVectorStylesAndLayersLocalType> MapboxVectorStylesAndLayers
        {
            // Created lazily on first read.
            get
            {
                if (_mapboxVectorStylesAndLayersElements == null) {
                    // Bound to "MapboxVectorStylesAndLayers"; the name matches the property
                    // exactly.
                    _mapboxVectorStylesAndLayersElements = new XFeatureFlagTypedElementList<MapboxVectorStylesAndLayersLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("MapboxVectorStylesAndLayers", ""));
                }

                return _mapboxVectorStylesAndLayersElements;
            }

            // Null drops the list; other values create or refill it.
            set
            {
                if (value == null) {
                    if (_mapboxVectorStylesAndLayersElements != null) {
                        _mapboxVectorStylesAndLayersElements.Clear();
                        _mapboxVectorStylesAndLayersElements = null;
                    }

                    return;
                }

                if (_mapboxVectorStylesAndLayersElements == null) {
                    // Seeds the list from value when none exists.
                    _mapboxVectorStylesAndLayersElements = XFeatureFlagTypedElementList<MapboxVectorStylesAndLayersLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("MapboxVectorStylesAndLayers", ""));
                    return;
                }
                // Refills the current list rather than replacing it.
                XTypedServices.SetList(_mapboxVectorStylesAndLayersElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of MarkAnimationLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<MarkAnimationLocalType> MarkAnimation
        {
            // The MarkAnimation list is created on first read.
            get
            {
                if (_markAnimationElements == null) {
                    // Bound to the child "MarkAnimation".
                    _markAnimationElements = new XFeatureFlagTypedElementList<MarkAnimationLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("MarkAnimation", ""));
                }

                return _markAnimationElements;
            }

            // Null, first value and later value take the usual three branches.
            set
            {
                if (value == null) {
                    if (_markAnimationElements != null) {
                        // Clears the old list before the field is reset.
                        _markAnimationElements.Clear();
                        _markAnimationElements = null;
                    }

                    return;
                }

                if (_markAnimationElements == null) {
                    _markAnimationElements = XFeatureFlagTypedElementList<MarkAnimationLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("MarkAnimation", ""));
                    return;
                }
                // Refills in place.
                XTypedServices.SetList(_markAnimationElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of NavigationActionLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<NavigationActionLocalType> NavigationAction
        {
            // Created on first read and reused after that.
            get
            {
                if (_navigationActionElements == null) {
                    // Bound to "NavigationAction" in no namespace.
                    _navigationActionElements = new XFeatureFlagTypedElementList<NavigationActionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("NavigationAction", ""));
                }

                return _navigationActionElements;
            }

            // Null discards the list; non-null values create or refill it.
            set
            {
                if (value == null) {
                    if (_navigationActionElements != null) {
                        _navigationActionElements.Clear();
                        _navigationActionElements = null;
                    }

                    return;
                }

                if (_navigationActionElements == null) {
                    // Builds a seeded list when none exists.
                    _navigationActionElements = XFeatureFlagTypedElementList<NavigationActionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("NavigationAction", ""));
                    return;
                }
                // Keeps the list object and replaces its items.
                XTypedServices.SetList(_navigationActionElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of ObjectModelEncapsulateLegacyLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<ObjectModelEncapsulateLegacyLocalType> ObjectModelEncapsulateLegacy
        {
            // Lazily creates the list.
            get
            {
                if (_objectModelEncapsulateLegacyElements == null) {
                    // Bound to "ObjectModelEncapsulateLegacy".
                    _objectModelEncapsulateLegacyElements = new XFeatureFlagTypedElementList<ObjectModelEncapsulateLegacyLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("ObjectModelEncapsulateLegacy", ""));
                }

                return _objectModelEncapsulateLegacyElements;
            }

            // Same setter branches as the other list properties.
            set
            {
                if (value == null) {
                    if (_objectModelEncapsulateLegacyElements != null) {
                        _objectModelEncapsulateLegacyElements.Clear();
                        _objectModelEncapsulateLegacyElements = null;
                    }

                    return;
                }

                if (_objectModelEncapsulateLegacyElements == null) {
                    // A first non-null assignment creates the list from value.
                    _objectModelEncapsulateLegacyElements = XFeatureFlagTypedElementList<ObjectModelEncapsulateLegacyLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("ObjectModelEncapsulateLegacy", ""));
                    return;
                }
                // Refills in place.
                XTypedServices.SetList(_objectModelEncapsulateLegacyElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of ObjectModelExtractV2LocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<ObjectModelExtractV2LocalType> ObjectModelExtractV2
        {
            // Created on first read.
            get
            {
                if (_objectModelExtractV2Elements == null) {
                    // Bound to "ObjectModelExtractV2", suffix included.
                    _objectModelExtractV2Elements = new XFeatureFlagTypedElementList<ObjectModelExtractV2LocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("ObjectModelExtractV2", ""));
                }

                return _objectModelExtractV2Elements;
            }

            // Null drops the list; values create or refill it.
            set
            {
                if (value == null) {
                    if (_objectModelExtractV2Elements != null) {
                        _objectModelExtractV2Elements.Clear();
                        _objectModelExtractV2Elements = null;
                    }

                    return;
                }

                if (_objectModelExtractV2Elements == null) {
                    // Seeds a new list from value.
                    _objectModelExtractV2Elements = XFeatureFlagTypedElementList<ObjectModelExtractV2LocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("ObjectModelExtractV2", ""));
                    return;
                }
                // Refills the existing list.
                XTypedServices.SetList(_objectModelExtractV2Elements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of ObjectModelTableTypeLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<ObjectModelTableTypeLocalType> ObjectModelTableType
        {
            // The ObjectModelTableType list is created on first read.
            get
            {
                if (_objectModelTableTypeElements == null) {
                    // Bound to the child "ObjectModelTableType".
                    _objectModelTableTypeElements = new XFeatureFlagTypedElementList<ObjectModelTableTypeLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("ObjectModelTableType", ""));
                }

                return _objectModelTableTypeElements;
            }

            // Usual null, create and refill handling.
            set
            {
                if (value == null) {
                    if (_objectModelTableTypeElements != null) {
                        _objectModelTableTypeElements.Clear();
                        _objectModelTableTypeElements = null;
                    }

                    return;
                }

                if (_objectModelTableTypeElements == null) {
                    // Creates the list from value if the getter never ran.
                    _objectModelTableTypeElements = XFeatureFlagTypedElementList<ObjectModelTableTypeLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("ObjectModelTableType", ""));
                    return;
                }
                // Refills in place.
                XTypedServices.SetList(_objectModelTableTypeElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of SchemaViewerObjectModelLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<SchemaViewerObjectModelLocalType> SchemaViewerObjectModel
        {
            // Created lazily on first read.
            get
            {
                if (_schemaViewerObjectModelElements == null) {
                    // Bound to "SchemaViewerObjectModel".
                    _schemaViewerObjectModelElements = new XFeatureFlagTypedElementList<SchemaViewerObjectModelLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("SchemaViewerObjectModel", ""));
                }

                return _schemaViewerObjectModelElements;
            }

            // Null clears and forgets the list; values create or refill it.
            set
            {
                if (value == null) {
                    if (_schemaViewerObjectModelElements != null) {
                        _schemaViewerObjectModelElements.Clear();
                        _schemaViewerObjectModelElements = null;
                    }

                    return;
                }

                if (_schemaViewerObjectModelElements == null) {
                    // Seeds a new list under the same name as the getter.
                    _schemaViewerObjectModelElements = XFeatureFlagTypedElementList<SchemaViewerObjectModelLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("SchemaViewerObjectModel", ""));
                    return;
                }
                // Refills the existing list.
                XTypedServices.SetList(_schemaViewerObjectModelElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of SetMembershipControlLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<SetMembershipControlLocalType> SetMembershipControl
        {
            // Created on first read.
            get
            {
                if (_setMembershipControlElements == null) {
                    // Bound to "SetMembershipControl".
                    _setMembershipControlElements = new XFeatureFlagTypedElementList<SetMembershipControlLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("SetMembershipControl", ""));
                }

                return _setMembershipControlElements;
            }

            // Same three branches as the other setters.
            set
            {
                if (value == null) {
                    if (_setMembershipControlElements != null) {
                        _setMembershipControlElements.Clear();
                        _setMembershipControlElements = null;
                    }

                    return;
                }

                if (_setMembershipControlElements == null) {
                    // A first assignment builds the list from value.
                    _setMembershipControlElements = XFeatureFlagTypedElementList<SetMembershipControlLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("SetMembershipControl", ""));
                    return;
                }
                // Keeps the list object and refills it.
                XTypedServices.SetList(_setMembershipControlElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of SheetIdentifierTrackingLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<SheetIdentifierTrackingLocalType> SheetIdentifierTracking
        {
            // Created on first read and then reused.
            get
            {
                if (_sheetIdentifierTrackingElements == null) {
                    // Bound to "SheetIdentifierTracking".
                    _sheetIdentifierTrackingElements = new XFeatureFlagTypedElementList<SheetIdentifierTrackingLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("SheetIdentifierTracking", ""));
                }

                return _sheetIdentifierTrackingElements;
            }

            // Null drops the list; values create or refill it.
            set
            {
                if (value == null) {
                    if (_sheetIdentifierTrackingElements != null) {
                        _sheetIdentifierTrackingElements.Clear();
                        _sheetIdentifierTrackingElements = null;
                    }

                    return;
                }

                if (_sheetIdentifierTrackingElements == null) {
                    // Seeds a new list from value.
                    _sheetIdentifierTrackingElements = XFeatureFlagTypedElementList<SheetIdentifierTrackingLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("SheetIdentifierTracking", ""));
                    return;
                }
                // Refills in place.
                XTypedServices.SetList(_sheetIdentifierTrackingElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of SortTagCleanupLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<SortTagCleanupLocalType> SortTagCleanup
        {
            // Created lazily on first read.
            get
            {
                if (_sortTagCleanupElements == null) {
                    // Bound to "SortTagCleanup".
                    _sortTagCleanupElements = new XFeatureFlagTypedElementList<SortTagCleanupLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("SortTagCleanup", ""));
                }

                return _sortTagCleanupElements;
            }

            // Usual null, create and refill branches.
            set
            {
                if (value == null) {
                    if (_sortTagCleanupElements != null) {
                        _sortTagCleanupElements.Clear();
                        _sortTagCleanupElements = null;
                    }

                    return;
                }

                if (_sortTagCleanupElements == null) {
                    // Creates the list from value when none exists.
                    _sortTagCleanupElements = XFeatureFlagTypedElementList<SortTagCleanupLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("SortTagCleanup", ""));
                    return;
                }
                // Refills the existing list.
                XTypedServices.SetList(_sortTagCleanupElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of SpatialFileLayerLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<SpatialFileLayerLocalType> SpatialFileLayer
        {
            // Created on first read.
            get
            {
                if (_spatialFileLayerElements == null) {
                    // Bound to "SpatialFileLayer".
                    _spatialFileLayerElements = new XFeatureFlagTypedElementList<SpatialFileLayerLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("SpatialFileLayer", ""));
                }

                return _spatialFileLayerElements;
            }

            // Null discards the list; other values create or refill it.
            set
            {
                if (value == null) {
                    if (_spatialFileLayerElements != null) {
                        _spatialFileLayerElements.Clear();
                        _spatialFileLayerElements = null;
                    }

                    return;
                }

                if (_spatialFileLayerElements == null) {
                    // Seeds a new list from value.
                    _spatialFileLayerElements = XFeatureFlagTypedElementList<SpatialFileLayerLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("SpatialFileLayer", ""));
                    return;
                }
                // Keeps the list object and replaces its items.
                XTypedServices.SetList(_spatialFileLayerElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of SpecificWebTargetsForActionsLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<SpecificWebTargetsForActionsLocalType> SpecificWebTargetsForActions
        {
            // Created lazily on first read.
            get
            {
                if (_specificWebTargetsForActionsElements == null) {
                    // Bound to "SpecificWebTargetsForActions".
                    _specificWebTargetsForActionsElements = new XFeatureFlagTypedElementList<SpecificWebTargetsForActionsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("SpecificWebTargetsForActions", ""));
                }

                return _specificWebTargetsForActionsElements;
            }

            // Same setter logic as the other list properties.
            set
            {
                if (value == null) {
                    if (_specificWebTargetsForActionsElements != null) {
                        _specificWebTargetsForActionsElements.Clear();
                        _specificWebTargetsForActionsElements = null;
                    }

                    return;
                }

                if (_specificWebTargetsForActionsElements == null) {
                    // A first assignment creates the list from value.
                    _specificWebTargetsForActionsElements = XFeatureFlagTypedElementList<SpecificWebTargetsForActionsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("SpecificWebTargetsForActions", ""));
                    return;
                }
                // Refills in place.
                XTypedServices.SetList(_specificWebTargetsForActionsElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of VconnDownstreamExtractsWithWarningsLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<VconnDownstreamExtractsWithWarningsLocalType> VconnDownstreamExtractsWithWarnings
        {
            // Created on first read.
            get
            {
                if (_vconnDownstreamExtractsWithWarningsElements == null) {
                    // The XML name starts "VConn", with a capital C, while the property is spelled
                    // Vconn. The exact casing matters because XName comparison is case-sensitive.
                    _vconnDownstreamExtractsWithWarningsElements = new XFeatureFlagTypedElementList<VconnDownstreamExtractsWithWarningsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("VConnDownstreamExtractsWithWarnings", ""));
                }

                return _vconnDownstreamExtractsWithWarningsElements;
            }

            // Null drops the list; values create or refill it.
            set
            {
                if (value == null) {
                    if (_vconnDownstreamExtractsWithWarningsElements != null) {
                        _vconnDownstreamExtractsWithWarningsElements.Clear();
                        _vconnDownstreamExtractsWithWarningsElements = null;
                    }

                    return;
                }

                if (_vconnDownstreamExtractsWithWarningsElements == null) {
                    // Passes the same "VConnDownstreamExtractsWithWarnings" string as the getter.
                    _vconnDownstreamExtractsWithWarningsElements = XFeatureFlagTypedElementList<VconnDownstreamExtractsWithWarningsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("VConnDownstreamExtractsWithWarnings", ""));
                    return;
                }
                // Refills the existing list.
                XTypedServices.SetList(_vconnDownstreamExtractsWithWarningsElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of WindowsPersistSimpleIdentifiersLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<WindowsPersistSimpleIdentifiersLocalType> WindowsPersistSimpleIdentifiers
        {
            // Created on first read.
            get
            {
                if (_windowsPersistSimpleIdentifiersElements == null) {
                    // Bound to "WindowsPersistSimpleIdentifiers".
                    _windowsPersistSimpleIdentifiersElements = new XFeatureFlagTypedElementList<WindowsPersistSimpleIdentifiersLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("WindowsPersistSimpleIdentifiers", ""));
                }

                return _windowsPersistSimpleIdentifiersElements;
            }

            // Usual three-way handling of null, first value and later value.
            set
            {
                if (value == null) {
                    if (_windowsPersistSimpleIdentifiersElements != null) {
                        _windowsPersistSimpleIdentifiersElements.Clear();
                        _windowsPersistSimpleIdentifiersElements = null;
                    }

                    return;
                }

                if (_windowsPersistSimpleIdentifiersElements == null) {
                    // Seeds a new list from value.
                    _windowsPersistSimpleIdentifiersElements = XFeatureFlagTypedElementList<WindowsPersistSimpleIdentifiersLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("WindowsPersistSimpleIdentifiers", ""));
                    return;
                }
                // Refills in place.
                XTypedServices.SetList(_windowsPersistSimpleIdentifiersElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of WorksheetBackgroundTransparencyLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<WorksheetBackgroundTransparencyLocalType> WorksheetBackgroundTransparency
        {
            // Created lazily on first read.
            get
            {
                if (_worksheetBackgroundTransparencyElements == null) {
                    // Bound to "WorksheetBackgroundTransparency"; ZoneBackgroundTransparency
                    // children are not part of this list.
                    _worksheetBackgroundTransparencyElements = new XFeatureFlagTypedElementList<WorksheetBackgroundTransparencyLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("WorksheetBackgroundTransparency", ""));
                }

                return _worksheetBackgroundTransparencyElements;
            }

            // Null clears and forgets the list; values create or refill it.
            set
            {
                if (value == null) {
                    if (_worksheetBackgroundTransparencyElements != null) {
                        _worksheetBackgroundTransparencyElements.Clear();
                        _worksheetBackgroundTransparencyElements = null;
                    }

                    return;
                }

                if (_worksheetBackgroundTransparencyElements == null) {
                    // Creates the list from value when none exists.
                    _worksheetBackgroundTransparencyElements = XFeatureFlagTypedElementList<WorksheetBackgroundTransparencyLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("WorksheetBackgroundTransparency", ""));
                    return;
                }
                // Keeps the list object and refills it.
                XTypedServices.SetList(_worksheetBackgroundTransparencyElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of ZoneBackgroundTransparencyLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<ZoneBackgroundTransparencyLocalType> ZoneBackgroundTransparency
        {
            // Created on first read.
            get
            {
                if (_zoneBackgroundTransparencyElements == null) {
                    // Bound to "ZoneBackgroundTransparency".
                    _zoneBackgroundTransparencyElements = new XFeatureFlagTypedElementList<ZoneBackgroundTransparencyLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("ZoneBackgroundTransparency", ""));
                }

                return _zoneBackgroundTransparencyElements;
            }

            // Same setter branches as the other properties.
            set
            {
                if (value == null) {
                    if (_zoneBackgroundTransparencyElements != null) {
                        _zoneBackgroundTransparencyElements.Clear();
                        _zoneBackgroundTransparencyElements = null;
                    }

                    return;
                }

                if (_zoneBackgroundTransparencyElements == null) {
                    // Seeds a new list from value.
                    _zoneBackgroundTransparencyElements = XFeatureFlagTypedElementList<ZoneBackgroundTransparencyLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("ZoneBackgroundTransparency", ""));
                    return;
                }
                // Refills the existing list.
                XTypedServices.SetList(_zoneBackgroundTransparencyElements, value);
            }
        }

        /// <summary>
        /// Gets or sets the list of ZoneFriendlyNameLocalType objects that are in the feature set
        /// and have been enabled.
        /// </summary>
        public IList<ZoneFriendlyNameLocalType> ZoneFriendlyName
        {
            // Created on first read; this is the last of the 32 list properties.
            get
            {
                if (_zoneFriendlyNameElements == null) {
                    // Bound to "ZoneFriendlyName".
                    _zoneFriendlyNameElements = new XFeatureFlagTypedElementList<ZoneFriendlyNameLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("ZoneFriendlyName", ""));
                }

                return _zoneFriendlyNameElements;
            }

            // Null drops the list; values create or refill it.
            set
            {
                if (value == null) {
                    if (_zoneFriendlyNameElements != null) {
                        _zoneFriendlyNameElements.Clear();
                        _zoneFriendlyNameElements = null;
                    }

                    return;
                }

                if (_zoneFriendlyNameElements == null) {
                    // A first assignment builds the list from value.
                    _zoneFriendlyNameElements = XFeatureFlagTypedElementList<ZoneFriendlyNameLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("ZoneFriendlyName", ""));
                    return;
                }
                // Refills in place.
                XTypedServices.SetList(_zoneFriendlyNameElements, value);
            }
        }

        
        
        /// <summary>
        /// Implemented explicitly, so it is reachable only through an IXMetaData reference. It
        /// returns the static dictionary itself, so every instance exposes the same object, and a
        /// change made through one instance would be seen by all.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
        {
            get
            {
                return localElementDictionary;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName
        {
            get
            {
                // The manifest's own element name, "document-format-change-manifest" in no
                // namespace, which is unrelated to the class name; this is the name the type
                // reports to LinqToXsd.
                return XName.Get("document-format-change-manifest", "");
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                // Reports Fragment, the same origin that each nested child type reports.
                return SchemaOrigin.Fragment;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get
            {
                // Returns the same singleton the properties pass to their lists, keeping one
                // manager for the whole manifest.
                return LinqToXsdTypeManager.Instance;
            }
        }

        /// <summary>
        /// Returns a shallow copy of this element.
        /// </summary>
        public override XTypedElement Clone()
        {
            // Uses the non-generic CloneXTypedElement overload, whereas the nested child types
            // call the generic overload with their own type.
            return XTypedServices.CloneXTypedElement(this);
        }

        /// <summary>
        /// Runs only from the static constructor, after the dictionary has been created. It adds
        /// each child name once, in the same order as the content model.
        /// </summary>
        private static void BuildElementDictionary()
        {
            // Every value is the open generic typeof(IList<>) rather than a closed list or child
            // type. Keys are XName values, so case and underscores must match the property strings
            // exactly.
            localElementDictionary.Add(XName.Get("AnimationOnByDefault", ""), typeof(IList<>));
            // Key spelled "AutoCreateAndUpdateDSDPhoneLayouts", matching the property's string and
            // not its C# name.
            localElementDictionary.Add(XName.Get("AutoCreateAndUpdateDSDPhoneLayouts", ""), typeof(IList<>));
            localElementDictionary.Add(XName.Get("BasicButtonObject", ""), typeof(IList<>));
            localElementDictionary.Add(XName.Get("CascadingFilters", ""), typeof(IList<>));
            localElementDictionary.Add(XName.Get("Extensions", ""), typeof(IList<>));
            localElementDictionary.Add(XName.Get("GroupAction", ""), typeof(IList<>));
            localElementDictionary.Add(XName.Get("GroupActionAddRemove", ""), typeof(IList<>));
            localElementDictionary.Add(XName.Get("Heatmap", ""), typeof(IList<>));
            // The underscored "Hyper_NormalizedExtracts" is the key; the property name drops the
            // underscore.
            localElementDictionary.Add(XName.Get("Hyper_NormalizedExtracts", ""), typeof(IList<>));
            // Upper-case "ISO8601DefaultCalendarPref", as used in the property and the content
            // model.
            localElementDictionary.Add(XName.Get("ISO8601DefaultCalendarPref", ""), typeof(IList<>));
            // "ISO8601PeriodTypes", cased as in the XML.
            localElementDictionary.Add(XName.Get("ISO8601PeriodTypes", ""), typeof(IList<>));
            // "ISO8601WeekNumbering_SP1", with the underscore kept.
            localElementDictionary.Add(XName.Get("ISO8601WeekNumbering_SP1", ""), typeof(IList<>));
            localElementDictionary.Add(XName.Get("IntuitiveSorting", ""), typeof(IList<>));
            // "IntuitiveSorting_SP2" is a key distinct from "IntuitiveSorting" two lines up; both
            // must stay unique or Add throws.
            localElementDictionary.Add(XName.Get("IntuitiveSorting_SP2", ""), typeof(IList<>));
            localElementDictionary.Add(XName.Get("LocalDataTyped", ""), typeof(IList<>));
            localElementDictionary.Add(XName.Get("MapboxVectorStylesAndLayers", ""), typeof(IList<>));
            localElementDictionary.Add(XName.Get("MarkAnimation", ""), typeof(IList<>));
            localElementDictionary.Add(XName.Get("NavigationAction", ""), typeof(IList<>));
            localElementDictionary.Add(XName.Get("ObjectModelEncapsulateLegacy", ""), typeof(IList<>));
            localElementDictionary.Add(XName.Get("ObjectModelExtractV2", ""), typeof(IList<>));
            localElementDictionary.Add(XName.Get("ObjectModelTableType", ""), typeof(IList<>));
            localElementDictionary.Add(XName.Get("SchemaViewerObjectModel", ""), typeof(IList<>));
            localElementDictionary.Add(XName.Get("SetMembershipControl", ""), typeof(IList<>));
            localElementDictionary.Add(XName.Get("SheetIdentifierTracking", ""), typeof(IList<>));
            localElementDictionary.Add(XName.Get("SortTagCleanup", ""), typeof(IList<>));
            localElementDictionary.Add(XName.Get("SpatialFileLayer", ""), typeof(IList<>));
            localElementDictionary.Add(XName.Get("SpecificWebTargetsForActions", ""), typeof(IList<>));
            // "VConnDownstreamExtractsWithWarnings", with a capital C, as in the getter.
            localElementDictionary.Add(XName.Get("VConnDownstreamExtractsWithWarnings", ""), typeof(IList<>));
            localElementDictionary.Add(XName.Get("WindowsPersistSimpleIdentifiers", ""), typeof(IList<>));
            localElementDictionary.Add(XName.Get("WorksheetBackgroundTransparency", ""), typeof(IList<>));
            localElementDictionary.Add(XName.Get("ZoneBackgroundTransparency", ""), typeof(IList<>));
            // The 32nd and last entry; any new child must be added here, to the content model, to
            // a field and property, and as a nested type.
            localElementDictionary.Add(XName.Get("ZoneFriendlyName", ""), typeof(IList<>));
        }

        ContentModelEntity IXMetaData.GetContentModel()
        {
            // Returns the static unordered sequence built once in the static constructor; all
            // instances share it.
            return contentModel;
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.AnimationOnByDefaultLocalType complexType.
        /// </summary>
        public class AnimationOnByDefaultLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type AnimationOnByDefaultLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator AnimationOnByDefaultLocalType(XElement xe)
            {
                // Wraps an XElement as this child type through the same LinqToXsdTypeManager
                // singleton the parent uses.
                return XTypedServices.ToXTypedElement<AnimationOnByDefaultLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the AnimationOnByDefaultLocalType class.
            /// </summary>
            public AnimationOnByDefaultLocalType()
            {
            }

            
                        
            /// <summary>
            /// Explicit interface member, so it is visible only through an IXMetaData reference.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // Must equal the name the parent uses for this child in its property,
                    // dictionary and content model: "AnimationOnByDefault" in no namespace.
                    return XName.Get("AnimationOnByDefault", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
                    // Reports Fragment, the same origin as the parent manifest.
                    return SchemaOrigin.Fragment;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager
            {
                get
                {
                    // Returns the shared type manager, the same one the parent's lists receive.
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Uses the generic CloneXTypedElement with this class as the type argument, unlike
                // the parent, which calls the non-generic overload.
                return XTypedServices.CloneXTypedElement<AnimationOnByDefaultLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // The class declares no child elements or attributes, so it returns
                // ContentModelEntity.Default instead of building its own model.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.AutoCreateAndUpdateDSDPhoneLayoutsLocalType complexType.
        /// </summary>
        public class AutoCreateAndUpdateDsdphoneLayoutsLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type AutoCreateAndUpdateDsdphoneLayoutsLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator AutoCreateAndUpdateDsdphoneLayoutsLocalType(XElement xe)
            {
                // Converts through the shared type manager, like the parent's cast.
                return XTypedServices.ToXTypedElement<AutoCreateAndUpdateDsdphoneLayoutsLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the AutoCreateAndUpdateDsdphoneLayoutsLocalType class.
            /// </summary>
            public AutoCreateAndUpdateDsdphoneLayoutsLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // The schema name is "AutoCreateAndUpdateDSDPhoneLayouts", cased differently
                    // from the class name and identical to the parent's property string.
                    return XName.Get("AutoCreateAndUpdateDSDPhoneLayouts", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
                    // Same Fragment origin as the parent and its other child types.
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<AutoCreateAndUpdateDsdphoneLayoutsLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // No children of its own, so the default content model is returned.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.BasicButtonObjectLocalType complexType.
        /// </summary>
        public class BasicButtonObjectLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type BasicButtonObjectLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator BasicButtonObjectLocalType(XElement xe)
            {
                // Wraps an XElement through the shared type manager.
                return XTypedServices.ToXTypedElement<BasicButtonObjectLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the BasicButtonObjectLocalType class.
            /// </summary>
            public BasicButtonObjectLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // Must match "BasicButtonObject" in the parent's property, dictionary and
                    // content model.
                    return XName.Get("BasicButtonObject", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<BasicButtonObjectLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Default content model, because the class declares no content.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.CascadingFiltersLocalType complexType.
        /// </summary>
        public class CascadingFiltersLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type CascadingFiltersLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator CascadingFiltersLocalType(XElement xe)
            {
                // Converts an XElement to this type through the shared manager.
                return XTypedServices.ToXTypedElement<CascadingFiltersLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the CascadingFiltersLocalType class.
            /// </summary>
            public CascadingFiltersLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "CascadingFilters", the same string the parent binds its list to.
                    return XName.Get("CascadingFilters", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<CascadingFiltersLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Returns the default model; there is no child content to describe.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.ExtensionsLocalType complexType.
        /// </summary>
        public class ExtensionsLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type ExtensionsLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator ExtensionsLocalType(XElement xe)
            {
                // Wraps an XElement through the shared type manager.
                return XTypedServices.ToXTypedElement<ExtensionsLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the ExtensionsLocalType class.
            /// </summary>
            public ExtensionsLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "Extensions", matching the parent's property and metadata strings.
                    return XName.Get("Extensions", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<ExtensionsLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Default content model, since nothing is declared inside.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.GroupActionLocalType complexType.
        /// </summary>
        public class GroupActionLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type GroupActionLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator GroupActionLocalType(XElement xe)
            {
                // Converts through the shared manager.
                return XTypedServices.ToXTypedElement<GroupActionLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the GroupActionLocalType class.
            /// </summary>
            public GroupActionLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "GroupAction". A GroupActionAddRemove element has a different name and maps
                    // to its own nested type.
                    return XName.Get("GroupAction", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<GroupActionLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Default content model.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.GroupActionAddRemoveLocalType complexType.
        /// </summary>
        public class GroupActionAddRemoveLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type GroupActionAddRemoveLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator GroupActionAddRemoveLocalType(XElement xe)
            {
                // Wraps an XElement through the shared type manager.
                return XTypedServices.ToXTypedElement<GroupActionAddRemoveLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the GroupActionAddRemoveLocalType class.
            /// </summary>
            public GroupActionAddRemoveLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "GroupActionAddRemove", matching the parent's list binding.
                    return XName.Get("GroupActionAddRemove", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<GroupActionAddRemoveLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // No declared content, so the default model is returned.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.HeatmapLocalType complexType.
        /// </summary>
        public class HeatmapLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type HeatmapLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator HeatmapLocalType(XElement xe)
            {
                // Converts through the shared manager.
                return XTypedServices.ToXTypedElement<HeatmapLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the HeatmapLocalType class.
            /// </summary>
            public HeatmapLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "Heatmap", the same name the parent uses.
                    return XName.Get("Heatmap", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<HeatmapLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Default content model.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.HyperNormalizedExtractsLocalType complexType.
        /// </summary>
        public class HyperNormalizedExtractsLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type HyperNormalizedExtractsLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator HyperNormalizedExtractsLocalType(XElement xe)
            {
                // Wraps an XElement through the shared type manager.
                return XTypedServices.ToXTypedElement<HyperNormalizedExtractsLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the HyperNormalizedExtractsLocalType class.
            /// </summary>
            public HyperNormalizedExtractsLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // Keeps the underscore: "Hyper_NormalizedExtracts" must match the parent's
                    // strings, although the class name omits it.
                    return XName.Get("Hyper_NormalizedExtracts", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<HyperNormalizedExtractsLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Default content model, as the class declares no content.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.Iso8601defaultCalendarPrefLocalType complexType.
        /// </summary>
        public class Iso8601defaultCalendarPrefLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type Iso8601defaultCalendarPrefLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator Iso8601defaultCalendarPrefLocalType(XElement xe)
            {
                // Converts through the shared manager.
                return XTypedServices.ToXTypedElement<Iso8601defaultCalendarPrefLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the Iso8601defaultCalendarPrefLocalType class.
            /// </summary>
            public Iso8601defaultCalendarPrefLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "ISO8601DefaultCalendarPref" in upper case, matching the parent's binding
                    // rather than this class's casing.
                    return XName.Get("ISO8601DefaultCalendarPref", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<Iso8601defaultCalendarPrefLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Default content model.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.Iso8601periodTypesLocalType complexType.
        /// </summary>
        public class Iso8601periodTypesLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type Iso8601periodTypesLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator Iso8601periodTypesLocalType(XElement xe)
            {
                // Wraps an XElement through the shared type manager.
                return XTypedServices.ToXTypedElement<Iso8601periodTypesLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the Iso8601periodTypesLocalType class.
            /// </summary>
            public Iso8601periodTypesLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "ISO8601PeriodTypes", cased as in the XML and in the parent's strings.
                    return XName.Get("ISO8601PeriodTypes", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<Iso8601periodTypesLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // No declared children, so the default model is returned.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.Iso8601WeekNumberingSp1LocalType complexType.
        /// </summary>
        public class Iso8601WeekNumberingSp1LocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type Iso8601WeekNumberingSp1LocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator Iso8601WeekNumberingSp1LocalType(XElement xe)
            {
                // Converts through the shared manager.
                return XTypedServices.ToXTypedElement<Iso8601WeekNumberingSp1LocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the Iso8601WeekNumberingSp1LocalType class.
            /// </summary>
            public Iso8601WeekNumberingSp1LocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "ISO8601WeekNumbering_SP1", with the underscore the class name leaves out.
                    return XName.Get("ISO8601WeekNumbering_SP1", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<Iso8601WeekNumberingSp1LocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Default content model.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.IntuitiveSortingLocalType complexType.
        /// </summary>
        public class IntuitiveSortingLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type IntuitiveSortingLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator IntuitiveSortingLocalType(XElement xe)
            {
                // Wraps an XElement through the shared type manager.
                return XTypedServices.ToXTypedElement<IntuitiveSortingLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the IntuitiveSortingLocalType class.
            /// </summary>
            public IntuitiveSortingLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "IntuitiveSorting", the name without the "_SP2" suffix.
                    return XName.Get("IntuitiveSorting", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<IntuitiveSortingLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Default content model, since nothing is declared inside.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.IntuitivesortingSp2LocalType complexType.
        /// </summary>
        public class IntuitivesortingSp2LocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type IntuitivesortingSp2LocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator IntuitivesortingSp2LocalType(XElement xe)
            {
                // Converts through the shared manager.
                return XTypedServices.ToXTypedElement<IntuitivesortingSp2LocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the IntuitivesortingSp2LocalType class.
            /// </summary>
            public IntuitivesortingSp2LocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "IntuitiveSorting_SP2", with a capital S and an underscore, matching the
                    // parent's binding.
                    return XName.Get("IntuitiveSorting_SP2", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<IntuitivesortingSp2LocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Default content model.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.LocalDataTypedLocalType complexType.
        /// </summary>
        public class LocalDataTypedLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type LocalDataTypedLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator LocalDataTypedLocalType(XElement xe)
            {
                // Wraps an XElement through the shared type manager.
                return XTypedServices.ToXTypedElement<LocalDataTypedLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the LocalDataTypedLocalType class.
            /// </summary>
            public LocalDataTypedLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "LocalDataTyped", as in the parent's property and metadata.
                    return XName.Get("LocalDataTyped", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<LocalDataTypedLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // No declared content, so the default model is returned.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.MapboxVectorStylesAndLayersLocalType complexType.
        /// </summary>
        public class MapboxVectorStylesAndLayersLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type MapboxVectorStylesAndLayersLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator MapboxVectorStylesAndLayersLocalType(XElement xe)
            {
                // Converts through the shared manager.
                return XTypedServices.ToXTypedElement<MapboxVectorStylesAndLayersLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the MapboxVectorStylesAndLayersLocalType class.
            /// </summary>
            public MapboxVectorStylesAndLayersLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "MapboxVectorStylesAndLayers", the same name the parent uses.
                    return XName.Get("MapboxVectorStylesAndLayers", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<MapboxVectorStylesAndLayersLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Default content model.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.MarkAnimationLocalType complexType.
        /// </summary>
        public class MarkAnimationLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type MarkAnimationLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator MarkAnimationLocalType(XElement xe)
            {
                // Wraps an XElement through the shared type manager.
                return XTypedServices.ToXTypedElement<MarkAnimationLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the MarkAnimationLocalType class.
            /// </summary>
            public MarkAnimationLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "MarkAnimation", matching the parent's strings.
                    return XName.Get("MarkAnimation", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<MarkAnimationLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Default content model, as the class declares no content.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.NavigationActionLocalType complexType.
        /// </summary>
        public class NavigationActionLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type NavigationActionLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator NavigationActionLocalType(XElement xe)
            {
                // Converts through the shared manager.
                return XTypedServices.ToXTypedElement<NavigationActionLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the NavigationActionLocalType class.
            /// </summary>
            public NavigationActionLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "NavigationAction", as bound by the parent's list.
                    return XName.Get("NavigationAction", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<NavigationActionLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Default content model.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.ObjectModelEncapsulateLegacyLocalType complexType.
        /// </summary>
        public class ObjectModelEncapsulateLegacyLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type ObjectModelEncapsulateLegacyLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator ObjectModelEncapsulateLegacyLocalType(XElement xe)
            {
                // Wraps an XElement through the shared type manager.
                return XTypedServices.ToXTypedElement<ObjectModelEncapsulateLegacyLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the ObjectModelEncapsulateLegacyLocalType class.
            /// </summary>
            public ObjectModelEncapsulateLegacyLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "ObjectModelEncapsulateLegacy", matching the parent.
                    return XName.Get("ObjectModelEncapsulateLegacy", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<ObjectModelEncapsulateLegacyLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // No declared children, so the default model is returned.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.ObjectModelExtractV2LocalType complexType.
        /// </summary>
        public class ObjectModelExtractV2LocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type ObjectModelExtractV2LocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator ObjectModelExtractV2LocalType(XElement xe)
            {
                // Converts through the shared manager.
                return XTypedServices.ToXTypedElement<ObjectModelExtractV2LocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the ObjectModelExtractV2LocalType class.
            /// </summary>
            public ObjectModelExtractV2LocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "ObjectModelExtractV2", suffix included, as in the parent.
                    return XName.Get("ObjectModelExtractV2", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<ObjectModelExtractV2LocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Default content model.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.ObjectModelTableTypeLocalType complexType.
        /// </summary>
        public class ObjectModelTableTypeLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type ObjectModelTableTypeLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator ObjectModelTableTypeLocalType(XElement xe)
            {
                // Wraps an XElement through the shared type manager.
                return XTypedServices.ToXTypedElement<ObjectModelTableTypeLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the ObjectModelTableTypeLocalType class.
            /// </summary>
            public ObjectModelTableTypeLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "ObjectModelTableType", matching the parent's property and metadata.
                    return XName.Get("ObjectModelTableType", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<ObjectModelTableTypeLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Default content model, since nothing is declared inside.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.SchemaViewerObjectModelLocalType complexType.
        /// </summary>
        public class SchemaViewerObjectModelLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type SchemaViewerObjectModelLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator SchemaViewerObjectModelLocalType(XElement xe)
            {
                // Converts through the shared manager.
                return XTypedServices.ToXTypedElement<SchemaViewerObjectModelLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the SchemaViewerObjectModelLocalType class.
            /// </summary>
            public SchemaViewerObjectModelLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "SchemaViewerObjectModel", the same string the parent binds.
                    return XName.Get("SchemaViewerObjectModel", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<SchemaViewerObjectModelLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Default content model.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.SetMembershipControlLocalType complexType.
        /// </summary>
        public class SetMembershipControlLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type SetMembershipControlLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator SetMembershipControlLocalType(XElement xe)
            {
                // Wraps an XElement through the shared type manager.
                return XTypedServices.ToXTypedElement<SetMembershipControlLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the SetMembershipControlLocalType class.
            /// </summary>
            public SetMembershipControlLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "SetMembershipControl", matching the parent.
                    return XName.Get("SetMembershipControl", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<SetMembershipControlLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // No declared content, so the default model is returned.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.SheetIdentifierTrackingLocalType complexType.
        /// </summary>
        public class SheetIdentifierTrackingLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type SheetIdentifierTrackingLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator SheetIdentifierTrackingLocalType(XElement xe)
            {
                // Converts through the shared manager.
                return XTypedServices.ToXTypedElement<SheetIdentifierTrackingLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the SheetIdentifierTrackingLocalType class.
            /// </summary>
            public SheetIdentifierTrackingLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "SheetIdentifierTracking", as used by the parent.
                    return XName.Get("SheetIdentifierTracking", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<SheetIdentifierTrackingLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Default content model.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.SortTagCleanupLocalType complexType.
        /// </summary>
        public class SortTagCleanupLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type SortTagCleanupLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator SortTagCleanupLocalType(XElement xe)
            {
                // Wraps an XElement through the shared type manager.
                return XTypedServices.ToXTypedElement<SortTagCleanupLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the SortTagCleanupLocalType class.
            /// </summary>
            public SortTagCleanupLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "SortTagCleanup", matching the parent's strings.
                    return XName.Get("SortTagCleanup", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<SortTagCleanupLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Default content model, as the class declares no content.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.SpatialFileLayerLocalType complexType.
        /// </summary>
        public class SpatialFileLayerLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type SpatialFileLayerLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator SpatialFileLayerLocalType(XElement xe)
            {
                // Converts through the shared manager.
                return XTypedServices.ToXTypedElement<SpatialFileLayerLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the SpatialFileLayerLocalType class.
            /// </summary>
            public SpatialFileLayerLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "SpatialFileLayer", as bound by the parent.
                    return XName.Get("SpatialFileLayer", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<SpatialFileLayerLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Default content model.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.SpecificWebTargetsForActionsLocalType complexType.
        /// </summary>
        public class SpecificWebTargetsForActionsLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type SpecificWebTargetsForActionsLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator SpecificWebTargetsForActionsLocalType(XElement xe)
            {
                // Wraps an XElement through the shared type manager.
                return XTypedServices.ToXTypedElement<SpecificWebTargetsForActionsLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the SpecificWebTargetsForActionsLocalType class.
            /// </summary>
            public SpecificWebTargetsForActionsLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "SpecificWebTargetsForActions", matching the parent.
                    return XName.Get("SpecificWebTargetsForActions", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<SpecificWebTargetsForActionsLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // No declared children, so the default model is returned.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.VconnDownstreamExtractsWithWarningsLocalType complexType.
        /// </summary>
        public class VconnDownstreamExtractsWithWarningsLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type VconnDownstreamExtractsWithWarningsLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator VconnDownstreamExtractsWithWarningsLocalType(XElement xe)
            {
                // Converts through the shared manager.
                return XTypedServices.ToXTypedElement<VconnDownstreamExtractsWithWarningsLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the VconnDownstreamExtractsWithWarningsLocalType class.
            /// </summary>
            public VconnDownstreamExtractsWithWarningsLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "VConnDownstreamExtractsWithWarnings", with a capital C, as in the parent's
                    // strings and unlike this class name.
                    return XName.Get("VConnDownstreamExtractsWithWarnings", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<VconnDownstreamExtractsWithWarningsLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Default content model.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.WindowsPersistSimpleIdentifiersLocalType complexType.
        /// </summary>
        public class WindowsPersistSimpleIdentifiersLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type WindowsPersistSimpleIdentifiersLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator WindowsPersistSimpleIdentifiersLocalType(XElement xe)
            {
                // Wraps an XElement through the shared type manager.
                return XTypedServices.ToXTypedElement<WindowsPersistSimpleIdentifiersLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the WindowsPersistSimpleIdentifiersLocalType class.
            /// </summary>
            public WindowsPersistSimpleIdentifiersLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "WindowsPersistSimpleIdentifiers", matching the parent.
                    return XName.Get("WindowsPersistSimpleIdentifiers", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<WindowsPersistSimpleIdentifiersLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Default content model, since nothing is declared inside.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.WorksheetBackgroundTransparencyLocalType complexType.
        /// </summary>
        public class WorksheetBackgroundTransparencyLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type WorksheetBackgroundTransparencyLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator WorksheetBackgroundTransparencyLocalType(XElement xe)
            {
                // Converts through the shared manager.
                return XTypedServices.ToXTypedElement<WorksheetBackgroundTransparencyLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the WorksheetBackgroundTransparencyLocalType class.
            /// </summary>
            public WorksheetBackgroundTransparencyLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "WorksheetBackgroundTransparency", distinct from the zone variant below.
                    return XName.Get("WorksheetBackgroundTransparency", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<WorksheetBackgroundTransparencyLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Default content model.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.ZoneBackgroundTransparencyLocalType complexType.
        /// </summary>
        public class ZoneBackgroundTransparencyLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type ZoneBackgroundTransparencyLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator ZoneBackgroundTransparencyLocalType(XElement xe)
            {
                // Wraps an XElement through the shared type manager.
                return XTypedServices.ToXTypedElement<ZoneBackgroundTransparencyLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the ZoneBackgroundTransparencyLocalType class.
            /// </summary>
            public ZoneBackgroundTransparencyLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "ZoneBackgroundTransparency", matching the parent's binding.
                    return XName.Get("ZoneBackgroundTransparency", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<ZoneBackgroundTransparencyLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // No declared content, so the default model is returned.
                return ContentModelEntity.Default;
            }
        }


	    /// <summary>
        /// There are no comments for DocumentManifest.ZoneFriendlyNameLocalType complexType.
        /// </summary>
        public class ZoneFriendlyNameLocalType : XTypedElement, IXMetaData
        {

	        /// <summary>
            /// Cast the XML element to the type ZoneFriendlyNameLocalType.
            /// </summary>
            /// <param name="xe">The XML element to be cast.</param>
            public static explicit operator ZoneFriendlyNameLocalType(XElement xe)
            {
                // Converts through the shared manager, like every other child type.
                return XTypedServices.ToXTypedElement<ZoneFriendlyNameLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
                        
            /// <summary>
            /// Initialize a new instance of the ZoneFriendlyNameLocalType class.
            /// </summary>
            public ZoneFriendlyNameLocalType()
            {
            }

            
                        
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // "ZoneFriendlyName", the last child name, matching the parent's property,
                    // dictionary and content model.
                    return XName.Get("ZoneFriendlyName", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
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
            
            /// <summary>
            /// Returns a shallow copy of this element.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Generic clone typed to this class.
                return XTypedServices.CloneXTypedElement<ZoneFriendlyNameLocalType>(this);
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Default content model; like every nested type here, it declares no children of
                // its own.
                return ContentModelEntity.Default;
            }
        }
    }
}
