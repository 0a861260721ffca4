/*
 * Provides typed LINQ to XSD wrappers for XML elements nested under a worksheet table. These cover
 * the customized-tooltip and customized-label elements of a pane, the mark-layout, rows and cols
 * elements, and a densification settings class. Each wrapper exposes XML attributes as lazily
 * created typed attribute lists bound to the wrapper, and element text or formatted-text children
 * as typed properties, so reads and writes go to the underlying XML rather than to copies. The
 * explicit IXMetaData members give the shared type manager each element's schema name, origin,
 * child-element map and content model, which the library consults when converting an XElement or
 * cloning a wrapper.
 */
#pragma warning disable CS1591

namespace Seldavex.PowerTools.Workbook.Physical
{
    
    
    public partial class Workbook
    {
        public partial class WorksheetsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            public partial class WorksheetLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                public partial class TableLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, IStyleLocalTypeContainer<StylesheetStyle>
                {
                    public partial class PanesLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                    {
                        public partial class PaneLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, IStyleLocalTypeContainer<StylesheetStyle>
                        {
                            public partial class CustomizedTooltipLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                            {
                                /// <summary>
                                /// Exposes the show-buttons attribute of the tooltip element as a
                                /// list of nullable booleans. The XmlTypeCode.Boolean argument
                                /// tells the list to treat values as xs:boolean, whose lexical
                                /// forms are true, false, 1 and 0, so text like "1" and "true" are
                                /// both valid on read.
                                /// </summary>
                                public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ShowButtons
                                {
                                    // Built lazily on first read, so an element without a
                                    // show-buttons attribute still yields an empty, usable list
                                    // instead of null. Later reads return the same cached
                                    // instance, so edits made through a reference obtained earlier
                                    // stay visible here.
                                    get
                                    {
                                        // The null check is what makes the cache work; the setter
                                        // below resets the field to null, which forces the next
                                        // read to build a fresh list bound to this element.
                                        if ((_showButtonsAttributes == null))
                                        {
                                            _showButtonsAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("show-buttons", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                        }
                                        return _showButtonsAttributes;
                                    }
                                    set
                                    {
                                        // Assigning null is treated as removal rather than as
                                        // storing null.
                                        if ((value == null))
                                        {
                                            if ((_showButtonsAttributes != null))
                                            {
                                                // Clearing goes through the list that is bound to
                                                // this element, so its entries are emptied before
                                                // the reference is dropped. Only resetting the field
                                                // would leave the old entries in place while the
                                                // next read starts a new, separate list.
                                                _showButtonsAttributes.Clear();
                                                _showButtonsAttributes = null;
                                            }
                                        }
                                        else
                                        {
                                            // First assignment with no cached list: Initialize
                                            // builds the bound list and fills it from value in one
                                            // step, so no empty intermediate list is created and
                                            // then refilled.
                                            if ((_showButtonsAttributes == null))
                                            {
                                                _showButtonsAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("show-buttons", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                            }
                                            else
                                            {
                                                // A list already exists, so SetList replaces its
                                                // contents with the items of value while keeping the
                                                // same instance. Callers still holding the old
                                                // reference therefore see the new items. For
                                                // example, assigning a one-item list to a list that
                                                // held two leaves one item in the same object.
                                                global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(_showButtonsAttributes, value);
                                            }
                                        }
                                    }
                                }
                                
                                /// <summary>
                                /// An explicit IXMetaData member, reachable only through the
                                /// interface, and hidden from debugger views by
                                /// DebuggerBrowsableState.Never. It returns the static map from
                                /// child element names to property types that
                                /// BuildElementDictionary fills, so every instance shares one map.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                                {
                                    get
                                    {
                                        return localElementDictionary;
                                    }
                                }
                                
                                /// <summary>
                                /// Reports the schema name customized-tooltip. XName comparison is
                                /// case-sensitive, so this must match the element name in the XML
                                /// exactly for the type manager to pair the element with this
                                /// class.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                                {
                                    get
                                    {
                                        return System.Xml.Linq.XName.Get("customized-tooltip", "");
                                    }
                                }
                                
