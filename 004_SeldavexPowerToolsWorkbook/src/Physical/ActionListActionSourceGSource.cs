/*
 * Maps a source element to a typed object with four string attributes (dashboard, datasource,
 * type, worksheet) and a repeating exclude-sheet child, each child wrapped by the nested
 * ExcludeSheetLocalType, which has its own name attribute. The static constructor fills a shared
 * name-to-type dictionary and then an unordered-sequence content model once per type, and the
 * IXMetaData members hand both objects and the shared type manager to the library. The instance
 * constructor registers exclude-sheet as child order zero. Every property creates a list wrapper
 * bound to this element on first read, clears and drops it when null is assigned, and otherwise
 * initialises it or copies into it.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    public class ActionListActionSourceGSource : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
    {
        #region Constructors and Destructors

        public ActionListActionSourceGSource()
        {
            // Registers exclude-sheet, the only child element of this type, at order index 0,
            // giving the base class its position among this element's children.
            this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("exclude-sheet", ""), 0);
        }

        #endregion

        #region Interfaces

        #region IXMetaData

        /// <summary>
        /// Shared by all instances and filled once by the static constructor; it maps the
        /// exclude-sheet name to ExcludeSheetLocalType.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
        {
            get
            {
                // Returns the shared static map itself rather than a copy, so any change made
                // through it would be seen by every instance.
                return localElementDictionary;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
        {
            get { return System.Xml.Linq.XName.Get("source", ""); }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
        {
            get { return global::Xml.Schema.Linq.SchemaOrigin.Fragment; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
        {
            get { return LinqToXsdTypeManager.Instance; }
        }

        /// <summary>
        /// Built once in the static constructor after the element dictionary; GetContentModel
        /// returns this same shared object to every instance.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            return contentModel;
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Wrapper over the typed exclude-sheet children; it stays null until the first read or a
        /// non-null assignment.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ExcludeSheetLocalType> _excludeSheetElements;
        /// <summary>
        /// Exposed as IList so callers can add, remove and index ExcludeSheetLocalType items
        /// directly; the backing wrapper is tied to this element and the shared type manager.
        /// </summary>
        public System.Collections.Generic.IList<ExcludeSheetLocalType> ExcludeSheet
        {
            get
            {
                if (this._excludeSheetElements == null)
                {
                    // The first read binds a new element list to this element, the shared type
                    // manager and the exclude-sheet name; later reads return the same object.
                    this._excludeSheetElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ExcludeSheetLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("exclude-sheet", ""));
                }
                return _excludeSheetElements;
            }
            set
            {
                // Null clears an existing wrapper and drops the reference so the next read
                // rebuilds it; with no wrapper built, assigning null does nothing.
                if (value == null)
                {
                    if (this._excludeSheetElements != null)
                    {
                        this._excludeSheetElements.Clear();
                        this._excludeSheetElements = null;
                    }
                    return;
                }
                if (this._excludeSheetElements == null)
                {
                    // With no wrapper yet, Initialize creates one already holding the given items.
                    this._excludeSheetElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ExcludeSheetLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("exclude-sheet", ""));
                    return;
                }
                // The wrapper exists, so SetList copies the items into it, and lists obtained from
                // earlier reads remain the object in use.
                global::Xml.Schema.Linq.XTypedServices.SetList(_excludeSheetElements, value);
            }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _dashboardAttributes;
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Dashboard
        {
            get
            {
                if (this._dashboardAttributes == null)
                {
                    // Wrapper for the dashboard attribute, created on first read with the
                    // xs:string type code.
                    this._dashboardAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("dashboard", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._dashboardAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (this._dashboardAttributes != null)
                    {
                        this._dashboardAttributes.Clear();
                        this._dashboardAttributes = null;
                    }
                    return;
                }
                if (this._dashboardAttributes == null)
                {
                    this._dashboardAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("dashboard", ""), System.Xml.Schema.XmlTypeCode.String);
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList(this._dashboardAttributes, value);
            }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _dataSourceAttributes;
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> DataSource
        {
            get
            {
                if (this._dataSourceAttributes == null)
                {
                    // The XML attribute is spelled datasource in lower case while the property is
                    // DataSource; changing the string would detach the property from the attribute
                    // found in documents.
                    this._dataSourceAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("datasource", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._dataSourceAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (this._dataSourceAttributes != null)
                    {
                        this._dataSourceAttributes.Clear();
                        this._dataSourceAttributes = null;
                    }
                    return;
                }
                if (this._dataSourceAttributes == null)
                {
                    this._dataSourceAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("datasource", ""), System.Xml.Schema.XmlTypeCode.String);
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList(this._dataSourceAttributes, value);
            }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _typeAttributes;
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Type
        {
            get
            {
                if (this._typeAttributes == null)
                {
                    // The type attribute follows the same create-on-read, clear-on-null,
                    // copy-on-set pattern as the other attributes.
                    this._typeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("type", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._typeAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (this._typeAttributes != null)
                    {
                        this._typeAttributes.Clear();
                        this._typeAttributes = null;
                    }
                    return;
                }
                if (this._typeAttributes == null)
                {
                    this._typeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("type", ""), System.Xml.Schema.XmlTypeCode.String);
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList(this._typeAttributes, value);
            }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _worksheetAttributes;
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Worksheet
        {
            get
            {
                if (this._worksheetAttributes == null)
                {
                    // Wrapper for the worksheet attribute with the xs:string type code, built on
                    // the first read.
                    this._worksheetAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("worksheet", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._worksheetAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (this._worksheetAttributes != null)
                    {
                        this._worksheetAttributes.Clear();
                        this._worksheetAttributes = null;
                    }
                    return;
                }
                if (this._worksheetAttributes == null)
                {
                    this._worksheetAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("worksheet", ""), System.Xml.Schema.XmlTypeCode.String);
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList(this._worksheetAttributes, value);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs once per type before first use; the dictionary has to be created before
        /// BuildElementDictionary adds to it, otherwise Add would hit a null reference.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        static ActionListActionSourceGSource()
        {
            localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();


            BuildElementDictionary();

            // The content model holds a single unordered-sequence item that names exclude-sheet,
            // matching the one entry in the dictionary and the child order registered by the
            // instance constructor.
            contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[]{
			new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("exclude-sheet", ""), true)});
        }

        public static explicit operator ActionListActionSourceGSource(System.Xml.Linq.XElement xe)
        {
            // Turns an existing XElement into this class through the shared type manager.
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ActionListActionSourceGSource>(xe, LinqToXsdTypeManager.Instance);
        }

        public override global::Xml.Schema.Linq.XTypedElement Clone()
        {
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
        }

        static void BuildElementDictionary()
        {

            // Dictionary.Add throws on a duplicate key, so this method depends on being called
            // once; its only caller in this class is the static constructor, which runs once per
            // type.
            localElementDictionary.Add(System.Xml.Linq.XName.Get("exclude-sheet", ""), typeof(ExcludeSheetLocalType));
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// Typed wrapper for each exclude-sheet child; it carries only a name attribute and has no
        /// children of its own, hence the default content model.
        /// </summary>
        public class ExcludeSheetLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            #region Constructors and Destructors

            public ExcludeSheetLocalType() { }

            #endregion

            #region Interfaces

            #region IXMetaData

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
            {
                // Reports exclude-sheet, the same name the outer class uses in its dictionary,
                // content model and child order registration.
                get { return System.Xml.Linq.XName.Get("exclude-sheet", ""); }
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
            {
                get { return global::Xml.Schema.Linq.SchemaOrigin.Fragment; }
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
            {
                get { return LinqToXsdTypeManager.Instance; }
            }

            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
                return global::Xml.Schema.Linq.ContentModelEntity.Default;
            }

            #endregion

            #endregion

            #region Properties

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name
            {
                get
                {
                    if (this._nameAttributes == null)
                    {
                        // The first read builds the name attribute wrapper with the xs:string type
                        // code; later reads reuse it.
                        this._nameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._nameAttributes;
                }
                set
                {
                    // Assigning null clears and drops an existing wrapper, so the next read starts
                    // a new one.
                    if (value == null)
                    {
                        if (this._nameAttributes != null)
                        {
                            this._nameAttributes.Clear();
                            this._nameAttributes = null;
                        }
                        return;
                    }
                    if (this._nameAttributes == null)
                    {
                        this._nameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
                        return;
                    }
                    // An existing wrapper gets the new values copied in rather than being
                    // replaced.
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._nameAttributes, value);
                }
            }

            #endregion

            #region Methods

            public static explicit operator ExcludeSheetLocalType(System.Xml.Linq.XElement xe)
            {
                // Turns an existing exclude-sheet XElement into this nested class through the
                // shared type manager.
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ExcludeSheetLocalType>(xe, LinqToXsdTypeManager.Instance);
            }

            public override global::Xml.Schema.Linq.XTypedElement Clone()
            {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
            }

            #endregion
        }

        #endregion
    }
}
