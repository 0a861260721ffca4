/*
 * Exposes a workbook root element's repeated child elements and its attributes as typed lists, and
 * adds the LinqToXsd metadata, save, load, parse and clone entry points. Each list property
 * creates its list on first read, stores it in a backing field, and returns that same list on
 * later reads. Setting a property to null clears and drops the list; setting a non-null value
 * either builds the list from it or applies it to the list that already exists. The static element
 * dictionary maps child element names to list types and is exposed through the explicit IXMetaData
 * members, together with the schema name, origin and type manager.
 */
using System.Xml.Linq;
using System.Xml.Schema;
using global::Xml.Schema.Linq;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Physical {
    public partial class Workbook : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, System.IDisposable, IStyleLocalTypeContainer<StylesheetStyle>, ISeldavexFileRootElement {
        #region Local member...
        
        /// <summary>
        /// Child elements named "worksheets" in no namespace, as a typed list. The getter and
        /// setter below show the pattern that every list property in this file repeats.
        /// </summary>
        public System.Collections.Generic.IList<WorksheetsLocalType> Worksheets {
            get {
                // The list is created only when the field is still null, so every later read
                // returns the same instance rather than a new one.
                if ((this._worksheetsElements == null)) {
                    // The list is bound to this element, the shared type manager and the child
                    // name, and the same three values are passed again when the setter rebuilds
                    // it.
                    this._worksheetsElements = new XFeatureFlagTypedElementList<WorksheetsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("worksheets", ""));
                }
                return this._worksheetsElements;
            }
            set {
                // Null means remove: the existing list is cleared before the reference is dropped,
                // so the next read starts again with a new empty list.
                if ((value == null)) {
                    // If the property was never read or set, the field is still null and a null
                    // assignment does nothing.
                    if ((this._worksheetsElements != null)) {
                        this._worksheetsElements.Clear();
                        this._worksheetsElements = null;
                    }
                    return;
                }
                // With no list yet, one is built straight from the supplied items through
                // Initialize, and the early return skips the SetList path.
                if ((this._worksheetsElements == null)) {
                    this._worksheetsElements = XFeatureFlagTypedElementList<WorksheetsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("worksheets", ""));
                    return;
                }
                // An existing list keeps its identity: callers that already hold it see the new
                // contents, because the items are applied to it by SetList instead of replacing
                // the field.
                XTypedServices.SetList(this._worksheetsElements, value);
            }
        }
        
        /// <summary>
        /// Child elements named "dashboards", with the same first-read creation and three-way
        /// setter as Worksheets.
        /// </summary>
        public System.Collections.Generic.IList<DashboardsLocalType> Dashboards {
            get {
                if ((this._dashboardsElements == null)) {
                    this._dashboardsElements = new XFeatureFlagTypedElementList<DashboardsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("dashboards", ""));
                }
                return this._dashboardsElements;
            }
            set {
                // For example, assigning null after a read clears and forgets the list, and the
                // next read of Dashboards returns an empty list that is a different object from
                // the one returned before.
                if ((value == null)) {
                    if ((this._dashboardsElements != null)) {
                        this._dashboardsElements.Clear();
                        this._dashboardsElements = null;
                    }
                    return;
                }
                if ((this._dashboardsElements == null)) {
                    this._dashboardsElements = XFeatureFlagTypedElementList<DashboardsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("dashboards", ""));
                    return;
                }
                // A second non-null assignment reaches this line because the field was set by the
                // first one, either through Initialize or through the getter.
                XTypedServices.SetList(this._dashboardsElements, value);
            }
        }
        
        /// <summary>
        /// Child elements named "windows"; the getter creates the list when the field is null and
        /// then returns the cached field.
        /// </summary>
        public System.Collections.Generic.IList<WindowsLocalType> Windows {
            get {
                if ((this._windowsElements == null)) {
                    this._windowsElements = new XFeatureFlagTypedElementList<WindowsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("windows", ""));
                }
                return this._windowsElements;
            }
            set {
                // Null clears and releases the cached list; a null assignment on a property that
                // was never used leaves the field as it was.
                if ((value == null)) {
                    if ((this._windowsElements != null)) {
                        this._windowsElements.Clear();
                        this._windowsElements = null;
                    }
                    return;
                }
                if ((this._windowsElements == null)) {
                    this._windowsElements = XFeatureFlagTypedElementList<WindowsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("windows", ""));
                    return;
                }
                XTypedServices.SetList(this._windowsElements, value);
            }
        }
        
        /// <summary>
        /// Child elements named "datagraph" (singular, unlike most of the other names), bound
        /// through the same list type and type manager.
        /// </summary>
        public System.Collections.Generic.IList<DatagraphLocalType> Datagraph {
            get {
                if ((this._datagraphElements == null)) {
                    this._datagraphElements = new XFeatureFlagTypedElementList<DatagraphLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("datagraph", ""));
                }
                return this._datagraphElements;
            }
            set {
                if ((value == null)) {
                    if ((this._datagraphElements != null)) {
                        this._datagraphElements.Clear();
                        this._datagraphElements = null;
                    }
                    return;
                }
                if ((this._datagraphElements == null)) {
                    // A first assignment goes straight to Initialize without an earlier getter
                    // call, so the list is created here.
                    this._datagraphElements = XFeatureFlagTypedElementList<DatagraphLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("datagraph", ""));
                    return;
                }
                XTypedServices.SetList(this._datagraphElements, value);
            }
        }
        
        /// <summary>
        /// Child elements named "thumbnails"; the backing field is shared between the getter and
        /// the setter, so any path that creates the list makes it visible to both.
        /// </summary>
        public System.Collections.Generic.IList<ThumbnailsLocalType> Thumbnails {
            get {
                if ((this._thumbnailsElements == null)) {
                    this._thumbnailsElements = new XFeatureFlagTypedElementList<ThumbnailsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("thumbnails", ""));
                }
                return this._thumbnailsElements;
            }
            set {
                if ((value == null)) {
                    if ((this._thumbnailsElements != null)) {
                        this._thumbnailsElements.Clear();
                        this._thumbnailsElements = null;
                    }
                    return;
                }
                if ((this._thumbnailsElements == null)) {
                    this._thumbnailsElements = XFeatureFlagTypedElementList<ThumbnailsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("thumbnails", ""));
                    return;
                }
                XTypedServices.SetList(this._thumbnailsElements, value);
            }
        }
        
        /// <summary>
        /// Child elements named "external", handled by the same create, clear-on-null and
        /// copy-into-existing logic.
        /// </summary>
        public System.Collections.Generic.IList<ExternalLocalType> External {
            get {
                if ((this._externalElements == null)) {
                    this._externalElements = new XFeatureFlagTypedElementList<ExternalLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("external", ""));
                }
                return this._externalElements;
            }
            set {
                if ((value == null)) {
                    if ((this._externalElements != null)) {
                        this._externalElements.Clear();
                        this._externalElements = null;
                    }
                    return;
                }
                if ((this._externalElements == null)) {
                    this._externalElements = XFeatureFlagTypedElementList<ExternalLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("external", ""));
                    return;
                }
                XTypedServices.SetList(this._externalElements, value);
            }
        }
        
        /// <summary>
        /// Child elements named "referenced-extensions"; the XML name is hyphenated while the
        /// property name is not, so searches for one will not find the other.
        /// </summary>
        public System.Collections.Generic.IList<ReferencedExtensionsLocalType> ReferencedExtensions {
            get {
                if ((this._referencedExtensionsElements == null)) {
                    this._referencedExtensionsElements = new XFeatureFlagTypedElementList<ReferencedExtensionsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("referenced-extensions", ""));
                }
                return this._referencedExtensionsElements;
            }
            set {
                if ((value == null)) {
                    if ((this._referencedExtensionsElements != null)) {
                        this._referencedExtensionsElements.Clear();
                        this._referencedExtensionsElements = null;
                    }
                    return;
                }
                if ((this._referencedExtensionsElements == null)) {
                    this._referencedExtensionsElements = XFeatureFlagTypedElementList<ReferencedExtensionsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("referenced-extensions", ""));
                    return;
                }
                XTypedServices.SetList(this._referencedExtensionsElements, value);
            }
        }
        
        /// <summary>
        /// Child elements named "explain-data", stored in its own backing field, separate from
        /// every other list.
        /// </summary>
        public System.Collections.Generic.IList<ExplainDataLocalType> ExplainData {
            get {
                if ((this._explainDataElements == null)) {
                    this._explainDataElements = new XFeatureFlagTypedElementList<ExplainDataLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("explain-data", ""));
                }
                return this._explainDataElements;
            }
            set {
                if ((value == null)) {
                    if ((this._explainDataElements != null)) {
                        this._explainDataElements.Clear();
                        this._explainDataElements = null;
                    }
                    return;
                }
                if ((this._explainDataElements == null)) {
                    this._explainDataElements = XFeatureFlagTypedElementList<ExplainDataLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("explain-data", ""));
                    return;
                }
                XTypedServices.SetList(this._explainDataElements, value);
            }
        }
        
        /// <summary>
        /// Child elements named "data-orientation"; the hyphenated name given here must match the
        /// key registered for it in BuildElementDictionary.
        /// </summary>
        public System.Collections.Generic.IList<DataOrientationLocalType> DataOrientation {
            get {
                if ((this._dataOrientationElements == null)) {
                    this._dataOrientationElements = new XFeatureFlagTypedElementList<DataOrientationLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("data-orientation", ""));
                }
                return this._dataOrientationElements;
            }
            set {
                if ((value == null)) {
                    if ((this._dataOrientationElements != null)) {
                        this._dataOrientationElements.Clear();
                        this._dataOrientationElements = null;
                    }
                    return;
                }
                if ((this._dataOrientationElements == null)) {
                    this._dataOrientationElements = XFeatureFlagTypedElementList<DataOrientationLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("data-orientation", ""));
                    return;
                }
                XTypedServices.SetList(this._dataOrientationElements, value);
            }
        }
        
        /// <summary>
        /// Child elements named "accelerator-details", using the same list type and type manager as
        /// the other child lists.
        /// </summary>
        public System.Collections.Generic.IList<AcceleratorDetailsLocalType> AcceleratorDetails {
            get {
                if ((this._acceleratorDetailsElements == null)) {
                    this._acceleratorDetailsElements = new XFeatureFlagTypedElementList<AcceleratorDetailsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("accelerator-details", ""));
                }
                return this._acceleratorDetailsElements;
            }
            set {
                if ((value == null)) {
                    if ((this._acceleratorDetailsElements != null)) {
                        this._acceleratorDetailsElements.Clear();
                        this._acceleratorDetailsElements = null;
                    }
                    return;
                }
                if ((this._acceleratorDetailsElements == null)) {
                    this._acceleratorDetailsElements = XFeatureFlagTypedElementList<AcceleratorDetailsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("accelerator-details", ""));
                    return;
                }
                XTypedServices.SetList(this._acceleratorDetailsElements, value);
            }
        }
        
        /// <summary>
        /// Child elements named "workbook-optimizer", the last child list in this file and also the
        /// last key that BuildElementDictionary adds.
        /// </summary>
        public System.Collections.Generic.IList<WorkbookOptimizerLocalType> WorkbookOptimizer {
            get {
                if ((this._workbookOptimizerElements == null)) {
                    this._workbookOptimizerElements = new XFeatureFlagTypedElementList<WorkbookOptimizerLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("workbook-optimizer", ""));
                }
                return this._workbookOptimizerElements;
            }
            set {
                if ((value == null)) {
                    if ((this._workbookOptimizerElements != null)) {
                        this._workbookOptimizerElements.Clear();
                        this._workbookOptimizerElements = null;
                    }
                    return;
                }
                if ((this._workbookOptimizerElements == null)) {
                    this._workbookOptimizerElements = XFeatureFlagTypedElementList<WorkbookOptimizerLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("workbook-optimizer", ""));
                    return;
                }
                XTypedServices.SetList(this._workbookOptimizerElements, value);
            }
        }
        #endregion
        
        #region Attribute properties...
        
        /// <summary>
        /// The "base" attribute in the reserved XML namespace, so it serializes as xml:base, typed
        /// as strings. Attribute lists follow the same lazy and null-clearing setter pattern as the
        /// element lists, but they take no type manager.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Base {
            get {
                if ((this._baseAttributes == null)) {
                    // Only this attribute uses a namespace; the others below use the empty
                    // namespace, so their names appear unprefixed.
                    this._baseAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("base", "http://www.w3.org/XML/1998/namespace"), XmlTypeCode.String);
                }
                return this._baseAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._baseAttributes != null)) {
                        this._baseAttributes.Clear();
                        this._baseAttributes = null;
                    }
                    return;
                }
                if ((this._baseAttributes == null)) {
                    // Initialize receives the same name and type code as the constructor in the
                    // getter, so a list that is built by assignment matches one that is built by
                    // reading.
                    this._baseAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("base", "http://www.w3.org/XML/1998/namespace"), XmlTypeCode.String);
                    return;
                }
                XTypedServices.SetList(this._baseAttributes, value);
            }
        }
        
        /// <summary>
        /// Attribute "include-phone-layouts", typed as nullable bool with the XML Schema boolean
        /// type code, so its values go through schema boolean conversion rather than plain string
        /// handling.
        /// </summary>
        public XFeatureFlagTypedAttributeList<bool?> IncludePhoneLayouts {
            get {
                if ((this._includePhoneLayoutsAttributes == null)) {
                    this._includePhoneLayoutsAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("include-phone-layouts", ""), XmlTypeCode.Boolean);
                }
                return this._includePhoneLayoutsAttributes;
            }
            set {
                // Assigning null removes the whole list object; it does not mean a single null
                // boolean value.
                if ((value == null)) {
                    if ((this._includePhoneLayoutsAttributes != null)) {
                        this._includePhoneLayoutsAttributes.Clear();
                        this._includePhoneLayoutsAttributes = null;
                    }
                    return;
                }
                if ((this._includePhoneLayoutsAttributes == null)) {
                    this._includePhoneLayoutsAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("include-phone-layouts", ""), XmlTypeCode.Boolean);
                    return;
                }
                XTypedServices.SetList(this._includePhoneLayoutsAttributes, value);
            }
        }
        
        /// <summary>
        /// Attribute "locale" as a string list; the String type code means its values are not
        /// converted further.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Locale {
            get {
                if ((this._localeAttributes == null)) {
                    this._localeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("locale", ""), XmlTypeCode.String);
                }
                return this._localeAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._localeAttributes != null)) {
                        this._localeAttributes.Clear();
                        this._localeAttributes = null;
                    }
                    return;
                }
                if ((this._localeAttributes == null)) {
                    this._localeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("locale", ""), XmlTypeCode.String);
                    return;
                }
                XTypedServices.SetList(this._localeAttributes, value);
            }
        }
        
        /// <summary>
        /// Attribute "original-version" as strings, with the same backing field pattern as the
        /// other string attributes.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> OriginalVersion {
            get {
                if ((this._originalVersionAttributes == null)) {
                    this._originalVersionAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("original-version", ""), XmlTypeCode.String);
                }
                return this._originalVersionAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._originalVersionAttributes != null)) {
                        this._originalVersionAttributes.Clear();
                        this._originalVersionAttributes = null;
                    }
                    return;
                }
                if ((this._originalVersionAttributes == null)) {
                    this._originalVersionAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("original-version", ""), XmlTypeCode.String);
                    return;
                }
                XTypedServices.SetList(this._originalVersionAttributes, value);
            }
        }
        
        /// <summary>
        /// Attribute "source-build" as strings; a null assignment clears the list before releasing
        /// it.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> SourceBuild {
            get {
                if ((this._sourceBuildAttributes == null)) {
                    this._sourceBuildAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("source-build", ""), XmlTypeCode.String);
                }
                return this._sourceBuildAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._sourceBuildAttributes != null)) {
                        this._sourceBuildAttributes.Clear();
                        this._sourceBuildAttributes = null;
                    }
                    return;
                }
                if ((this._sourceBuildAttributes == null)) {
                    this._sourceBuildAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("source-build", ""), XmlTypeCode.String);
                    return;
                }
                XTypedServices.SetList(this._sourceBuildAttributes, value);
            }
        }
        
        /// <summary>
        /// Attribute "source-platform" as strings, created on first read when the field is still
        /// null.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> SourcePlatform {
            get {
                if ((this._sourcePlatformAttributes == null)) {
                    this._sourcePlatformAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("source-platform", ""), XmlTypeCode.String);
                }
                return this._sourcePlatformAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._sourcePlatformAttributes != null)) {
                        this._sourcePlatformAttributes.Clear();
                        this._sourcePlatformAttributes = null;
                    }
                    return;
                }
                if ((this._sourcePlatformAttributes == null)) {
                    this._sourcePlatformAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("source-platform", ""), XmlTypeCode.String);
                    return;
                }
                XTypedServices.SetList(this._sourcePlatformAttributes, value);
            }
        }
        
        /// <summary>
        /// Attribute "upgrade-extracts", the second boolean-typed attribute, built with the same
        /// Boolean type code as include-phone-layouts.
        /// </summary>
        public XFeatureFlagTypedAttributeList<bool?> UpgradeExtracts {
            get {
                if ((this._upgradeExtractsAttributes == null)) {
                    this._upgradeExtractsAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("upgrade-extracts", ""), XmlTypeCode.Boolean);
                }
                return this._upgradeExtractsAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._upgradeExtractsAttributes != null)) {
                        this._upgradeExtractsAttributes.Clear();
                        this._upgradeExtractsAttributes = null;
                    }
                    return;
                }
                if ((this._upgradeExtractsAttributes == null)) {
                    this._upgradeExtractsAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("upgrade-extracts", ""), XmlTypeCode.Boolean);
                    return;
                }
                XTypedServices.SetList(this._upgradeExtractsAttributes, value);
            }
        }
        
        /// <summary>
        /// Attribute "version" as strings; a later non-null assignment reaches SetList because the
        /// field already holds a list.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Version {
            get {
                if ((this._versionAttributes == null)) {
                    this._versionAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("version", ""), XmlTypeCode.String);
                }
                return this._versionAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._versionAttributes != null)) {
                        this._versionAttributes.Clear();
                        this._versionAttributes = null;
                    }
                    return;
                }
                if ((this._versionAttributes == null)) {
                    this._versionAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("version", ""), XmlTypeCode.String);
                    return;
                }
                XTypedServices.SetList(this._versionAttributes, value);
            }
        }
        #endregion
        
        /// <summary>
        /// Explicit interface members are reachable only through an IXMetaData reference, and
        /// DebuggerBrowsable Never keeps them out of debugger views of the workbook.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
            get {
                // Returns the shared static dictionary that BuildElementDictionary fills, not a
                // copy, so the same instance is seen by every workbook.
                return localElementDictionary;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                // The schema element name is "workbook" in no namespace, the same empty-namespace
                // convention that the child element names use.
                return XName.Get("workbook", "");
            }
        }
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
            get {
                // Reports that this type comes from a schema element declaration, not from a named
                // type.
                return global::Xml.Schema.Linq.SchemaOrigin.Element;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
            get {
                // The same singleton type manager that the element lists receive, so metadata
                // lookups and list typing go through one manager.
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Writes the underlying untyped XElement to a file path; the typed wrapper itself adds
        /// nothing beyond what that element holds.
        /// </summary>
        public void Save(string xmlFile) {
            XTypedServices.Save(xmlFile, Untyped);
            return;
        }
        
        /// <summary>
        /// Same as the file overload, but it writes to a caller-supplied TextWriter, which this
        /// method does not close.
        /// </summary>
        public void Save(System.IO.TextWriter tw) {
            XTypedServices.Save(tw, Untyped);
            return;
        }
        
        /// <summary>
        /// Writes through a caller-supplied XmlWriter, so the writer's settings decide how the
        /// output is formatted.
        /// </summary>
        public void Save(System.Xml.XmlWriter xmlWriter) {
            XTypedServices.Save(xmlWriter, Untyped);
            return;
        }
        
        /// <summary>
        /// Reads XML from a file path and returns it wrapped as a typed Workbook.
        /// </summary>
        public static Workbook Load(string xmlFile) {
            return XTypedServices.Load<Workbook>(xmlFile);
        }
        
        /// <summary>
        /// Takes a TextReader despite the parameter name, and returns the loaded element as a typed
        /// Workbook.
        /// </summary>
        public static Workbook Load(System.IO.TextReader xmlFile) {
            return XTypedServices.Load<Workbook>(xmlFile);
        }
        
        /// <summary>
        /// Parses XML text held in memory instead of reading a file or reader.
        /// </summary>
        public static Workbook Parse(string xml) {
            return XTypedServices.Parse<Workbook>(xml);
        }
        
        /// <summary>
        /// Returns a new typed element copied by the library helper; the declared return type is
        /// XTypedElement, so callers cast to Workbook.
        /// </summary>
        public override XTypedElement Clone() {
            return XTypedServices.CloneXTypedElement(this);
        }
        
        /// <summary>
        /// Registers each child element name with the list type that holds it, 23 entries in all.
        /// Dictionary.Add throws on a duplicate key, so this must run only once for the shared
        /// dictionary.
        /// </summary>
        private static void BuildElementDictionary() {
            // Keys use the empty namespace, matching the XName.Get calls in the list properties,
            // so a lookup with a namespaced name would find no entry.
            localElementDictionary.Add(XName.Get("document-format-change-manifest", ""), typeof(System.Collections.Generic.IList<global::Seldavex.PowerTools.Workbook.Physical.DocumentManifest>));
            localElementDictionary.Add(XName.Get("repository-location", ""), typeof(System.Collections.Generic.IList<global::Seldavex.PowerTools.Workbook.Physical.RepositoryLocation>));
            localElementDictionary.Add(XName.Get("preferences", ""), typeof(System.Collections.Generic.IList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.PreferencesLocalType>));
            localElementDictionary.Add(XName.Get("style-theme", ""), typeof(System.Collections.Generic.IList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.StyleThemeLocalType>));
            localElementDictionary.Add(XName.Get("style", ""), typeof(System.Collections.Generic.IList<global::Seldavex.PowerTools.Workbook.Physical.StylesheetStyle>));
            localElementDictionary.Add(XName.Get("local-data", ""), typeof(System.Collections.Generic.IList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.LocalDataLocalType>));
            localElementDictionary.Add(XName.Get("local-data-typed", ""), typeof(System.Collections.Generic.IList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.LocalDataTypedLocalType>));
            localElementDictionary.Add(XName.Get("datasources", ""), typeof(System.Collections.Generic.IList<global::Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources>));
            localElementDictionary.Add(XName.Get("datasource-relationships", ""), typeof(System.Collections.Generic.IList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.DataSourceRelationshipsLocalType>));
            localElementDictionary.Add(XName.Get("mapsources", ""), typeof(System.Collections.Generic.IList<global::Seldavex.PowerTools.Workbook.Physical.WorkbookMapSources>));
            localElementDictionary.Add(XName.Get("shared-views", ""), typeof(System.Collections.Generic.IList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.SharedViewsLocalType>));
            localElementDictionary.Add(XName.Get("actions", ""), typeof(System.Collections.Generic.IList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.ActionsLocalType>));
            // From this entry onward, each key matches an element list property defined above in
            // the same order, from worksheets through workbook-optimizer.
            localElementDictionary.Add(XName.Get("worksheets", ""), typeof(System.Collections.Generic.IList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType>));
            localElementDictionary.Add(XName.Get("dashboards", ""), typeof(System.Collections.Generic.IList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.DashboardsLocalType>));
            localElementDictionary.Add(XName.Get("windows", ""), typeof(System.Collections.Generic.IList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType>));
            localElementDictionary.Add(XName.Get("datagraph", ""), typeof(System.Collections.Generic.IList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.DatagraphLocalType>));
            localElementDictionary.Add(XName.Get("thumbnails", ""), typeof(System.Collections.Generic.IList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.ThumbnailsLocalType>));
            localElementDictionary.Add(XName.Get("external", ""), typeof(System.Collections.Generic.IList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.ExternalLocalType>));
            localElementDictionary.Add(XName.Get("referenced-extensions", ""), typeof(System.Collections.Generic.IList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType>));
            localElementDictionary.Add(XName.Get("explain-data", ""), typeof(System.Collections.Generic.IList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.ExplainDataLocalType>));
            localElementDictionary.Add(XName.Get("data-orientation", ""), typeof(System.Collections.Generic.IList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.DataOrientationLocalType>));
            localElementDictionary.Add(XName.Get("accelerator-details", ""), typeof(System.Collections.Generic.IList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.AcceleratorDetailsLocalType>));
            localElementDictionary.Add(XName.Get("workbook-optimizer", ""), typeof(System.Collections.Generic.IList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.WorkbookOptimizerLocalType>));
        }
    }
}