                                /// <summary>
                                /// Marks this type as coming from an element declaration, as
                                /// opposed to a named schema type, which is how the library
                                /// classifies the wrapper.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                                {
                                    get
                                    {
                                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                    }
                                }
                                
                                /// <summary>
                                /// Returns the single LinqToXsdTypeManager.Instance shared by the
                                /// wrappers in this document, so type lookups for child elements
                                /// resolve through one registry.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                                {
                                    get
                                    {
                                        return LinqToXsdTypeManager.Instance;
                                    }
                                }
                                
                                /// <summary>
                                /// Cloning is delegated entirely to
                                /// XTypedServices.CloneXTypedElement. The result is typed as the
                                /// base XTypedElement, so callers cast it back to
                                /// CustomizedTooltipLocalType.
                                /// </summary>
                                public override global::Xml.Schema.Linq.XTypedElement Clone()
                                {
                                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                                }
                                
                                /// <summary>
                                /// Registers formatted-text as mapping to
                                /// IList&lt;FormattedText&gt; in the static dictionary.
                                /// Dictionary.Add throws ArgumentException on a duplicate key, so
                                /// this method must run only once per type.
                                /// </summary>
                                private static void BuildElementDictionary()
                                {
                                    localElementDictionary.Add(System.Xml.Linq.XName.Get("formatted-text", ""), typeof(System.Collections.Generic.IList<FormattedText>));
                                }
                                
                                /// <summary>
                                /// Returns the cached static content model rather than building one
                                /// per call, so all instances report the same child structure.
                                /// </summary>
                                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                                {
                                    return contentModel;
                                }
                            }
                            
                            /// <summary>
                            /// Wraps the customized-label element of a pane, whose only declared
                            /// child is formatted-text, held as a list of FormattedText wrappers.
                            /// Its static map and content model are built once in the static
                            /// constructor and shared by all instances.
                            /// </summary>
                            public class CustomizedLabelLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                            {
                                /// <summary>
                                /// Cached child-element list. It stays null until the FormattedText
                                /// getter first runs, and it is set back to null when the property
                                /// is assigned null.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                private FeatureFlag.XFeatureFlagTypedElementList<FormattedText> _formattedTextElements;
                                
                                /// <summary>
                                /// Static, so one dictionary serves every instance. It is created
                                /// and filled in the static constructor before any instance can
                                /// reach it through IXMetaData.LocalElementsDictionary.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
                                
                                /// <summary>
                                /// Static content model assigned once in the static constructor and
                                /// returned unchanged by GetContentModel.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                                
                                /// <summary>
                                /// Explicit cast from a raw XElement. ToXTypedElement wraps xe as
                                /// this class using the shared type manager, so
                                /// (CustomizedLabelLocalType)xe gives typed access to the same
                                /// element.
                                /// </summary>
                                public static explicit operator CustomizedLabelLocalType(global::System.Xml.Linq.XElement xe) {
                                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<CustomizedLabelLocalType>(xe, LinqToXsdTypeManager.Instance);
                                }

                                /// <summary>
                                /// Runs once per type, before first use. The dictionary must be
                                /// created before BuildElementDictionary adds to it, or Add would
                                /// hit a null reference. Because the static constructor runs only
                                /// once, the Add inside cannot see a duplicate key from this path.
                                /// </summary>
                                static CustomizedLabelLocalType() {
                                    localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                                    BuildElementDictionary();
                                    // Describes the allowed children as an unordered sequence
                                    // whose single item is formatted-text, with false passed as
                                    // the item's second argument. The library reads this model
                                    // through GetContentModel.
                                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                        new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("formatted-text", ""), false)});
                                }

