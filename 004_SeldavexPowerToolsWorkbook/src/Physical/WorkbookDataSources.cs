/*
 * Wraps one data-source XML element as a typed object that gives list access to its child elements
 * by name, and finds the shared views of the parent workbook that refer to this data source by
 * name. The static constructor fills the element dictionary and builds an unordered content model
 * over thirty-one child names. The instance constructor registers the same names with order
 * indices 0 to 30 and hooks the element's Changed event. Each list property creates a feature-flag
 * typed list for one child name on first read and keeps it in a backing field; its setter fills,
 * replaces, clears or drops that cached list. GetCorrespondingSharedViews climbs to the parent
 * workbook and filters its shared views against this data source's names.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    using XTypedElement=global::Xml.Schema.Linq.XTypedElement;
    using XTypedServices=global::Xml.Schema.Linq.XTypedServices;
    using System;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using global::Xml.Schema.Linq;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// A bundle of data that consists of one or more connections to a single published or unpublished data source and any additional information that has been added to capture and define how the Seldavex Desktop user wants  to use the data.
    /// </summary>
    public partial class WorkbookDataSources : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
    {
        /// <summary>
        /// A bundle of data based on a published data source or a connection.
        /// </summary>
        public partial class DataSourceLocalType : global::Xml.Schema.Linq.XTypedElement, ISeldavexFileRootElement, global::Xml.Schema.Linq.IXMetaData
        {
            /// <summary>
            /// This is an iterator, so no step runs when it is called; the parent lookup, the null
            /// checks and the name read happen each time the result is enumerated, and reflect the
            /// tree as it is then. A shared view is returned when its Name contains at least one of
            /// this data source's non-empty name values.
            /// </summary>
            internal IEnumerable<Workbook.SharedViewsLocalType.SharedViewLocalType> GetCorrespondingSharedViews()
            {
                // A data source with no parent workbook, for example one built on its own and not
                // yet attached, gets an empty sequence rather than an exception.
                var xWs = this.GetParentWorkbook();
                // Both guards end the sequence with no items. Without the second guard, the
                // foreach below would dereference a null collection.
                if (xWs == null || xWs.SharedViews == null)
                {
                    yield break;
                }

                // The names are read once per enumeration, after the guards pass. If the data
                // source has no non-empty name, the sequence is empty, because Any below is false
                // for every shared view.
                var names = this.Name.NonEmptyAttributeValues();
                // SharedViews can hold several container entries. Each one is scanned in turn, so
                // the results come in document order: containers first, then the views inside
                // each.
                foreach (var xSharedViews in xWs.SharedViews)
                {
                    // A container with no SharedView list is skipped rather than ending the walk,
                    // so later containers are still searched.
                    if (xSharedViews.SharedView == null)
                    {
                        continue;
                    }

                    // Each shared view is tested against the whole name set. Work grows with views
                    // times names.
                    foreach (var xSharedView in xSharedViews.SharedView)
                    {
                        // Any stops at the first name that matches, so a shared view matched by
                        // two names is yielded once, not twice. The comparer is the case-sensitive
                        // one: with names ["Sales"], a view whose Name holds "Sales" is yielded,
                        // and one holding only "sales" is not.
                        if (names.Any(name => xSharedView.Name.ContainsValue(name, SeldavexConstants.CaseSensitiveStringComparer)))
                        {
                            // Because of yield return, a caller that stops after the first match
                            // never runs the test on the remaining views.
                            yield return xSharedView;
                        }
                    }
                }
            }
            
            /// <summary>
            /// Lets callers write (DataSourceLocalType)element to get a typed wrapper over an
            /// existing XElement. The conversion goes through XTypedServices with this assembly's
            /// type manager, so the element is read as this type.
            /// </summary>
            public static explicit operator DataSourceLocalType(XElement xe)
            {
                return XTypedServices.ToXTypedElement<DataSourceLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            /// <summary>
            /// Runs once for the type, before its first use. The dictionary and content model it
            /// builds are static, so every instance shares them.
            /// </summary>
            static DataSourceLocalType()
            {
                // The dictionary must exist before BuildElementDictionary runs, because that call
                // fills this field. Swapping these two lines would hand it a null field.
                localElementDictionary = new Dictionary<XName, Type>();
                BuildElementDictionary();
                // Lists the thirty-one child names this element may hold, in the same order the
                // instance constructor registers them. The second argument is true only for
                // dimension, column, column-instance, group, datasource-dependencies, filter and
                // analytic-model. When adding or moving a child, change this list and the
                // registrations below together.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("document-format-change-manifest", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("repository-location", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("connection", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("utility-dimensions", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("dimension", ""), true),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("overridable-settings", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("aliases", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("column", ""), true),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("column-instance", ""), true),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("group", ""), true),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("mapped-images", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("drill-paths", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("unlinked-server-hierarchies", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("folders-common", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("folders-parameters", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("actions", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("calculated-members", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("extract", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("layout", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("style", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("semantic-values", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("date-options", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("default-date-format", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("default-sorts", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("field-sort-info", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("datasource-dependencies", ""), true),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("explainability", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("filter", ""), true),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("analytic-model", ""), true),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("object-graph", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("default-calendar-type", ""), false)});
            }
            
            /// <summary>
            /// Gives each child name a fixed rank before any list property is touched, so ranks are
            /// known as soon as children are added through the properties.
            /// </summary>
            public DataSourceLocalType()
            {
                // Rank 0 is the first child name. Ranks run from 0 to 30 in the same sequence as
                // the static content model. A name added here without an entry there, or the
                // reverse, leaves the two out of step.
                this.RegisterChildElementOrder(XName.Get("document-format-change-manifest", ""), 0);
                this.RegisterChildElementOrder(XName.Get("repository-location", ""), 1);
                // Connection gets rank 2, after document-format-change-manifest (0) and
                // repository-location (1), matching its place in the content model.
                this.RegisterChildElementOrder(XName.Get("connection", ""), 2);
                this.RegisterChildElementOrder(XName.Get("utility-dimensions", ""), 3);
                this.RegisterChildElementOrder(XName.Get("dimension", ""), 4);
                this.RegisterChildElementOrder(XName.Get("overridable-settings", ""), 5);
                this.RegisterChildElementOrder(XName.Get("aliases", ""), 6);
                // Column (7) and column-instance (8) are adjacent ranks but distinct names, so
                // each keeps its own position and its own list property.
                this.RegisterChildElementOrder(XName.Get("column", ""), 7);
                this.RegisterChildElementOrder(XName.Get("column-instance", ""), 8);
                this.RegisterChildElementOrder(XName.Get("group", ""), 9);
                this.RegisterChildElementOrder(XName.Get("mapped-images", ""), 10);
                this.RegisterChildElementOrder(XName.Get("drill-paths", ""), 11);
                this.RegisterChildElementOrder(XName.Get("unlinked-server-hierarchies", ""), 12);
                this.RegisterChildElementOrder(XName.Get("folders-common", ""), 13);
                this.RegisterChildElementOrder(XName.Get("folders-parameters", ""), 14);
                this.RegisterChildElementOrder(XName.Get("actions", ""), 15);
                this.RegisterChildElementOrder(XName.Get("calculated-members", ""), 16);
                this.RegisterChildElementOrder(XName.Get("extract", ""), 17);
                this.RegisterChildElementOrder(XName.Get("layout", ""), 18);
                this.RegisterChildElementOrder(XName.Get("style", ""), 19);
                this.RegisterChildElementOrder(XName.Get("semantic-values", ""), 20);
                this.RegisterChildElementOrder(XName.Get("date-options", ""), 21);
                this.RegisterChildElementOrder(XName.Get("default-date-format", ""), 22);
                this.RegisterChildElementOrder(XName.Get("default-sorts", ""), 23);
                this.RegisterChildElementOrder(XName.Get("field-sort-info", ""), 24);
                // datasource-dependencies is ranked 25, well after the style and date entries, so
                // its place follows these numbers and not the order in which callers add it.
                this.RegisterChildElementOrder(XName.Get("datasource-dependencies", ""), 25);
                this.RegisterChildElementOrder(XName.Get("explainability", ""), 26);
                this.RegisterChildElementOrder(XName.Get("filter", ""), 27);
                this.RegisterChildElementOrder(XName.Get("analytic-model", ""), 28);
                this.RegisterChildElementOrder(XName.Get("object-graph", ""), 29);
                // Rank 30 is the last of the thirty-one names. Any new name ranked after it would
                // take 31.
                this.RegisterChildElementOrder(XName.Get("default-calendar-type", ""), 30);
                // XObject.Changed fires for changes to this element or any of its descendants, so
                // the handler runs on edits anywhere below this data source, not only on its
                // direct children. The subscription is made per instance, and only by this
                // constructor.
                Untyped.Changed += OnChanged_SortDescendantElements;
            }

            /// <summary>
            /// Typed list view of the document-format-change-manifest children, with items of type
            /// DocumentManifest.
            /// </summary>
            public IList<Seldavex.PowerTools.Workbook.Physical.DocumentManifest> DocumentFormatChangeManifest
            {
                get
                {
                    // The first read builds the list bound to this element and the child name.
                    // Later reads return the same cached object, so two reads give reference-equal
                    // lists.
                    if ((this._documentFormatChangeManifestElements == null))
                    {
                        this._documentFormatChangeManifestElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.DocumentManifest>(this, LinqToXsdTypeManager.Instance, XName.Get("document-format-change-manifest", ""));
                    }
                    return this._documentFormatChangeManifestElements;
                }
                // Three cases: null clears and drops the cached list, a value with no cached list
                // builds one from it, and a value with a cached list overwrites that list's
                // contents.
                set
                {
                    // A null assignment is the only way this property drops its backing field.
                    if ((value == null))
                    {
                        // If nothing was ever read or assigned, a null assignment does nothing at
                        // all; Clear is reached only through an existing cached list.
                        if ((this._documentFormatChangeManifestElements != null))
                        {
                            // Clear runs before the reference is dropped, so a caller still
                            // holding the old list object sees it emptied.
                            this._documentFormatChangeManifestElements.Clear();
                            // With the field null again, the next read builds a fresh list instead
                            // of returning the cleared one.
                            this._documentFormatChangeManifestElements = null;
                        }
                    }
                    else
                    {
                        // When no list has been read yet, the value seeds a new list through
                        // Initialize rather than through the constructor used by the getter.
                        if ((this._documentFormatChangeManifestElements == null))
                        {
                            this._documentFormatChangeManifestElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.DocumentManifest>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("document-format-change-manifest", ""));
                        }
                        else
                        {
                            // The cached list is kept and only its contents change, so a list
                            // reference taken before this assignment is still the one the property
                            // returns.
                            XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.DocumentManifest>(this._documentFormatChangeManifestElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Typed list view of the repository-location children. It follows the same
            /// get-and-cache and three-way set pattern as DocumentFormatChangeManifest.
            /// </summary>
            public IList<Seldavex.PowerTools.Workbook.Physical.RepositoryLocation> RepositoryLocation
            {
                get
                {
                    // The cache check means the typed list is built at most once between null
                    // assignments.
                    if ((this._repositoryLocationElements == null))
                    {
                        this._repositoryLocationElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.RepositoryLocation>(this, LinqToXsdTypeManager.Instance, XName.Get("repository-location", ""));
                    }
                    return this._repositoryLocationElements;
                }
                set
                {
                    if ((value == null))
                    {
                        // The same guard as in the other setters: assigning null before any read
                        // is a no-op.
                        if ((this._repositoryLocationElements != null))
                        {
                            this._repositoryLocationElements.Clear();
                            this._repositoryLocationElements = null;
                        }
                    }
                    else
                    {
                        if ((this._repositoryLocationElements == null))
                        {
                            // The value is handed to Initialize together with the child name, so
                            // the new list is tied to repository-location and not to another
                            // child.
                            this._repositoryLocationElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.RepositoryLocation>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("repository-location", ""));
                        }
                        else
                        {
                            XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.RepositoryLocation>(this._repositoryLocationElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Typed list view of the connection children, of type DataConnection, ranked 2 by the
            /// constructor.
            /// </summary>
            public IList<Seldavex.PowerTools.Workbook.Physical.DataConnection> Connection
            {
                get
                {
                    if ((this._connectionElements == null))
                    {
                        // Example: reading Connection twice returns the same list; assigning null
                        // and reading again returns a new list object.
                        this._connectionElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.DataConnection>(this, LinqToXsdTypeManager.Instance, XName.Get("connection", ""));
                    }
                    return this._connectionElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._connectionElements != null))
                        {
                            // A caller that kept the list from an earlier read sees it emptied
                            // here, before the field is cleared.
                            this._connectionElements.Clear();
                            this._connectionElements = null;
                        }
                    }
                    else
                    {
                        if ((this._connectionElements == null))
                        {
                            this._connectionElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.DataConnection>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("connection", ""));
                        }
                        else
                        {
                            // Assigning a new collection of connections while a list is cached
                            // overwrites it through SetList instead of building another list.
                            XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.DataConnection>(this._connectionElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Typed list view of the utility-dimensions children. Its item type is a nested type
            /// of this class rather than a shared type of the namespace.
            /// </summary>
            public IList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.UtilityDimensionsLocalType> UtilityDimensions
            {
                get
                {
                    if ((this._utilityDimensionsElements == null))
                    {
                        // The same lazy build, keyed by the utility-dimensions name, ranked 3 by
                        // the constructor.
                        this._utilityDimensionsElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.UtilityDimensionsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("utility-dimensions", ""));
                    }
                    return this._utilityDimensionsElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._utilityDimensionsElements != null))
                        {
                            // Clears the cached utility-dimensions list, then lets the field go.
                            this._utilityDimensionsElements.Clear();
                            this._utilityDimensionsElements = null;
                        }
                    }
                    else
                    {
                        if ((this._utilityDimensionsElements == null))
                        {
                            this._utilityDimensionsElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.UtilityDimensionsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("utility-dimensions", ""));
                        }
                        else
                        {
                            XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.UtilityDimensionsLocalType>(this._utilityDimensionsElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Typed list view of the dimension children, one of the seven names flagged true in
            /// the static content model.
            /// </summary>
            public IList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.DimensionLocalType> Dimension
            {
                get
                {
                    if ((this._dimensionElements == null))
                    {
                        // Built on first read, like every list property here; the item type is the
                        // nested DimensionLocalType.
                        this._dimensionElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.DimensionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("dimension", ""));
                    }
                    return this._dimensionElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._dimensionElements != null))
                        {
                            this._dimensionElements.Clear();
                            this._dimensionElements = null;
                        }
                    }
                    else
                    {
                        if ((this._dimensionElements == null))
                        {
                            // The first assignment with no prior read seeds a new list from the
                            // given collection.
                            this._dimensionElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.DimensionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("dimension", ""));
                        }
                        else
                        {
                            XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.DimensionLocalType>(this._dimensionElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Typed list view of the overridable-settings children, ranked 5.
            /// </summary>
            public IList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.OverridableSettingsLocalType> OverridableSettings
            {
                get
                {
                    if ((this._overridableSettingsElements == null))
                    {
                        this._overridableSettingsElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.OverridableSettingsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("overridable-settings", ""));
                    }
                    return this._overridableSettingsElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._overridableSettingsElements != null))
                        {
                            // Emptying the cached list before the field is nulled follows the same
                            // order as every other setter. Keeping that order means earlier
                            // holders of the list see it cleared.
                            this._overridableSettingsElements.Clear();
                            this._overridableSettingsElements = null;
                        }
                    }
                    else
                    {
                        if ((this._overridableSettingsElements == null))
                        {
                            this._overridableSettingsElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.OverridableSettingsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("overridable-settings", ""));
                        }
                        else
                        {
                            XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.OverridableSettingsLocalType>(this._overridableSettingsElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Typed list view of the aliases children, ranked 6.
            /// </summary>
            public IList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.AliasesLocalType> Aliases
            {
                get
                {
                    if ((this._aliasesElements == null))
                    {
                        this._aliasesElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.AliasesLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("aliases", ""));
                    }
                    return this._aliasesElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._aliasesElements != null))
                        {
                            this._aliasesElements.Clear();
                            this._aliasesElements = null;
                        }
                    }
                    else
                    {
                        if ((this._aliasesElements == null))
                        {
                            this._aliasesElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.AliasesLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("aliases", ""));
                        }
                        else
                        {
                            // Overwrites the cached aliases list through SetList, so the field
                            // keeps pointing to the same list object.
                            XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.AliasesLocalType>(this._aliasesElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Typed list view of the column children, of type Column. It is flagged true in the
            /// content model, like column-instance and group.
            /// </summary>
            public IList<Seldavex.PowerTools.Workbook.Physical.Column> Column
            {
                get
                {
                    if ((this._columnElements == null))
                    {
                        // Bound to the name column only. Elements named column-instance go to the
                        // ColumnInstance property, even though the two names share a prefix.
                        this._columnElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Column>(this, LinqToXsdTypeManager.Instance, XName.Get("column", ""));
                    }
                    return this._columnElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._columnElements != null))
                        {
                            this._columnElements.Clear();
                            this._columnElements = null;
                        }
                    }
                    else
                    {
                        if ((this._columnElements == null))
                        {
                            this._columnElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Column>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("column", ""));
                        }
                        else
                        {
                            // Replacing columns through assignment keeps the cached list object,
                            // so code iterating a stored reference sees the new contents.
                            XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.Column>(this._columnElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Typed list view of the column-instance children, of type ColumnInstance, ranked 8.
            /// </summary>
            public IList<Seldavex.PowerTools.Workbook.Physical.ColumnInstance> ColumnInstance
            {
                get
                {
                    if ((this._columnInstanceElements == null))
                    {
                        this._columnInstanceElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.ColumnInstance>(this, LinqToXsdTypeManager.Instance, XName.Get("column-instance", ""));
                    }
                    return this._columnInstanceElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._columnInstanceElements != null))
                        {
                            // Clears the cached column-instance list before dropping it.
                            this._columnInstanceElements.Clear();
                            this._columnInstanceElements = null;
                        }
                    }
                    else
                    {
                        if ((this._columnInstanceElements == null))
                        {
                            this._columnInstanceElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.ColumnInstance>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("column-instance", ""));
                        }
                        else
                        {
                            XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.ColumnInstance>(this._columnInstanceElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Typed list view of the group children, of type Group, ranked 9.
            /// </summary>
            public IList<Seldavex.PowerTools.Workbook.Physical.Group> Group
            {
                get
                {
                    if ((this._groupElements == null))
                    {
                        this._groupElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Group>(this, LinqToXsdTypeManager.Instance, XName.Get("group", ""));
                    }
                    return this._groupElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._groupElements != null))
                        {
                            this._groupElements.Clear();
                            this._groupElements = null;
                        }
                    }
                    else
                    {
                        if ((this._groupElements == null))
                        {
                            // Seeds a new group list when none is cached, tied to the group name.
                            this._groupElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Group>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("group", ""));
                        }
                        else
                        {
                            XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.Group>(this._groupElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Typed list view of the mapped-images children, ranked 10, with a nested item type.
            /// </summary>
            public IList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.MappedImagesLocalType> MappedImages
            {
                get
                {
                    if ((this._mappedImagesElements == null))
                    {
                        this._mappedImagesElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.MappedImagesLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("mapped-images", ""));
                    }
                    return this._mappedImagesElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._mappedImagesElements != null))
                        {
                            // Clearing the mapped-images list empties the cached list before the
                            // field is released.
                            this._mappedImagesElements.Clear();
                            this._mappedImagesElements = null;
                        }
                    }
                    else
                    {
                        if ((this._mappedImagesElements == null))
                        {
                            this._mappedImagesElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.MappedImagesLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("mapped-images", ""));
                        }
                        else
                        {
                            XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.MappedImagesLocalType>(this._mappedImagesElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Typed list view of the drill-paths children, ranked 11.
            /// </summary>
            public IList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType> DrillPaths
            {
                get
                {
                    if ((this._drillPathsElements == null))
                    {
                        // Created on first read and kept until a null is assigned.
                        this._drillPathsElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("drill-paths", ""));
                    }
                    return this._drillPathsElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._drillPathsElements != null))
                        {
                            this._drillPathsElements.Clear();
                            this._drillPathsElements = null;
                        }
                    }
                    else
                    {
                        if ((this._drillPathsElements == null))
                        {
                            this._drillPathsElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("drill-paths", ""));
                        }
                        else
                        {
                            XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType>(this._drillPathsElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Typed list view of the unlinked-server-hierarchies children, ranked 12.
            /// </summary>
            public IList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.UnlinkedServerHierarchiesLocalType> UnlinkedServerHierarchies
            {
                get
                {
                    if ((this._unlinkedServerHierarchiesElements == null))
                    {
                        this._unlinkedServerHierarchiesElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.UnlinkedServerHierarchiesLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("unlinked-server-hierarchies", ""));
                    }
                    return this._unlinkedServerHierarchiesElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._unlinkedServerHierarchiesElements != null))
                        {
                            this._unlinkedServerHierarchiesElements.Clear();
                            this._unlinkedServerHierarchiesElements = null;
                        }
                    }
                    else
                    {
                        if ((this._unlinkedServerHierarchiesElements == null))
                        {
                            // The first assignment with no cached list builds one through
                            // Initialize with this child name.
                            this._unlinkedServerHierarchiesElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.UnlinkedServerHierarchiesLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("unlinked-server-hierarchies", ""));
                        }
                        else
                        {
                            XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.UnlinkedServerHierarchiesLocalType>(this._unlinkedServerHierarchiesElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Typed list view of the folders-common children. It shares the item type
            /// FieldFoldersCT with FoldersParameters, so only the child name passed to the list
            /// separates the two.
            /// </summary>
            public IList<Seldavex.PowerTools.Workbook.Physical.FieldFoldersCT> FoldersCommon
            {
                get
                {
                    if ((this._foldersCommonElements == null))
                    {
                        // Bound to folders-common. Passing folders-parameters here by mistake
                        // would make both properties show the same children.
                        this._foldersCommonElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.FieldFoldersCT>(this, LinqToXsdTypeManager.Instance, XName.Get("folders-common", ""));
                    }
                    return this._foldersCommonElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._foldersCommonElements != null))
                        {
                            this._foldersCommonElements.Clear();
                            this._foldersCommonElements = null;
                        }
                    }
                    else
                    {
                        if ((this._foldersCommonElements == null))
                        {
                            this._foldersCommonElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.FieldFoldersCT>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("folders-common", ""));
                        }
                        else
                        {
                            // Overwrites the cached folders-common list without touching the
                            // folders-parameters list, since each property keeps its own backing
                            // field.
                            XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FieldFoldersCT>(this._foldersCommonElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Typed list view of the folders-parameters children, ranked 14, with the same item
            /// type as FoldersCommon.
            /// </summary>
            public IList<Seldavex.PowerTools.Workbook.Physical.FieldFoldersCT> FoldersParameters
            {
                get
                {
                    if ((this._foldersParametersElements == null))
                    {
                        // A separate cached list from FoldersCommon, keyed by its own name.
                        this._foldersParametersElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.FieldFoldersCT>(this, LinqToXsdTypeManager.Instance, XName.Get("folders-parameters", ""));
                    }
                    return this._foldersParametersElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._foldersParametersElements != null))
                        {
                            // Clearing here leaves the FoldersCommon list as it was.
                            this._foldersParametersElements.Clear();
                            this._foldersParametersElements = null;
                        }
                    }
                    else
                    {
                        if ((this._foldersParametersElements == null))
                        {
                            this._foldersParametersElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.FieldFoldersCT>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("folders-parameters", ""));
                        }
                        else
                        {
                            XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FieldFoldersCT>(this._foldersParametersElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Typed list view of the actions children, ranked 15, with a nested item type.
            /// </summary>
            public IList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.ActionsLocalType> Actions
            {
                get
                {
                    if ((this._actionsElements == null))
                    {
                        // Built on first read and cached, like the other list properties.
                        this._actionsElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.ActionsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("actions", ""));
                    }
                    return this._actionsElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._actionsElements != null))
                        {
                            // A null assignment clears the cached actions list first, then nulls
                            // the field so the next read builds a new one.
                            this._actionsElements.Clear();
                            this._actionsElements = null;
                        }
                    }
                    else
                    {
                        if ((this._actionsElements == null))
                        {
                            this._actionsElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.ActionsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("actions", ""));
                        }
                        else
                        {
                            // Assigning while a list is cached overwrites its contents and keeps
                            // the list object.
                            XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.ActionsLocalType>(this._actionsElements, value);
                        }
                    }
                }
            }
        }
    }
}
