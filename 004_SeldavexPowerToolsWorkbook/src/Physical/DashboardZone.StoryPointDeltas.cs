/*
 * Typed XML wrappers for nested dashboard content. A story point sits inside a story-points list
 * inside a flipboard. It exposes its captured-sheet, current-sheet and id attributes as typed
 * lists. Its two nested delta types expose worksheet, dashboard and datasource children the same
 * way, and a button type exposes a toggle-action child list. Every list property follows one
 * pattern: the getter builds a list bound to this element on first use and caches it, and the
 * setter clears it on null, builds it from the given values when absent, or refills the existing
 * one. Each type's static constructor fills a per-type name-to-type dictionary and an
 * unordered-sequence content model, which the explicit IXMetaData members hand to the LinqToXsd
 * runtime along with the shared LinqToXsdTypeManager.Instance.
 */
#pragma warning disable 1591

namespace Seldavex.PowerTools.Workbook.Physical
{
    
    
    public partial class DashboardZone : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
    {
        public partial class FlipboardLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            public partial class StoryPointsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                public partial class StoryPointLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                {
                    /// <summary>
                    /// Values of the unqualified "captured-sheet" attribute, read and written as
                    /// strings through XmlTypeCode.String. The getter never returns null, so
                    /// callers can add to the result directly without a null check.
                    /// </summary>
                    public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> CapturedSheet
                    {
                        // Builds the list only on first access and reuses it afterwards. Two reads
                        // of CapturedSheet therefore return the same object, and edits through
                        // either reach this element.
                        get
                        {
                            // A null field means the list was never read or was reset by assigning
                            // null, so a fresh wrapper is needed.
                            if ((this._capturedSheetAttributes == null))
                            {
                                // The wrapper is tied to this element, the attribute name and the
                                // String type code, so values are converted as strings on the way
                                // in and out.
                                this._capturedSheetAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("captured-sheet"), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._capturedSheetAttributes;
                        }

                        // Three cases: null removes the values, a first assignment builds the list
                        // from the given values, and a later assignment replaces the contents of
                        // the existing list.
                        set
                        {
                            // Assigning null means removal. If no list was ever created there is
                            // nothing to clear and the call does nothing.
                            if ((value == null))
                            {
                                if ((this._capturedSheetAttributes != null))
                                {
                                    // Clear runs before the reference is dropped, so the values
                                    // held through the list are emptied rather than just left
                                    // unreferenced.
                                    this._capturedSheetAttributes.Clear();
                                    // Resetting the field makes the next get build a new wrapper
                                    // instead of reusing the cleared one.
                                    this._capturedSheetAttributes = null;
                                }
                            }
                            else
                            {
                                // No cached list yet, so one is created and seeded with the
                                // assigned values in a single step.
                                if ((this._capturedSheetAttributes == null))
                                {
                                    // Initialize takes the same element, name and type code as the
                                    // getter's constructor plus the values, so a list built here
                                    // behaves the same as one built by a read.
                                    this._capturedSheetAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("captured-sheet"), global::System.Xml.Schema.XmlTypeCode.String);
                                }
                                else
                                {
                                    // The existing list object is kept and only its contents are
                                    // replaced. References handed out earlier by the getter stay
                                    // bound to the live values instead of going stale.
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._capturedSheetAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Values of the unqualified "current-sheet" attribute as strings, with the
                    /// same lazy getter and three-way setter as CapturedSheet but its own backing
                    /// field.
                    /// </summary>
                    public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> CurrentSheet
                    {
                        get
                        {
                            // First read or read after a null assignment builds the wrapper for
                            // "current-sheet".
                            if ((this._currentSheetAttributes == null))
                            {
                                this._currentSheetAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("current-sheet"), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._currentSheetAttributes;
                        }

                        set
                        {
                            // Null clears and forgets the list; the next read starts over with a
                            // new wrapper.
                            if ((value == null))
                            {
                                if ((this._currentSheetAttributes != null))
                                {
                                    this._currentSheetAttributes.Clear();
                                    this._currentSheetAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._currentSheetAttributes == null))
                                {
                                    // The first non-null assignment creates the list already
                                    // filled with the given values.
                                    this._currentSheetAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("current-sheet"), global::System.Xml.Schema.XmlTypeCode.String);
                                }
                                else
                                {
                                    // Later assignments refill the same list, so earlier
                                    // references see the new values.
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._currentSheetAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Values of the "id" attribute. Unlike the two sheet lists, this one is typed
                    /// as int and uses XmlTypeCode.Int, so text in the attribute is read back as
                    /// integers and assigned integers are written through that conversion.
                    /// </summary>
                    public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int> Id
                    {
                        get
                        {
                            if ((this._idAttributes == null))
                            {
                                // The Int type code given here must agree with the int type
                                // argument; changing one without the other would mismatch how
                                // values are converted.
                                this._idAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int>(this, global::System.Xml.Linq.XName.Get("id"), global::System.Xml.Schema.XmlTypeCode.Int);
                            }
                            return this._idAttributes;
                        }

                        set
                        {
                            // Null assignment clears the id values and drops the cached list, as
                            // in the other two properties.
                            if ((value == null))
                            {
                                if ((this._idAttributes != null))
                                {
                                    this._idAttributes.Clear();
                                    this._idAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._idAttributes == null))
                                {
                                    // Seeds a new int list from the assigned values, bound to the
                                    // "id" name.
                                    this._idAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int>.Initialize(this, value, global::System.Xml.Linq.XName.Get("id"), global::System.Xml.Schema.XmlTypeCode.Int);
                                }
                                else
                                {
                                    // Keeps the same list object and swaps in the new id values.
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._idAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Explicit IXMetaData member, so it is reachable only through the interface
                    /// and hidden in the debugger. It returns the static dictionary shared by every
                    /// story point instance.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                    {
                        get
                        {
                            // The same dictionary object comes back on every call, so anything
                            // that changes it changes it for all instances.
                            return localElementDictionary;
                        }
                    }
                    
                    /// <summary>
                    /// Reports the element name this type represents. XName.Get with a plain local
                    /// name gives a name in no namespace.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                    {
                        get
                        {
                            // If the element name in the data changes, this string has to change
                            // with the matching XName values used elsewhere for the same element.
                            return global::System.Xml.Linq.XName.Get("story-point");
                        }
                    }
                    
                    /// <summary>
                    /// Always reports SchemaOrigin.Fragment for this type, whatever the instance
                    /// holds.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                    {
                        get
                        {
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }
                    
                    /// <summary>
                    /// Hands back the one shared type manager that the lists and casts in these
                    /// types also use, so conversions stay consistent across all of them.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                    {
                        get
                        {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    ///Creates a new, detached/parentless deep copy of the original instance of XTypedElement.
                    ///In the cloned object model instance, the cloned element can be re-parented to any desired XContainer instance.
                    /// </summary>
                    /// <returns>the cloned XTypedElement instance</returns>
                    public override global::Xml.Schema.Linq.XTypedElement Clone()
                    {
                        // The type argument names the exact nested type, so the copy comes back as
                        // a story point wrapper, returned through the base XTypedElement type.
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<DashboardZone.FlipboardLocalType.StoryPointsLocalType.StoryPointLocalType>(this);
                    }
                    
                    /// <summary>
                    /// Adds the two child element names "currentDeltas" and "capturedDeltas" to the
                    /// shared static dictionary. Dictionary.Add throws on a duplicate key, so this
                    /// must run exactly once per type, and only after the dictionary has been
                    /// created.
                    /// </summary>
                    private static void BuildElementDictionary()
                    {
                        localElementDictionary.Add(global::System.Xml.Linq.XName.Get("currentDeltas"), typeof(global::System.Collections.Generic.IList<>));
                        localElementDictionary.Add(global::System.Xml.Linq.XName.Get("capturedDeltas"), typeof(global::System.Collections.Generic.IList<>));
                    }
                    
                    /// <summary>
                    /// Returns the static content model object; every instance gets the same one.
                    /// </summary>
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                    {
                        return contentModel;
                    }
                    
                    /// <summary>
                    /// Wrapper for a "currentDeltas" element. Its three lists map worksheet,
                    /// dashboard and datasource children to OneDeltaWorksheet, OneDeltaDashboard
                    /// and OneDeltaDataSource. It shares every member shape with
                    /// CapturedDeltasLocalType and differs only in the name it reports and uses in
                    /// casts and Clone.
                    /// </summary>
                    public class CurrentDeltasLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                    {
                        /// <summary>
                        /// Cached list for worksheet children. Null until Worksheet is first read
                        /// or assigned, and null again after assigning null.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaWorksheet> _worksheetElements;
                        
                        /// <summary>
                        /// Cached list for dashboard children, with the same null-until-used
                        /// lifecycle as the worksheet list.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaDashboard> _dashboardElements;
                        
                        /// <summary>
                        /// Cached list for datasource children, created on demand by DataSource.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaDataSource> _dataSourceElements;
                        
                        /// <summary>
                        /// One dictionary per class, shared by all its instances. It is built once
                        /// in the static constructor and served through LocalElementsDictionary.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                        
                        /// <summary>
                        /// One content model per class, built in the static constructor and
                        /// returned by GetContentModel.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                        
                        /// <summary>
                        ///Representation of "currentDeltas" element.
                        /// </summary>
                        /// <param name="xe">Instance of <see cref="global::System.Xml.Linq.XElement" /> to be represented as <see cref="CurrentDeltasLocalType" />.</param>
                        public static explicit operator DashboardZone.FlipboardLocalType.StoryPointsLocalType.StoryPointLocalType.CurrentDeltasLocalType(global::System.Xml.Linq.XElement xe)
                        {
                            // Converts an existing XElement into this wrapper through the shared
                            // type manager. For example, (CurrentDeltasLocalType)someElement
                            // yields a typed view over someElement.
                            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DashboardZone.FlipboardLocalType.StoryPointsLocalType.StoryPointLocalType.CurrentDeltasLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }
                        
                        /// <summary>
                        /// Runs once per class, before the first instance is created or a static
                        /// member is used, which is what keeps the one-time Add calls in
                        /// BuildElementDictionary from repeating.
                        /// </summary>
                        static CurrentDeltasLocalType()
                        {
                            // The dictionary has to exist before BuildElementDictionary runs,
                            // because that method adds into it; swapping the two lines would fail
                            // on a null field.
                            localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                            BuildElementDictionary();
                            // The content model lists the three child names as an unordered
                            // sequence. The flag is true for worksheet and dashboard and false for
                            // datasource; a new child name needs an entry here as well as in the
                            // dictionary and the order registration.
                            contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("worksheet"), true),
                                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("dashboard"), true),
                                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("datasource"), false)});
                        }
                        
                        /// <summary>
                        /// Each instance registers a rank for each child name: worksheet 0,
                        /// dashboard 1, datasource 2. The ranks run in the same order as the
                        /// content model entries.
                        /// </summary>
                        public CurrentDeltasLocalType()
                        {
                            // Rank 0 puts worksheet first of the three names.
                            this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("worksheet"), 0);
                            this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("dashboard"), 1);
                            // Rank 2 puts datasource last, after dashboard at 1.
                            this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("datasource"), 2);
                        }
                        
                        /// <summary>
                        /// Worksheet children as a typed list. The getter never returns null, and
                        /// the same list object is returned until null is assigned.
                        /// </summary>
                        public global::System.Collections.Generic.IList<OneDeltaWorksheet> Worksheet
                        {
                            get
                            {
                                if ((this._worksheetElements == null))
                                {
                                    // The list is bound to this element, the shared type manager
                                    // and the "worksheet" name, so its items come back as
                                    // OneDeltaWorksheet wrappers.
                                    this._worksheetElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaWorksheet>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("worksheet"));
                                }
                                return this._worksheetElements;
                            }

                            // Null clears and forgets the list, a first assignment builds it from
                            // the values, and later assignments refill the existing list.
                            set
                            {
                                if ((value == null))
                                {
                                    if ((this._worksheetElements != null))
                                    {
                                        // Clearing first empties the children held through the
                                        // list before the cached reference is released.
                                        this._worksheetElements.Clear();
                                        this._worksheetElements = null;
                                    }
                                }
                                else
                                {
                                    if ((this._worksheetElements == null))
                                    {
                                        // Builds the list already holding the assigned worksheet
                                        // items, with the same element, manager and name the
                                        // getter uses.
                                        this._worksheetElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaWorksheet>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("worksheet"));
                                    }
                                    else
                                    {
                                        // Replaces the contents while keeping the same list
                                        // object, so earlier references stay valid.
                                        global::Xml.Schema.Linq.XTypedServices.SetList(this._worksheetElements, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Dashboard children as a typed list of OneDeltaDashboard, following the
                        /// same get and set rules as Worksheet.
                        /// </summary>
                        public global::System.Collections.Generic.IList<OneDeltaDashboard> Dashboard
                        {
                            get
                            {
                                if ((this._dashboardElements == null))
                                {
                                    // First read binds a new list to the "dashboard" name through
                                    // the shared type manager.
                                    this._dashboardElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaDashboard>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("dashboard"));
                                }
                                return this._dashboardElements;
                            }

                            set
                            {
                                if ((value == null))
                                {
                                    if ((this._dashboardElements != null))
                                    {
                                        // Null assignment empties the dashboard list before the
                                        // field is reset.
                                        this._dashboardElements.Clear();
                                        this._dashboardElements = null;
                                    }
                                }
                                else
                                {
                                    if ((this._dashboardElements == null))
                                    {
                                        // First non-null assignment creates the list filled with
                                        // the given dashboards.
                                        this._dashboardElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaDashboard>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("dashboard"));
                                    }
                                    else
                                    {
                                        // Later assignments refill the existing dashboard list in
                                        // place.
                                        global::Xml.Schema.Linq.XTypedServices.SetList(this._dashboardElements, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Datasource children, matched by the lowercase name "datasource", as a
                        /// typed list of OneDeltaDataSource.
                        /// </summary>
                        public global::System.Collections.Generic.IList<OneDeltaDataSource> DataSource
                        {
                            get
                            {
                                if ((this._dataSourceElements == null))
                                {
                                    // First read binds a new list to "datasource"; later reads
                                    // reuse it.
                                    this._dataSourceElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaDataSource>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("datasource"));
                                }
                                return this._dataSourceElements;
                            }

                            set
                            {
                                if ((value == null))
                                {
                                    if ((this._dataSourceElements != null))
                                    {
                                        // Null assignment clears the datasource list and drops the
                                        // cached reference.
                                        this._dataSourceElements.Clear();
                                        this._dataSourceElements = null;
                                    }
                                }
                                else
                                {
                                    if ((this._dataSourceElements == null))
                                    {
                                        // Creates the list seeded with the given data sources.
                                        this._dataSourceElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaDataSource>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("datasource"));
                                    }
                                    else
                                    {
                                        // Refills the existing list so previously returned
                                        // references see the new items.
                                        global::Xml.Schema.Linq.XTypedServices.SetList(this._dataSourceElements, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Interface-only access to this class's static dictionary; the same object
                        /// for every instance.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                        {
                            get
                            {
                                return localElementDictionary;
                            }
                        }
                        
                        /// <summary>
                        /// Reports "currentDeltas" in no namespace; the only data that tells this
                        /// class apart from CapturedDeltasLocalType.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                        {
                            get
                            {
                                return global::System.Xml.Linq.XName.Get("currentDeltas");
                            }
                        }
                        
                        /// <summary>
                        /// Reports SchemaOrigin.Fragment, the same origin used by the story point
                        /// type.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                        {
                            get
                            {
                                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                            }
                        }
                        
                        /// <summary>
                        /// Same shared type manager instance used by the lists and the cast
                        /// operator above.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                        {
                            get
                            {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }
                        
                        /// <summary>
                        ///Creates a new, detached/parentless deep copy of the original instance of XTypedElement.
                        ///In the cloned object model instance, the cloned element can be re-parented to any desired XContainer instance.
                        /// </summary>
                        /// <returns>the cloned XTypedElement instance</returns>
                        public override global::Xml.Schema.Linq.XTypedElement Clone()
                        {
                            // Copies as CurrentDeltasLocalType; the type argument must name this
                            // class so the clone keeps its type.
                            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<DashboardZone.FlipboardLocalType.StoryPointsLocalType.StoryPointLocalType.CurrentDeltasLocalType>(this);
                        }
                        
                        /// <summary>
                        /// Maps "worksheet" to OneDeltaWorksheet and "dashboard" to
                        /// OneDeltaDashboard, plus an entry for "datasource". Add throws on
                        /// duplicate names, so it relies on the static constructor calling it once.
                        /// </summary>
                        private static void BuildElementDictionary()
                        {
                            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("worksheet"), typeof(OneDeltaWorksheet));
                            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("dashboard"), typeof(OneDeltaDashboard));
                            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("datasource"), typeof(global::System.Collections.Generic.IList<>));
                        }
                        
                        /// <summary>
                        /// Returns the unordered-sequence model built in the static constructor.
                        /// </summary>
                        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                        {
                            return contentModel;
                        }
                    }
                    /// <summary>
                    /// Wrapper for a "capturedDeltas" element with the same three child lists,
                    /// flags, ranks and dictionary entries as CurrentDeltasLocalType. A change to
                    /// either class's children must be made in both to keep them alike.
                    /// </summary>
                    public class CapturedDeltasLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                    {
                        /// <summary>
                        /// Cached worksheet list for captured deltas, separate from the
                        /// current-deltas one, null until used.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaWorksheet> _worksheetElements;
                        
                        /// <summary>
                        /// Cached dashboard list, created on first use.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaDashboard> _dashboardElements;
                        
                        /// <summary>
                        /// Cached datasource list, created on first use.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaDataSource> _dataSourceElements;
                        
                        /// <summary>
                        /// Per-class dictionary, distinct from the one in CurrentDeltasLocalType
                        /// even though they hold the same entries.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                        
                        /// <summary>
                        /// Per-class content model, built once alongside the dictionary.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                        
                        /// <summary>
                        ///Representation of "capturedDeltas" element.
                        /// </summary>
                        /// <param name="xe">Instance of <see cref="global::System.Xml.Linq.XElement" /> to be represented as <see cref="CapturedDeltasLocalType" />.</param>
                        public static explicit operator DashboardZone.FlipboardLocalType.StoryPointsLocalType.StoryPointLocalType.CapturedDeltasLocalType(global::System.Xml.Linq.XElement xe)
                        {
                            // Converts an XElement into a captured-deltas wrapper through the
                            // shared type manager.
                            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DashboardZone.FlipboardLocalType.StoryPointsLocalType.StoryPointLocalType.CapturedDeltasLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }
                        
                        /// <summary>
                        /// Runs once for this class, so its dictionary entries are added only once.
                        /// </summary>
                        static CapturedDeltasLocalType()
                        {
                            // Created before BuildElementDictionary, which adds into it.
                            localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                            BuildElementDictionary();
                            // Same three items and flags as the current-deltas model: worksheet
                            // and dashboard true, datasource false.
                            contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("worksheet"), true),
                                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("dashboard"), true),
                                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("datasource"), false)});
                        }
                        