                                /// <summary>
                                /// Each new instance registers formatted-text at order position 0.
                                /// This is the only child order registered for this type, so it is
                                /// the only child name with a recorded position.
                                /// </summary>
                                public CustomizedLabelLocalType() {
                                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("formatted-text", ""), 0);
                                }
                                
                                /// <summary>
                                /// Exposes the formatted-text children as a list of FormattedText
                                /// wrappers. The list is created lazily with the shared type
                                /// manager so each child XElement is wrapped as FormattedText. A
                                /// label with no formatted-text children yields an empty list, not
                                /// null.
                                /// </summary>
                                public System.Collections.Generic.IList<FormattedText> FormattedText
                                {
                                    get
                                    {
                                        // The null check drives the lazy cache; once built, the
                                        // same list is returned on every read until the setter
                                        // resets it.
                                        if ((_formattedTextElements == null))
                                        {
                                            _formattedTextElements = new FeatureFlag.XFeatureFlagTypedElementList<FormattedText>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("formatted-text", ""));
                                        }
                                        return _formattedTextElements;
                                    }
                                    // Same assignment rules as the attribute lists: null clears
                                    // and drops the cached list, a first assignment builds it from
                                    // value, and a later one replaces its contents.
                                    set
                                    {
                                        if ((value == null))
                                        {
                                            if ((_formattedTextElements != null))
                                            {
                                                // Clears through the bound list before dropping the
                                                // reference. Without this, the existing
                                                // formatted-text entries would stay while a later
                                                // read began a new list.
                                                _formattedTextElements.Clear();
                                                _formattedTextElements = null;
                                            }
                                        }
                                        else
                                        {
                                            if ((_formattedTextElements == null))
                                            {
                                                // Initialize receives the type manager as well as
                                                // the items, because the element list must wrap each
                                                // FormattedText it adds under the formatted-text
                                                // name.
                                                _formattedTextElements = FeatureFlag.XFeatureFlagTypedElementList<FormattedText>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("formatted-text", ""));
                                            }
                                            else
                                            {
                                                // Reuses the existing list instance and swaps its
                                                // items for those in value, so references handed out
                                                // earlier track the change.
                                                global::Xml.Schema.Linq.XTypedServices.SetList<FormattedText>(_formattedTextElements, value);
                                            }
                                        }
                                    }
                                }
                                
                                /// <summary>
                                /// Interface-only view of the shared static child map, used by the
                                /// type manager to find the property type for a child element name.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                                {
                                    get
                                    {
                                        return localElementDictionary;
                                    }
                                }
                                
                                /// <summary>
                                /// Reports customized-label as the schema name; it must match the
                                /// XML element name exactly, including case.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                                {
                                    get
                                    {
                                        return System.Xml.Linq.XName.Get("customized-label", "");
                                    }
                                }
                                
                                /// <summary>
                                /// Classifies the wrapper as originating from an element
                                /// declaration.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                                {
                                    get
                                    {
                                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                    }
                                }
                                
                                /// <summary>
                                /// Returns the same shared type manager that the explicit cast
                                /// operator and the FormattedText list use, so all three resolve
                                /// types consistently.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                                {
                                    get
                                    {
                                        return LinqToXsdTypeManager.Instance;
                                    }
                                }
                                
                                /// <summary>
                                /// Delegates to the library clone helper and returns the base type,
                                /// so a cast is needed to use label members on the result.
                                /// </summary>
                                public override global::Xml.Schema.Linq.XTypedElement Clone()
                                {
                                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                                }
                                
                                /// <summary>
                                /// Called only from the static constructor above. It maps
                                /// formatted-text to IList&lt;FormattedText&gt;, the type of the
                                /// FormattedText property.
                                /// </summary>
                                private static void BuildElementDictionary()
                                {
                                    localElementDictionary.Add(System.Xml.Linq.XName.Get("formatted-text", ""), typeof(System.Collections.Generic.IList<FormattedText>));
                                }
                                
                                /// <summary>
                                /// Hands back the unordered-sequence model built in the static
                                /// constructor.
                                /// </summary>
                                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                                {
                                    return contentModel;
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Wraps the mark-layout element, which carries a single string attribute named
                    /// type. No child elements are mapped, so it reports the library's default
                    /// content model and has no static dictionary.
                    /// </summary>
                    public class MarkLayoutLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                    {
                        /// <summary>
                        /// Cached attribute list. It is null until first read and reset to null
                        /// when Type is assigned null.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _typeAttributes;
                        
                        /// <summary>
                        /// Explicit cast that wraps an existing mark-layout XElement through the
                        /// shared type manager.
                        /// </summary>
                        public static explicit operator MarkLayoutLocalType(global::System.Xml.Linq.XElement xe) {
                            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<MarkLayoutLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }

                        /// <summary>
                        /// Empty because there is no child element whose order needs registering.
                        /// </summary>
                        public MarkLayoutLocalType() {
                        }
                        
                        /// <summary>
                        /// Exposes the type attribute as a list of strings. XmlTypeCode.String
                        /// means values pass through as text without conversion, so an attribute
                        /// type="bar" reads back as "bar".
                        /// </summary>
                        public FeatureFlag.XFeatureFlagTypedAttributeList<string> Type
                        {
                            get
                            {
                                // The lazy creation means reading Type on an element lacking the
                                // attribute returns an empty list rather than null.
                                if ((_typeAttributes == null))
                                {
                                    _typeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("type", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                return _typeAttributes;
                            }
                            // Null clears and drops the list; a non-null value either initializes
                            // a new bound list or replaces the existing one's items.
                            set
                            {
                                if ((value == null))
                                {
                                    if ((_typeAttributes != null))
                                    {
                                        // Emptying through the bound list comes first so its
                                        // entries are cleared before the cache is discarded.
                                        _typeAttributes.Clear();
                                        _typeAttributes = null;
                                    }
                                }
                                else
                                {
                                    if ((_typeAttributes == null))
                                    {
                                        // First assignment builds the list from value, bound to
                                        // this element under the name type.
                                        _typeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("type", ""), System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    else
                                    {
                                        // A list already exists: its contents are replaced in
                                        // place, keeping the instance that other code may hold.
                                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(_typeAttributes, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Reports mark-layout as the schema name; the match against the XML
                        /// element is case-sensitive.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                        {
                            get
                            {
                                return System.Xml.Linq.XName.Get("mark-layout", "");
                            }
                        }
                        
                        /// <summary>
                        /// Classifies the wrapper as coming from an element declaration.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                        {
                            get
                            {
                                return global::Xml.Schema.Linq.SchemaOrigin.Element;
                            }
                        }
                        
                        /// <summary>
                        /// Shares the same type manager instance as the explicit cast operator
                        /// above.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                        {
                            get
                            {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }
                        
                        /// <summary>
                        /// Library clone helper; the caller must cast the XTypedElement result back
                        /// to MarkLayoutLocalType.
                        /// </summary>
                        public override global::Xml.Schema.Linq.XTypedElement Clone()
                        {
                            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                        }
                        
                        /// <summary>
                        /// No child elements are described for mark-layout, so the library default
                        /// model is returned instead of a built one.
                        /// </summary>
                        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                        {
                            return global::Xml.Schema.Linq.ContentModelEntity.Default;
                        }
                    }
                    
                    /// <summary>
                    /// Wraps the rows element, which has text content read through TypedValue plus
                    /// three boolean attributes: include-empty, onTop and total.
                    /// </summary>
                    public class RowsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                    {
                        /// <summary>
                        /// Cached list for include-empty, created on first read of IncludeEmpty.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _includeEmptyAttributes;
                        
                        /// <summary>
                        /// Cached list for onTop, created on first read of OnTop.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _onTopAttributes;
                        
                        /// <summary>
                        /// Cached list for total, created on first read of Total.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _totalAttributes;
                        
                        /// <summary>
                        /// Explicit cast wrapping an existing rows XElement through the shared type
                        /// manager.
                        /// </summary>
                        public static explicit operator RowsLocalType(global::System.Xml.Linq.XElement xe) {
                            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<RowsLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }

                        /// <summary>
                        /// Nothing to register: rows has text content and attributes but no mapped
                        /// child elements.
                        /// </summary>
                        public RowsLocalType() {
                        }
                        
                        /// <summary>
                        /// Reads and writes the element's text as an xs:string through the built-in
                        /// schema datatype, keeping the text path symmetric with how the value is
                        /// written.
                        /// </summary>
                        public string TypedValue
                        {
                            get
                            {
                                System.Xml.Linq.XElement element = this.Untyped;
                                // When the wrapper has no underlying element, the getter returns
                                // null instead of throwing.
                                if ((element == null))
                                {
                                    return null;
                                }
                                // ChangeType converts element.Value with the xs:string datatype,
                                // so text passes through as is. For example, <rows>abc</rows>
                                // yields "abc", and an empty element yields an empty string.
                                return ((string)(System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(element.Value, typeof(string))));
                            }
                            set
                            {
                                // SetValue writes the text using the same xs:string datatype that
                                // the getter reads with, so a value written here reads back
                                // unchanged.
                                this.SetValue(value, System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype);
                            }
                        }
                        
                        /// <summary>
                        /// Exposes include-empty as nullable booleans using xs:boolean rules. The
                        /// hyphenated name must match the XML attribute exactly.
                        /// </summary>
                        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> IncludeEmpty
                        {
                            get
                            {
                                if ((_includeEmptyAttributes == null))
                                {
                                    _includeEmptyAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("include-empty", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                return _includeEmptyAttributes;
                            }
                            set
                            {
                                // Null removes: the bound list is cleared and then forgotten, so
                                // the next read starts a new empty list.
                                if ((value == null))
                                {
                                    if ((_includeEmptyAttributes != null))
                                    {
                                        _includeEmptyAttributes.Clear();
                                        _includeEmptyAttributes = null;
                                    }
                                }
                                else
                                {
                                    if ((_includeEmptyAttributes == null))
                                    {
                                        // The first non-null assignment builds the list from value
                                        // under include-empty.
                                        _includeEmptyAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("include-empty", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                    }
                                    else
                                    {
                                        // Later assignments replace the existing list's items in
                                        // place.
                                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(_includeEmptyAttributes, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Exposes onTop. Unlike include-empty, this attribute name is camel-cased,
                        /// and since XName is case-sensitive, "ontop" or "on-top" would not match
                        /// it.
                        /// </summary>
                        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> OnTop
                        {
                            get
                            {
                                if ((_onTopAttributes == null))
                                {
                                    _onTopAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("onTop", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                return _onTopAttributes;
                            }
                            set
                            {
                                // Null clears the onTop list through the element binding before
                                // dropping the reference.
                                if ((value == null))
                                {
                                    if ((_onTopAttributes != null))
                                    {
                                        _onTopAttributes.Clear();
                                        _onTopAttributes = null;
                                    }
                                }
                                else
                                {
                                    if ((_onTopAttributes == null))
                                    {
                                        // Initializes the onTop list from value on the first
                                        // assignment.
                                        _onTopAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("onTop", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                    }
                                    else
                                    {
                                        // Replaces the contents of the existing onTop list without
                                        // changing its identity.
                                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(_onTopAttributes, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Exposes total as nullable booleans under xs:boolean rules, where "0"
                        /// reads as false and "1" as true.
                        /// </summary>
                        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> Total
                        {
                            get
                            {
                                if ((_totalAttributes == null))
                                {
                                    _totalAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("total", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                return _totalAttributes;
                            }
                            set
                            {
                                // Null clears and drops the total list; the next read recreates it
                                // empty.
                                if ((value == null))
                                {
                                    if ((_totalAttributes != null))
                                    {
                                        _totalAttributes.Clear();
                                        _totalAttributes = null;
                                    }
                                }
                                else
                                {
                                    if ((_totalAttributes == null))
                                    {
                                        // First assignment builds the total list bound to this
                                        // element from value.
                                        _totalAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("total", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                    }
                                    else
                                    {
                                        // Replaces the items of the existing total list in place.
                                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(_totalAttributes, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Reports rows as the schema name, matched case-sensitively against the
                        /// XML element.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                        {
                            get
                            {
                                return System.Xml.Linq.XName.Get("rows", "");
                            }
                        }
                        
                        /// <summary>
                        /// Classifies the wrapper as coming from an element declaration.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                        {
                            get
                            {
                                return global::Xml.Schema.Linq.SchemaOrigin.Element;
                            }
                        }
                        
                        /// <summary>
                        /// Returns the shared type manager, the same one the explicit cast uses.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                        {
                            get
                            {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }
                        
                        /// <summary>
                        /// Library clone helper; cast the result back to RowsLocalType.
                        /// </summary>
                        public override global::Xml.Schema.Linq.XTypedElement Clone()
                        {
                            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                        }
                        
                        /// <summary>
                        /// No child elements are mapped, so the default content model is returned.
                        /// </summary>
                        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                        {
                            return global::Xml.Schema.Linq.ContentModelEntity.Default;
                        }
                    }
                    
                    /// <summary>
                    /// Wraps the cols element, which mirrors rows in text content, include-empty
                    /// and total, but has onLeft in place of onTop. Code that handles both should
                    /// not assume the two share attribute names.
                    /// </summary>
                    public class ColsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                    {
                        /// <summary>
                        /// Cached include-empty list, built on first read.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _includeEmptyAttributes;
                        
                        /// <summary>
                        /// Cached onLeft list, built on first read.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _onLeftAttributes;
                        
                        /// <summary>
                        /// Cached total list, built on first read.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _totalAttributes;
                        
                        /// <summary>
                        /// Explicit cast wrapping an existing cols XElement through the shared type
                        /// manager.
                        /// </summary>
                        public static explicit operator ColsLocalType(global::System.Xml.Linq.XElement xe) {
                            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ColsLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }

                        /// <summary>
                        /// No child order to register, since cols maps no child elements.
                        /// </summary>
                        public ColsLocalType() {
                        }
                        
                        /// <summary>
                        /// Text content of cols as an xs:string, read and written through the same
                        /// built-in datatype.
                        /// </summary>
                        public string TypedValue
                        {
                            get
                            {
                                System.Xml.Linq.XElement element = this.Untyped;
                                // A wrapper without an underlying element yields null here.
                                if ((element == null))
                                {
                                    return null;
                                }
                                // Conversion with the xs:string datatype leaves text unchanged;
                                // <cols>abc</cols> gives "abc".
                                return ((string)(System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(element.Value, typeof(string))));
                            }
                            set
                            {
                                // Writes the text with the same datatype the getter reads with.
                                this.SetValue(value, System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype);
                            }
                        }

                        /// <summary>
                        /// Exposes include-empty as nullable booleans; the name is the same
                        /// hyphenated form used on rows.
                        /// </summary>
                        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> IncludeEmpty
                        {
                            get
                            {
                                if ((_includeEmptyAttributes == null))
                                {
                                    _includeEmptyAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("include-empty", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                return _includeEmptyAttributes;
                            }
                            set
                            {
                                if ((value == null))
                                {
                                    // Null clears and drops the include-empty list.
                                    if ((_includeEmptyAttributes != null))
                                    {
                                        _includeEmptyAttributes.Clear();
                                        _includeEmptyAttributes = null;
                                    }
                                }
                                else
                                {
                                    if ((_includeEmptyAttributes == null))
                                    {
                                        // First assignment builds the include-empty list from
                                        // value.
                                        _includeEmptyAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("include-empty", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                    }
                                    else
                                    {
                                        // Later assignments replace the list's items while keeping
                                        // the same instance.
                                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(_includeEmptyAttributes, value);
                                    }
                                }
                            }
                        }

                        /// <summary>
                        /// Exposes onLeft, the camel-cased counterpart of OnTop on rows; the name
                        /// must match the XML exactly, including case.
                        /// </summary>
                        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> OnLeft
                        {
                            get
                            {
                                if ((_onLeftAttributes == null))
                                {
                                    _onLeftAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("onLeft", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                return _onLeftAttributes;
                            }
                            set
                            {
                                if ((value == null))
                                {
                                    // Null clears the onLeft list through its binding, then
                                    // forgets it.
                                    if ((_onLeftAttributes != null))
                                    {
                                        _onLeftAttributes.Clear();
                                        _onLeftAttributes = null;
                                    }
                                }
                                else
                                {
                                    if ((_onLeftAttributes == null))
                                    {
                                        // Initializes the onLeft list from value on the first
                                        // assignment.
                                        _onLeftAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("onLeft", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                    }
                                    else
                                    {
                                        // Replaces the existing onLeft list's items in place.
                                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(_onLeftAttributes, value);
                                    }
                                }
                            }
                        }

                        /// <summary>
                        /// Exposes total as nullable booleans under xs:boolean rules.
                        /// </summary>
                        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> Total
                        {
                            get
                            {
                                if ((_totalAttributes == null))
                                {
                                    _totalAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("total", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                return _totalAttributes;
                            }
                            set
                            {
                                if ((value == null))
                                {
                                    // Null clears and drops the total list.
                                    if ((_totalAttributes != null))
                                    {
                                        _totalAttributes.Clear();
                                        _totalAttributes = null;
                                    }
                                }
                                else
                                {
                                    if ((_totalAttributes == null))
                                    {
                                        // First assignment builds the total list bound to this
                                        // element.
                                        _totalAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("total", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                    }
                                    else
                                    {
                                        // Replaces the existing total list's items in place.
                                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(_totalAttributes, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Reports cols as the schema name, matched case-sensitively.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                        {
                            get
                            {
                                return System.Xml.Linq.XName.Get("cols", "");
                            }
                        }
                        
                        /// <summary>
                        /// Classifies the wrapper as coming from an element declaration.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                        {
                            get
                            {
                                return global::Xml.Schema.Linq.SchemaOrigin.Element;
                            }
                        }
                        
                        /// <summary>
                        /// Returns the shared type manager used by the explicit cast.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                        {
                            get
                            {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }
                        
                        /// <summary>
                        /// Library clone helper; cast the result back to ColsLocalType.
                        /// </summary>
                        public override global::Xml.Schema.Linq.XTypedElement Clone()
                        {
                            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                        }
                        
                        /// <summary>
                        /// No mapped children, so the default content model is returned.
                        /// </summary>
                        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                        {
                            return global::Xml.Schema.Linq.ContentModelEntity.Default;
                        }
                    }
                    
                    public partial class TableCalcDensificationLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                    {
                        /// <summary>
                        /// Cached list for the enabled attribute. It is null until Enabled is first
                        /// read, and reset to null when Enabled is assigned null.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _enabledAttributes;
                        
                        /// <summary>
                        /// Explicit cast that wraps an existing XElement as this class through the
                        /// shared type manager.
                        /// </summary>
                        public static explicit operator TableCalcDensificationLocalType(global::System.Xml.Linq.XElement xe) {
                            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<TableCalcDensificationLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }

                        /// <summary>
                        /// Empty constructor; no child element order is registered for this class.
                        /// </summary>
                        public TableCalcDensificationLocalType() {
                        }
                        
                        /// <summary>
                        /// Exposes the enabled attribute as nullable booleans under xs:boolean
                        /// rules. The list is built lazily, so an element without the attribute
                        /// reads as an empty list rather than null.
                        /// </summary>
                        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> Enabled
                        {
                            get
                            {
                                if ((_enabledAttributes == null))
                                {
                                    _enabledAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("enabled", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                return _enabledAttributes;
                            }
                            set
                            {
                                // Null clears the enabled list through its binding to this element
                                // and then drops the cache.
                                if ((value == null))
                                {
                                    if ((_enabledAttributes != null))
                                    {
                                        _enabledAttributes.Clear();
                                        _enabledAttributes = null;
                                    }
                                }
                                else
                                {
                                    if ((_enabledAttributes == null))
                                    {
                                        // The first non-null assignment builds the enabled list
                                        // from value.
                                        _enabledAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("enabled", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                    }
                                    else
                                    {
                                        // When a list already exists, its items are replaced in
                                        // place, so earlier references see the new values.
                                        global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(_enabledAttributes, value);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
#pragma warning restore CS1591
