/*
 * Wraps several nested elements of the workbook XML as typed LINQ to XSD objects. These are the
 * datasource-relationship element with its column-mapping and map children, and the shared-views
 * element with its shared-view children. Every wrapper class follows the same pattern. A static
 * constructor fills a per-class map from child XName to wrapper type and builds an unordered
 * content model. The instance constructor registers the position of each child name. Child
 * collections are exposed as list wrappers that are created on first access and bound to the
 * element and its child name. The IXMetaData members report the element name, origin and the
 * shared type manager to the LinqToXsd runtime.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;

using global::Xml.Schema.Linq;

using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Physical
{
	/// <summary>
	/// is a root element of Tableau Workbook (twb) XML   
	/// </summary>
	public partial class Workbook : XTypedElement, IXMetaData, IDisposable, IStyleLocalTypeContainer<StylesheetStyle>, ISeldavexFileRootElement
	{
		public partial class DataSourceRelationshipsLocalType: XTypedElement, IXMetaData
		{
			public partial class DataSourceRelationshipLocalType: XTypedElement, IXMetaData
			{
		
				#region Constructors and Destructors
		
				/// <summary>
				/// Returns a copy of this datasource-relationship wrapper made by
				/// XTypedServices.CloneXTypedElement, so the copy carries the same typed class.
				/// </summary>
				[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
				public override XTypedElement Clone ()
				{
					return XTypedServices.CloneXTypedElement(this);
				}
				
				#endregion
		
				#region Private Methods
		
				/// <summary>
				/// Maps the "column-mapping" child name to ColumnMappingLocalType in this class's
				/// lookup, so the runtime can wrap that child with the right class. Dictionary.Add
				/// throws on a duplicate key, so this must run only once per type.
				/// </summary>
				[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
				private static void BuildElementDictionary ()
				{
					localElementDictionary.Add(XName.Get("column-mapping", ""), typeof(ColumnMappingLocalType));
				}
				
				#endregion
		
				#region IXMetaData
		
				/// <summary>
				/// Hands the runtime this class's static content model, which describes which
				/// children the element allows.
				/// </summary>
				[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
				ContentModelEntity IXMetaData.GetContentModel ()
				{
					return contentModel;
				}
				
				#endregion
		
				#region Public Properties
		
				/// <summary>
				/// The XML element name this wrapper stands for; it is matched in the empty
				/// namespace.
				/// </summary>
				[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
				XName IXMetaData.SchemaName 
				{
					get
					{
						return XName.Get("datasource-relationship", "");
					}
				}
				
				[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
				SchemaOrigin IXMetaData.TypeOrigin
				{
					get
					{
						return SchemaOrigin.Element;
					}
				}
				
				/// <summary>
				/// Every wrapper in this document returns the same LinqToXsdTypeManager.Instance,
				/// so casts and list wrappers all resolve types through one manager.
				/// </summary>
				[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
				ILinqToXsdTypeManager IXMetaData.TypeManager
				{
					get
					{
						return LinqToXsdTypeManager.Instance;
					}
				}
				#endregion
				
			    public partial class ColumnMappingLocalType: XTypedElement, IXMetaData
			    {
			       
			
					#region Public Properties
			
					/// <summary>
					/// Backing wrapper for the repeated "map" children; it stays null until Map is
					/// first read or assigned.
					/// </summary>
					[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
					private XFeatureFlagTypedElementList<MapLocalType> _mapElements;
					
				    /// <summary>
				    /// Gives the "map" children as a list. The getter never returns null, because a
				    /// first read creates a wrapper bound to this element and the "map" name.
				    /// </summary>
				    public IList<MapLocalType> Map {
				        get {
				                if (_mapElements==null)
				                {
				                    _mapElements = new XFeatureFlagTypedElementList<MapLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("map", ""));
				                }
				                
				                return this._mapElements;
				            }
				        // Assigning null clears the current list and drops the wrapper, so the
				        // next read starts a fresh empty one. Assigning a list either builds a
				        // wrapper from it or replaces the contents of the existing wrapper.
				        set {
				                if (value == null)
				                {
				                    if (_mapElements != null)
				                    {
				                        _mapElements.Clear();
				                        _mapElements = null;
				                    }
				                }
				                else
				                {
				                    // With no wrapper yet, Initialize builds one already filled
				                    // from the given list. With a wrapper in place, SetList reuses
				                    // it, so other holders of the old reference see the new items.
				                    if (_mapElements == null)
				                    {
				                        _mapElements = XFeatureFlagTypedElementList<MapLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("map", ""));
				        }
				                    else
				                    {
				                        XTypedServices.SetList(this._mapElements, value);
				                    }
				                }
				            }
				    }
					#endregion
					
					#region Fields
					
					/// <summary>
					/// Child-name-to-type lookup shared by all ColumnMappingLocalType instances;
					/// the static constructor fills it.
					/// </summary>
					[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
					private static Dictionary<XName, Type> localElementDictionary;
					
					/// <summary>
					/// Static content model shared by all instances: an unordered sequence that
					/// allows repeated "map" children.
					/// </summary>
					[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
					private static ContentModelEntity contentModel;
					#endregion
		
					#region Explicit Cast Operators
		
					/// <summary>
					/// Wraps an existing XElement as a ColumnMappingLocalType through the shared
					/// type manager instead of building a new element.
					/// </summary>
					[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
					public static explicit operator ColumnMappingLocalType(XElement xe) {
						return XTypedServices.ToXTypedElement<ColumnMappingLocalType>(xe, LinqToXsdTypeManager.Instance);
					}
					#endregion
		
				    #region Static Constructor
					/// <summary>
					/// The order matters: the dictionary must be created before
					/// BuildElementDictionary adds to it, or the Add call would hit a null
					/// reference.
					/// </summary>
					static ColumnMappingLocalType() {
						localElementDictionary = new Dictionary<XName, Type>();
						BuildElementDictionary();
						// isMultiple: true lets "map" appear any number of times, which matches
						// the list-typed Map property.
						contentModel = 
						    new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
						        new UnorderedSequenceItemContentModelEntity(XName.Get("map", ""), isMultiple: true)

						    });
					}
				    #endregion
		
			        #region Constructors and Destructors
		
					/// <summary>
					/// Returns a copy of this column-mapping wrapper made by
					/// XTypedServices.CloneXTypedElement.
					/// </summary>
					[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
					public override XTypedElement Clone ()
					{
						return XTypedServices.CloneXTypedElement(this);
					}
					
					#endregion
			
					#region Private Methods
			
					/// <summary>
					/// Registers "map" as MapLocalType. It is called once from the static
					/// constructor, since a second Add of the same key would throw.
					/// </summary>
					[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
					private static void BuildElementDictionary ()
					{
						localElementDictionary.Add(XName.Get("map", ""), typeof(MapLocalType));
					}
					
					#endregion
			
					#region IXMetaData
			
					/// <summary>
					/// Returns the static model built in the static constructor, so no instance
					/// builds its own model.
					/// </summary>
					[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
					ContentModelEntity IXMetaData.GetContentModel ()
					{
						return contentModel;
					}
					
					#endregion
					
					#region Public Constructors
					
					/// <summary>
					/// Gives "map" the index 0 among this element's children. It is the only child
					/// in the content model.
					/// </summary>
					[DebuggerNonUserCode()]
					public ColumnMappingLocalType() 
					{
						RegisterChildElementOrder(XName.Get("map", ""), 0);
					}

					#endregion
			
					#region Public Properties
			
					/// <summary>
					/// Exposes the static lookup that BuildElementDictionary filled to the runtime
					/// through IXMetaData.
					/// </summary>
					[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
					[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
					Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
					{
						get
						{
							return localElementDictionary;
						}
					}
					
					/// <summary>
					/// Element name "column-mapping" in the empty namespace; it must agree with the
					/// key that DataSourceRelationshipLocalType registers for this class.
					/// </summary>
					[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
					[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
					XName IXMetaData.SchemaName 
					{
						get
						{
							return XName.Get("column-mapping", "");
						}
					}
					
					[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
					[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
					SchemaOrigin IXMetaData.TypeOrigin
					{
						get
						{
							return SchemaOrigin.Element;
						}
					}
					
					[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
					[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
					ILinqToXsdTypeManager IXMetaData.TypeManager
					{
						get
						{
							return LinqToXsdTypeManager.Instance;
						}
					}
					#endregion

                    public partial class MapLocalType: XTypedElement, IXMetaData
                    {
                        #region Public Properties

                        /// <summary>
                        /// Backing wrapper for the "key" attribute values; it stays null until Key
                        /// is first read or assigned.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedAttributeList<string> _keyAttributes;
                        
                        /// <summary>
                        /// Exposes the "key" attribute of a map element as a list of strings typed
                        /// as XmlTypeCode.String. The getter creates the wrapper on first read, so
                        /// it never returns null.
                        /// </summary>
                        public XFeatureFlagTypedAttributeList<string> Key
                        {
                            get
					        {
                                if (_keyAttributes==null)
                                {
                                    _keyAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("key", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                
						        return _keyAttributes;
                            }
                            // Setting null clears the stored values and drops the wrapper.
                            // Otherwise the wrapper is either built from the given list or has its
                            // contents replaced in place.
                            set
				            {
                                if (value == null)
                                {
                                    if (_keyAttributes != null)
                                    {
                                        _keyAttributes.Clear();
                                        _keyAttributes = null;
                                    }
                                }
                                else
                                {
                                    if (_keyAttributes == null)
                                    {
                                // Builds a wrapper bound to this element and the "key" name,
                                // seeded with the given values.
                                _keyAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("key", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                                    else
                                    {
						                // Reuses the existing wrapper so it keeps its binding to
						                // this element, and swaps only its contents.
						                XTypedServices.SetList(_keyAttributes, value);
					                }
                                }
                            }
                        }

                        /// <summary>
                        /// Backing wrapper for the "value" attribute values; it follows the same
                        /// lazy pattern as the key wrapper.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedAttributeList<string> _valueAttributes;
                        
                        /// <summary>
                        /// Exposes the "value" attribute as a list of strings. Together with Key it
                        /// forms one entry of the column mapping, and its getter and setter follow
                        /// the same null rules as Key.
                        /// </summary>
                        public XFeatureFlagTypedAttributeList<string> Value
                        {
                            get
					        {
                                if (_valueAttributes==null)
                                {
                                    _valueAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                
						        return _valueAttributes;
                            }
                            set
				            {
                                if (value == null)
                                {
                                    if (_valueAttributes != null)
                                    {
                                        _valueAttributes.Clear();
                                        _valueAttributes = null;
                                    }
                                }
                                else
                                {
                                    if (_valueAttributes == null)
                                    {
                                // Builds the wrapper bound to the "value" name and filled with the
                                // given list.
                                _valueAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                                    else
                                    {
						                XTypedServices.SetList(_valueAttributes, value);
					                }
                                }
                            }
                        }
				        #endregion
						
						#region Explicit Cast Operators

						/// <summary>
						/// Wraps an existing "map" XElement as MapLocalType through the shared type
						/// manager.
						/// </summary>
						[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
						public static explicit operator MapLocalType(XElement xe) {
							return XTypedServices.ToXTypedElement<MapLocalType>(xe, LinqToXsdTypeManager.Instance);
						}
						#endregion
				
						#region Constructors and Destructors
				
						/// <summary>
						/// Returns a copy of this map wrapper made by
						/// XTypedServices.CloneXTypedElement.
						/// </summary>
						[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
						public override XTypedElement Clone ()
						{
							return XTypedServices.CloneXTypedElement(this);
						}
						
						#endregion
				
						#region Public Constructors
				
						/// <summary>
						/// Registers no child order, because a map element carries only attributes.
						/// </summary>
						[DebuggerNonUserCode()]
						public MapLocalType() 
						{
						}
				
						#endregion

						#region IXMetaData

						/// <summary>
						/// Returns ContentModelEntity.Default instead of a built model, since this
						/// element declares no child elements.
						/// </summary>
						[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
						ContentModelEntity IXMetaData.GetContentModel ()
						{
							return ContentModelEntity.Default;
						}
						
						#endregion
						
						#region Public Properties
				
						/// <summary>
						/// Element name "map", matching the key ColumnMappingLocalType registers
						/// for this class.
						/// </summary>
						[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
						[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
						XName IXMetaData.SchemaName 
						{
							get
							{
								return XName.Get("map", "");
							}
						}
						
						[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
						[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
						SchemaOrigin IXMetaData.TypeOrigin
						{
							get
							{
								return SchemaOrigin.Element;
							}
						}
						
						[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
						[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
						ILinqToXsdTypeManager IXMetaData.TypeManager
						{
							get
							{
								return LinqToXsdTypeManager.Instance;
							}
						}
						#endregion
                    }
			    }
			}
		}
		public partial class SharedViewsLocalType: XTypedElement, IXMetaData
		{
		
			#region Explicit Cast Operators

			/// <summary>
			/// Wraps an existing "shared-views" XElement as SharedViewsLocalType through the shared
			/// type manager.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public static explicit operator SharedViewsLocalType(XElement xe) {
				return XTypedServices.ToXTypedElement<SharedViewsLocalType>(xe, LinqToXsdTypeManager.Instance);
			}
			#endregion
			
			#region Internal Finders

			/// <summary>
			/// Returns the shared views whose Name values contain the given string under
			/// SeldavexConstants.CaseSensitiveStringComparer, so "Sheet" and "sheet" do not match.
			/// The Where result is deferred: it is evaluated when enumerated, against the list as
			/// it is at that time.
			/// </summary>
			internal IEnumerable<SharedViewLocalType> FindAllByName(string name)
			{
				if (SharedView == null)
					return null;
				// Several views may share a name, so all matches are returned instead of the first
				// one; with no match the sequence is empty, not null.
				return SharedView.Where(x => x.Name.ContainsValue(name, SeldavexConstants.CaseSensitiveStringComparer));
			}

			#endregion

			#region Public Properties
		
			/// <summary>
			/// Backing wrapper for the repeated "shared-view" children; it is created on the first
			/// read or assignment of SharedView.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			private XFeatureFlagTypedElementList<SharedViewLocalType> _sharedViewElements;
			
		    /// <summary>
		    /// Lists the "shared-view" children. A first read creates the wrapper, so the getter
		    /// does not return null.
		    /// </summary>
		    public IList<SharedViewLocalType> SharedView {
		        get {
		                if (_sharedViewElements==null)
		                {
		                    _sharedViewElements = new XFeatureFlagTypedElementList<SharedViewLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("shared-view", ""));
		                }
		                
		                return this._sharedViewElements;
		            }
		        // Null clears and drops the wrapper. A list either seeds a new wrapper or has its
		        // items copied into the existing one by SetList.
		        set {
		                if (value == null)
		                {
		                    if (_sharedViewElements != null)
		                    {
		                        _sharedViewElements.Clear();
		                        _sharedViewElements = null;
		                    }
		                }
		                else
		                {
		                    if (_sharedViewElements == null)
		                    {
		                        _sharedViewElements = XFeatureFlagTypedElementList<SharedViewLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("shared-view", ""));
		        }
		                    else
		                    {
		                        XTypedServices.SetList(this._sharedViewElements, value);
		                    }
		                }
		            }
		    }
			#endregion
			
			#region Fields
			
			/// <summary>
			/// Child-name-to-type lookup shared by all SharedViewsLocalType instances; it is filled
			/// once in the static constructor.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			private static Dictionary<XName, Type> localElementDictionary;
			
			[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			private static ContentModelEntity contentModel;
			#endregion

		    #region Static Constructor
			/// <summary>
			/// The dictionary is created before BuildElementDictionary runs, because that method
			/// adds to it directly.
			/// </summary>
			static SharedViewsLocalType() {
				localElementDictionary = new Dictionary<XName, Type>();
				BuildElementDictionary();
				// A single repeatable "shared-view" item, which matches the list-typed SharedView
				// property.
				contentModel = 
				    new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
				        new UnorderedSequenceItemContentModelEntity(XName.Get("shared-view", ""), isMultiple: true)

				    });
			}
		    #endregion

	        #region Constructors and Destructors

			/// <summary>
			/// Returns a copy of this shared-views wrapper made by
			/// XTypedServices.CloneXTypedElement.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public override XTypedElement Clone ()
			{
				return XTypedServices.CloneXTypedElement(this);
			}
			
			#endregion
	
			#region Private Methods
	
			/// <summary>
			/// Maps "shared-view" to SharedViewLocalType so that child elements are wrapped with
			/// that class.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			private static void BuildElementDictionary ()
			{
				localElementDictionary.Add(XName.Get("shared-view", ""), typeof(SharedViewLocalType));
			}
			
			#endregion
	
			#region IXMetaData
	
			/// <summary>
			/// Returns the static model that allows repeated "shared-view" children.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			ContentModelEntity IXMetaData.GetContentModel ()
			{
				return contentModel;
			}
			
			#endregion
			
			#region Public Constructors
			
			/// <summary>
			/// Gives "shared-view" the index 0; it is the only child in the content model.
			/// </summary>
			[DebuggerNonUserCode()]
			public SharedViewsLocalType() 
			{
				RegisterChildElementOrder(XName.Get("shared-view", ""), 0);
			}

			#endregion
	
			#region Public Properties
	
			[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
			{
				get
				{
					return localElementDictionary;
				}
			}
			
			/// <summary>
			/// Element name "shared-views" in the empty namespace.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			XName IXMetaData.SchemaName 
			{
				get
				{
					return XName.Get("shared-views", "");
				}
			}
			
			[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			SchemaOrigin IXMetaData.TypeOrigin
			{
				get
				{
					return SchemaOrigin.Element;
				}
			}
			
			[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			ILinqToXsdTypeManager IXMetaData.TypeManager
			{
				get
				{
					return LinqToXsdTypeManager.Instance;
				}
			}
			#endregion
		    public partial class SharedViewLocalType: XTypedElement, ISortOptionsElement, IXMetaData
		    {
		       
		
				#region Public Properties
		
				/// <summary>
				/// Backing wrapper for the "datasources" child. It is a list even though the
				/// content model marks this item as not multiple.
				/// </summary>
				[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
				private XFeatureFlagTypedElementList<WorkbookDataSources> _dataSourcesElements;
				
			    /// <summary>
			    /// Gives the "datasources" children of a shared view as WorkbookDataSources. It
			    /// uses the same lazy getter and null-clearing setter as the other list properties.
			    /// </summary>
			    public IList<WorkbookDataSources> DataSources {
			        get {
			                if (_dataSourcesElements==null)
			                {
			                    _dataSourcesElements = new XFeatureFlagTypedElementList<WorkbookDataSources>(this, LinqToXsdTypeManager.Instance, XName.Get("datasources", ""));
			                }
			                
			                return this._dataSourcesElements;
			            }
			        set {
			                if (value == null)
			                {
			                    if (_dataSourcesElements != null)
			                    {
			                        _dataSourcesElements.Clear();
			                        _dataSourcesElements = null;
			                    }
			                }
			                else
			                {
			                    if (_dataSourcesElements == null)
			                    {
			                        // Builds a wrapper bound to the "datasources" name, seeded
			                        // from the given list.
			                        _dataSourcesElements = XFeatureFlagTypedElementList<WorkbookDataSources>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("datasources", ""));
			        }
			                    else
			                    {
			                        XTypedServices.SetList(this._dataSourcesElements, value);
			                    }
			                }
			            }
			    }
				/// <summary>
				/// Backing wrapper for the repeated "datasource-dependencies" children.
				/// </summary>
				[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
				private XFeatureFlagTypedElementList<DataSourceDependencies> _dataSourceDependenciesElements;
				
			    /// <summary>
			    /// Lists the "datasource-dependencies" children as DataSourceDependencies; the
			    /// first read creates an empty wrapper.
			    /// </summary>
			    public IList<DataSourceDependencies> DataSourceDependencies {
			        get {
			                if (_dataSourceDependenciesElements==null)
			                {
			                    _dataSourceDependenciesElements = new XFeatureFlagTypedElementList<DataSourceDependencies>(this, LinqToXsdTypeManager.Instance, XName.Get("datasource-dependencies", ""));
			                }
			                
			                return this._dataSourceDependenciesElements;
			            }
			        set {
			                if (value == null)
			                {
			                    if (_dataSourceDependenciesElements != null)
			                    {
			                        _dataSourceDependenciesElements.Clear();
			                        _dataSourceDependenciesElements = null;
			                    }
			                }
			                else
			                {
			                    if (_dataSourceDependenciesElements == null)
			                    {
			                        _dataSourceDependenciesElements = XFeatureFlagTypedElementList<DataSourceDependencies>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("datasource-dependencies", ""));
			        }
			                    else
			                    {
			                        XTypedServices.SetList(this._dataSourceDependenciesElements, value);
			                    }
			                }
			            }
			    }
				/// <summary>
				/// Backing wrapper for the repeated "filter" children, typed as
				/// FilterOrHideDataFilter.
				/// </summary>
				[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
				private XFeatureFlagTypedElementList<FilterOrHideDataFilter> _filterElements;
				
			    /// <summary>
			    /// Lists the "filter" children of the view. Setting null removes them and drops the
			    /// wrapper, and setting a list replaces them.
			    /// </summary>
			    public IList<FilterOrHideDataFilter> Filter {
			        get {
			                if (_filterElements==null)
			                {
			                    _filterElements = new XFeatureFlagTypedElementList<FilterOrHideDataFilter>(this, LinqToXsdTypeManager.Instance, XName.Get("filter", ""));
			                }
			                
			                return this._filterElements;
			            }
			        set {
			                if (value == null)
			                {
			                    if (_filterElements != null)
			                    {
			                        _filterElements.Clear();
			                        _filterElements = null;
			                    }
			                }
			                else
			                {
			                    if (_filterElements == null)
			                    {
			                        _filterElements = XFeatureFlagTypedElementList<FilterOrHideDataFilter>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("filter", ""));
			        }
			                    else
			                    {
			                        XTypedServices.SetList(this._filterElements, value);
			                    }
			                }
			            }
			    }
				/// <summary>
				/// Backing wrapper for the repeated "computed-sort" children.
				/// </summary>
				[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
				private XFeatureFlagTypedElementList<ComputedSort> _computedSortElements;
				
			    /// <summary>
			    /// Lists the "computed-sort" children; the first read binds a wrapper to this
			    /// element and the "computed-sort" name.
			    /// </summary>
			    public IList<ComputedSort> ComputedSort {
			        get {
			                if (_computedSortElements==null)
			                {
			                    _computedSortElements = new XFeatureFlagTypedElementList<ComputedSort>(this, LinqToXsdTypeManager.Instance, XName.Get("computed-sort", ""));
			                }
			                
			                return this._computedSortElements;
			            }
			        set {
			                if (value == null)
			                {
			                    if (_computedSortElements != null)
			                    {
			                        _computedSortElements.Clear();
			                        _computedSortElements = null;
			                    }
			                }
			                else
			                {
			                    if (_computedSortElements == null)
			                    {
			                        _computedSortElements = XFeatureFlagTypedElementList<ComputedSort>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("computed-sort", ""));
			        }
			                    else
			                    {
			                        XTypedServices.SetList(this._computedSortElements, value);
			                    }
			                }
			            }
			    }
				/// <summary>
				/// Backing wrappers for the sort, perspectives, shelf-sort and hide-sort-controls
				/// children that are named in the content model below.
				/// </summary>
				[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
				private XFeatureFlagTypedElementList<ManualSort> _manualSortElements;
				[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
				private XFeatureFlagTypedElementList<NaturalSort> _naturalSortElements;
				[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
				private XFeatureFlagTypedElementList<AlphabeticSort> _alphabeticSortElements;
				[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
				private XFeatureFlagTypedElementList<Perspectives> _perspectivesElements;
				[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
				private XFeatureFlagTypedElementList<ShelfSortListGShelfSorts> _shelfSortsElements;
				[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
				private XFeatureFlagTypedElementList<SingleValuePerNestShelfSortListGSingleValuePerNestShelfSorts> _singleValuePerNestShelfSortsElements;
				[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
				private XFeatureFlagTypedElementList<ViewSpecHideSortControlsGHideSortControls> _hideSortControlsElements;

				/// <summary>
				/// Backing wrapper for the "name" attribute values of a shared view.
				/// </summary>
				[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _nameAttributes;
		        #endregion
				
				#region Fields
				
				/// <summary>
				/// Child-name-to-type lookup shared by all SharedViewLocalType instances.
				/// </summary>
				[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
				private static Dictionary<XName, Type> localElementDictionary;
				
				[global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
				private static ContentModelEntity contentModel;
				#endregion
	
				#region Explicit Cast Operators

				[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
				public static explicit operator SharedViewLocalType(XElement xe) {
					return XTypedServices.ToXTypedElement<SharedViewLocalType>(xe, LinqToXsdTypeManager.Instance);
				}
				#endregion
	
			    #region Static Constructor
				/// <summary>
				/// The dictionary is created first, because BuildElementDictionary adds to it.
				/// </summary>
				static SharedViewLocalType() {
					localElementDictionary = new Dictionary<XName, Type>();
					BuildElementDictionary();
					// Eleven children may appear in any order. Those marked isMultiple: false,
					// such as datasources, perspectives and hide-sort-controls, are single items,
					// while the filter and sort items repeat.
					contentModel = 
					    new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
					        new UnorderedSequenceItemContentModelEntity(XName.Get("datasources", ""), isMultiple: false),
					        new UnorderedSequenceItemContentModelEntity(XName.Get("datasource-dependencies", ""), isMultiple: true),
					        new UnorderedSequenceItemContentModelEntity(XName.Get("filter", ""), isMultiple: true),
					        new UnorderedSequenceItemContentModelEntity(XName.Get("computed-sort", ""), isMultiple: true),
					        new UnorderedSequenceItemContentModelEntity(XName.Get("manual-sort", ""), isMultiple: true),
					        new UnorderedSequenceItemContentModelEntity(XName.Get("natural-sort", ""), isMultiple: true),
					        new UnorderedSequenceItemContentModelEntity(XName.Get("alphabetic-sort", ""), isMultiple: true),
					        new UnorderedSequenceItemContentModelEntity(XName.Get("perspectives", ""), isMultiple: false),
					        new UnorderedSequenceItemContentModelEntity(XName.Get("shelf-sorts", ""), isMultiple: false),
					        new UnorderedSequenceItemContentModelEntity(XName.Get("single-value-per-nest-shelf-sorts", ""), isMultiple: false),
					        new UnorderedSequenceItemContentModelEntity(XName.Get("hide-sort-controls", ""), isMultiple: false)

					    });
				}
			    #endregion
				
				#region Public Constructors
				
				/// <summary>
				/// Registers indices 0 to 10 in the same sequence as the static content model; keep
				/// the two lists in step when adding or moving a child. For example, "filter" is
				/// third in the model and gets index 2.
				/// </summary>
				[DebuggerNonUserCode()]
				public SharedViewLocalType() 
				{
					RegisterChildElementOrder(XName.Get("datasources", ""), 0);
					RegisterChildElementOrder(XName.Get("datasource-dependencies", ""), 1);
					RegisterChildElementOrder(XName.Get("filter", ""), 2);
					RegisterChildElementOrder(XName.Get("computed-sort", ""), 3);
					RegisterChildElementOrder(XName.Get("manual-sort", ""), 4);
					RegisterChildElementOrder(XName.Get("natural-sort", ""), 5);
					RegisterChildElementOrder(XName.Get("alphabetic-sort", ""), 6);
					RegisterChildElementOrder(XName.Get("perspectives", ""), 7);
					RegisterChildElementOrder(XName.Get("shelf-sorts", ""), 8);
					RegisterChildElementOrder(XName.Get("single-value-per-nest-shelf-sorts", ""), 9);
					RegisterChildElementOrder(XName.Get("hide-sort-controls", ""), 10);
				}
	
				#endregion
		    }
		}
	}
}