                        /// <summary>
                        /// Registers the ranks 0, 1 and 2 for worksheet, dashboard and datasource
                        /// on every new instance.
                        /// </summary>
                        public CapturedDeltasLocalType()
                        {
                            this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("worksheet"), 0);
                            this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("dashboard"), 1);
                            this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("datasource"), 2);
                        }
                        
                        /// <summary>
                        /// Worksheet children of a captured-deltas element; never null from the
                        /// getter.
                        /// </summary>
                        public global::System.Collections.Generic.IList<OneDeltaWorksheet> Worksheet
                        {
                            get
                            {
                                if ((this._worksheetElements == null))
                                {
                                    // First read binds a new list to "worksheet" through the
                                    // shared type manager.
                                    this._worksheetElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaWorksheet>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("worksheet"));
                                }
                                return this._worksheetElements;
                            }

                            set
                            {
                                if ((value == null))
                                {
                                    if ((this._worksheetElements != null))
                                    {
                                        // Empties the list before dropping it, so a later read
                                        // starts from a new wrapper.
                                        this._worksheetElements.Clear();
                                        this._worksheetElements = null;
                                    }
                                }
                                else
                                {
                                    if ((this._worksheetElements == null))
                                    {
                                        // First assignment builds the list already holding the
                                        // given worksheets.
                                        this._worksheetElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaWorksheet>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("worksheet"));
                                    }
                                    else
                                    {
                                        // Later assignments keep the list object and swap its
                                        // items.
                                        global::Xml.Schema.Linq.XTypedServices.SetList(this._worksheetElements, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Dashboard children as OneDeltaDashboard items, with the usual lazy get
                        /// and three-way set.
                        /// </summary>
                        public global::System.Collections.Generic.IList<OneDeltaDashboard> Dashboard
                        {
                            get
                            {
                                if ((this._dashboardElements == null))
                                {
                                    // Created on first read and cached.
                                    this._dashboardElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaDashboard>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("dashboard"));
                                }
                                return this._dashboardElements;
                            }

                            set
                            {
                                if ((value == null))
                                {
                                    if ((this._dashboardElements != null))
                                    {
                                        this._dashboardElements.Clear();
                                        this._dashboardElements = null;
                                    }
                                }
                                else
                                {
                                    if ((this._dashboardElements == null))
                                    {
                                        // Seeds a new list from the assigned dashboards.
                                        this._dashboardElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaDashboard>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("dashboard"));
                                    }
                                    else
                                    {
                                        // Refills the existing list in place.
                                        global::Xml.Schema.Linq.XTypedServices.SetList(this._dashboardElements, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Datasource children of a captured-deltas element, matched by
                        /// "datasource".
                        /// </summary>
                        public global::System.Collections.Generic.IList<OneDeltaDataSource> DataSource
                        {
                            get
                            {
                                if ((this._dataSourceElements == null))
                                {
                                    // Created on first read and cached for later reads.
                                    this._dataSourceElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaDataSource>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("datasource"));
                                }
                                return this._dataSourceElements;
                            }

                            set
                            {
                                if ((value == null))
                                {
                                    if ((this._dataSourceElements != null))
                                    {
                                        // Null assignment empties the list before the field is
                                        // reset.
                                        this._dataSourceElements.Clear();
                                        this._dataSourceElements = null;
                                    }
                                }
                                else
                                {
                                    if ((this._dataSourceElements == null))
                                    {
                                        // Seeds a new list from the assigned data sources.
                                        this._dataSourceElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaDataSource>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("datasource"));
                                    }
                                    else
                                    {
                                        // Refills the existing list so earlier references stay
                                        // current.
                                        global::Xml.Schema.Linq.XTypedServices.SetList(this._dataSourceElements, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Interface-only access to this class's own static dictionary.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                        {
                            get
                            {
                                return localElementDictionary;
                            }
                        }
                        
                        /// <summary>
                        /// Reports "capturedDeltas" in no namespace.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                        {
                            get
                            {
                                return global::System.Xml.Linq.XName.Get("capturedDeltas");
                            }
                        }
                        
                        /// <summary>
                        /// Always SchemaOrigin.Fragment.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                        {
                            get
                            {
                                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                            }
                        }
                        
                        /// <summary>
                        /// Returns the shared type manager singleton.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                        {
                            get
                            {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }
                        
                        /// <summary>
                        ///Creates a new, detached/parentless deep copy of the original instance of XTypedElement.
                        ///In the cloned object model instance, the cloned element can be re-parented to any desired XContainer instance.
                        /// </summary>
                        /// <returns>the cloned XTypedElement instance</returns>
                        public override global::Xml.Schema.Linq.XTypedElement Clone()
                        {
                            // Copies as CapturedDeltasLocalType, keeping the clone's type.
                            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<DashboardZone.FlipboardLocalType.StoryPointsLocalType.StoryPointLocalType.CapturedDeltasLocalType>(this);
                        }
                        
                        /// <summary>
                        /// Adds the same three names as the current-deltas dictionary; it must run
                        /// only once because Add rejects repeated keys.
                        /// </summary>
                        private static void BuildElementDictionary()
                        {
                            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("worksheet"), typeof(OneDeltaWorksheet));
                            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("dashboard"), typeof(OneDeltaDashboard));
                            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("datasource"), typeof(global::System.Collections.Generic.IList<>));
                        }
                        
                        /// <summary>
                        /// Returns this class's own content model.
                        /// </summary>
                        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                        {
                            return contentModel;
                        }
                    }
                }
            }
        }
        public partial class ButtonLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            
            /// <summary>
            /// Cached list of toggle-action children, null until ToggleAction is read or assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.ButtonLocalType.ToggleActionLocalType> _toggleActionElements;
            
            /// <summary>
            /// Holds export-button-action children as ExportButtonActionLocalType items once set.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.ButtonLocalType.ExportButtonActionLocalType> _exportButtonActionElements;
            
            /// <summary>
            /// Holds button-visual-state children as ButtonVisualStateLocalType items once set.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType> _buttonVisualStateElements;
            
            /// <summary>
            /// Attribute list of string values for the button's action.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _actionAttributes;
            
            /// <summary>
            /// String attribute list for the active visual state index, stored as text here rather
            /// than as an int.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _activeVisualStateIndexAttributes;
            
            /// <summary>
            /// String attribute list for button click action metadata.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _buttonClickActionMetadataAttributes;
            
            /// <summary>
            /// String attribute list for the button type.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _buttonTypeAttributes;
            
            /// <summary>
            /// Per-class dictionary for button children, created in the static constructor.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
            
            /// <summary>
            /// Per-class content model for button children.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            ///Representation of "button" element.
            /// </summary>
            /// <param name="xe">Instance of <see cref="global::System.Xml.Linq.XElement" /> to be represented as <see cref="ButtonLocalType" />.</param>
            public static explicit operator DashboardZone.ButtonLocalType(global::System.Xml.Linq.XElement xe)
            {
                // Converts an XElement into a button wrapper through the shared type manager, for
                // example (ButtonLocalType)someElement.
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DashboardZone.ButtonLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Runs once for the button class and fills its static metadata before any instance
            /// exists.
            /// </summary>
            static ButtonLocalType()
            {
                // Must be created before BuildElementDictionary adds entries to it.
                localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                BuildElementDictionary();
                // Unordered sequence of three children. The flag is false for toggle-action and
                // export-button-action and true for button-visual-state.
                contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("toggle-action"), false),
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("export-button-action"), false),
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("button-visual-state"), true)});
            }
            
            /// <summary>
            /// Registers ranks for the button's children: toggle-action 0, export-button-action 1,
            /// button-visual-state 2.
            /// </summary>
            public ButtonLocalType()
            {
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("toggle-action"), 0);
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("export-button-action"), 1);
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("button-visual-state"), 2);
            }
            
            /// <summary>
            /// Toggle-action children as a typed list. The getter never returns null, and the same
            /// list is reused until null is assigned.
            /// </summary>
            public global::System.Collections.Generic.IList<DashboardZone.ButtonLocalType.ToggleActionLocalType> ToggleAction
            {
                get
                {
                    if ((this._toggleActionElements == null))
                    {
                        // First read binds a new list to "toggle-action" so its items come back as
                        // ToggleActionLocalType wrappers.
                        this._toggleActionElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.ButtonLocalType.ToggleActionLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("toggle-action"));
                    }
                    return this._toggleActionElements;
                }

                // Null clears and forgets the list, a first assignment builds it, and later
                // assignments refill it.
                set
                {
                    if ((value == null))
                    {
                        if ((this._toggleActionElements != null))
                        {
                            // Clears the toggle actions before releasing the cached list.
                            this._toggleActionElements.Clear();
                            this._toggleActionElements = null;
                        }
                    }
                    else
                    {
                        if ((this._toggleActionElements == null))
                        {
                            // Builds the list already holding the assigned toggle actions.
                            this._toggleActionElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.ButtonLocalType.ToggleActionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("toggle-action"));
                        }
                        else
                        {
                            // Keeps the same list object and replaces its items, so earlier
                            // references stay bound.
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._toggleActionElements, value);
                        }
                    }
                }
            }
        }
    }
}
#pragma warning restore 1591
