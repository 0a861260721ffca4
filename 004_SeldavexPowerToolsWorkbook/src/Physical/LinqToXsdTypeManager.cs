/*
 * Maps unnamespaced XML names to the generated workbook classes so that LinqToXsd can choose which
 * class wraps an element. A static constructor fills one table of local type names and one table
 * of global elements, where "workbook" is the only global element. The constructor also creates
 * the single instance that every typed class hands to XTypedServices. The schema set is created
 * lazily and left empty here. Callers read the tables and the schema set only through the
 * ILinqToXsdTypeManager interface, while GetRootType and AddSchemas are static helpers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical
{
    /// <summary>
    /// The interface members are implemented explicitly, so code reaches them through Instance cast
    /// to ILinqToXsdTypeManager and not through the class itself.
    /// </summary>
    public class LinqToXsdTypeManager : ILinqToXsdTypeManager
    {
        /// <summary>
        /// Keyed by local element name in the empty namespace. The same name with a namespace will
        /// not match any entry.
        /// </summary>
        private static Dictionary<XName, Type> typeDictionary;
        /// <summary>
        /// Holds only the global root element, so a lookup for any other name misses.
        /// </summary>
        private static Dictionary<XName, Type> elementDictionary;
        /// <summary>
        /// Null until the Schemas property is first read or assigned.
        /// </summary>
        private static XmlSchemaSet schemaSet;

        /// <summary>
        /// The order matters. Both dictionaries must exist before the Build methods add to them,
        /// and the singleton is created before the tables are filled. Because Dictionary.Add throws
        /// on a repeated key, a duplicate entry makes the static constructor fail, and the class
        /// then becomes unusable for the rest of the process.
        /// </summary>
        static LinqToXsdTypeManager()
        {
            typeDictionary = new Dictionary<XName, Type>();
            elementDictionary = new Dictionary<XName, Type>();
            typeManagerSingleton = new LinqToXsdTypeManager();
            LinqToXsdTypeManager.BuildTypeDictionary();
            LinqToXsdTypeManager.BuildElementDictionary();
        }

        /// <summary>
        /// The first read creates an empty XmlSchemaSet. CompareExchange stores it only if the
        /// field is still null, so when two threads race, only one set is kept and both callers get
        /// that stored set.
        /// </summary>
        XmlSchemaSet ILinqToXsdTypeManager.Schemas
        {
            get
            {
                if (schemaSet == null)
                {
                    XmlSchemaSet value = new XmlSchemaSet();
                    Interlocked.CompareExchange<XmlSchemaSet>(ref schemaSet, value, null);
                }
                return schemaSet;
            }
            // Unlike the getter, assignment writes the field directly and replaces any set that is
            // already stored.
            set { schemaSet = value; }
        }

        /// <summary>
        /// Returns the live dictionary and not a copy, so any change a caller makes is seen by
        /// every later lookup in the process.
        /// </summary>
        Dictionary<XName, Type> ILinqToXsdTypeManager.GlobalTypeDictionary
        {
            get { return typeDictionary; }
        }

        Dictionary<XName, Type> ILinqToXsdTypeManager.GlobalElementDictionary
        {
            get { return elementDictionary; }
        }

        /// <summary>
        /// Uses the shared empty mapping from XTypedServices, because no root content types are
        /// remapped here.
        /// </summary>
        Dictionary<Type, Type> ILinqToXsdTypeManager.RootContentTypeMapping
        {
            get { return XTypedServices.EmptyTypeMappingDictionary; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static LinqToXsdTypeManager typeManagerSingleton;

        /// <summary>
        /// Set once by the static constructor and never reassigned, so every typed class shares
        /// this one instance.
        /// </summary>
        public static LinqToXsdTypeManager Instance
        {
            get { return typeManagerSingleton; }
        }

        /// <summary>
        /// Several names can map to one class. For example, ten names, from "color" through
        /// "wedge-size", all map to PaneSpecificationMarkEncoding, and "default-size", "max-size"
        /// and "min-size" all map to SizeCT. The entries are in alphabetical order, but Dictionary
        /// lookup does not depend on that order. What matters is that each key is unique.
        /// </summary>
        private static void BuildTypeDictionary()
        {
            // Each key is a local name in the empty namespace, written as XName.Get(name, ""), to
            // match the unnamespaced elements of the workbook document.
            typeDictionary.Add(XName.Get("activation", ""), typeof(ActionListActionActivationGActivation));
            typeDictionary.Add(XName.Get("additional-resource", ""), typeof(DataOrientationLinkCT));
            typeDictionary.Add(XName.Get("aliases", ""), typeof(DataSourceAliases));
            typeDictionary.Add(XName.Get("alphabetic-sort", ""), typeof(AlphabeticSort));
            typeDictionary.Add(XName.Get("analysis-fields", ""), typeof(AnalyticModelOptionalFieldsCT));
            typeDictionary.Add(XName.Get("annotations", ""), typeof(FlipboardAnnotations));
            typeDictionary.Add(XName.Get("bottom-right", ""), typeof(AnnotationVisualCoordinate));
            typeDictionary.Add(XName.Get("calculations", ""), typeof(DataConnectionCalculations));
            typeDictionary.Add(XName.Get("card", ""), typeof(Card));
            typeDictionary.Add(XName.Get("color", ""), typeof(PaneSpecificationMarkEncoding));
            typeDictionary.Add(XName.Get("color-palette", ""), typeof(ColorPalette));
            typeDictionary.Add(XName.Get("column", ""), typeof(Column));
            typeDictionary.Add(XName.Get("column-instance", ""), typeof(ColumnInstance));
            typeDictionary.Add(XName.Get("computed-sort", ""), typeof(ComputedSort));
            typeDictionary.Add(XName.Get("connection-customization", ""), typeof(DataConnectionCustomization));
            typeDictionary.Add(XName.Get("dashboard", ""), typeof(OneDeltaDashboard));
            typeDictionary.Add(XName.Get("datasource", ""), typeof(OneDeltaDataSource));
            typeDictionary.Add(XName.Get("datasource-dependencies", ""), typeof(DataSourceDependencies));
            typeDictionary.Add(XName.Get("date-options", ""), typeof(DateOptions));
            typeDictionary.Add(XName.Get("default-size", ""), typeof(SizeCT));
            typeDictionary.Add(XName.Get("default-sorts", ""), typeof(DefaultSorts));
            typeDictionary.Add(XName.Get("description", ""), typeof(LocalizedTextCT));
            typeDictionary.Add(XName.Get("dictionary", ""), typeof(BucketList));
            typeDictionary.Add(XName.Get("dimensionality", ""), typeof(Dimensionality));
            typeDictionary.Add(XName.Get("document-format-change-manifest", ""), typeof(DocumentManifest));
            typeDictionary.Add(XName.Get("edge", ""), typeof(PaneSpecificationMarkEncoding));
            typeDictionary.Add(XName.Get("end", ""), typeof(SetFunctionBoundsTuple));
            typeDictionary.Add(XName.Get("filter-fields", ""), typeof(AnalyticModelOptionalFieldsCT));
            typeDictionary.Add(XName.Get("first-rule", ""), typeof(FlexibleLayoutRootAnchoringRuleCT));
            typeDictionary.Add(XName.Get("folders-common", ""), typeof(FieldFoldersCT));
            typeDictionary.Add(XName.Get("folders-parameters", ""), typeof(FieldFoldersCT));
            typeDictionary.Add(XName.Get("formatted-text", ""), typeof(FormattedText));
            typeDictionary.Add(XName.Get("geometry", ""), typeof(PaneSpecificationMarkEncoding));
            typeDictionary.Add(XName.Get("graph", ""), typeof(DatagraphGraphGGraph));
            typeDictionary.Add(XName.Get("group", ""), typeof(Group));
            typeDictionary.Add(XName.Get("groupfilter", ""), typeof(SetFunctionGroupFilter));
            typeDictionary.Add(XName.Get("hide-sort-controls", ""), typeof(ViewSpecHideSortControlsGHideSortControls));
            typeDictionary.Add(XName.Get("highlight", ""), typeof(HighlightSpecification));
            typeDictionary.Add(XName.Get("horizontal-rules", ""), typeof(FlexibleLayoutRootDimensionAnchoringRulesCT));
            typeDictionary.Add(XName.Get("image", ""), typeof(PaneSpecificationMarkEncoding));
            typeDictionary.Add(XName.Get("join-lod-exclude-overrides", ""), typeof(WorkbookFields));
            typeDictionary.Add(XName.Get("join-lod-include-overrides", ""), typeof(WorkbookFields));
            typeDictionary.Add(XName.Get("label-position", ""), typeof(BoxCoordinate));
            typeDictionary.Add(XName.Get("layer", ""), typeof(Layer));
            typeDictionary.Add(XName.Get("layout-options", ""), typeof(VizLayoutOptions));
            typeDictionary.Add(XName.Get("level", ""), typeof(PaneSpecificationMarkEncoding));
            typeDictionary.Add(XName.Get("lod", ""), typeof(PaneSpecificationMarkEncoding));
            typeDictionary.Add(XName.Get("lod-fields", ""), typeof(AnalyticModelOptionalFieldsCT));
            typeDictionary.Add(XName.Get("manual-sort", ""), typeof(ManualSort));
            typeDictionary.Add(XName.Get("map-attribution", ""), typeof(MapAttribution));
            typeDictionary.Add(XName.Get("map-attribution2", ""), typeof(MapAttribution2GMapAttribution2));
            typeDictionary.Add(XName.Get("map-style", ""), typeof(MapStyle));
            typeDictionary.Add(XName.Get("mapsources", ""), typeof(WorkbookMapSources));
            typeDictionary.Add(XName.Get("max-size", ""), typeof(SizeCT));
            typeDictionary.Add(XName.Get("min-size", ""), typeof(SizeCT));
            typeDictionary.Add(XName.Get("multibucket", ""), typeof(BucketList));
            typeDictionary.Add(XName.Get("name", ""), typeof(LocalizedTextCT));
            typeDictionary.Add(XName.Get("natural-sort", ""), typeof(NaturalSort));
            typeDictionary.Add(XName.Get("node-reference", ""), typeof(NodeReference));
            typeDictionary.Add(XName.Get("order", ""), typeof(Dimensionality));
            typeDictionary.Add(XName.Get("page-reference", ""), typeof(PageReference));
            typeDictionary.Add(XName.Get("param", ""), typeof(ActionListActionParamsGParam));
            typeDictionary.Add(XName.Get("path", ""), typeof(PaneSpecificationMarkEncoding));
            typeDictionary.Add(XName.Get("perspectives", ""), typeof(Perspectives));
            typeDictionary.Add(XName.Get("pin-values", ""), typeof(DatagraphGraphPinValuesGPinValues));
            typeDictionary.Add(XName.Get("point", ""), typeof(AnnotationVisualCoordinate));
            typeDictionary.Add(XName.Get("preset", ""), typeof(FilterFilterPresetsGPreset));
            typeDictionary.Add(XName.Get("projection", ""), typeof(Dimensionality));
            typeDictionary.Add(XName.Get("properties", ""), typeof(UserAttributesProperties));
            typeDictionary.Add(XName.Get("repository-location", ""), typeof(RepositoryLocation));
            typeDictionary.Add(XName.Get("rows", ""), typeof(FlipboardTableColumns));
            typeDictionary.Add(XName.Get("second-rule", ""), typeof(FlexibleLayoutRootAnchoringRuleCT));
            typeDictionary.Add(XName.Get("selection-collection", ""), typeof(SelectionCollection));
            typeDictionary.Add(XName.Get("shape", ""), typeof(PaneSpecificationMarkEncoding));
            typeDictionary.Add(XName.Get("shelf-sort-v2", ""), typeof(ShelfSortInfoShelfSortCT));
            typeDictionary.Add(XName.Get("shelf-sorts", ""), typeof(ShelfSortListGShelfSorts));
            typeDictionary.Add(XName.Get("simple-id", ""), typeof(SimpleIdentifierGSimpleId));
            typeDictionary.Add(XName.Get("single-value-per-nest-shelf-sort", ""), typeof(ShelfSortInfoShelfSortCT));
            typeDictionary.Add(XName.Get("single-value-per-nest-shelf-sorts", ""), typeof(SingleValuePerNestShelfSortListGSingleValuePerNestShelfSorts));
            typeDictionary.Add(XName.Get("slices", ""), typeof(WorkbookFields));
            typeDictionary.Add(XName.Get("source", ""), typeof(ActionListActionSourceGSource));
            typeDictionary.Add(XName.Get("start", ""), typeof(SetFunctionBoundsTuple));
            typeDictionary.Add(XName.Get("style", ""), typeof(StylesheetStyle));
            typeDictionary.Add(XName.Get("table-calc", ""), typeof(TableCalc));
            typeDictionary.Add(XName.Get("target", ""), typeof(FilterTarget));
            typeDictionary.Add(XName.Get("tooltip", ""), typeof(PaneSpecificationMarkEncoding));
            typeDictionary.Add(XName.Get("top-left", ""), typeof(AnnotationVisualCoordinate));
            typeDictionary.Add(XName.Get("tuple", ""), typeof(Tuple));
            typeDictionary.Add(XName.Get("tuple-reference", ""), typeof(TupleReference));
            typeDictionary.Add(XName.Get("vertical-rules", ""), typeof(FlexibleLayoutRootDimensionAnchoringRulesCT));
            // This entry and "additional-resource" both resolve to DataOrientationLinkCT.
            typeDictionary.Add(XName.Get("video-link", ""), typeof(DataOrientationLinkCT));
            typeDictionary.Add(XName.Get("viewpoint", ""), typeof(VisualDocViewpoint));
            typeDictionary.Add(XName.Get("wedge-size", ""), typeof(PaneSpecificationMarkEncoding));
            typeDictionary.Add(XName.Get("worksheet", ""), typeof(OneDeltaWorksheet));
            typeDictionary.Add(XName.Get("x-coord", ""), typeof(VisualCoordinate));
            typeDictionary.Add(XName.Get("y-coord", ""), typeof(VisualCoordinate));
            typeDictionary.Add(XName.Get("zone", ""), typeof(DashboardZone));
            typeDictionary.Add(XName.Get("zones", ""), typeof(Zones));
        }

        /// <summary>
        /// Holds one entry, and GetRootType reads it back.
        /// </summary>
        private static void BuildElementDictionary()
        {
            elementDictionary.Add(XName.Get("workbook", ""), typeof(Workbook));
        }

        /// <summary>
        /// Reads the field and not the lazy property, so it depends on Schemas having been read or
        /// assigned first. Until then the field is still null.
        /// </summary>
        protected internal static void AddSchemas(XmlSchemaSet schemas)
        {
            schemas.Add(schemaSet);
        }

        /// <summary>
        /// Uses the indexer, which throws KeyNotFoundException on a missing key. The key is always
        /// present here because the static constructor adds it before any static member can run.
        /// </summary>
        public static Type GetRootType()
        {
            return elementDictionary[XName.Get("workbook", "")];
        }
    }
}
