/*
 * Typed wrappers over the XML elements local-data, local-data-typed, worksheets and worksheet,
 * nested in Workbook and built on the LinqToXsd XTypedElement base. Each attribute and each
 * repeated child is exposed through a list object that is created lazily on first get and bound to
 * the owning element and an XML name, so code reads and writes the element through these lists. A
 * property setter given null clears and drops its list; any other value either initializes the
 * list from it or replaces the list's contents. For the worksheets and worksheet types, static
 * constructors fill a dictionary from child name to wrapper type and build an unordered content
 * model, instance constructors register child positions, and the IXMetaData members report this to
 * the shared LinqToXsdTypeManager. On top of that, worksheets offers a cached lookup of worksheets
 * by name, and each worksheet offers deferred walks from its tables and views to data source
 * dependencies and data sources.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using global::Xml.Schema.Linq;
namespace Seldavex.PowerTools.Workbook.Physical
{
    public partial class Workbook : XTypedElement, IXMetaData, IDisposable, IStyleLocalTypeContainer<global::Seldavex.PowerTools.Workbook.Physical.StylesheetStyle>, ISeldavexFileRootElement
    {

        #region Class1
        public partial class LocalDataLocalType : XTypedElement, IXMetaData
        {
            #region Attributes

            /// <summary>
            /// Values of the directory attribute, held in a list tied to this element. The getter
            /// never returns null, because it creates an empty bound list on first access.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> Directory
            {
                get
                {
                    // The list is created only when first read, so an element whose attribute is
                    // never touched carries no list object.
                    if ((_directoryAttributes == null))
                    {
                        // The new list is bound to this element, the unqualified name directory
                        // and the XSD string type code.
                        _directoryAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("directory", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    return _directoryAttributes;
                }
                set
                {
                    // Assigning null is how the values are removed: the existing list is cleared
                    // first, and then the field is dropped so the next get builds a fresh empty
                    // list. If no list exists yet, nothing happens.
                    if ((value == null))
                    {
                        if ((_directoryAttributes != null))
                        {
                            _directoryAttributes.Clear();
                            _directoryAttributes = null;
                        }
                    }
                    else
                    {
                        // A first non-null assignment builds the list from value with Initialize.
                        // Once a list exists, SetList replaces its contents, so the same list
                        // object stays bound to the element.
                        if ((_directoryAttributes == null))
                        {
                            _directoryAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("directory", ""), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_directoryAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// Element name this type stands for: local-data, with an empty namespace.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName => XName.Get("local-data", "");

            /// <summary>
            /// Reports that the type comes from an element declaration.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin => SchemaOrigin.Element;

            /// <summary>
            /// All types here share the single LinqToXsdTypeManager.Instance for mapping names to
            /// wrapper types.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager => LinqToXsdTypeManager.Instance;

            #endregion
            
            #region Children


            #endregion

            #region Text



            #endregion

            #region Ctor
            #endregion Ctor


            /// <summary>
            /// Returns a copy made by CloneXTypedElement, typed as LocalDataLocalType so callers
            /// need no cast.
            /// </summary>
            public override XTypedElement Clone()
            {
                return this.CloneXTypedElement<Workbook.LocalDataLocalType>();
            }
            /// <summary>
            /// Returns ContentModelEntity.Default rather than a built model, since local-data
            /// declares no child elements here.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel()
            {
                return ContentModelEntity.Default;
            }

        }
        /// <summary>
        /// Wrapper for local-data-typed: the same directory attribute as local-data plus a type
        /// attribute, and no child elements.
        /// </summary>
        public class LocalDataTypedLocalType : XTypedElement, IXMetaData
        {
            #region Attributes

            /// <summary>
            /// Backing list for Directory. It is null until first read or assignment, and set back
            /// to null when null is assigned.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<string> _directoryAttributes;

            /// <summary>
            /// Same lazy, bound list as the local-data Directory property, here for the directory
            /// attribute of local-data-typed.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> Directory
            {
                get
                {
                    if ((_directoryAttributes == null))
                    {
                        _directoryAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("directory", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    return _directoryAttributes;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((_directoryAttributes != null))
                        {
                            _directoryAttributes.Clear();
                            _directoryAttributes = null;
                        }
                    }
                    else
                    {
                        if ((_directoryAttributes == null))
                        {
                            _directoryAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("directory", ""), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_directoryAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// Backing list for the type attribute, kept apart from Directory so each attribute
            /// name has its own list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<string> _typeAttributes;

            /// <summary>
            /// Values of the type attribute under XmlTypeCode.String. A get on an element without
            /// the attribute returns an empty list, not null.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> Type
            {
                get
                {
                    if ((_typeAttributes == null))
                    {
                        _typeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("type", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    return _typeAttributes;
                }
                set
                {
                    // Null clears and then drops the list, so the next get creates an empty one
                    // again.
                    if ((value == null))
                    {
                        if ((_typeAttributes != null))
                        {
                            _typeAttributes.Clear();
                            _typeAttributes = null;
                        }
                    }
                    else
                    {
                        // The first non-null value goes through Initialize. Later values keep the
                        // same list and swap its contents through SetList.
                        if ((_typeAttributes == null))
                        {
                            _typeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("type", ""), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_typeAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// Maps to the element name local-data-typed, with an empty namespace.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName => XName.Get("local-data-typed", "");

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin => SchemaOrigin.Element;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager => LinqToXsdTypeManager.Instance;

            #endregion
            
            #region Children


            #endregion

            #region Text



            #endregion

            #region Cast to Element
            /// <summary>
            /// Explicit cast from a raw XElement. ToXTypedElement wraps xe as this type through the
            /// shared type manager, so loaded XML can be used through the typed properties.
            /// </summary>
            public static explicit operator Workbook.LocalDataTypedLocalType(XElement xe)
            {
                return XTypedServices.ToXTypedElement<Workbook.LocalDataTypedLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            #endregion Cast to Element

            #region Ctor
            /// <summary>
            /// Registers no child order, unlike the worksheet types, because this type declares no
            /// child elements.
            /// </summary>
            public LocalDataTypedLocalType()
            {
            }
            #endregion Ctor


            /// <summary>
            /// Copy typed as LocalDataTypedLocalType.
            /// </summary>
            public override XTypedElement Clone()
            {
                return this.CloneXTypedElement<Workbook.LocalDataTypedLocalType>();
            }
            /// <summary>
            /// No children are declared, so the default content model is returned.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel()
            {
                return ContentModelEntity.Default;
            }

        }
        public partial class WorksheetsLocalType : XTypedElement, IXMetaData
        {
            #region Attributes
            #endregion

            #region Children


            /// <summary>
            /// Backing list for the repeated worksheet children, created on demand by the Worksheet
            /// property.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<Workbook.WorksheetsLocalType.WorksheetLocalType> _worksheetElements;
            #endregion

            #region Text



            #endregion

            #region Cast to Element
            /// <summary>
            /// Wraps a raw worksheets XElement as this type through the shared type manager.
            /// </summary>
            public static explicit operator Workbook.WorksheetsLocalType(XElement xe)
            {
                return XTypedServices.ToXTypedElement<Workbook.WorksheetsLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            #endregion Cast to Element

            #region Ctor
            /// <summary>
            /// Registers the worksheet child name at position 0. It is the only child this element
            /// declares.
            /// </summary>
            public WorksheetsLocalType()
            {
                RegisterChildElementOrder(XName.Get("worksheet", ""), 0);
            }
            #endregion Ctor

            /// <summary>
            /// Typed view of the worksheet child elements. Like the attribute lists, it is created
            /// on first get, so a read never yields null.
            /// </summary>
            public IList<Workbook.WorksheetsLocalType.WorksheetLocalType> Worksheet
            {
                get
                {
                    if ((_worksheetElements == null))
                    {
                        _worksheetElements = new XFeatureFlagTypedElementList<Workbook.WorksheetsLocalType.WorksheetLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("worksheet", ""));
                    }
                    return _worksheetElements;
                }
                set
                {
                    // Null removes all worksheet children through Clear and drops the list. Later
                    // reads start again with an empty one.
                    if ((value == null))
                    {
                        if ((_worksheetElements != null))
                        {
                            _worksheetElements.Clear();
                            _worksheetElements = null;
                        }
                    }
                    else
                    {
                        if ((_worksheetElements == null))
                        {
                            // The first assignment seeds the list from value. Later assignments
                            // replace the items of the existing list through SetList.
                            _worksheetElements = XFeatureFlagTypedElementList<Workbook.WorksheetsLocalType.WorksheetLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("worksheet", ""));
                        }
                        else
                        {
                            XTypedServices.SetList<Workbook.WorksheetsLocalType.WorksheetLocalType>(_worksheetElements, value);
                        }
                    }
                }
            }

            #region TypeInfrastructure

            /// <summary>
            /// Shared by every instance: maps each child element name to the wrapper type used for
            /// it. It is filled once by the static constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static Dictionary<XName, Type> localElementDictionary;
            /// <summary>
            /// The dictionary must be created before BuildElementDictionary adds to it, or Add
            /// would run on a null field. The content model is built in the same type initializer,
            /// once for the type.
            /// </summary>
            static WorksheetsLocalType()
            {
                localElementDictionary = new Dictionary<XName, Type>();
                BuildElementDictionary();
                // Content model with worksheet as its single item, returned by GetContentModel for
                // every instance.
                contentModel = new UnorderedSequenceContentModelEntity(
                    new UnorderedSequenceItemContentModelEntity[] {
                        new UnorderedSequenceItemContentModelEntity(XName.Get("worksheet", ""), true)}
                );
            }

            /// <summary>
            /// Lets the type manager look up the wrapper type for a child name, here only
            /// worksheet.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, Type> IXMetaData.LocalElementsDictionary => localElementDictionary;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName => XName.Get("worksheets", "");

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin => SchemaOrigin.Element;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager => LinqToXsdTypeManager.Instance;

            #endregion

            /// <summary>
            /// Copy typed as WorksheetsLocalType.
            /// </summary>
            public override XTypedElement Clone()
            {
                return this.CloneXTypedElement<Workbook.WorksheetsLocalType>();
            }
            #region BuildDictionary
            /// <summary>
            /// Maps worksheet to the nested WorksheetLocalType, so worksheet children are wrapped
            /// as that type. A second call would throw ArgumentException, since Dictionary.Add
            /// rejects a key already present.
            /// </summary>
            private static void BuildElementDictionary()
            {
                localElementDictionary.Add(XName.Get("worksheet", ""), typeof(Workbook.WorksheetsLocalType.WorksheetLocalType));
            }
            #endregion

            #region ContentModel

            /// <summary>
            /// Built once by the static constructor and returned unchanged by GetContentModel.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;
            ContentModelEntity IXMetaData.GetContentModel()
            {
                return contentModel;
            }
            #endregion

            /// <summary>
            /// Returns the worksheets whose Name list holds worksheetName, matched with
            /// SeldavexConstants.CaseSensitiveStringComparer. Results are memoized in the cache
            /// from GetCache under a key built from the name.
            /// </summary>
            public IList<Workbook.WorksheetsLocalType.WorksheetLocalType> FindAllByName(string worksheetName)
            {
                if (Worksheet == null)
                    return null;

                // For example, worksheetName Sales gives the key Worksheets.FindByName|Sales, so
                // each distinct name gets its own cache entry.
                var key = $"Worksheets.FindByName|{worksheetName}";
                // GetOrAdd receives the key, this element and a factory. The factory filters
                // Worksheet by ContainsValue on each Name list, and ToList materializes the
                // matches, so the cache holds a finished list rather than a query that runs again
                // on each enumeration.
                return this.GetCache().GetOrAdd(key, this, () => Worksheet.Where(x => x.Name.ContainsValue(worksheetName, SeldavexConstants.CaseSensitiveStringComparer)).ToList());
            }

            #region Class1
            public partial class WorksheetLocalType : XTypedElement, IXMetaData
            {
                #region Attributes

                /// <summary>
                /// Backing list for lock-quick-filters, whose items are nullable booleans.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _lockQuickFiltersAttributes;

                /// <summary>
                /// Values of the lock-quick-filters attribute under the XSD boolean type code,
                /// exposed as bool? items. The list is created lazily and is never null on get.
                /// </summary>
                public XFeatureFlagTypedAttributeList<System.Nullable<bool>> LockQuickFilters
                {
                    get
                    {
                        if ((_lockQuickFiltersAttributes == null))
                        {
                            _lockQuickFiltersAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("lock-quick-filters", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                        }
                        return _lockQuickFiltersAttributes;
                    }
                    set
                    {
                        // Null clears the existing list and drops it. Any other value initializes
                        // the list or replaces its contents.
                        if ((value == null))
                        {
                            if ((_lockQuickFiltersAttributes != null))
                            {
                                _lockQuickFiltersAttributes.Clear();
                                _lockQuickFiltersAttributes = null;
                            }
                        }
                        else
                        {
                            if ((_lockQuickFiltersAttributes == null))
                            {
                                _lockQuickFiltersAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("lock-quick-filters", ""), XmlTypeCode.Boolean);
                            }
                            else
                            {
                                XTypedServices.SetList<XFeatureFlagTypedAttribute<System.Nullable<bool>>>(_lockQuickFiltersAttributes, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Backing list for lock-updates, also nullable booleans.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _lockUpdatesAttributes;

                /// <summary>
                /// Values of the lock-updates attribute, following the same lazy-create and
                /// null-removes rules as LockQuickFilters.
                /// </summary>
                public XFeatureFlagTypedAttributeList<System.Nullable<bool>> LockUpdates
                {
                    get
                    {
                        if ((_lockUpdatesAttributes == null))
                        {
                            _lockUpdatesAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("lock-updates", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                        }
                        return _lockUpdatesAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((_lockUpdatesAttributes != null))
                            {
                                _lockUpdatesAttributes.Clear();
                                _lockUpdatesAttributes = null;
                            }
                        }
                        else
                        {
                            if ((_lockUpdatesAttributes == null))
                            {
                                _lockUpdatesAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("lock-updates", ""), XmlTypeCode.Boolean);
                            }
                            else
                            {
                                XTypedServices.SetList<XFeatureFlagTypedAttribute<System.Nullable<bool>>>(_lockUpdatesAttributes, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Backing list for the name attribute.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _nameAttributes;

                /// <summary>
                /// Values of the name attribute. FindAllByName on the parent worksheets element
                /// filters worksheets by this list.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Name
                {
                    get
                    {
                        if ((_nameAttributes == null))
                        {
                            _nameAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return _nameAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((_nameAttributes != null))
                            {
                                _nameAttributes.Clear();
                                _nameAttributes = null;
                            }
                        }
                        else
                        {
                            if ((_nameAttributes == null))
                            {
                                _nameAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), XmlTypeCode.String);
                            }
                            else
                            {
                                XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_nameAttributes, value);
                            }
                        }
                    }
                }

                #endregion
                
                #region Children


                /// <summary>
                /// Backing lists for the four child element kinds. Each stays null until its
                /// property is read or assigned.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<VizLayoutOptions> _layoutOptionsElements;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.RepositoryLocation> _repositoryLocationElements;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType> _tableElements;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<SimpleIdentifierGSimpleId> _simpleIdElements;
                #endregion

                #region Text



                #endregion

                #region Cast to Element
                /// <summary>
                /// Wraps a raw worksheet XElement as this type through the shared type manager.
                /// </summary>
                public static explicit operator Workbook.WorksheetsLocalType.WorksheetLocalType(XElement xe)
                {
                    return XTypedServices.ToXTypedElement<Workbook.WorksheetsLocalType.WorksheetLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                #endregion Cast to Element

                #region Ctor
                /// <summary>
                /// Registers the child positions layout-options 0, repository-location 1, table 2
                /// and simple-id 3. Every instance registers the same order, which matches the item
                /// order of the static content model.
                /// </summary>
                public WorksheetLocalType()
                {
                    RegisterChildElementOrder(XName.Get("layout-options", ""), 0);
                    RegisterChildElementOrder(XName.Get("repository-location", ""), 1);
                    RegisterChildElementOrder(XName.Get("table", ""), 2);
                    RegisterChildElementOrder(XName.Get("simple-id", ""), 3);
                }
                #endregion Ctor

                /// <summary>
                /// Layout-options children as VizLayoutOptions, lazily created and bound to this
                /// worksheet.
                /// </summary>
                public IList<VizLayoutOptions> LayoutOptions
                {
                    get
                    {
                        if ((_layoutOptionsElements == null))
                        {
                            _layoutOptionsElements = new XFeatureFlagTypedElementList<VizLayoutOptions>(this, LinqToXsdTypeManager.Instance, XName.Get("layout-options", ""));
                        }
                        return _layoutOptionsElements;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((_layoutOptionsElements != null))
                            {
                                _layoutOptionsElements.Clear();
                                _layoutOptionsElements = null;
                            }
                        }
                        else
                        {
                            if ((_layoutOptionsElements == null))
                            {
                                _layoutOptionsElements = XFeatureFlagTypedElementList<VizLayoutOptions>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("layout-options", ""));
                            }
                            else
                            {
                                XTypedServices.SetList<VizLayoutOptions>(_layoutOptionsElements, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Repository-location children. The fully qualified type name is used because this
                /// property has the same name as the type.
                /// </summary>
                public IList<global::Seldavex.PowerTools.Workbook.Physical.RepositoryLocation> RepositoryLocation
                {
                    get
                    {
                        if ((_repositoryLocationElements == null))
                        {
                            _repositoryLocationElements = new XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.RepositoryLocation>(this, LinqToXsdTypeManager.Instance, XName.Get("repository-location", ""));
                        }
                        return _repositoryLocationElements;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((_repositoryLocationElements != null))
                            {
                                _repositoryLocationElements.Clear();
                                _repositoryLocationElements = null;
                            }
                        }
                        else
                        {
                            if ((_repositoryLocationElements == null))
                            {
                                _repositoryLocationElements = XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.RepositoryLocation>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("repository-location", ""));
                            }
                            else
                            {
                                XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.RepositoryLocation>(_repositoryLocationElements, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Table children of this worksheet, the starting point for both
                /// FindDataSourceDependencies and GetDataSources.
                /// </summary>
                public IList<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType> Table
                {
                    get
                    {
                        if ((_tableElements == null))
                        {
                            _tableElements = new XFeatureFlagTypedElementList<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("table", ""));
                        }
                        return _tableElements;
                    }
                    set
                    {
                        // Null clears every table child and drops the list. The next read returns
                        // an empty one.
                        if ((value == null))
                        {
                            if ((_tableElements != null))
                            {
                                _tableElements.Clear();
                                _tableElements = null;
                            }
                        }
                        else
                        {
                            if ((_tableElements == null))
                            {
                                _tableElements = XFeatureFlagTypedElementList<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("table", ""));
                            }
                            else
                            {
                                XTypedServices.SetList<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType>(_tableElements, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Simple-id children as SimpleIdentifierGSimpleId, with the same lazy and replace
                /// rules as the other child lists.
                /// </summary>
                public IList<SimpleIdentifierGSimpleId> SimpleId
                {
                    get
                    {
                        if ((_simpleIdElements == null))
                        {
                            _simpleIdElements = new XFeatureFlagTypedElementList<SimpleIdentifierGSimpleId>(this, LinqToXsdTypeManager.Instance, XName.Get("simple-id", ""));
                        }
                        return _simpleIdElements;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((_simpleIdElements != null))
                            {
                                _simpleIdElements.Clear();
                                _simpleIdElements = null;
                            }
                        }
                        else
                        {
                            if ((_simpleIdElements == null))
                            {
                                _simpleIdElements = XFeatureFlagTypedElementList<SimpleIdentifierGSimpleId>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("simple-id", ""));
                            }
                            else
                            {
                                XTypedServices.SetList<SimpleIdentifierGSimpleId>(_simpleIdElements, value);
                            }
                        }
                    }
                }

                #region TypeInfrastructure

                /// <summary>
                /// Child-name-to-type map shared by all worksheet instances and filled once by the
                /// type initializer.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static Dictionary<XName, Type> localElementDictionary;
                /// <summary>
                /// Creates the dictionary before filling it, then builds the content model once for
                /// the type.
                /// </summary>
                static WorksheetLocalType()
                {
                    localElementDictionary = new Dictionary<XName, Type>();
                    BuildElementDictionary();
                    // One item per child name, in the same order as the positions the instance
                    // constructor registers.
                    contentModel = new UnorderedSequenceContentModelEntity(
                        new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("layout-options", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("repository-location", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("table", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("simple-id", ""), false)}
                    );
                }

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                Dictionary<XName, Type> IXMetaData.LocalElementsDictionary => localElementDictionary;

                /// <summary>
                /// Maps to the element name worksheet, the same name the parent's dictionary uses
                /// for this type.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName => XName.Get("worksheet", "");

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin => SchemaOrigin.Element;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager => LinqToXsdTypeManager.Instance;

                #endregion

                /// <summary>
                /// Copy typed as WorksheetLocalType.
                /// </summary>
                public override XTypedElement Clone()
                {
                    return this.CloneXTypedElement<Workbook.WorksheetsLocalType.WorksheetLocalType>();
                }
                #region BuildDictionary
                /// <summary>
                /// Fills the static dictionary from the type initializer. Adding any of these keys
                /// twice would throw.
                /// </summary>
                private static void BuildElementDictionary()
                {
                    // Each child is registered as its concrete element type, even though these
                    // children are exposed as repeated lists.
                    localElementDictionary.Add(XName.Get("layout-options", ""), typeof(VizLayoutOptions));
                    localElementDictionary.Add(XName.Get("repository-location", ""), typeof(global::Seldavex.PowerTools.Workbook.Physical.RepositoryLocation));
                    localElementDictionary.Add(XName.Get("table", ""), typeof(Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType));
                    localElementDictionary.Add(XName.Get("simple-id", ""), typeof(SimpleIdentifierGSimpleId));
                }
                #endregion

                #region ContentModel

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static ContentModelEntity contentModel;
                /// <summary>
                /// Returns the content model built once in the static constructor.
                /// </summary>
                ContentModelEntity IXMetaData.GetContentModel()
                {
                    return contentModel;
                }
                #endregion

                /// <summary>
                /// Deferred iterator: nothing runs until the result is enumerated, so the walk sees
                /// tables and views as they are at that point. For example, one table with two
                /// views whose entries name data sources A and B yields, for A, only the entries
                /// whose DataSource list contains A.
                /// </summary>
                public IEnumerable<DataSourceDependencies> FindDataSourceDependencies(string dataSourceName)
                {
                    if (this.Table == null)
                        yield break;

                    foreach (var table in this.Table)
                    {
                        // Tables without a View list, and views without a DataSourceDependencies
                        // list, are skipped rather than failing.
                        if (table.View == null) continue;

                        foreach (var view in table.View)
                        {
                            if (view.DataSourceDependencies == null) continue;

                            foreach (var item in view.DataSourceDependencies)
                            {
                                // The match uses ContainsValue with a null comparer argument,
                                // whereas FindAllByName passes an explicit comparer.
                                if (item.DataSource.ContainsValue(dataSourceName, null))
                                {
                                    // Each match is yielded as soon as it is found. Several
                                    // entries naming the same data source are all returned, with
                                    // no de-duplication.
                                    yield return item;
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// Flattens every data source listed under every view of every table of this
                /// worksheet, in the order of the Table, View and DataSources lists. It is also
                /// deferred until enumeration.
                /// </summary>
                public IEnumerable<global::Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType> GetDataSources()
                {
                    if (this.Table == null)
                        yield break;

                    foreach (var table in this.Table)
                    {
                        if (table.View == null) continue;

                        foreach (var view in table.View)
                        {
                            // Views with no DataSources list contribute nothing.
                            if (view.DataSources == null) continue;

                            foreach (var item in view.DataSources)
                            {
                                // Entries whose DataSource list is null are skipped. The others
                                // contribute all their items, so a data source listed by two views
                                // is returned twice.
                                if (item.DataSource != null)
                                {
                                    foreach (var item2 in item.DataSource)
                                    {
                                        yield return item2;
                                    }
                                }
                            }
                        }
                    }
                }
            #endregion
            }
        }
        #endregion
    }
}
#pragma warning restore 1591
