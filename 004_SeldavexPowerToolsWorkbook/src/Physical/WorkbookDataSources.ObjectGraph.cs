/*
 * Wraps the object-graph part of a workbook data source in typed LINQ to XSD classes that nest the
 * same way the XML does. An objects element holds object elements, and each object carries caption
 * and id attributes plus properties children. Each properties element carries a context attribute
 * and holds relation and analytics-extension-object-node children. Every class builds a static
 * element dictionary and content model once, in its static constructor, and registers child order
 * in its instance constructor. Collection properties create and cache their list wrappers on first
 * read. All conversions, clones and lists resolve types through the single
 * LinqToXsdTypeManager.Instance.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Diagnostics;
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using global::Xml.Schema.Linq;
namespace Seldavex.PowerTools.Workbook.Physical
{
    public partial class WorkbookDataSources
    {
        public partial class DataSourceLocalType : ISeldavexFileRootElement
        {
            public partial class ObjectGraphLocalType
            {
                #region Explicit interface implementation for IXMetaData.
                /// <summary>
                /// Reports the object-graph type as coming from a schema fragment. The attribute
                /// hides this plumbing from debugger variable windows, as it does on each
                /// IXMetaData member below.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin 
                { 
                  get 
                  { 
                    // Every class in this nesting returns SchemaOrigin.Fragment here, so none of
                    // them is treated as a standalone root type through this member.
                    return SchemaOrigin.Fragment; 
                  } 
                }
                
                /// <summary>
                /// Gives the library the type manager it uses to map element names to wrapper
                /// classes for this type.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager 
                { 
                  get 
                  { 
                    // Each nested class returns this same shared instance, so casts and clones for
                    // all of them go through one registry.
                    return LinqToXsdTypeManager.Instance; 
                  } 
                }
                
                /// <summary>
                /// Copying is delegated to XTypedServices.CloneXTypedElement. The result comes back
                /// typed as XTypedElement, so callers must cast it to the concrete class.
                /// </summary>
                public override XTypedElement Clone() 
                {
                  return XTypedServices.CloneXTypedElement(this);
                }
                
                // Element dictionary
                private static void BuildElementDictionary() {
                  localElementDictionary.Add(XName.Get("objects", ""), typeof(IList<>));
                  localElementDictionary.Add(XName.Get("relationships", ""), typeof(IList<>));
                }
                
                /// <summary>
                /// Returns the content model held statically by the class, so every instance hands
                /// back the same object.
                /// </summary>
                ContentModelEntity IXMetaData.GetContentModel() 
                {
                  return contentModel;
                }
                #endregion
                
                public partial class ObjectsLocalType : XTypedElement, IXMetaData
                {
                    #region Private fields.
                    /// <summary>
                    /// Cache for the Object list. It stays null until Object is first read or set
                    /// to a non-null value, and it returns to null when Object is set to null.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private XFeatureFlagTypedElementList<ObjectLocalType> _objectElements;
                    /// <summary>
                    /// Shared by all instances and filled once, through BuildElementDictionary in
                    /// the static constructor. It maps each known child element name to the wrapper
                    /// type used for it.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private static Dictionary<XName, Type> localElementDictionary;
                    /// <summary>
                    /// Describes the allowed children of objects to the library. It is created
                    /// once, after the dictionary, in the static constructor.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private static ContentModelEntity contentModel;
                    #endregion
                    
                    /// <summary>
                    /// Lets code write (ObjectsLocalType)someXElement to get a typed view of an
                    /// existing objects element. The conversion runs through
                    /// XTypedServices.ToXTypedElement with the shared type manager.
                    /// </summary>
                    public static explicit operator ObjectsLocalType(XElement xe) 
                    {
                      return XTypedServices.ToXTypedElement<ObjectsLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Runs once per type, before the first instance or static member use, so every
                    /// instance sees the same dictionary and content model.
                    /// </summary>
                    static ObjectsLocalType() 
                    {
                      // Order matters here. The dictionary must exist before
                      // BuildElementDictionary adds to it; otherwise the Add call hits a null
                      // field and type initialization fails.
                      localElementDictionary = new Dictionary<XName, Type>();
                      BuildElementDictionary();
                      // The content model is an unordered sequence with one entry, the unqualified
                      // object element.
                      contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                        new UnorderedSequenceItemContentModelEntity(XName.Get("object", ""), true)
                      });
                    }
                    
                    /// <summary>
                    /// Each new instance records its child ordering before any children are added
                    /// through the properties below.
                    /// </summary>
                    public ObjectsLocalType() 
                    {
                      // Registers object at order index 0, the only child kind this element has.
                      RegisterChildElementOrder(XName.Get("object", ""), 0);
                    }
                    
                    #region Public properties.
                    /// <summary>
                    /// Exposes the object children as a typed list. The getter never returns null,
                    /// because on first access it creates an empty wrapper bound to this element
                    /// and the object name.
                    /// </summary>
                    public IList<ObjectLocalType> Object 
                    { 
                      get 
                      {
                        if (_objectElements == null) {
                          // The wrapper gets this element as its parent and the unqualified name
                          // object, so it covers only object children of this instance.
                          _objectElements = new XFeatureFlagTypedElementList<ObjectLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("object", ""));
                        }
                        return _objectElements;
                      }
                      // The setter has three cases. Null empties and discards the cache. A value
                      // with no cache builds one through Initialize. A value with an existing
                      // cache is handed to XTypedServices.SetList.
                      set 
                      {
                        if (value == null) {
                          if (_objectElements != null) {
                            // The cached list is cleared through the wrapper before the reference
                            // is dropped, so its contents are emptied rather than just forgotten.
                            // The next get then builds a fresh, empty wrapper.
                            _objectElements.Clear();
                            _objectElements = null;
                          }
                        }
                        else {
                          if (_objectElements == null) {
                            // With no cache yet, Initialize builds the wrapper for this element
                            // and name and fills it from the given values in one step.
                            _objectElements = XFeatureFlagTypedElementList<ObjectLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("object", ""));
                          }
                          else {
                            // Keeps the existing wrapper object and passes the new values to
                            // SetList, so a list reference obtained earlier from the getter is
                            // still the cached one.
                            XTypedServices.SetList(_objectElements, value);
                          }
                        }
                      }
                    }
                    #endregion
                    
                    #region Explicit interface implementation for IXMetaData.
                    /// <summary>
                    /// Hands the library the static name-to-type map built in the static
                    /// constructor.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    Dictionary<XName, Type> IXMetaData.LocalElementsDictionary 
                    { 
                      get 
                      { 
                        return localElementDictionary; 
                      } 
                    }
                    
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    XName IXMetaData.SchemaName 
                    { 
                      get 
                      {
                        // The name is unqualified. The empty namespace string means the element
                        // matches objects only when it has no namespace.
                        return XName.Get("objects", "");
                      } 
                    }

                    /// <summary>
                    /// Same fragment origin as the enclosing object-graph type.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    SchemaOrigin IXMetaData.TypeOrigin 
                    { 
                      get 
                      { 
                        return SchemaOrigin.Fragment; 
                      } 
                    }
                    
                    /// <summary>
                    /// Returns the shared type manager, matching the instance that the explicit
                    /// conversion above passes in.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    ILinqToXsdTypeManager IXMetaData.TypeManager 
                    { 
                      get 
                      { 
                        return LinqToXsdTypeManager.Instance; 
                      } 
                    }
                    
                    /// <summary>
                    /// Copies through the same XTypedServices call as the other classes; the result
                    /// needs a cast back to ObjectsLocalType.
                    /// </summary>
                    public override XTypedElement Clone() 
                    {
                      return XTypedServices.CloneXTypedElement(this);
                    }
                    
                    // Element dictionary
                    private static void BuildElementDictionary() {
                      // Maps the object child name to ObjectLocalType, the class declared just
                      // below.
                      localElementDictionary.Add(XName.Get("object", ""), typeof(ObjectLocalType));
                    }
                    
                    /// <summary>
                    /// Returns the one-entry unordered model built in the static constructor.
                    /// </summary>
                    ContentModelEntity IXMetaData.GetContentModel() 
                    {
                      return contentModel;
                    }
                    #endregion
                    
                    #region Object model
                    public partial class ObjectLocalType : XTypedElement, IXMetaData
                    {
                        #region Private fields.
                        /// <summary>
                        /// Cache for the Properties list, with the same null-until-used lifecycle
                        /// as _objectElements.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private XFeatureFlagTypedElementList<PropertiesLocalType> _propertiesElements;
                        /// <summary>
                        /// Caption is held as a list of string attribute values rather than a
                        /// single string, and is cached lazily like the element lists.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private XFeatureFlagTypedAttributeList<string> _captionAttributes;
                        /// <summary>
                        /// Cache for the id attribute list, handled exactly like the caption cache.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private XFeatureFlagTypedAttributeList<string> _idAttributes;
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private static Dictionary<XName, Type> localElementDictionary;
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private static ContentModelEntity contentModel;
                        #endregion
                        
                        /// <summary>
                        /// Converts an existing object element into an ObjectLocalType view via the
                        /// shared type manager.
                        /// </summary>
                        public static explicit operator ObjectLocalType(XElement xe) 
                        {
                          return XTypedServices.ToXTypedElement<ObjectLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }
                        
                        /// <summary>
                        /// Same initialization order as ObjectsLocalType: create the dictionary,
                        /// fill it, then build the content model.
                        /// </summary>
                        static ObjectLocalType() 
                        {
                          localElementDictionary = new Dictionary<XName, Type>();
                          BuildElementDictionary();
                          // One unordered entry, properties, makes up the content model for
                          // object.
                          contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("properties", ""), true)
                          });
                        }
                        
                        public ObjectLocalType() 
                        {
                          // properties is the only child kind, registered at index 0.
                          RegisterChildElementOrder(XName.Get("properties", ""), 0);
                        }
                        
                        #region Public properties.
                        /// <summary>
                        /// Follows the Object pattern above. Reading this on an object with no
                        /// properties children yields an empty list, never null.
                        /// </summary>
                        public IList<PropertiesLocalType> Properties 
                        { 
                          get 
                          {
                            if (_propertiesElements == null) {
                              // Bound to this object element and the unqualified name properties.
                              _propertiesElements = new XFeatureFlagTypedElementList<PropertiesLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("properties", ""));
                            }
                            return _propertiesElements;
                          }
                          // Null clears and discards the cache. The first non-null value goes
                          // through Initialize, and later values go through SetList onto the same
                          // wrapper.
                          set 
                          {
                            if (value == null) {
                              if (_propertiesElements != null) {
                                _propertiesElements.Clear();
                                _propertiesElements = null;
                              }
                            }
                            else {
                              if (_propertiesElements == null) {
                                _propertiesElements = XFeatureFlagTypedElementList<PropertiesLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("properties", ""));
                              }
                              else {
                                XTypedServices.SetList(_propertiesElements, value);
                              }
                            }
                          }
                        }

                        /// <summary>
                        /// Values are typed with XmlTypeCode.String, so they are handled as plain
                        /// strings.
                        /// </summary>
                        public XFeatureFlagTypedAttributeList<string> Caption 
                        { 
                          get 
                          { 
                            if(_captionAttributes == null) {
                              // Created on first read, bound to this element and the unqualified
                              // attribute name caption.
                              _captionAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("caption", ""), XmlTypeCode.String); 
                            }
                            return _captionAttributes; 
                          } 
                          // Same three cases as the element lists: null clears and drops the
                          // cache, a first value goes through Initialize, and later values go
                          // through SetList.
                          set 
                          { 
                            if(value == null) {
                              if(_captionAttributes != null) {
                                _captionAttributes.Clear(); 
                                _captionAttributes = null;
                              }
                            } 
                            else {
                              if(_captionAttributes == null) {
                                // Unlike the element lists, the attribute Initialize takes no type
                                // manager; it takes the XML type code instead.
                                _captionAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("caption", ""), XmlTypeCode.String);
                              }
                              else {
                                XTypedServices.SetList(_captionAttributes, value); 
                              }
                            }
                          } 
                        }
                        
                        /// <summary>
                        /// Mirrors Caption exactly, differing only in the attribute name id.
                        /// </summary>
                        public XFeatureFlagTypedAttributeList<string> Id 
                        { 
                          get 
                          { 
                            if(_idAttributes == null) {
                              _idAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("id", ""), XmlTypeCode.String); 
                            }
                            return _idAttributes; 
                          } 
                          // Setting Id to null empties the current id list before discarding it; a
                          // later get starts a new, empty list.
                          set 
                          { 
                            if(value == null) {
                              if(_idAttributes != null) {
                                _idAttributes.Clear(); 
                                _idAttributes = null;
                              }
                            } 
                            else {
                              if(_idAttributes == null) {
                                _idAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("id", ""), XmlTypeCode.String);
                              }
                              else {
                                XTypedServices.SetList(_idAttributes, value); 
                              }
                            }
                          } 
                        }
                        #endregion
                        
                        #region Explicit interface implementation for IXMetaData.
                        /// <summary>
                        /// Provides the one-entry map from properties to PropertiesLocalType.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary 
                        { 
                          get 
                          { 
                            return localElementDictionary; 
                          } 
                        }
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName 
                        { 
                          get 
                          {
                            // Unqualified object, with no namespace.
                            return XName.Get("object", "");
                          } 
                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        SchemaOrigin IXMetaData.TypeOrigin 
                        { 
                          get 
                          { 
                            return SchemaOrigin.Fragment; 
                          } 
                        }
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        ILinqToXsdTypeManager IXMetaData.TypeManager 
                        { 
                          get 
                          { 
                            return LinqToXsdTypeManager.Instance; 
                          } 
                        }
                        
                        /// <summary>
                        /// Copies the object element through XTypedServices; callers cast the
                        /// result back to ObjectLocalType.
                        /// </summary>
                        public override XTypedElement Clone() 
                        {
                          return XTypedServices.CloneXTypedElement(this);
                        }
                        
                        // Element dictionary
                        private static void BuildElementDictionary() {
                          // Maps properties children to PropertiesLocalType, so the library can
                          // create that wrapper for each one.
                          localElementDictionary.Add(XName.Get("properties", ""), typeof(PropertiesLocalType));
                        }
                        
                        ContentModelEntity IXMetaData.GetContentModel() 
                        {
                          return contentModel;
                        }
                        #endregion
                        
                        #region Object model
                        public partial class PropertiesLocalType : XTypedElement, IXMetaData
                        {
                            #region Private fields.
                            /// <summary>
                            /// Relation holds RelationGRelation wrappers, a type declared outside
                            /// this nesting. The list below it holds the nested analytics type
                            /// declared further down.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)] private XFeatureFlagTypedElementList<RelationGRelation> _relationElements;
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)] private XFeatureFlagTypedElementList<AnalyticsExtensionObjectNodeLocalType> _analyticsExtensionObjectNodeElements;
                            /// <summary>
                            /// Cache for the context attribute, stored as a string list like
                            /// caption and id.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)] private XFeatureFlagTypedAttributeList<string> _contextAttributes;
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)] private static Dictionary<XName, Type> localElementDictionary;
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)] private static ContentModelEntity contentModel;
                            #endregion
                            
                            /// <summary>
                            /// Converts an existing properties element into a typed view through
                            /// the shared manager.
                            /// </summary>
                            public static explicit operator PropertiesLocalType(XElement xe) 
                            {
                              return XTypedServices.ToXTypedElement<PropertiesLocalType>(xe, LinqToXsdTypeManager.Instance);
                            }
                            
                            static PropertiesLocalType() 
                            {
                              localElementDictionary = new Dictionary<XName, Type>();
                              BuildElementDictionary();
                              // Two unordered entries make up the content model: relation, then
                              // analytics-extension-object-node.
                              contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                new UnorderedSequenceItemContentModelEntity(XName.Get("relation", ""), false),
                                new UnorderedSequenceItemContentModelEntity(XName.Get("analytics-extension-object-node", ""), false)
                              });
                            }
                            
                            /// <summary>
                            /// The instance constructor records the relative order of the two child
                            /// kinds.
                            /// </summary>
                            public PropertiesLocalType() 
                            {
                              // Relation gets index 0 and analytics-extension-object-node gets
                              // index 1. This gives the library the relative order of the two
                              // kinds when it places children of this element.
                              RegisterChildElementOrder(XName.Get("relation", ""), 0);
                              RegisterChildElementOrder(XName.Get("analytics-extension-object-node", ""), 1);
                            }
                            
                            #region Public properties.
                            /// <summary>
                            /// Lazy list of relation children bound to this properties element; a
                            /// first read on an element without relations returns an empty list.
                            /// </summary>
                            public IList<RelationGRelation> Relation 
                            { 
                              get 
                              {
                                if (_relationElements == null) {
                                  _relationElements = new XFeatureFlagTypedElementList<RelationGRelation>(this, LinqToXsdTypeManager.Instance, XName.Get("relation", ""));
                                }
                                return _relationElements;
                              }
                              set 
                              {
                                if (value == null) {
                                  if (_relationElements != null) {
                                    _relationElements.Clear();
                                    _relationElements = null;
                                  }
                                }
                                else {
                                  if (_relationElements == null) {
                                    // Builds the relation wrapper from the given values when no
                                    // cached list exists yet.
                                    _relationElements = XFeatureFlagTypedElementList<RelationGRelation>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("relation", ""));
                                  }
                                  else {
                                    XTypedServices.SetList(_relationElements, value);
                                  }
                                }
                              }
                            }
                            
                            /// <summary>
                            /// Lazy list of analytics-extension-object-node children. The
                            /// hyphenated name must match the XML spelling exactly, because XName
                            /// comparison is exact.
                            /// </summary>
                            public IList<AnalyticsExtensionObjectNodeLocalType> AnalyticsExtensionObjectNode 
                            { 
                              get 
                              {
                                if (_analyticsExtensionObjectNodeElements == null) {
                                  _analyticsExtensionObjectNodeElements = new XFeatureFlagTypedElementList<AnalyticsExtensionObjectNodeLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("analytics-extension-object-node", ""));
                                }
                                return _analyticsExtensionObjectNodeElements;
                              }
                              set 
                              {
                                if (value == null) {
                                  if (_analyticsExtensionObjectNodeElements != null) {
                                    _analyticsExtensionObjectNodeElements.Clear();
                                    _analyticsExtensionObjectNodeElements = null;
                                  }
                                }
                                else {
                                  if (_analyticsExtensionObjectNodeElements == null) {
                                    _analyticsExtensionObjectNodeElements = XFeatureFlagTypedElementList<AnalyticsExtensionObjectNodeLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("analytics-extension-object-node", ""));
                                  }
                                  else {
                                    // Keeps the existing analytics wrapper and passes the new
                                    // values to SetList.
                                    XTypedServices.SetList(_analyticsExtensionObjectNodeElements, value);
                                  }
                                }
                              }
                            }

                            /// <summary>
                            /// Context uses the same lazy string attribute list pattern as Caption
                            /// and Id on the object element.
                            /// </summary>
                            public XFeatureFlagTypedAttributeList<string> Context 
                            { 
                              get 
                              { 
                                if(_contextAttributes == null) {
                                  _contextAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("context", ""), XmlTypeCode.String); 
                                }
                                return _contextAttributes; 
                              } 
                              set 
                              { 
                                if(value == null) {
                                  if(_contextAttributes != null) {
                                    _contextAttributes.Clear(); 
                                    _contextAttributes = null;
                                  }
                                } 
                                else {
                                  if(_contextAttributes == null) {
                                    // The first non-null assignment builds the context list
                                    // through Initialize, with the string type code.
                                    _contextAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("context", ""), XmlTypeCode.String);
                                  }
                                  else {
                                    XTypedServices.SetList(_contextAttributes, value); 
                                  }
                                }
                              } 
                            }
                            #endregion
                            
                            #region Explicit interface implementation for IXMetaData.
                            /// <summary>
                            /// Provides the static map for relation and
                            /// analytics-extension-object-node children.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            Dictionary<XName, Type> IXMetaData.LocalElementsDictionary 
                            { 
                              get 
                              { 
                                return localElementDictionary; 
                              } 
                            }
                            
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            XName IXMetaData.SchemaName 
                            { 
                              get 
                              {
                                // Unqualified properties, with no namespace.
                                return XName.Get("properties", "");
                              } 
                            }

                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            SchemaOrigin IXMetaData.TypeOrigin 
                            { 
                              get 
                              { 
                                return SchemaOrigin.Fragment; 
                              } 
                            }
                            
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            ILinqToXsdTypeManager IXMetaData.TypeManager 
                            { 
                              get 
                              { 
                                return LinqToXsdTypeManager.Instance; 
                              } 
                            }
                            
                            /// <summary>
                            /// Copies the properties element; the result is typed as XTypedElement.
                            /// </summary>
                            public override XTypedElement Clone() 
                            {
                              return XTypedServices.CloneXTypedElement(this);
                            }
                            
                            // Element dictionary
                            private static void BuildElementDictionary() {
                              localElementDictionary.Add(XName.Get("relation", ""), typeof(IList<>));
                              localElementDictionary.Add(XName.Get("analytics-extension-object-node", ""), typeof(IList<>));
                            }
                            
                            /// <summary>
                            /// Returns the two-entry unordered model built once per type.
                            /// </summary>
                            ContentModelEntity IXMetaData.GetContentModel() 
                            {
                              return contentModel;
                            }
                            #endregion
                            
                            #region Object model
                            public partial class AnalyticsExtensionObjectNodeLocalType : XTypedElement, IXMetaData
                            {
                                #region Private fields.
                                /// <summary>
                                /// Cache fields for the script-code, input and output child lists,
                                /// typed with the nested classes of those names.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)] private XFeatureFlagTypedElementList<ScriptCodeLocalType> _scriptCodeElements;
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)] private XFeatureFlagTypedElementList<InputLocalType> _inputElements;
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)] private XFeatureFlagTypedElementList<OutputLocalType> _outputElements;
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)] private static Dictionary<XName, Type> localElementDictionary;
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)] private static ContentModelEntity contentModel;
                                #endregion
                                
                                /// <summary>
                                /// Converts an existing analytics-extension-object-node element
                                /// into a typed view through the shared manager.
                                /// </summary>
                                public static explicit operator AnalyticsExtensionObjectNodeLocalType(XElement xe) 
                                {
                                  return XTypedServices.ToXTypedElement<AnalyticsExtensionObjectNodeLocalType>(xe, LinqToXsdTypeManager.Instance);
                                }
                                
                                /// <summary>
                                /// Same setup as the other classes: the dictionary is created, then
                                /// filled, then followed by a three-entry unordered content model.
                                /// </summary>
                                static AnalyticsExtensionObjectNodeLocalType() 
                                {
                                  localElementDictionary = new Dictionary<XName, Type>();
                                  BuildElementDictionary();
                                  // The three unordered entries, script-code, input and output,
                                  // are the child kinds of this node.
                                  contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                    new UnorderedSequenceItemContentModelEntity(XName.Get("script-code", ""), false),
                                    new UnorderedSequenceItemContentModelEntity(XName.Get("input", ""), false),
                                    new UnorderedSequenceItemContentModelEntity(XName.Get("output", ""), false)
                                  });
                                }
                                
                                public AnalyticsExtensionObjectNodeLocalType() 
                                {
                                  // Order indexes 0, 1 and 2 for script-code, input and output set
                                  // the relative order of these three child kinds within the node.
                                  RegisterChildElementOrder(XName.Get("script-code", ""), 0);
                                  RegisterChildElementOrder(XName.Get("input", ""), 1);
                                  RegisterChildElementOrder(XName.Get("output", ""), 2);
                                }
                            }
                            #endregion
                        }
                        #endregion
                        
                    }
                    #endregion
                    
                }
                
            }
        }
    }
}
#pragma warning restore 1591
