/*
 * Wraps a "datasources" XML element and its repeated "datasource" children as typed objects: the
 * outer class exposes the children as a lazily built typed list and offers lookups by name and by
 * display caption, with results stored in a per-element cache under string keys. The nested
 * DataSourceLocalType holds backing lists for many child elements and attributes, and adds helpers
 * that read or change the underlying XML. Its caption logic resolves a display caption and, when a
 * caption is changed, pushes the new value into every matching data source reference in the parent
 * workbook's shared views, worksheets, actions and dashboards. Other helpers remove styles and
 * default sorts tied to a field. Each class's static constructor builds the element-name
 * dictionary and content model that its IXMetaData members hand back, so both exist before any
 * instance is created.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using global::System.Diagnostics;
    using global::System.Xml.Schema;
    using global::Xml.Schema.Linq;
    using System.Linq;
    using System.Linq.Expressions;
    
    
    /// <summary>
    /// There are no comments for Microsoft.Xml.Schema.Linq.XTypedElement+WorkbookDataSourcesList in the schema.
    /// </summary>
    public partial class WorkbookDataSources : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
    {
        /// <summary>
        /// Backing store for the DataSource property; it stays null until the getter first runs,
        /// and goes back to null when the setter receives null.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType> _dataSourceElements;
        
        /// <summary>
        /// Shared by all instances: maps the "datasource" element name to DataSourceLocalType so
        /// the typing layer knows which class to build for each child. It is filled once in the
        /// static constructor.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, System.Type> localElementDictionary;
        
        /// <summary>
        /// Content model for the "datasources" element, built once in the static constructor and
        /// returned unchanged by GetContentModel.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity @__contentModel;
        
        /// <summary>
        /// Returns the data sources with any Name attribute value equal to dataSourceName under the
        /// case-sensitive comparer. The filter is passed as a factory to GetOrAdd, so it is built
        /// only when the cache has no entry for the key.
        /// </summary>
        public IEnumerable<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType> FindAllByName(string dataSourceName)
        {
            if (this.DataSource == null)
            {
                return Enumerable.Empty<DataSourceLocalType>();
            }

            // The key joins a fixed prefix with the searched name, so each name gets its own
            // entry; for example "Orders" becomes "DataSources.FindAllByName|Orders". The prefix
            // differs from the caption lookup's prefix, so the same string used in both lookups
            // cannot share an entry.
            var cacheKey = "DataSources.FindAllByName|" + dataSourceName;

            return this.GetCache().GetOrAdd(cacheKey, this, () => this.DataSource.Where(x => x.Name.ContainsValue(dataSourceName, SeldavexConstants.CaseSensitiveStringComparer)));
        }

        /// <summary>
        /// Matches on the resolved display caption rather than on the raw Caption attribute.
        /// Because GetDisplayCaption falls back to Name, a data source with no caption and a Name
        /// of "Orders" is found by the caption "Orders". The comparison is ordinal and exact.
        /// </summary>
        internal IEnumerable<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType> FindAllByDisplayCaption(string caption)
        {
            if (this.DataSource == null)
            {
                return Enumerable.Empty<DataSourceLocalType>();
            }

            // This prefix is different from the one in FindAllByName, so a name lookup and a
            // caption lookup for the same text are cached separately.
            var cacheKey = "DataSources.FindByDisplayCaption|" + caption;

            return this.GetCache().GetOrAdd(cacheKey, this, () =>
                this.DataSource.Where(ds => string.Equals(ds.GetDisplayCaption(), caption, StringComparison.Ordinal)));
        }
        
        /// <summary>
        /// Wraps an existing XElement as a WorkbookDataSources through the shared type manager
        /// instead of building a new element, so the typed object reads and writes that same XML.
        /// </summary>
        public static explicit operator WorkbookDataSources(global::System.Xml.Linq.XElement xe)
        {
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<WorkbookDataSources>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Runs once before first use of the type and sets up the static metadata that the
        /// IXMetaData members return.
        /// </summary>
        static WorkbookDataSources()
        {
            // The dictionary must be allocated before BuildElementDictionary runs, because that
            // method adds to it without checking for null.
            localElementDictionary = new Dictionary<XName, System.Type>();
            BuildElementDictionary();
            // Declares an unordered sequence whose only item is the unqualified "datasource"
            // element.
            @__contentModel = new UnorderedSequenceContentModelEntity(
                new UnorderedSequenceItemContentModelEntity[] { new UnorderedSequenceItemContentModelEntity(XName.Get("datasource", ""), true) });
        }
        
        public WorkbookDataSources()
        {
            // Registers "datasource" at position 0; it is the only child element kind this element
            // orders.
            this.RegisterChildElementOrder(XName.Get("datasource", ""), 0);
        }
        
        /// <summary>
        /// Typed view over the "datasource" child elements. Reads never return null, because the
        /// getter creates the list on first access.
        /// </summary>
        public System.Collections.Generic.IList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType> DataSource
        {
            get
            {
                // Lazily binds a list to this element's "datasource" children the first time it is
                // read; later reads reuse the same list object.
                if ((this._dataSourceElements == null))
                {
                    this._dataSourceElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("datasource", ""));
                }
                return this._dataSourceElements;
            }
            set
            {
                // Setting null clears the current list and drops the reference, so the next read
                // creates a fresh list bound to the element.
                if ((value == null))
                {
                    if ((this._dataSourceElements != null))
                    {
                        this._dataSourceElements.Clear();
                        this._dataSourceElements = null;
                    }
                }
                else
                {
                    // With no list yet, Initialize builds one from the given items. Otherwise
                    // SetList replaces the contents of the existing list, so callers holding that
                    // list object see the new items.
                    if ((this._dataSourceElements == null))
                    {
                        this._dataSourceElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("datasource", ""));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._dataSourceElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gives the typing infrastructure the shared child-name-to-type map built in the static
        /// constructor.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        Dictionary<XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
        {
            get
            {
                return localElementDictionary;
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        XName global::Xml.Schema.Linq.IXMetaData.SchemaName
        {
            get
            {
                // Schema name of the wrapped element: "datasources" with an empty namespace.
                return XName.Get("datasources", "");
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
        {
            get
            {
                // Marks the type as coming from a schema fragment.
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
        {
            get
            {
                // Every instance reports the same shared type manager singleton.
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Copies the element through the library's typed-element cloning service and returns the
        /// result as the base XTypedElement type.
        /// </summary>
        public override global::Xml.Schema.Linq.XTypedElement Clone()
        {
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
        }
        
        /// <summary>
        /// Records the one child element type; it is called only from the static constructor, after
        /// the dictionary has been allocated.
        /// </summary>
        private static void BuildElementDictionary()
        {
            localElementDictionary.Add(XName.Get("datasource", ""), typeof(WorkbookDataSources.DataSourceLocalType));
        }
        
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            // Returns the shared model built in the static constructor; it is the same object for
            // every instance.
            return @__contentModel;
        }
        /// <summary>
        /// There are no comments for Microsoft.Xml.Schema.Linq.XTypedElement+DataSourceLocalType in the schema.
        /// </summary>
        public partial class DataSourceLocalType : global::Xml.Schema.Linq.XTypedElement, ISeldavexFileRootElement, global::Xml.Schema.Linq.IXMetaData
        {
            /// <summary>
            /// Each field from here through the attribute lists backs one typed child-element or
            /// attribute list of a data source. The fields start null.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DocumentManifest> _documentFormatChangeManifestElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<RepositoryLocation> _repositoryLocationElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnection> _connectionElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<UtilityDimensionsLocalType> _utilityDimensionsElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DimensionLocalType> _dimensionElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OverridableSettingsLocalType> _overridableSettingsElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AliasesLocalType> _aliasesElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column> _columnElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ColumnInstance> _columnInstanceElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Group> _groupElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<MappedImagesLocalType> _mappedImagesElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DrillPathsLocalType> _drillPathsElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<UnlinkedServerHierarchiesLocalType> _unlinkedServerHierarchiesElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FieldFoldersCT> _foldersCommonElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FieldFoldersCT> _foldersParametersElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionsLocalType> _actionsElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<CalculatedMembersLocalType> _calculatedMembersElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ExtractLocalType> _extractElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<LayoutLocalType> _layoutElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<StylesheetStyle> _styleElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SemanticValuesLocalType> _semanticValuesElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DateOptions> _dateOptionsElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DefaultDateFormatLocalType> _defaultDateFormatElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DefaultSorts> _defaultSortsElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FieldSortInfoLocalType> _fieldSortInfoElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataSourceDependencies> _dataSourceDependenciesElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ExplainabilityLocalType> _explainabilityElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Filter> _filterElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnalyticModelLocalType> _analyticModelElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ObjectGraphLocalType> _objectGraphElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DefaultCalendarTypeLocalType> _defaultCalendarTypeElements;
            
            /// <summary>
            /// Attribute-list backing fields. Most hold strings, while the has-connection and
            /// inline attributes are typed as nullable bool.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _baseAttributes;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _captionAttributes;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _formattedNameAttributes;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _hasConnectionAttributes;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _inlineAttributes;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _sourcePlatformAttributes;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _versionAttributes;
            
            /// <summary>
            /// Separate from the outer class's dictionary of the same name: this static field
            /// belongs to DataSourceLocalType alone.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private static Dictionary<XName, System.Type> localElementDictionary;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity @__contentModel;

            /// <summary>
            /// Indicates whether this element represents the file structure of a .tds file.
            /// </summary>
            internal bool IsTdsFile()
            {
                // True only when the underlying element has no parent. A datasource nested under
                // any element, such as a workbook's datasources list, returns false. Caption
                // handling depends on this check.
                return this.Untyped.Parent == null;
            }

            /// <summary>
            /// Get the Build Version used by the workbook element.
            /// </summary>
            public string GetBuildVersion()
            {
                // Delegates to the generic GetBuildVersion helper with this element's own type.
                return this.GetBuildVersion<DataSourceLocalType>();
            }

            /// <summary>
            /// Convert a file over to the multiple connection structure if it is a tds file.
            /// </summary>
            internal void ConvertFromTdsFile()
            {
                // Copies the first non-empty FormattedName into Name, creating a single Name value
                // or overwriting all existing ones. The value must be read before FormattedName is
                // cleared on the next line.
                this.Name.SetAllOrCreateSingle(this.FormattedName.DefaultNonEmptyValue());
                this.FormattedName.Clear();
            }

            /// <summary>
            /// Attempts to find a suitable caption, and if it cannot find one (or misses by this much)
            /// returns the connection name.
            /// </summary>
            internal string GetDisplayCaption()
            {
                // When the element has no parent, the caption comes only from FormattedName, and
                // Caption and Name are ignored.
                if (this.IsTdsFile())
                {
                    return this.FormattedName.DefaultNonEmptyValue();
                }

                // Caption is used first. If it is null or empty, Name is used instead; for
                // example, Caption "" with Name "Orders" returns "Orders".
                var result = this.Caption.DefaultNonEmptyValue();
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }

                return this.Name.DefaultNonEmptyValue();
            }

            /// <summary>
            /// Sets the caption (alias) for the data source. To clear the alias, pass in null
            /// </summary>
            /// <param name="newCaption">
            ///   The new caption
            /// </param>
            /// <param name="force">
            ///   Set the caption even if we think It will have no effect (i.e. even if it is already set).
            /// </param>
            internal void SetDisplayCaption(string newCaption, bool force = false)
            {
                // Null is allowed and means "clear the caption". A non-null string with no visible
                // characters, such as "   ", throws before anything is changed.
                if (newCaption != null && !newCaption.ContainsVisibleCharacters())
                {
                    throw new ArgumentException("Caption must contain visible characters.",
                        nameof(newCaption));
                }

                // When the element has no parent, the caption lives in FormattedName. The method
                // writes it there and returns early, skipping the Name comparison and the workbook
                // cascade.
                if (this.IsTdsFile())
                {
                    this.FormattedName.SetAllOrCreateSingle(newCaption);
                    return;
                }

                // A caption equal to one of the Name values is treated as clearing.
                // GetDisplayCaption already falls back to Name, so storing it again would be
                // redundant. For example, Name "Orders" with newCaption "Orders" becomes null, and
                // Caption is then cleared.
                if (this.Name.ContainsValue(newCaption, SeldavexConstants.CaseSensitiveStringComparer))
                {
                    newCaption = null;
                }

                // Without force, the method returns early when Caption already holds the value.
                // The cascade below is then skipped as well, so force also serves to re-push an
                // unchanged caption into the references.
                if (!force && this.Caption.ContainsValue(newCaption, SeldavexConstants.CaseSensitiveStringComparer))
                {
                    return;
                }

                if (newCaption == null)
                {
                    this.Caption.Clear();
                }
                else
                {
                    this.Caption.SetAllOrCreateSingle(newCaption);
                }

                // With no parent workbook, only this element's own caption is updated and there
                // are no references to cascade into.
                var workbook = this.GetParentWorkbook();
                if (workbook == null)
                {
                    return;
                }

                // Takes a snapshot of the Name values once, for reuse in every loop below. A
                // reference matches if its Name contains any of them under the case-sensitive
                // comparer.
                string[] dsNames = this.Name.NonEmptyAttributeValues().ToArray();

                // Shared views nest views, and views nest datasources lists. At each level a null
                // collection is skipped rather than treated as an error.
                if (workbook.SharedViews != null)
                {
                    foreach (var sharedView in workbook.SharedViews)
                    {
                        if (sharedView.SharedView == null)
                        {
                            continue;
                        }

                        foreach (var xView in sharedView.SharedView)
                        {
                            if (xView.DataSources == null)
                            {
                                continue;
                            }

                            foreach (var dataSources in xView.DataSources)
                            {
                                if (dataSources.DataSource == null)
                                {
                                    continue;
                                }

                                foreach (var xds in dataSources.DataSource)
                                {
                                    if (dsNames.Any(name => xds.Name.ContainsValue(name, SeldavexConstants.CaseSensitiveStringComparer)))
                                    {
                                        // Matching references receive the same value the caption
                                        // step received; newCaption may already have been reset to
                                        // null by the Name check above.
                                        xds.Caption.SetAllOrCreateSingle(newCaption);
                                    }
                                }
                            }
                        }
                    }
                }

                // Cascade into places where this data source is used, so that any display
                // references get updated, too.
                foreach (var xws in workbook.GetWorksheets())
                {
                    // Worksheets whose Table is null are skipped; otherwise each table's views are
                    // searched for matching data source references.
                    if (xws.Table == null)
                    {
                        continue;
                    }

                    foreach (var worksheet in xws.Table)
                    {
                        if (worksheet.View == null)
                        {
                            continue;
                        }

                        foreach (var xView in worksheet.View)
                        {
                            if (xView.DataSources == null)
                            {
                                continue;
                            }

                            foreach (var dataSources in xView.DataSources)
                            {
                                if (dataSources.DataSource == null)
                                {
                                    continue;
                                }

                                foreach (var xds in dataSources.DataSource)
                                {
                                    if (dsNames.Any(name => xds.Name.ContainsValue(name, SeldavexConstants.CaseSensitiveStringComparer)))
                                    {
                                        xds.Caption.SetAllOrCreateSingle(newCaption);
                                    }
                                }
                            }
                        }
                    }
                }

                // Actions carry their own datasources lists, which are updated the same way as
                // those in views.
                if (workbook.Actions != null)
                {
                    foreach (var action in workbook.Actions)
                    {
                        if (action.DataSources == null)
                        {
                            continue;
                        }

                        foreach (var dataSources in action.DataSources)
                        {
                            if (dataSources.DataSource == null)
                            {
                                continue;
                            }

                            foreach (var xds in dataSources.DataSource)
                            {
                                if (dsNames.Any(name => xds.Name.ContainsValue(name, SeldavexConstants.CaseSensitiveStringComparer)))
                                {
                                    xds.Caption.SetAllOrCreateSingle(newCaption);
                                }
                            }
                        }
                    }
                }

                // Dashboards are the last place searched. After this loop every reference found in
                // shared views, worksheets, actions and dashboards carries the new caption.
                foreach (var xd in workbook.GetDashboards())
                {
                    if (xd.DataSources == null)
                    {
                        continue;
                    }

                    foreach (var dataSources in xd.DataSources)
                    {
                        if (dataSources.DataSource == null)
                        {
                            continue;
                        }

                        foreach (var xds in dataSources.DataSource)
                        {
                            if (dsNames.Any(name => xds.Name.ContainsValue(name, SeldavexConstants.CaseSensitiveStringComparer)))
                            {
                                xds.Caption.SetAllOrCreateSingle(newCaption);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Lazy iterator: nothing runs until the result is enumerated. It yields, from the
            /// flattened common and parameter folder sequences, each folder that has a FolderItem
            /// whose Name matches itemName case-sensitively. Null entries are skipped, and common
            /// folders come before parameter folders.
            /// </summary>
            internal IEnumerable<FieldFoldersCT.FolderLocalType> FindFoldersContainingItemName(string itemName)
            {
                var sequence = FlattenFolders(this.FoldersCommon)
                    .Concat(FlattenFolders(this.FoldersParameters));
                foreach (var folders in sequence)
                {
                    if (folders == null)
                    {
                        continue;
                    }

                    if (folders.FolderItem.Any(fi => fi.Name.ContainsValue(itemName, SeldavexConstants.CaseSensitiveStringComparer)))
                    {
                        yield return folders;
                    }
                }
            }

            /// <summary>
            /// Lazy iterator: the null check and the filtering run only on enumeration. It yields
            /// each DataSourceDependencies child whose DataSource attribute contains dataSourceName
            /// under the case-sensitive comparer.
            /// </summary>
            public IEnumerable<DataSourceDependencies> FindDataSourceDependencies(string dataSourceName)
            {
                if (this.DataSourceDependencies == null)
                {
                    yield break;
                }

                foreach (var dependency in this.DataSourceDependencies)
                {
                    if (dependency.DataSource.ContainsValue(dataSourceName, SeldavexConstants.CaseSensitiveStringComparer))
                    {
                        yield return dependency;
                    }
                }
            }

            /// <summary>
            /// Lazy iterator: it yields every Column whose Name matches columnName
            /// case-sensitively, so duplicate names produce several results. It yields nothing when
            /// the Column list is null.
            /// </summary>
            public IEnumerable<Column> FindColumnsByName(string columnName)
            {
                if (this.Column == null)
                {
                    yield break;
                }

                foreach (var column in this.Column)
                {
                    if (column.Name.ContainsValue(columnName, SeldavexConstants.CaseSensitiveStringComparer))
                    {
                        yield return column;
                    }
                }
            }

            /// <summary>
            /// Same pattern as FindColumnsByName, applied to the column-instance children. It is
            /// lazy, and it yields nothing when the list is null.
            /// </summary>
            internal IEnumerable<ColumnInstance> FindColumnInstancesByName(string columnInstanceName)
            {
                if (this.ColumnInstance == null)
                {
                    yield break;
                }

                foreach (var columnInstance in this.ColumnInstance)
                {
                    if (columnInstance.Name.ContainsValue(columnInstanceName, SeldavexConstants.CaseSensitiveStringComparer))
                    {
                        yield return columnInstance;
                    }
                }
            }

            /// <summary>
            /// Gathers the columns that the parent workbook reports as dependencies for each
            /// non-empty Name of this data source. Distinct drops repeats that come back for more
            /// than one name. Without a parent workbook the result is empty.
            /// </summary>
            internal IEnumerable<Column> FindReferencedColumns()
            {
                var workbook = this.GetParentWorkbook();
                if (workbook == null)
                {
                    return Enumerable.Empty<Column>();
                }

                return this.Name.NonEmptyAttributeValues()
                    .SelectMany((name) => workbook.FindDataSourceDependencyColumns(name))
                    .Distinct();
            }

            /// <summary>
            /// Flattens the MappedImage children of every MappedImages element into one sequence.
            /// It is empty when MappedImages is null.
            /// </summary>
            public IEnumerable<MappedImagesLocalType.MappedImageLocalType> GetMappedImages()
            {
                if (this.MappedImages == null)
                {
                    return Enumerable.Empty<MappedImagesLocalType.MappedImageLocalType>();
                }

                return this.MappedImages.SelectMany(x => x.MappedImage);
            }

            public Seldavex.PowerTools.Workbook.Physical.Workbook GetParentWorkbook()
            {
                // Delegates to FindParentWorkbook; both SetDisplayCaption and
                // FindReferencedColumns rely on this lookup to reach the workbook.
                return this.FindParentWorkbook();
            }

            /// <summary>
            /// Finds and removes all Encoding styles (including whole style elements when
            /// that element becomes empty) that refer to the specified field.
            /// </summary>
            /// <param name="field">
            ///Name of the data source field (column)
            /// </param>
            internal void RemoveAllStylesForField(string field)
            {
                // A null Style list means there is nothing to remove.
                if (this.Style == null)
                {
                    return;
                }

                // style
                foreach (var style in this.Style.ToList())
                {
                    // style-rule
                    foreach (var styleRule in style.StyleRule.ToList())
                    {
                        // A style-rule without an Encoding list is skipped entirely, so it is
                        // never checked for emptiness or removed here.
                        if (styleRule.Encoding == null)
                        {
                            continue;
                        }

                        foreach (var encoding in styleRule.Encoding.ToList())
                        {
                            // The encoding is removed when its field attribute matches the given
                            // field case-sensitively.
                            if (encoding.Field.ContainsValue(field, SeldavexConstants.CaseSensitiveStringComparer))
                            {
                                encoding.Untyped.Remove();
                            }
                        }

                        // This check runs after the encodings are removed, so a rule whose only
                        // encodings matched the field is removed as well.
                        if (!styleRule.Untyped.HasElements)
                        {
                            styleRule.Untyped.Remove();
                        }
                    }

                    if (!style.Untyped.HasElements)
                    {
                        style.Untyped.Remove();
                    }
                }
            }

            /// <summary>
            /// For each DefaultSorts element, removes the sorts whose Column matches the field
            /// case-sensitively, then removes the DefaultSorts element itself if it has no child
            /// elements left. For example, a container holding only one sort on "Region" disappears
            /// entirely when field is "Region". A null DefaultSorts list means there is nothing to
            /// do.
            /// </summary>
            internal void RemoveDefaultSortsForField(string field)
            {
                if (this.DefaultSorts == null)
                {
                    return;
                }

                // Iterates over a ToList copy, so removing a whole DefaultSorts element inside the
                // loop does not disturb the enumeration.
                foreach (var defaultSorts in this.DefaultSorts.ToList())
                {
                    var sort = defaultSorts.Sort();
                    if (sort != null)
                    {
                        foreach (var isort in sort.Where(s => s.Column.ContainsValue(field, SeldavexConstants.CaseSensitiveStringComparer)))
                        {
                            defaultSorts.RemoveSort(isort);
                        }

                        // A container is checked for emptiness only when Sort returned a non-null
                        // result, so a container with a null result is left in place.
                        if (!defaultSorts.Untyped.HasElements)
                        {
                            defaultSorts.Untyped.Remove();
                        }
                    }
                }
            }
        }
    }
}
