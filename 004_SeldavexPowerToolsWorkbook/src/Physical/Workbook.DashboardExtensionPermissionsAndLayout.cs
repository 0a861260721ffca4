using System.Xml.Linq;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical
{
    public partial class Workbook
    {
        #region XTypedList Extension
        public  partial class ReferencedExtensionsLocalType
        {
            #region XTypedList Extension
            public  partial class ReferencedExtensionLocalType
            {
                #region XTypedList Extension
                public  partial class ManifestLocalType
                {
                    #region XTypedList Extension
                    public  partial class DashboardExtensionLocalType
                    {
                        #region XTypedList Extension
                        public  partial class PermissionsLocalType
                        {
                            /// <remarks>
                            /// The corresponding element is the global element 'permission'
                            /// </remarks>
                            public global::System.Collections.Generic.IList<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.PermissionsLocalType.PermissionLocalType> Permission
                            {
                                get
                                {
                                    if(_permissionElements == null)
                                    {
                                        _permissionElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.PermissionsLocalType.PermissionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("permission", ""));
                                    }
                                    return _permissionElements;
                                }
                                set
                                {
                                    if (value == null)
                                    {
                                        if (_permissionElements != null)
                                        {
                                            _permissionElements.Clear();
                                            _permissionElements = null;
                                        }
                                    }
                                    else
                                    {
                                        if (_permissionElements == null)
                                        {
                                            _permissionElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.PermissionsLocalType.PermissionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("permission", ""));
                                        }
                                        else
                                        {
                                            global::Xml.Schema.Linq.XTypedServices.SetList(_permissionElements, value);
                                        }
                                    }
                                }
                            }

                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::System.Collections.Generic.Dictionary<XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                            {
                                get
                                {
                                    return localElementDictionary;
                                }
                            }

                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                            {
                                get
                                {
                                    return XName.Get("permissions", "");
                                }
                            }

                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                            {
                                get
                                {
                                    return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                }
                            }

                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                            {
                                get
                                {
                                    return LinqToXsdTypeManager.Instance;
                                }
                            }
                            public override XTypedElement Clone()
                            {
                                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.PermissionsLocalType>(this);
                            }
                            private static void BuildElementDictionary()
                            {
                                localElementDictionary.Add(XName.Get("permission", ""), typeof(global::System.Collections.Generic.IList<>));
                            }

                            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                            {
                                return contentModel;
                            }
                            public class PermissionLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                            {
                                public static explicit operator Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.PermissionsLocalType.PermissionLocalType(global::System.Xml.Linq.XElement xe)
                                {
                                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.PermissionsLocalType.PermissionLocalType>(xe, LinqToXsdTypeManager.Instance);
                                }
                                
                                #region XText
                                public string TypedValue
                                {
                                    get
                                    {
                                        XElement e = base.Untyped;
                                        if (e == null) return default(string);
                                        return (string)global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(e.Value, typeof(string));
                                    }
                                    set
                                    {
                                        base.SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype);
                                    }
                                }
                                #endregion

                                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                                {
                                    get
                                    {
                                        return XName.Get("permission", "");
                                    }
                                }

                                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                                {
                                    get
                                    {
                                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                    }
                                }

                                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                                {
                                    get
                                    {
                                        return LinqToXsdTypeManager.Instance;
                                    }
                                }
                                public override XTypedElement Clone()
                                {
                                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.PermissionsLocalType.PermissionLocalType>(this);
                                }

                                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                                {
                                    return ContentModelEntity.Default;
                                }
                            }
                        }
                        #endregion XTypedList Extension
                        #region XTypedList Extension
                        public class ContextMenuLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                        {
                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.ContextMenuLocalType.ConfigureContextMenuItemLocalType> _configureContextMenuItemElements;
                            /// <remarks>
                            /// The corresponding element is the global element 'configure-context-menu-item'
                            /// </remarks>
                            public global::System.Collections.Generic.IList<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.ContextMenuLocalType.ConfigureContextMenuItemLocalType> ConfigureContextMenuItem
                            {
                                get
                                {
                                    if(_configureContextMenuItemElements == null)
                                    {
                                        _configureContextMenuItemElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.ContextMenuLocalType.ConfigureContextMenuItemLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("configure-context-menu-item", ""));
                                    }
                                    return _configureContextMenuItemElements;
                                }
                                set
                                {
                                    if (value == null)
                                    {
                                        if (_configureContextMenuItemElements != null)
                                        {
                                            _configureContextMenuItemElements.Clear();
                                            _configureContextMenuItemElements = null;
                                        }
                                    }
                                    else
                                    {
                                        if (_configureContextMenuItemElements == null)
                                        {
                                            _configureContextMenuItemElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.ContextMenuLocalType.ConfigureContextMenuItemLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("configure-context-menu-item", ""));
                                        }
                                        else
                                        {
                                            global::Xml.Schema.Linq.XTypedServices.SetList(_configureContextMenuItemElements, value);
                                        }
                                    }
                                }
                            }

                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            private static global::System.Collections.Generic.Dictionary<XName, global::System.Type> localElementDictionary;

                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::System.Collections.Generic.Dictionary<XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                            {
                                get
                                {
                                    return localElementDictionary;
                                }
                            }

                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                            {
                                get
                                {
                                    return XName.Get("context-menu", "");
                                }
                            }

                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                            {
                                get
                                {
                                    return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                }
                            }

                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                            {
                                get
                                {
                                    return LinqToXsdTypeManager.Instance;
                                }
                            }
                            public override XTypedElement Clone()
                            {
                                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.ContextMenuLocalType>(this);
                            }
                            private static void BuildElementDictionary()
                            {
                                localElementDictionary.Add(XName.Get("configure-context-menu-item", ""), typeof(global::System.Collections.Generic.IList<>));
                            }
                            
                            public ContextMenuLocalType()
                            {
                                RegisterChildElementOrder(XName.Get("configure-context-menu-item", ""), 0);
                            }
                            static ContextMenuLocalType()
                            {
                                localElementDictionary = new global::System.Collections.Generic.Dictionary<XName, global::System.Type>();
                                BuildElementDictionary();
                                contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
			                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(XName.Get("configure-context-menu-item", ""), false)});
                            }

                            public static explicit operator Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.ContextMenuLocalType(global::System.Xml.Linq.XElement xe)
                            {
                                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.ContextMenuLocalType>(xe, LinqToXsdTypeManager.Instance);
                            }

                            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                            {
                                return contentModel;
                            }
                            public class ConfigureContextMenuItemLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                            {
                                public static explicit operator Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.ContextMenuLocalType.ConfigureContextMenuItemLocalType(global::System.Xml.Linq.XElement xe)
                                {
                                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.ContextMenuLocalType.ConfigureContextMenuItemLocalType>(xe, LinqToXsdTypeManager.Instance);
                                }
                                
                                #region XText
                                public string TypedValue
                                {
                                    get
                                    {
                                        XElement e = base.Untyped;
                                        if (e == null) return default(string);
                                        return (string)global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(e.Value, typeof(string));
                                    }
                                    set
                                    {
                                        base.SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype);
                                    }
                                }
                                #endregion

                                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                                {
                                    get
                                    {
                                        return XName.Get("configure-context-menu-item", "");
                                    }
                                }

                                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                                {
                                    get
                                    {
                                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                    }
                                }

                                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                                {
                                    get
                                    {
                                        return LinqToXsdTypeManager.Instance;
                                    }
                                }
                                public override XTypedElement Clone()
                                {
                                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.ContextMenuLocalType.ConfigureContextMenuItemLocalType>(this);
                                }

                                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                                {
                                    return ContentModelEntity.Default;
                                }
                            }
                        }
                        #endregion XTypedList Extension
                        #region XTypedList Extension
                        public class LayoutLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                        {
                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SizeCT> _maxSizeElements;

                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SizeCT> _minSizeElements;

                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SizeCT> _defaultSizeElements;
                            /// <remarks>
                            /// The corresponding element is the global element 'max-size', whose type is the global type 'SizeCT'.
                            /// </remarks>
                            public global::System.Collections.Generic.IList<SizeCT> MaxSize
                            {
                                get
                                {
                                    if(_maxSizeElements == null)
                                    {
                                        _maxSizeElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SizeCT>(this, LinqToXsdTypeManager.Instance, XName.Get("max-size", ""));
                                    }
                                    return _maxSizeElements;
                                }
                                set
                                {
                                    if (value == null)
                                    {
                                        if (_maxSizeElements != null)
                                        {
                                            _maxSizeElements.Clear();
                                            _maxSizeElements = null;
                                        }
                                    }
                                    else
                                    {
                                        if (_maxSizeElements == null)
                                        {
                                            _maxSizeElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SizeCT>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("max-size", ""));
                                        }
                                        else
                                        {
                                            global::Xml.Schema.Linq.XTypedServices.SetList(_maxSizeElements, value);
                                        }
                                    }
                                }
                            }

                            /// <remarks>
                            /// The corresponding element is the global element 'min-size', whose type is the global type 'SizeCT'.
                            /// </remarks>
                            public global::System.Collections.Generic.IList<SizeCT> MinSize
                            {
                                get
                                {
                                    if(_minSizeElements == null)
                                    {
                                        _minSizeElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SizeCT>(this, LinqToXsdTypeManager.Instance, XName.Get("min-size", ""));
                                    }
                                    return _minSizeElements;
                                }
                                set
                                {
                                    if (value == null)
                                    {
                                        if (_minSizeElements != null)
                                        {
                                            _minSizeElements.Clear();
                                            _minSizeElements = null;
                                        }
                                    }
                                    else
                                    {
                                        if (_minSizeElements == null)
                                        {
                                            _minSizeElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SizeCT>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("min-size", ""));
                                        }
                                        else
                                        {
                                            global::Xml.Schema.Linq.XTypedServices.SetList(_minSizeElements, value);
                                        }
                                    }
                                }
                            }

                            /// <remarks>
                            /// The corresponding element is the global element 'default-size', whose type is the global type 'SizeCT'.
                            /// </remarks>
                            public global::System.Collections.Generic.IList<SizeCT> DefaultSize
                            {
                                get
                                {
                                    if(_defaultSizeElements == null)
                                    {
                                        _defaultSizeElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SizeCT>(this, LinqToXsdTypeManager.Instance, XName.Get("default-size", ""));
                                    }
                                    return _defaultSizeElements;
                                }
                                set
                                {
                                    if (value == null)
                                    {
                                        if (_defaultSizeElements != null)
                                        {
                                            _defaultSizeElements.Clear();
                                            _defaultSizeElements = null;
                                        }
                                    }
                                    else
                                    {
                                        if (_defaultSizeElements == null)
                                        {
                                            _defaultSizeElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SizeCT>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("default-size", ""));
                                        }
                                        else
                                        {
                                            global::Xml.Schema.Linq.XTypedServices.SetList(_defaultSizeElements, value);
                                        }
                                    }
                                }
                            }

                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            private static global::System.Collections.Generic.Dictionary<XName, global::System.Type> localElementDictionary;

                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::System.Collections.Generic.Dictionary<XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                            {
                                get
                                {
                                    return localElementDictionary;
                                }
                            }

                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                            {
                                get
                                {
                                    return XName.Get("layout", "");
                                }
                            }

                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                            {
                                get
                                {
                                    return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                }
                            }

                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                            {
                                get
                                {
                                    return LinqToXsdTypeManager.Instance;
                                }
                            }
                            public override XTypedElement Clone()
                            {
                                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.LayoutLocalType>(this);
                            }
                            private static void BuildElementDictionary()
                            {
                                localElementDictionary.Add(XName.Get("max-size", ""), typeof(global::System.Collections.Generic.IList<>));
                                localElementDictionary.Add(XName.Get("min-size", ""), typeof(global::System.Collections.Generic.IList<>));
                                localElementDictionary.Add(XName.Get("default-size", ""), typeof(global::System.Collections.Generic.IList<>));
                            }
                            
                            public LayoutLocalType()
                            {
                                RegisterChildElementOrder(XName.Get("max-size", ""), 0);
                                RegisterChildElementOrder(XName.Get("min-size", ""), 1);
                                RegisterChildElementOrder(XName.Get("default-size", ""), 2);
                            }
                            static LayoutLocalType()
                            {
                                localElementDictionary = new global::System.Collections.Generic.Dictionary<XName, global::System.Type>();
                                BuildElementDictionary();
                                contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
			                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(XName.Get("max-size", ""), false), 
			                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(XName.Get("min-size", ""), false), 
			                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(XName.Get("default-size", ""), false)});
                            }

                            public static explicit operator Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.LayoutLocalType(global::System.Xml.Linq.XElement xe)
                            {
                                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.LayoutLocalType>(xe, LinqToXsdTypeManager.Instance);
                            }

                            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                            {
                                return contentModel;
                            }
                        }
                        #endregion XTypedList Extension
                    }
                    #endregion XTypedList Extension
                    #region XTypedList Extension
                    public  partial class ResourcesLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                    {
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.ResourcesLocalType.ResourceLocalType> _resourceElements;
                        /// <remarks>
                        /// The corresponding element is the global element 'resource'
                        /// </remarks>
                        public global::System.Collections.Generic.IList<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.ResourcesLocalType.ResourceLocalType> Resource
                        {
                            get
                            {
                                if(_resourceElements == null)
                                {
                                    _resourceElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.ResourcesLocalType.ResourceLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("resource", ""));
                                }
                                return _resourceElements;
                            }
                            set
                            {
                                if (value == null)
                                {
                                    if (_resourceElements != null)
                                    {
                                        _resourceElements.Clear();
                                        _resourceElements = null;
                                    }
                                }
                                else
                                {
                                    if (_resourceElements == null)
                                    {
                                        _resourceElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.ResourcesLocalType.ResourceLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("resource", ""));
                                    }
                                    else
                                    {
                                        global::Xml.Schema.Linq.XTypedServices.SetList(_resourceElements, value);
                                    }
                                }
                            }
                        }

                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private static global::System.Collections.Generic.Dictionary<XName, global::System.Type> localElementDictionary;

                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::System.Collections.Generic.Dictionary<XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                        {
                            get
                            {
                                return localElementDictionary;
                            }
                        }

                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                        {
                            get
                            {
                                return XName.Get("resources", "");
                            }
                        }

                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                        {
                            get
                            {
                                return global::Xml.Schema.Linq.SchemaOrigin.Element;
                            }
                        }

                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                        {
                            get
                            {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }
                        public override XTypedElement Clone()
                        {
                            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.ResourcesLocalType>(this);
                        }
                        
                        public ResourcesLocalType()
                        {
                            RegisterChildElementOrder(XName.Get("resource", ""), 0);
                        }
                        static ResourcesLocalType()
                        {
                            localElementDictionary = new global::System.Collections.Generic.Dictionary<XName, global::System.Type>();
                            BuildElementDictionary();
                            contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
			                    new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(XName.Get("resource", ""), true)});
                        }

                        public static explicit operator Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.ResourcesLocalType(global::System.Xml.Linq.XElement xe)
                        {
                            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.ResourcesLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }
                    }
                    #endregion XTypedList Extension
                }
                #endregion XTypedList Extension
            }
            #endregion XTypedList Extension
        }
        #endregion XTypedList Extension
    }
}
