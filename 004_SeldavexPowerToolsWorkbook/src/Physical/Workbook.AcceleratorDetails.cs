#pragma warning disable 1591

namespace Seldavex.PowerTools.Workbook.Physical
{
    
    
    public partial class Workbook : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, System.IDisposable, IStyleLocalTypeContainer<StylesheetStyle>, ISeldavexFileRootElement
    {
        
		/// <summary>
        ///AcceleratorDetailsLocalType class.
        ///<remarks/>          
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "Application/Tableau/2.0.7397.0")]
        [global::System.SerializableAttribute()]        
        public partial class AcceleratorDetailsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            
            /// Exchange-product-id property.
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ExchangeProductIdLocalType> _exchangeProductIdElements;

            /// Data-mapper-enabled property.
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataMapperEnabledLocalType> _dataMapperEnabledElements;

            /// DataMapperState property.
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataMapperStateLocalType> _dataMapperStateElements;

            /// LocalElementsDictionary property.
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::System.Collections.Generic.Dictionary<System.Xml.Linq.XName, global::System.Type> localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, global::System.Type>();
            
            /// UnorderedSequenceContentModelEntity property.
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel = 
                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("exchange-product-id", ""), false),
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("data-mapper-enabled", ""), false),
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("dataMapperState", ""), false)});
            
            /// <summary>
            /// Lets callers turn a raw XElement into this wrapper with an explicit cast, e.g.
            /// (AcceleratorDetailsLocalType)someElement. The element is handed to the library's
            /// typed-element factory rather than copied by this class.
            /// </summary>
            public static explicit operator AcceleratorDetailsLocalType(global::System.Xml.Linq.XElement xe)
            {
                // The same LinqToXsdTypeManager.Instance is passed here as in every list wrapper
                // and in the TypeManager member of this class, so all typed views built in this
                // file share one manager instance.
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<AcceleratorDetailsLocalType>(xe,  LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Runs once for the type, before the first instance is created or any static member is
            /// used, so the name-to-type dictionary is filled before any IXMetaData caller can read
            /// it.
            /// </summary>
            static AcceleratorDetailsLocalType()
            {
                // Static field initializers run before this body, so localElementDictionary
                // already exists when BuildElementDictionary adds to it. The build must run only
                // once, because Dictionary.Add throws on a key that is already present.
                BuildElementDictionary();
            }
            
            /// <summary>
            /// The static dictionary and content model are shared, but the child-order
            /// registrations below are made again on each object at every construction.
            /// </summary>
            public AcceleratorDetailsLocalType() : 
                    base()
            {
                // Ranks 0, 1 and 2 follow the same sequence as the contentModel items and the
                // dictionary entries. When a child name is added or renamed, keep all three places
                // in step.
                this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("exchange-product-id", ""), 0);
                this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("data-mapper-enabled", ""), 1);
                this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("dataMapperState", ""), 2);
            }

            
            /// A collection element wrapper for XTypedList<ExchangeProductIdLocalType>.
            public System.Collections.Generic.IList<ExchangeProductIdLocalType> ExchangeProductId
            {
                // Builds the wrapper on the first read and caches it, so repeated reads return the
                // same list object. The getter never returns null, even when the setter has just
                // cleared the property.
                get
                {
                    if ((this._exchangeProductIdElements == null))
                    {
                        // The wrapper is bound to this element and to the child name
                        // exchange-product-id in the empty namespace. This constructor form takes
                        // no starting items; the setter uses Initialize when a caller supplies a
                        // list.
                        this._exchangeProductIdElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ExchangeProductIdLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("exchange-product-id", ""));
                    }
                    return this._exchangeProductIdElements;
                }
                // Three cases. Null empties and forgets the cached wrapper. A list with no cached
                // wrapper builds a new one seeded from it. A list with a cached wrapper has its
                // items replaced inside that same wrapper.
                set
                {
                    if ((value == null))
                    {
                        // A null assignment before the property was ever read or set does nothing,
                        // because there is no wrapper to clear.
                        if ((this._exchangeProductIdElements != null))
                        {
                            // Clear runs before the field is reset, so the list is emptied and not
                            // merely detached from this object. The next get then builds a fresh,
                            // unseeded wrapper.
                            this._exchangeProductIdElements.Clear();
                            this._exchangeProductIdElements = null;
                        }
                    }
                    else
                    {
                        if ((this._exchangeProductIdElements == null))
                        {
                            // Initialize receives the caller's list as starting content, with the
                            // same owner, type manager and child name that the getter's
                            // constructor call uses.
                            this._exchangeProductIdElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ExchangeProductIdLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("exchange-product-id", ""));
                            // Returning here keeps SetList from running against a wrapper that was
                            // just seeded from the same value.
                            return;
                        }
                        // The field is not reassigned on this path, so a list reference taken from
                        // an earlier get still points at the wrapper whose contents the library's
                        // SetList helper now replaces.
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._exchangeProductIdElements, value);
                    }
                }
            }

            /// A collection element wrapper for XTypedList<DataMapperEnabledLocalType>.
            public System.Collections.Generic.IList<DataMapperEnabledLocalType> DataMapperEnabled
            {
                // Same lazy pattern as ExchangeProductId, but bound to data-mapper-enabled; each
                // item reads its own text as an xs:boolean through its TypedValue.
                get
                {
                    if ((this._dataMapperEnabledElements == null))
                    {
                        this._dataMapperEnabledElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataMapperEnabledLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("data-mapper-enabled", ""));
                    }
                    return this._dataMapperEnabledElements;
                }
                // Only a null value takes the clearing branch. For example, assigning an empty
                // list while a wrapper is cached goes through SetList on that wrapper; it neither
                // resets the field nor builds a new wrapper.
                set
                {
                    if ((value == null))
                    {
                        if ((this._dataMapperEnabledElements != null))
                        {
                            this._dataMapperEnabledElements.Clear();
                            this._dataMapperEnabledElements = null;
                        }
                    }
                    else
                    {
                        if ((this._dataMapperEnabledElements == null))
                        {
                            this._dataMapperEnabledElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataMapperEnabledLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("data-mapper-enabled", ""));
                            return;
                        }
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._dataMapperEnabledElements, value);
                    }
                }
            }

            /// A collection element wrapper for XTypedList<DataMapperStateLocalType>.
            public System.Collections.Generic.IList<DataMapperStateLocalType> DataMapperState
            {
                // Bound to dataMapperState; each item of this list is itself a container with five
                // lazily built child lists of its own.
                get
                {
                    if ((this._dataMapperStateElements == null))
                    {
                        this._dataMapperStateElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataMapperStateLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("dataMapperState", ""));
                    }
                    return this._dataMapperStateElements;
                }
                // Assigning null here drops only this property's wrapper; the exchange-product-id
                // and data-mapper-enabled wrappers on the same object are left as they are.
                set
                {
                    if ((value == null))
                    {
                        if ((this._dataMapperStateElements != null))
                        {
                            this._dataMapperStateElements.Clear();
                            this._dataMapperStateElements = null;
                        }
                    }
                    else
                    {
                        if ((this._dataMapperStateElements == null))
                        {
                            this._dataMapperStateElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataMapperStateLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("dataMapperState", ""));
                            return;
                        }
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._dataMapperStateElements, value);
                    }
                }
            }

            
            /// LocalElementsDictionary property.
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Collections.Generic.Dictionary<System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
            {
                // Hands out the static dictionary, so every instance returns the same object, and
                // a change made through it would be seen by all instances of this type.
                get
                {
                    return localElementDictionary;
                }
            }
            
            /// Schema name of this XTypedElement.
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
            {
                get
                {
                    // Every name in this file is built with an empty namespace string, so this
                    // schema name is the unqualified accelerator-details.
                    return System.Xml.Linq.XName.Get("accelerator-details", "");
                }
            }
            
            /// Type Origin.
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
            {
                get
                {
                    // Reports the Element origin, the same value each nested type in this file
                    // returns.
                    return global::Xml.Schema.Linq.SchemaOrigin.Element;
                }
            }
            
            /// The parent XML namespace manager.
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
            {
                get
                {
                    // The singleton returned here is the one passed to the cast operator and to
                    // every list wrapper in this class.
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Delegates to the library clone helper with this instance. The result is typed as the
            /// base XTypedElement, so callers cast it back to use the local type's properties.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone()
            {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
            }

            /// <summary>
            /// Records each child name against the open generic IList&lt;&gt; rather than a
            /// concrete item type, in line with every child being exposed as a list property.
            /// </summary>
            private static void BuildElementDictionary()
            {
                // A repeated name in these Add calls would throw ArgumentException inside the
                // static constructor. A new child therefore needs a unique name here, a matching
                // contentModel item and a rank in the instance constructor.
                localElementDictionary.Add(System.Xml.Linq.XName.Get("exchange-product-id", ""), typeof(System.Collections.Generic.IList<>));
                localElementDictionary.Add(System.Xml.Linq.XName.Get("data-mapper-enabled", ""), typeof(System.Collections.Generic.IList<>));
                localElementDictionary.Add(System.Xml.Linq.XName.Get("dataMapperState", ""), typeof(System.Collections.Generic.IList<>));
            }
            
            /// <summary>
            /// Returns the shared static model, so all instances report the same object.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
                // The contentModel holds the three child names as items of one unordered-sequence
                // entity, each item created with false as its second argument.
                return AcceleratorDetailsLocalType.contentModel;
            }
            
			/// <summary>
            ///ExchangeProductIdLocalType class.
            ///<remarks/>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "Application/Tableau/2.0.7397.0")]
            [global::System.SerializableAttribute()]
            public partial class ExchangeProductIdLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                
                /// <summary>
                /// Cast entry point for exchange-product-id elements, whose integer content is read
                /// and written through TypedValue.
                /// </summary>
                public static explicit operator ExchangeProductIdLocalType(global::System.Xml.Linq.XElement xe)
                {
                    // The type manager is the same singleton as the parent's, so a wrapper made by
                    // this cast and one made through the parent's list share one manager.
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ExchangeProductIdLocalType>(xe,  LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// No child-order registrations are made, since this type's content is read as text
                /// rather than as child elements.
                /// </summary>
                public ExchangeProductIdLocalType() : 
                        base()
                {
                }
                
                /// Schema type of this element.
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                {
                    get
                    {
                        // Matches the child name the parent binds its ExchangeProductId list to,
                        // so the list and this type agree on the tag.
                        return System.Xml.Linq.XName.Get("exchange-product-id", "");
                    }
                }
                
                /// Type Origin.
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                {
                    get
                    {
                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                    }
                }
                
                /// The parent XML namespace manager.
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                {
                    get
                    {
                        // The same singleton as everywhere else in this file.
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
        /// <summary>
                ///TypedValue property.
                ///</summary>
                public int TypedValue
                {
                    get
                    {
                        // With no underlying element the result is 0, the int default, so a
                        // returned 0 does not show whether the element exists. Otherwise the text
                        // is converted with the xs:int datatype, e.g. text 42 gives the int 42.
                        // Unlike the bool variant, there is no separate branch for empty text.
                        return this.Untyped == null ? default(int) : (int)global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Int).Datatype.ChangeType(this.Untyped.Value, typeof(int));
                    }
                    set
                    {
                        // Passes the value to the base SetValue with the xs:int datatype, the same
                        // datatype the getter converts with.
                        this.SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Int).Datatype);
                    }
                }
                
                /// <summary>
                /// Same delegation to the library clone helper as in the parent type.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone()
                {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                }
                
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                {
                    // Default is returned because this type has no child sequence to describe.
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }

			/// <summary>
            ///DataMapperEnabledLocalType class.
            ///<remarks/>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "Application/Tableau/2.0.7397.0")]
            [global::System.SerializableAttribute()]
            public partial class DataMapperEnabledLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                
                /// <summary>
                /// Cast entry point for data-mapper-enabled elements, using the same type manager
                /// as the other wrappers.
                /// </summary>
                public static explicit operator DataMapperEnabledLocalType(global::System.Xml.Linq.XElement xe)
                {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DataMapperEnabledLocalType>(xe,  LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// No child-order registrations, as with the other text-only type in this file.
                /// </summary>
                public DataMapperEnabledLocalType() : 
                        base()
                {
                }
                
                /// Schema type of this element.
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                {
                    get
                    {
                        // Matches the child name the parent binds its DataMapperEnabled list to.
                        return System.Xml.Linq.XName.Get("data-mapper-enabled", "");
                    }
                }
                
                /// Type Origin.
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                {
                    get
                    {
                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                    }
                }
                
                /// The parent XML namespace manager.
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                {
                    get
                    {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
        /// <summary>
                ///TypedValue property.
                ///</summary>
                public bool? TypedValue
                {
                    get
                    {
                        // Three outcomes: no underlying element gives null, empty text gives null,
                        // and any other text is parsed as xs:boolean. So the text true or 1 gives
                        // true, the text false or 0 gives false, and null means either a missing
                        // element or an empty one.
                        return this.Untyped == null ? default(bool?) : ((this.Untyped.Value != null) && string.IsNullOrEmpty(this.Untyped.Value)) ? default(bool?) : (bool?)global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Boolean).Datatype.ChangeType(this.Untyped.Value, typeof(bool));
                    }
                    set
                    {
                        // Passes the nullable value to the base SetValue with the xs:boolean
                        // datatype, the same one the getter parses with.
                        this.SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Boolean).Datatype);
                    }
                }
                
                /// <summary>
                /// Same delegation to the library clone helper as the other types.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone()
                {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                }
                
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                {
                    // Default again, since this type has no child sequence either.
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }

			/// <summary>
            ///DataMapperStateLocalType class.
            ///<remarks/>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "Application/Tableau/2.0.7397.0")]
            [global::System.SerializableAttribute()]
            public partial class DataMapperStateLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                
                /// SelectedSourceDataSourceCaption property.
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SelectedSourceDataSourceCaptionLocalType> _selectedSourceDataSourceCaptionElements;

                /// SelectedSourceDataSourceName property.
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SelectedSourceDataSourceNameLocalType> _selectedSourceDataSourceNameElements;

                /// SelectedTargetDataSourceCaption property.
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SelectedTargetDataSourceCaptionLocalType> _selectedTargetDataSourceCaptionElements;

                /// SelectedTargetDataSourceName property.
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SelectedTargetDataSourceNameLocalType> _selectedTargetDataSourceNameElements;

                /// TargetFields property.
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<TargetFieldsLocalType> _targetFieldsElements;

                /// LocalElementsDictionary property.
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::System.Collections.Generic.Dictionary<System.Xml.Linq.XName, global::System.Type> localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, global::System.Type>();
                
                /// UnorderedSequenceContentModelEntity property.
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::Xml.Schema.Linq.ContentModelEntity contentModel = 
                    new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("selectedSourceDataSourceCaption", ""), false),
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("selectedSourceDataSourceName", ""), false),
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("selectedTargetDataSourceCaption", ""), false),
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("selectedTargetDataSourceName", ""), false),
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("targetFields", ""), false)});
                
                /// <summary>
                /// Cast entry point for dataMapperState elements, through the same type manager as
                /// every other wrapper in this file.
                /// </summary>
                public static explicit operator DataMapperStateLocalType(global::System.Xml.Linq.XElement xe)
                {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DataMapperStateLocalType>(xe,  LinqToXsdTypeManager.Instance);
                }
                
                static DataMapperStateLocalType()
                {
                    BuildElementDictionary();
                }
                
                /// <summary>
                /// Five ranks, 0 to 4, follow the same sequence as this type's contentModel items;
                /// keep them in step when a child is added or renamed.
                /// </summary>
                public DataMapperStateLocalType() : 
                        base()
                {
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("selectedSourceDataSourceCaption", ""), 0);
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("selectedSourceDataSourceName", ""), 1);
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("selectedTargetDataSourceCaption", ""), 2);
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("selectedTargetDataSourceName", ""), 3);
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("targetFields", ""), 4);
                }

                
                /// <summary>
                ///A collection element wrapper for ListOfSelectedSourceDataSourceCaptionLocalType.
                ///</summary>
                public System.Collections.Generic.IList<SelectedSourceDataSourceCaptionLocalType> SelectedSourceDataSourceCaption
                {
                    // XName comparison is case-sensitive, so these camel-case child names, such as
                    // selectedSourceDataSourceCaption, match only when spelled exactly as written
                    // here.
                    get
                    {
                        if ((this._selectedSourceDataSourceCaptionElements == null))
                        {
                            this._selectedSourceDataSourceCaptionElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SelectedSourceDataSourceCaptionLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("selectedSourceDataSourceCaption", ""));
                        }
                        return this._selectedSourceDataSourceCaptionElements;
                    }
                    // For example, setting a two-item list while no wrapper exists builds the
                    // wrapper through Initialize and returns; setting another list later goes
                    // through SetList on that same wrapper.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._selectedSourceDataSourceCaptionElements != null))
                            {
                                this._selectedSourceDataSourceCaptionElements.Clear();
                                this._selectedSourceDataSourceCaptionElements = null;
                            }
                        }
                        else
                        {
                            if ((this._selectedSourceDataSourceCaptionElements == null))
                            {
                                this._selectedSourceDataSourceCaptionElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SelectedSourceDataSourceCaptionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("selectedSourceDataSourceCaption", ""));
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._selectedSourceDataSourceCaptionElements, value);
                        }
                    }
                }
                
				/// <summary>
                ///A collection element wrapper for ListOfSelectedSourceDataSourceNameLocalType.
                ///</summary>
                public System.Collections.Generic.IList<SelectedSourceDataSourceNameLocalType> SelectedSourceDataSourceName
                {
                    // This is the name counterpart of the caption list above. The two lists are
                    // held separately, and nothing in this class keeps their counts equal.
                    get
                    {
                        if ((this._selectedSourceDataSourceNameElements == null))
                        {
                            this._selectedSourceDataSourceNameElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SelectedSourceDataSourceNameLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("selectedSourceDataSourceName", ""));
                        }
                        return this._selectedSourceDataSourceNameElements;
                    }
                    // Setting null here clears and drops only the source-name wrapper; the
                    // source-caption wrapper keeps its items.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._selectedSourceDataSourceNameElements != null))
                            {
                                this._selectedSourceDataSourceNameElements.Clear();
                                this._selectedSourceDataSourceNameElements = null;
                            }
                        }
                        else
                        {
                            if ((this._selectedSourceDataSourceNameElements == null))
                            {
                                this._selectedSourceDataSourceNameElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SelectedSourceDataSourceNameLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("selectedSourceDataSourceName", ""));
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._selectedSourceDataSourceNameElements, value);
                        }
                    }
                }
                
				/// <summary>
                ///A collection element wrapper for ListOfSelectedTargetDataSourceCaptionLocalType.
                ///</summary>
                public System.Collections.Generic.IList<SelectedTargetDataSourceCaptionLocalType> SelectedTargetDataSourceCaption
                {
                    // Target-side counterpart of the source caption list, bound to
                    // selectedTargetDataSourceCaption.
                    get
                    {
                        if ((this._selectedTargetDataSourceCaptionElements == null))
                        {
                            this._selectedTargetDataSourceCaptionElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SelectedTargetDataSourceCaptionLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("selectedTargetDataSourceCaption", ""));
                        }
                        return this._selectedTargetDataSourceCaptionElements;
                    }
                    // The same three-way rule as the other setters: null clears, the first
                    // non-null value seeds a new wrapper, and later values refill the cached one.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._selectedTargetDataSourceCaptionElements != null))
                            {
                                this._selectedTargetDataSourceCaptionElements.Clear();
                                this._selectedTargetDataSourceCaptionElements = null;
                            }
                        }
                        else
                        {
                            if ((this._selectedTargetDataSourceCaptionElements == null))
                            {
                                this._selectedTargetDataSourceCaptionElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SelectedTargetDataSourceCaptionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("selectedTargetDataSourceCaption", ""));
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._selectedTargetDataSourceCaptionElements, value);
                        }
                    }
                }
                
				/// <summary>
                ///A collection element wrapper for ListOfSelectedTargetDataSourceNameLocalType.
                ///</summary>
                public System.Collections.Generic.IList<SelectedTargetDataSourceNameLocalType> SelectedTargetDataSourceName
                {
                    // Target-side counterpart of the source name list, bound to
                    // selectedTargetDataSourceName.
                    get
                    {
                        if ((this._selectedTargetDataSourceNameElements == null))
                        {
                            this._selectedTargetDataSourceNameElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SelectedTargetDataSourceNameLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("selectedTargetDataSourceName", ""));
                        }
                        return this._selectedTargetDataSourceNameElements;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._selectedTargetDataSourceNameElements != null))
                            {
                                this._selectedTargetDataSourceNameElements.Clear();
                                this._selectedTargetDataSourceNameElements = null;
                            }
                        }
                        else
                        {
                            if ((this._selectedTargetDataSourceNameElements == null))
                            {
                                this._selectedTargetDataSourceNameElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SelectedTargetDataSourceNameLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("selectedTargetDataSourceName", ""));
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._selectedTargetDataSourceNameElements, value);
                        }
                    }
                }
                
				/// <summary>
                ///A collection element wrapper for ListOfTargetFieldsLocalType.
                ///</summary>
                public System.Collections.Generic.IList<TargetFieldsLocalType> TargetFields
                {
                    // Bound to targetFields, the last of the five ranks registered in the
                    // constructor.
                    get
                    {
                        if ((this._targetFieldsElements == null))
                        {
                            this._targetFieldsElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<TargetFieldsLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("targetFields", ""));
                        }
                        return this._targetFieldsElements;
                    }
                    // After a null assignment the field is null again, so a following read of
                    // TargetFields creates a new empty wrapper rather than returning the cleared
                    // one.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._targetFieldsElements != null))
                            {
                                this._targetFieldsElements.Clear();
                                this._targetFieldsElements = null;
                            }
                        }
                        else
                        {
                            if ((this._targetFieldsElements == null))
                            {
                                this._targetFieldsElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<TargetFieldsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("targetFields", ""));
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._targetFieldsElements, value);
                        }
                    }
                }

                
				/// <summary>
                ///LocalElementsDictionary property.
                ///</summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Collections.Generic.Dictionary<System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                {
                    // Returns this nested type's own static dictionary, separate from the parent
                    // type's field of the same name.
                    get
                    {
                        return localElementDictionary;
                    }
                }
                
                /// <summary>
                ///Schema name of this XTypedElement.
                ///</summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                {
                    get
                    {
                        // dataMapperState, with a lower-case d and in the empty namespace, matches
                        // the child name the parent binds its DataMapperState list to.
                        return System.Xml.Linq.XName.Get("dataMapperState", "");
                    }
                }
                
				/// <summary>
                ///Type Origin.
                ///</summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                {
                    get
                    {
                        // Element origin, as for the parent type.
                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                    }
                }
                
				/// <summary>
                ///The parent XML namespace manager.
                ///</summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                {
                    get
                    {
                        // The same singleton as everywhere else in this file.
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Same delegation to the library clone helper as the parent type.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone()
                {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                }
            }
		}
    }
}

#pragma warning restore 1591
