/*
 * Wraps parts of the workbook XML (shared views, preferences, style themes and local data) as
 * typed objects nested inside Workbook, each bound to an XElement and resolved through the shared
 * LinqToXsdTypeManager instance. Each repeating child element or attribute is exposed as a
 * feature-flag typed list that the getter creates lazily on first read and binds to the owning
 * element and a fixed unqualified XML name, so reads and writes act on the underlying XML. Setters
 * discard, build or refill that backing list depending on whether the new value and the current
 * list are null. The per-type metadata (a child-name-to-type dictionary and a content model) is
 * static, built once and handed out by the IXMetaData members, while instance constructors
 * register the order of child elements. Instances come from XML through the explicit XElement
 * conversions and are copied with Clone.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    using global::System.Collections.Generic;
    using global::System.Diagnostics;
    using global::System.Xml.Linq;
    
    /// <summary>This class represents the WorkbookType complex type.</summary>
    /// <remarks>
    /// Represents a workbook, the XML document that contains data sources,
    /// worksheets, dashboards, stories, and default formatting.
    /// </remarks>
    public partial class Workbook : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, global::System.IDisposable, global::Seldavex.PowerTools.Workbook.Physical.IStyleLocalTypeContainer<global::Seldavex.PowerTools.Workbook.Physical.StylesheetStyle>, global::Seldavex.PowerTools.Workbook.ISeldavexFileRootElement
    {
        /// <summary>This class represents the anonymous complex type.</summary>
        public partial class SharedViewsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            /// <summary>This class represents the anonymous complex type.</summary>
            /// <remarks>
            /// This class supports a collection of members so that shared views (child
            /// elements of &lt;shared-views&gt;) can be overridden like
            /// worksheets are overridden. The shared views are interpreted just like
            /// worksheets. You should never see both (a) a global view name, and (b) a shared
            /// view with the same name. If that happens, one or the other will be ignored.
            /// </remarks>
            public partial class SharedViewLocalType : global::Xml.Schema.Linq.XTypedElement, global::Seldavex.PowerTools.Workbook.Physical.ISortOptionsElement, global::Xml.Schema.Linq.IXMetaData
            {
                /// <summary>Gets or sets a list of XFeatureFlagTypedElement(ManualSort).</summary>
                /// <value>The ManualSort property gets/sets the value of the list at this location in the hierarchy.</value>
                [global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedCollection()]
                [global::System.Xml.Serialization.XmlElementAttribute("manual-sort", Namespace="")]
                [global::Seldavex.PowerTools.Workbook.Trackable()]
                public IList<global::Seldavex.PowerTools.Workbook.Physical.ManualSort> ManualSort
                {
                    // The getter never returns null: if no list exists yet it builds one, so a
                    // caller can add items to ManualSort straight away on a shared view that has
                    // no manual-sort children.
                    get
                    {
                        // The backing field is null both before the first read and after null has
                        // been assigned through the setter, and this check covers both cases the
                        // same way.
                        if ((this._manualSortElements == null))
                        {
                            // The new list is bound to this element, the shared type manager and
                            // the unqualified name manual-sort, so items added to it are kept as
                            // manual-sort children of this shared view rather than in a detached
                            // collection.
                            this._manualSortElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.ManualSort>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("manual-sort", ""));
                        }
                        // The same list instance is returned on every later read until the setter
                        // replaces or discards it, so a reference a caller keeps stays tied to
                        // this element.
                        return this._manualSortElements;
                    }
                    // The setter has three cases: null discards the list, a value with no list yet
                    // builds a new bound list from it, and a value with an existing list refills
                    // that list in place.
                    set
                    {
                        if ((value == null))
                        {
                            // If the list was never created, assigning null does nothing, because
                            // no list bound to this element exists to empty.
                            if ((this._manualSortElements != null))
                            {
                                // Clear runs before the field is dropped, while the list is still
                                // tied to this element, so the emptying acts on this element's
                                // manual-sort children and not on a list nothing refers to any
                                // more.
                                this._manualSortElements.Clear();
                                // After this the next read of ManualSort does not return null; it
                                // builds a fresh, empty list bound to the same name.
                                this._manualSortElements = null;
                            }
                        }
                        else
                        {
                            if ((this._manualSortElements == null))
                            {
                                // Initialize builds the bound list and fills it from the given
                                // values in one step, with the same element, type manager and name
                                // as the getter, so both paths produce the same kind of list.
                                this._manualSortElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.ManualSort>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("manual-sort", ""));
                            }
                            else
                            {
                                // The existing list instance is kept and SetList loads the given
                                // values into it, so callers that read ManualSort earlier still
                                // see the current contents. For example, assigning a list of two
                                // ManualSort items leaves ManualSort holding those two items.
                                global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.ManualSort>(this._manualSortElements, value);
                            }
                        }
                    }
                }

                /// <summary>Gets or sets a list of XFeatureFlagTypedElement(NaturalSort).</summary>
                /// <value>The NaturalSort property gets/sets the value of the list at this location in the hierarchy.</value>
                [global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedCollection()]
                [global::System.Xml.Serialization.XmlElementAttribute("natural-sort", Namespace="")]
                [global::Seldavex.PowerTools.Workbook.Trackable()]
                public IList<global::Seldavex.PowerTools.Workbook.Physical.NaturalSort> NaturalSort
                {
                    // Works like ManualSort but for natural-sort children: the result is an empty
                    // bound list, not null, when the shared view has none.
                    get
                    {
                        if ((this._naturalSortElements == null))
                        {
                            // The name natural-sort used here is the same key that
                            // BuildElementDictionary maps to the NaturalSort type.
                            this._naturalSortElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.NaturalSort>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("natural-sort", ""));
                        }
                        return this._naturalSortElements;
                    }
                    set
                    {
                        // Assigning null is the only way to drop the backing list; assigning an
                        // empty list instead keeps the list and empties it through SetList or
                        // Initialize.
                        if ((value == null))
                        {
                            if ((this._naturalSortElements != null))
                            {
                                // Emptying comes first so that the children bound to natural-sort
                                // are cleared before the reference is released.
                                this._naturalSortElements.Clear();
                                this._naturalSortElements = null;
                            }
                        }
                        else
                        {
                            if ((this._naturalSortElements == null))
                            {
                                // Only reached when the list has never been read or was dropped by
                                // a null assignment; the values are taken into a newly bound list.
                                this._naturalSortElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.NaturalSort>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("natural-sort", ""));
                            }
                            else
                            {
                                // An existing list is refilled rather than replaced, so the
                                // instance returned by the getter stays the same across
                                // assignments.
                                global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.NaturalSort>(this._naturalSortElements, value);
                            }
                        }
                    }
                }

                /// <summary>Gets or sets a list of XFeatureFlagTypedElement(AlphabeticSort).</summary>
                /// <value>The AlphabeticSort property gets/sets the value of the list at this location in the hierarchy.</value>
                [global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedCollection()]
                [global::System.Xml.Serialization.XmlElementAttribute("alphabetic-sort", Namespace="")]
                [global::Seldavex.PowerTools.Workbook.Trackable()]
                public IList<global::Seldavex.PowerTools.Workbook.Physical.AlphabeticSort> AlphabeticSort
                {
                    // Reads or lazily creates the list for alphabetic-sort children, following the
                    // same pattern as ManualSort and NaturalSort.
                    get
                    {
                        if ((this._alphabeticSortElements == null))
                        {
                            // Bound to the unqualified name alphabetic-sort, which
                            // BuildElementDictionary maps to the AlphabeticSort type.
                            this._alphabeticSortElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.AlphabeticSort>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("alphabetic-sort", ""));
                        }
                        return this._alphabeticSortElements;
                    }
                    set
                    {
                        // A null assignment with no list present is a no-op; with a list present
                        // it empties and then drops it.
                        if ((value == null))
                        {
                            if ((this._alphabeticSortElements != null))
                            {
                                this._alphabeticSortElements.Clear();
                                this._alphabeticSortElements = null;
                            }
                        }
                        else
                        {
                            if ((this._alphabeticSortElements == null))
                            {
                                // A first assignment with no prior read goes through Initialize,
                                // so the list exists and holds the given items without an earlier
                                // call to the getter.
                                this._alphabeticSortElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.AlphabeticSort>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("alphabetic-sort", ""));
                            }
                            else
                            {
                                // With a list already present, the same instance is kept and
                                // SetList loads the new items into it.
                                global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.AlphabeticSort>(this._alphabeticSortElements, value);
                            }
                        }
                    }
                }

                /// <summary>Gets or sets a list of XFeatureFlagTypedElement(Perspectives).</summary>
                /// <value>The Perspectives property gets/sets the value of the list at this location in the hierarchy.</value>
                [global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedCollection()]
                [global::System.Xml.Serialization.XmlElementAttribute("perspectives", Namespace="")]
                [global::Seldavex.PowerTools.Workbook.Trackable()]
                public IList<global::Seldavex.PowerTools.Workbook.Physical.Perspectives> Perspectives
                {
                    // Reads or lazily creates the list for perspectives children of this shared
                    // view; the result is never null.
                    get
                    {
                        if ((this._perspectivesElements == null))
                        {
                            // In BuildElementDictionary the perspectives name maps to the open
                            // generic IList<> type rather than to Perspectives, although this list
                            // holds Perspectives items.
                            this._perspectivesElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.Perspectives>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("perspectives", ""));
                        }
                        return this._perspectivesElements;
                    }
                    set
                    {
                        // Same three-way rule as the other list setters: null drops, first value
                        // builds, later value refills.
                        if ((value == null))
                        {
                            if ((this._perspectivesElements != null))
                            {
                                // Emptied while still bound to this element, then released so the
                                // next read starts with a new empty list.
                                this._perspectivesElements.Clear();
                                this._perspectivesElements = null;
                            }
                        }
                        else
                        {
                            if ((this._perspectivesElements == null))
                            {
                                // Builds and fills the bound list from the given values in one
                                // call, using the name perspectives.
                                this._perspectivesElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.Perspectives>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("perspectives", ""));
                            }
                            else
                            {
                                // Keeps the existing list instance and loads the given
                                // Perspectives items into it.
                                global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.Perspectives>(this._perspectivesElements, value);
                            }
                        }
                    }
                }

                /// <summary>Gets or sets a list of XFeatureFlagTypedElement(ShelfSortListGShelfSorts).</summary>
                /// <value>The ShelfSorts property gets/sets the value of the list at this location in the hierarchy.</value>
                [global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedCollection()]
                [global::System.Xml.Serialization.XmlElementAttribute("shelf-sorts", Namespace="")]
                [global::Seldavex.PowerTools.Workbook.Trackable()]
                public IList<global::Seldavex.PowerTools.Workbook.Physical.ShelfSortListGShelfSorts> ShelfSorts
                {
                    // Reads or lazily creates the list for shelf-sorts children, typed as
                    // ShelfSortListGShelfSorts.
                    get
                    {
                        if ((this._shelfSortsElements == null))
                        {
                            // Bound to the name shelf-sorts; BuildElementDictionary maps that name
                            // to the open generic IList<> type.
                            this._shelfSortsElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.ShelfSortListGShelfSorts>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("shelf-sorts", ""));
                        }
                        return this._shelfSortsElements;
                    }
                    set
                    {
                        // Null clears and drops any existing list; otherwise the values are loaded
                        // into a new or existing list.
                        if ((value == null))
                        {
                            if ((this._shelfSortsElements != null))
                            {
                                // Clearing before the field is set to null keeps the emptying on
                                // this element's bound list.
                                this._shelfSortsElements.Clear();
                                this._shelfSortsElements = null;
                            }
                        }
                        else
                        {
                            if ((this._shelfSortsElements == null))
                            {
                                // Used when no list exists yet, for example when ShelfSorts is
                                // assigned before ever being read.
                                this._shelfSortsElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.ShelfSortListGShelfSorts>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("shelf-sorts", ""));
                            }
                            else
                            {
                                // The existing list is reused, so earlier references to ShelfSorts
                                // see the newly loaded items.
                                global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.ShelfSortListGShelfSorts>(this._shelfSortsElements, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Gets or sets a list of XFeatureFlagTypedElement(SingleValuePerNestShelfSortListGSingleValuePerNestShelfSorts).
                /// </summary>
                /// <value>
                /// The SingleValuePerNestShelfSorts property gets/sets the value of the list at this location in the
                /// hierarchy.
                /// </value>
                [global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedCollection()]
                [global::System.Xml.Serialization.XmlElementAttribute("single-value-per-nest-shelf-sorts", Namespace="")]
                [global::Seldavex.PowerTools.Workbook.Trackable()]
                public IList<global::Seldavex.PowerTools.Workbook.Physical.SingleValuePerNestShelfSortListGSingleValuePerNestShelfSorts> SingleValuePerNestShelfSorts
                {
                    // Reads or lazily creates the list for single-value-per-nest-shelf-sorts
                    // children; the getter always returns a list.
                    get
                    {
                        if ((this._singleValuePerNestShelfSortsElements == null))
                        {
                            // Bound to the name single-value-per-nest-shelf-sorts, which
                            // BuildElementDictionary also maps to the open generic IList<> type.
                            this._singleValuePerNestShelfSortsElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.SingleValuePerNestShelfSortListGSingleValuePerNestShelfSorts>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("single-value-per-nest-shelf-sorts", ""));
                        }
                        return this._singleValuePerNestShelfSortsElements;
                    }
                    set
                    {
                        // Null with an existing list empties and releases it; null with no list
                        // does nothing.
                        if ((value == null))
                        {
                            if ((this._singleValuePerNestShelfSortsElements != null))
                            {
                                // The list is cleared while still bound, then the field is reset
                                // so the next read builds a new list.
                                this._singleValuePerNestShelfSortsElements.Clear();
                                this._singleValuePerNestShelfSortsElements = null;
                            }
                        }
                        else
                        {
                            if ((this._singleValuePerNestShelfSortsElements == null))
                            {
                                // First assignment path: Initialize creates the bound list and
                                // loads the given values into it.
                                this._singleValuePerNestShelfSortsElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.SingleValuePerNestShelfSortListGSingleValuePerNestShelfSorts>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("single-value-per-nest-shelf-sorts", ""));
                            }
                            else
                            {
                                // Later assignment path: the same list instance is kept and
                                // SetList loads the given values into it.
                                global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.SingleValuePerNestShelfSortListGSingleValuePerNestShelfSorts>(this._singleValuePerNestShelfSortsElements, value);
                            }
                        }
                    }
                }

                /// <summary>Gets or sets a list of XFeatureFlagTypedElement(ViewSpecHideSortControlsGHideSortControls).</summary>
                /// <value>The HideSortControls property gets/sets the value of the list at this location in the hierarchy.</value>
                [global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedCollection()]
                [global::System.Xml.Serialization.XmlElementAttribute("hide-sort-controls", Namespace="")]
                [global::Seldavex.PowerTools.Workbook.Trackable()]
                public IList<global::Seldavex.PowerTools.Workbook.Physical.ViewSpecHideSortControlsGHideSortControls> HideSortControls
                {
                    // Reads or lazily creates the list for hide-sort-controls children, typed as
                    // ViewSpecHideSortControlsGHideSortControls.
                    get
                    {
                        if ((this._hideSortControlsElements == null))
                        {
                            // The name hide-sort-controls here must stay the same as the key used
                            // in BuildElementDictionary, or the two would describe different
                            // children.
                            this._hideSortControlsElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.ViewSpecHideSortControlsGHideSortControls>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("hide-sort-controls", ""));
                        }
                        return this._hideSortControlsElements;
                    }
                    set
                    {
                        // Same null, build and refill cases as the other list properties of this
                        // shared view.
                        if ((value == null))
                        {
                            if ((this._hideSortControlsElements != null))
                            {
                                // Emptied first, then released; a later read returns a new empty
                                // list, not null.
                                this._hideSortControlsElements.Clear();
                                this._hideSortControlsElements = null;
                            }
                        }
                        else
                        {
                            if ((this._hideSortControlsElements == null))
                            {
                                // Creates the bound list from the given values when none exists
                                // yet.
                                this._hideSortControlsElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.ViewSpecHideSortControlsGHideSortControls>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("hide-sort-controls", ""));
                            }
                            else
                            {
                                // Refills the existing list in place so the getter keeps returning
                                // the same instance.
                                global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.ViewSpecHideSortControlsGHideSortControls>(this._hideSortControlsElements, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Gets or sets a list of XFeatureFlagTypedAttribute&lt;string&gt; representing the name attribute.
                /// </summary>
                /// <value>The Name property gets/sets the value of the list at this location in the hierarchy.</value>
                [global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedCollection()]
                [global::System.Xml.Serialization.XmlAttributeAttribute("name")]
                [global::Seldavex.PowerTools.Workbook.Trackable()]
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name
                {
                    // The name attribute is held as a list of typed attributes, not a single
                    // string; an empty list is created on first read.
                    get
                    {
                        if ((this._nameAttributes == null))
                        {
                            // Unlike the element lists, this list takes no type manager; it is
                            // bound to the attribute name name and the XML type code String.
                            this._nameAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._nameAttributes;
                    }
                    set
                    {
                        // Assigning null empties and drops the attribute list; the next read then
                        // builds a new empty one.
                        if ((value == null))
                        {
                            if ((this._nameAttributes != null))
                            {
                                this._nameAttributes.Clear();
                                this._nameAttributes = null;
                            }
                        }
                        else
                        {
                            if ((this._nameAttributes == null))
                            {
                                // Initialize creates the attribute list from the given values with
                                // the same name and String type code the getter uses.
                                this._nameAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else
                            {
                                // SetList is called with the element type
                                // XFeatureFlagTypedAttribute<string>, the item type of this
                                // attribute list, and loads the values into the existing instance.
                                global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._nameAttributes, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Gets the Dictionary&lt;XName, Type&gt; representing the child local elements for the
                /// anonymous complex type.
                /// </summary>
                /// <value>
                /// The Dictionary&lt;XName, Type&gt; representing the child local elements for the
                /// anonymous complex type.
                /// </value>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                [global::System.Xml.Serialization.XmlIgnoreAttribute()]
                [global::Seldavex.PowerTools.Workbook.Trackable()]
                global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                {
                    // Returns the static dictionary, so every shared view instance shares one map
                    // from child names to types; changing it affects all of them.
                    get
                    {
                        return localElementDictionary;
                    }
                }

                /// <summary>Gets the LINQ to XSD name for the element in the schema that this type represents.</summary>
                /// <value>The LINQ to XSD name for the element in the schema that this type represents.</value>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                [global::System.Xml.Serialization.XmlIgnoreAttribute()]
                [global::Seldavex.PowerTools.Workbook.Trackable()]
                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                {
                    get
                    {
                        // The schema name is shared-view in the empty namespace, matching the
                        // unqualified names used for the children and attributes above.
                        return XName.Get("shared-view", "");
                    }
                }

                /// <summary>Gets the schema origin.</summary>
                /// <value>The schema origin.</value>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                [global::System.Xml.Serialization.XmlIgnoreAttribute()]
                [global::Seldavex.PowerTools.Workbook.Trackable()]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                {
                    get
                    {
                        // Reports that this type stands for a schema element rather than a schema
                        // type.
                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                    }
                }

                /// <summary>
                /// Gets the LINQ to XSD <see cref="global::Xml.Schema.Linq.ILinqToXsdTypeManager"/> for this type.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                [global::System.Xml.Serialization.XmlIgnoreAttribute()]
                [global::Seldavex.PowerTools.Workbook.Trackable()]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                {
                    get
                    {
                        // Returns the same type manager singleton that the list properties pass
                        // when they build their element lists.
                        return LinqToXsdTypeManager.Instance;
                    }
                }

                /// <summary>Clones this instance.</summary>
                /// <returns>The cloned XTypedElement.</returns>
                [global::Seldavex.PowerTools.Workbook.Trackable()]
                public override global::Xml.Schema.Linq.XTypedElement Clone()
                {
                    // CloneXTypedElement is typed with SharedViewLocalType, so the clone comes
                    // back as the same nested shared view type, returned as XTypedElement.
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<global::Seldavex.PowerTools.Workbook.Physical.Workbook.SharedViewsLocalType.SharedViewLocalType>(this);
                }
                
                /// <summary>
                /// Dictionary.Add throws on a name already present, so each child name may appear
                /// once here and this method can fill the shared dictionary only once.
                /// </summary>
                private static void BuildElementDictionary()
                {
                    // datasources maps to the open generic definition typeof(IList<>) rather than
                    // a concrete element type.
                    localElementDictionary.Add(XName.Get("datasources", ""), typeof(IList<>));
                    // datasource-dependencies, filter and computed-sort map to concrete types:
                    // DataSourceDependencies, FilterOrHideDataFilter and ComputedSort.
                    localElementDictionary.Add(XName.Get("datasource-dependencies", ""), typeof(global::Seldavex.PowerTools.Workbook.Physical.DataSourceDependencies));
                    localElementDictionary.Add(XName.Get("filter", ""), typeof(global::Seldavex.PowerTools.Workbook.Physical.FilterOrHideDataFilter));
                    localElementDictionary.Add(XName.Get("computed-sort", ""), typeof(global::Seldavex.PowerTools.Workbook.Physical.ComputedSort));
                    // The three sort names here map to the same item types that the ManualSort,
                    // NaturalSort and AlphabeticSort lists hold.
                    localElementDictionary.Add(XName.Get("manual-sort", ""), typeof(global::Seldavex.PowerTools.Workbook.Physical.ManualSort));
                    localElementDictionary.Add(XName.Get("natural-sort", ""), typeof(global::Seldavex.PowerTools.Workbook.Physical.NaturalSort));
                    localElementDictionary.Add(XName.Get("alphabetic-sort", ""), typeof(global::Seldavex.PowerTools.Workbook.Physical.AlphabeticSort));
                    // The last four names map to typeof(IList<>), the same as datasources; the
                    // lists above for these names hold concrete item types.
                    localElementDictionary.Add(XName.Get("perspectives", ""), typeof(IList<>));
                    localElementDictionary.Add(XName.Get("shelf-sorts", ""), typeof(IList<>));
                    localElementDictionary.Add(XName.Get("single-value-per-nest-shelf-sorts", ""), typeof(IList<>));
                    localElementDictionary.Add(XName.Get("hide-sort-controls", ""), typeof(IList<>));
                }
                
                /// <summary>Gets the GetContentModel for this type</summary>
                /// <returns>The ContentModelEntity for the this type</returns>
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq.Extensions", "1.1")]
                [global::Seldavex.PowerTools.Workbook.Trackable()]
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                {
                    // Returns the static content model shared by all instances of this type, not
                    // one built per call.
                    return contentModel;
                }
            }
        }
        
        /// <summary>This class represents the anonymous complex type.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq.Extensions", "1.1")]
        [global::System.SerializableAttribute()]
        public partial class PreferencesLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            /// <summary>
            /// Backing list for Preference; null until the getter first runs or after null is
            /// assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.PreferencesLocalType.PreferenceLocalType> _preferenceElements;

            /// <summary>
            /// Backing list for ColorPalette; follows the same lifecycle as the preference list.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.ColorPalette> _colorPaletteElements;
            
            /// <summary>
            /// Shared by every PreferencesLocalType instance and filled once by the static
            /// constructor.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
            
            /// <summary>
            /// Shared content model, also set once in the static constructor and returned by
            /// GetContentModel.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Defines the explicit conversion from XElement to
            /// Physical.Workbook.PreferencesLocalType.
            /// </summary>
            /// <param name="xe">The XElement instance the wraps the schema definition fragment.</param>
            /// <returns>A new instance of Physical.Workbook.PreferencesLocalType</returns>
            public static explicit operator global::Seldavex.PowerTools.Workbook.Physical.Workbook.PreferencesLocalType(XElement xe)
            {
                // Wraps the given XElement as a PreferencesLocalType through the shared type
                // manager, so its children are read through the typed properties below.
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<global::Seldavex.PowerTools.Workbook.Physical.Workbook.PreferencesLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>Initialize static part of type.</summary>
		    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            static PreferencesLocalType()
            {
                // The dictionary must exist before BuildElementDictionary runs, because that
                // method calls Add on this field; swapping these two lines would throw a
                // NullReferenceException during type initialization.
                localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                BuildElementDictionary();
                // Builds an unordered sequence of the two child names preference and
                // color-palette, each entry created with the flag true; the same two names appear
                // in the dictionary and in the instance constructor.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("preference", ""), true), new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("color-palette", ""), true)});
            }
            
            /// <summary>Initializes a new instance of the PreferencesLocalType class.</summary>
		    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public PreferencesLocalType() : 
                    base()
            {
                // Each instance registers preference with order 0 and color-palette with order 1,
                // so preference comes before color-palette in the order kept for this element's
                // children.
                this.RegisterChildElementOrder(XName.Get("preference", ""), 0);
                this.RegisterChildElementOrder(XName.Get("color-palette", ""), 1);
            }
            
            /// <summary>Gets or sets a list of XFeatureFlagTypedElement(PreferenceLocalType).</summary>
            /// <value>The Preference property gets/sets the value of the list at this location in the hierarchy.</value>
            [global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedCollection()]
            [global::System.Xml.Serialization.XmlElementAttribute("preference", Namespace="")]
            [global::Seldavex.PowerTools.Workbook.Trackable()]
            public IList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.PreferencesLocalType.PreferenceLocalType> Preference
            {
                // The getter always returns a list: an empty bound list for preference children is
                // created when none exists yet.
                get
                {
                    if ((this._preferenceElements == null))
                    {
                        // The list holds the nested PreferenceLocalType items and is bound to this
                        // element under the name preference.
                        this._preferenceElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.PreferencesLocalType.PreferenceLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("preference", ""));
                    }
                    return this._preferenceElements;
                }
                set
                {
                    // Null empties and drops the list; a non-null value is loaded into a new or an
                    // existing list.
                    if ((value == null))
                    {
                        if ((this._preferenceElements != null))
                        {
                            // Cleared while still bound to this element, then released; the next
                            // read builds a fresh, empty list.
                            this._preferenceElements.Clear();
                            this._preferenceElements = null;
                        }
                    }
                    else
                    {
                        if ((this._preferenceElements == null))
                        {
                            // First assignment path: Initialize binds a new list to this element
                            // and fills it from the given preferences.
                            this._preferenceElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.PreferencesLocalType.PreferenceLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("preference", ""));
                        }
                        else
                        {
                            // Later assignment path: the existing list is kept and SetList loads
                            // the given preferences, so earlier references see them.
                            global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.PreferencesLocalType.PreferenceLocalType>(this._preferenceElements, value);
                        }
                    }
                }
            }

            /// <summary>
            /// Gets or sets a list of XFeatureFlagTypedElement(ColorPalette).
            /// </summary>
            /// <value>
            /// The ColorPalette property gets/sets the value of the list at this location in the hierarchy.
            /// </value>
            [global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedCollection()]
            [global::System.Xml.Serialization.XmlElementAttribute("color-palette", Namespace="")]
            [global::Seldavex.PowerTools.Workbook.Trackable()]
            public IList<global::Seldavex.PowerTools.Workbook.Physical.ColorPalette> ColorPalette
            {
                // Reads or lazily creates the list of color-palette children, holding ColorPalette
                // items.
                get
                {
                    if ((this._colorPaletteElements == null))
                    {
                        // Bound to the name color-palette, which has order 1 after preference in
                        // the constructor's registration.
                        this._colorPaletteElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.ColorPalette>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("color-palette", ""));
                    }
                    return this._colorPaletteElements;
                }
                set
                {
                    // Same null, build and refill cases as Preference.
                    if ((value == null))
                    {
                        if ((this._colorPaletteElements != null))
                        {
                            // Emptied before the reference is dropped, so the bound color-palette
                            // children are cleared first.
                            this._colorPaletteElements.Clear();
                            this._colorPaletteElements = null;
                        }
                    }
                    else
                    {
                        if ((this._colorPaletteElements == null))
                        {
                            // Creates the bound list and loads the given palettes when no list
                            // exists yet.
                            this._colorPaletteElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.ColorPalette>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("color-palette", ""));
                        }
                        else
                        {
                            // Keeps the existing list instance and loads the given palettes into
                            // it.
                            global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.ColorPalette>(this._colorPaletteElements, value);
                        }
                    }
                }
            }

            /// <summary>
            /// Gets the Dictionary&lt;XName, Type&gt; representing the child local elements for the
            /// anonymous complex type.
            /// </summary>
            /// <value>
            /// The Dictionary&lt;XName, Type&gt; representing the child local elements for the
            /// anonymous complex type.
            /// </value>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.Xml.Serialization.XmlIgnoreAttribute()]
            [global::Seldavex.PowerTools.Workbook.Trackable()]
            global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
            {
                get
                {
                    // Returns the static dictionary built in the static constructor, holding two
                    // entries: preference and color-palette.
                    return localElementDictionary;
                }
            }
            
            /// <summary>Gets the LINQ to XSD name for the element in the schema that this type represents.</summary>
            /// <value>The LINQ to XSD name for the element in the schema that this type represents.</value>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.Xml.Serialization.XmlIgnoreAttribute()]
            [global::Seldavex.PowerTools.Workbook.Trackable()]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
            {
                get
                {
                    // The schema name preferences in the empty namespace identifies this element.
                    return XName.Get("preferences", "");
                }
            }
            
            /// <summary>Gets the schema origin.</summary>
            /// <value>The schema origin.</value>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.Xml.Serialization.XmlIgnoreAttribute()]
            [global::Seldavex.PowerTools.Workbook.Trackable()]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
            {
                get
                {
                    // Reports an element origin, as the other nested types here do.
                    return global::Xml.Schema.Linq.SchemaOrigin.Element;
                }
            }
            
            /// <summary>
            /// Gets the LINQ to XSD <see cref="global::Xml.Schema.Linq.ILinqToXsdTypeManager"/> for this type.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.Xml.Serialization.XmlIgnoreAttribute()]
            [global::Seldavex.PowerTools.Workbook.Trackable()]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
            {
                get
                {
                    // The same type manager singleton used by the explicit conversion and the list
                    // properties.
                    return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                }
            }

            /// <summary>Clones this instance.</summary>
            /// <returns>The cloned XTypedElement.</returns>
            [global::Seldavex.PowerTools.Workbook.Trackable()]
            public override global::Xml.Schema.Linq.XTypedElement Clone()
            {
                // Produces a copy typed as PreferencesLocalType, returned as XTypedElement.
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<global::Seldavex.PowerTools.Workbook.Physical.Workbook.PreferencesLocalType>(this);
            }

            /// <summary>
            /// Called once from the static constructor after the dictionary is created; a second
            /// call would throw because Add rejects names already present.
            /// </summary>
            private static void BuildElementDictionary()
            {
                // Maps preference to the nested PreferenceLocalType and color-palette to
                // ColorPalette, matching the item types of the two list properties.
                localElementDictionary.Add(XName.Get("preference", ""), typeof(global::Seldavex.PowerTools.Workbook.Physical.Workbook.PreferencesLocalType.PreferenceLocalType));
                localElementDictionary.Add(XName.Get("color-palette", ""), typeof(global::Seldavex.PowerTools.Workbook.Physical.ColorPalette));
            }
            
            /// <summary>Gets the GetContentModel for this type</summary>
            /// <returns>The ContentModelEntity for the this type</returns>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq.Extensions", "1.1")]
            [global::Seldavex.PowerTools.Workbook.Trackable()]
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
                // Returns the unordered sequence built in the static constructor.
                return contentModel;
            }

            /// <summary>This class represents the anonymous complex type.</summary>
            /// <remarks>
            /// This class supports a collection of members so that preferences
            /// (children of &lt;preference&gt;) like "themes" which can have
            /// themes per workbook, theme per sheet.
            /// </remarks>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq.Extensions", "1.1")]
            [global::System.SerializableAttribute()]
            public partial class PreferenceLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                /// <summary>
                /// Backing list for the name attribute of one preference; null until first read or
                /// after null is assigned.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;

                /// <summary>
                /// Backing list for the value attribute; it follows the same lifecycle as the name
                /// list.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _valueAttributes;

                /// <summary> Defines the explicit conversion from XElement to Physical.Workbook.PreferencesLocalType.PreferenceLocalType. </summary>
                /// <param name="xe">The XElement instance the wraps the schema definition fragment.</param>
                /// <returns>A new instance of Physical.Workbook.PreferencesLocalType.PreferenceLocalType</returns>
                public static explicit operator global::Seldavex.PowerTools.Workbook.Physical.Workbook.PreferencesLocalType.PreferenceLocalType(XElement xe)
                {
                    // Wraps an XElement as a single PreferenceLocalType through the shared type
                    // manager.
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<global::Seldavex.PowerTools.Workbook.Physical.Workbook.PreferencesLocalType.PreferenceLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                }

                /// <summary>Initializes a new instance of the PreferenceLocalType class.</summary>
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                public PreferenceLocalType() : 
                        base()
                {
                }

                /// <summary>
                /// Gets or sets a list of XFeatureFlagTypedAttribute&lt;string&gt; representing the name attribute.
                /// </summary>
                /// <value>The Name property gets/sets the value of the list at this location in the hierarchy.</value>
                [global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedCollection()]
                [global::System.Xml.Serialization.XmlAttributeAttribute("name")]
                [global::Seldavex.PowerTools.Workbook.Trackable()]
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name
                {
                    // Returns the name attribute list, creating an empty one bound to the
                    // attribute name name when none exists.
                    get
                    {
                        if ((this._nameAttributes == null))
                        {
                            // Bound to this element, the attribute name name and the String type
                            // code; no type manager is involved for attributes.
                            this._nameAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._nameAttributes;
                    }
                    set
                    {
                        // Null empties and drops the attribute list; otherwise the values are
                        // loaded into a new or existing list.
                        if ((value == null))
                        {
                            if ((this._nameAttributes != null))
                            {
                                this._nameAttributes.Clear();
                                this._nameAttributes = null;
                            }
                        }
                        else
                        {
                            if ((this._nameAttributes == null))
                            {
                                // Builds the attribute list from the given values when none exists
                                // yet.
                                this._nameAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else
                            {
                                // Refills the existing attribute list through SetList with the
                                // typed attribute item type.
                                global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._nameAttributes, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Gets or sets a list of XFeatureFlagTypedAttribute&lt;string&gt; representing the value attribute.
                /// </summary>
                /// <value>The Value property gets/sets the value of the list at this location in the hierarchy.</value>
                [global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedCollection()]
                [global::System.Xml.Serialization.XmlAttributeAttribute("value")]
                [global::Seldavex.PowerTools.Workbook.Trackable()]
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Value
                {
                    // Returns the value attribute list, creating an empty one bound to the
                    // attribute name value when none exists.
                    get
                    {
                        if ((this._valueAttributes == null))
                        {
                            this._valueAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("value", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._valueAttributes;
                    }
                    set
                    {
                        // Inside this setter value is the assigned list, not the Value property,
                        // so this check tests the incoming argument.
                        if ((value == null))
                        {
                            if ((this._valueAttributes != null))
                            {
                                // The attribute list is emptied while still bound, then released;
                                // a later read builds a new empty list.
                                this._valueAttributes.Clear();
                                this._valueAttributes = null;
                            }
                        }
                        else
                        {
                            if ((this._valueAttributes == null))
                            {
                                // First assignment path for the value attribute: a new bound list
                                // filled from the given values.
                                this._valueAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("value", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else
                            {
                                // Later assignment path: the existing list instance is kept and
                                // refilled.
                                global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._valueAttributes, value);
                            }
                        }
                    }
                }

                /// <summary>Gets the LINQ to XSD name for the element in the schema that this type represents.</summary>
                /// <value>The LINQ to XSD name for the element in the schema that this type represents.</value>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                [global::System.Xml.Serialization.XmlIgnoreAttribute()]
                [global::Seldavex.PowerTools.Workbook.Trackable()]
                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                {
                    get
                    {
                        // The schema name preference in the empty namespace, which is also the
                        // child name under which the parent lists these items.
                        return XName.Get("preference", "");
                    }
                }

                /// <summary>Gets the schema origin.</summary>
                /// <value>The schema origin.</value>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                [global::System.Xml.Serialization.XmlIgnoreAttribute()]
                [global::Seldavex.PowerTools.Workbook.Trackable()]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                {
                    get
                    {
                        // Reports an element origin.
                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                    }
                }

                /// <summary>
                /// Gets the LINQ to XSD <see cref="global::Xml.Schema.Linq.ILinqToXsdTypeManager"/> for this type.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                [global::System.Xml.Serialization.XmlIgnoreAttribute()]
                [global::Seldavex.PowerTools.Workbook.Trackable()]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                {
                    get
                    {
                        // Same type manager singleton as the parent preferences type.
                        return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                    }
                }

                /// <summary>Clones this instance.</summary>
                /// <returns>The cloned XTypedElement.</returns>
                [global::Seldavex.PowerTools.Workbook.Trackable()]
                public override global::Xml.Schema.Linq.XTypedElement Clone()
                {
                    // Produces a copy typed as PreferenceLocalType, returned as XTypedElement.
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<global::Seldavex.PowerTools.Workbook.Physical.Workbook.PreferencesLocalType.PreferenceLocalType>(this);
                }

                /// <summary>Gets the GetContentModel for this type</summary>
                /// <returns>The ContentModelEntity for the this type</returns>
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq.Extensions", "1.1")]
                [global::Seldavex.PowerTools.Workbook.Trackable()]
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                {
                    // Returns the library's default content model; unlike the parent, this type
                    // builds no child sequence and exposes only the name and value attributes.
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
        }
        
        /// <summary>This class represents the anonymous complex type.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq.Extensions", "1.1")]
        [global::System.SerializableAttribute()]
        public partial class StyleThemeLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            /// <summary>
            /// Backing list for the name attribute of a style theme; null until first read or after
            /// null is assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
            
            /// <summary>
            /// Defines the explicit conversion from XElement to
            /// Physical.Workbook.StyleThemeLocalType.
            /// </summary>
            /// <param name="xe">The XElement instance the wraps the schema definition fragment.</param>
            /// <returns>A new instance of Physical.Workbook.StyleThemeLocalType</returns>
            public static explicit operator global::Seldavex.PowerTools.Workbook.Physical.Workbook.StyleThemeLocalType(XElement xe)
            {
                // Wraps an XElement as a StyleThemeLocalType through the shared type manager.
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<global::Seldavex.PowerTools.Workbook.Physical.Workbook.StyleThemeLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>Initializes a new instance of the StyleThemeLocalType class.</summary>
		    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public StyleThemeLocalType() : 
                    base()
            {
            }
            
            /// <summary>
            /// Gets or sets a list of XFeatureFlagTypedAttribute&lt;string&gt; representing the name attribute.
            /// </summary>
            /// <value>The Name property gets/sets the value of the list at this location in the hierarchy.</value>
            [global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedCollection()]
            [global::System.Xml.Serialization.XmlAttributeAttribute("name")]
            [global::Seldavex.PowerTools.Workbook.Trackable()]
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name
            {
                // Returns the name attribute list, creating an empty list bound to the attribute
                // name name on first read.
                get
                {
                    if ((this._nameAttributes == null))
                    {
                        // Bound to this element with the String type code, like the other name
                        // attributes in this file.
                        this._nameAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._nameAttributes;
                }
                set
                {
                    // Null empties and drops the list; a later read creates a new empty one.
                    if ((value == null))
                    {
                        if ((this._nameAttributes != null))
                        {
                            this._nameAttributes.Clear();
                            this._nameAttributes = null;
                        }
                    }
                    else
                    {
                        if ((this._nameAttributes == null))
                        {
                            // Builds the attribute list from the given values when none exists
                            // yet.
                            this._nameAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        else
                        {
                            // Keeps the existing attribute list and loads the given values into
                            // it.
                            global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._nameAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>Gets the LINQ to XSD name for the element in the schema that this type represents.</summary>
            /// <value>The LINQ to XSD name for the element in the schema that this type represents.</value>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.Xml.Serialization.XmlIgnoreAttribute()]
            [global::Seldavex.PowerTools.Workbook.Trackable()]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
            {
                get
                {
                    // The schema name style-theme in the empty namespace identifies this element.
                    return XName.Get("style-theme", "");
                }
            }
            
            /// <summary>Gets the schema origin.</summary>
            /// <value>The schema origin.</value>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.Xml.Serialization.XmlIgnoreAttribute()]
            [global::Seldavex.PowerTools.Workbook.Trackable()]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
            {
                get
                {
                    // Reports an element origin.
                    return global::Xml.Schema.Linq.SchemaOrigin.Element;
                }
            }
            
            /// <summary>
            /// Gets the LINQ to XSD <see cref="global::Xml.Schema.Linq.ILinqToXsdTypeManager"/> for this type.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.Xml.Serialization.XmlIgnoreAttribute()]
            [global::Seldavex.PowerTools.Workbook.Trackable()]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
            {
                get
                {
                    // Returns the shared type manager singleton.
                    return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>Clones this instance.</summary>
            /// <returns>The cloned XTypedElement.</returns>
            [global::Seldavex.PowerTools.Workbook.Trackable()]
            public override global::Xml.Schema.Linq.XTypedElement Clone()
            {
                // Produces a copy typed as StyleThemeLocalType, returned as XTypedElement.
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<global::Seldavex.PowerTools.Workbook.Physical.Workbook.StyleThemeLocalType>(this);
            }
            
            /// <summary>Gets the GetContentModel for this type</summary>
            /// <returns>The ContentModelEntity for the this type</returns>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq.Extensions", "1.1")]
            [global::Seldavex.PowerTools.Workbook.Trackable()]
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
                // Returns the default content model, as this type exposes only its name attribute.
                return global::Xml.Schema.Linq.ContentModelEntity.Default;
            }
        }
        
        /// <summary>This class represents the anonymous complex type.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq.Extensions", "1.1")]
        [global::System.SerializableAttribute()]
        public partial class LocalDataLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            /// <summary>
            /// Backing list for the directory attribute of the local-data element.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _directoryAttributes;
            
            /// <summary>
            /// Defines the explicit conversion from XElement to
            /// Physical.Workbook.LocalDataLocalType.
            /// </summary>
            /// <param name="xe">The XElement instance the wraps the schema definition fragment.</param>
            /// <returns>A new instance of Physical.Workbook.LocalDataLocalType</returns>
            public static explicit operator global::Seldavex.PowerTools.Workbook.Physical.Workbook.LocalDataLocalType(XElement xe)
            {
                // Wraps an XElement as a LocalDataLocalType through the shared type manager, in
                // the same way as the other conversions in this file.
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<global::Seldavex.PowerTools.Workbook.Physical.Workbook.LocalDataLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>Initializes a new instance of the LocalDataLocalType class.</summary>
		    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public LocalDataLocalType() : 
                    base()
            {
            }
        }
    }
}
