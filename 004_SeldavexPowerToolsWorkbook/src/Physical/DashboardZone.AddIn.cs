/*
 * Typed LINQ to XML wrappers for two parts of a dashboard zone: a stack layout with direction and
 * stack-child children, and an add-in with string attributes plus instance-settings and
 * type-settings children. Each wrapper creates a feature-flag list on first use and binds it to
 * its own element under a fixed child or attribute name, so reads and writes through the list
 * reach that element. Static constructors fill per-type tables of known children and build
 * unordered content models. Instance constructors register the relative order of child kinds.
 * Casts from XElement and Clone all go through XTypedServices with the shared LinqToXsdTypeManager
 * instance.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using System.Xml.Linq;
using System.Xml.Schema;
using global::Xml.Schema.Linq;
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using Seldavex.PowerTools.Workbook;



namespace Seldavex.PowerTools.Workbook.Physical {
    /// <summary>
    /// There are no comments for Type DashboardZone in the schema.
    /// </summary>
    public partial class DashboardZone : XTypedElement, IXMetaData {
        /// <summary>
        /// There are no comments for Type StackLayoutLocalType in the schema.
        /// </summary>
        public partial class StackLayoutLocalType : XTypedElement, IXMetaData {
            
            /// <summary>
            /// Cached wrapper over the direction children. It stays null until Direction is first
            /// read or set, and goes back to null when Direction is set to null.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<DashboardZone.StackLayoutLocalType.DirectionLocalType> _directionElements;
            
            /// <summary>
            /// The same lazy cache for stack-child children, created by the StackChild property.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<DashboardZone.StackLayoutLocalType.StackChildLocalType> _stackChildElements;
            
            /// <summary>
            /// Shared by every StackLayoutLocalType instance. The static constructor creates it
            /// before anything is added, and IXMetaData.LocalElementsDictionary hands it out.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static Dictionary<XName, Type> localElementDictionary;
            
            /// <summary>
            /// Built once in the static constructor from the direction and stack-child items.
            /// GetContentModel reports it for this type.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;
            
            /// <summary>
            /// The cast passes the XElement and the shared type manager to
            /// XTypedServices.ToXTypedElement, which builds the typed view. Code can then write
            /// (DashboardZone.StackLayoutLocalType)element.
            /// </summary>
            public static explicit operator DashboardZone.StackLayoutLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<DashboardZone.StackLayoutLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// There are no comments for direction in the schema.
            /// </summary>
            public IList<DashboardZone.StackLayoutLocalType.DirectionLocalType> Direction {
                // The list is built on first read, so Direction never returns null. An element
                // with no direction child yields an empty list.
                get {
                    if ((this._directionElements == null)) {
                        // "direction" in the empty namespace must match the name used in the
                        // content model and in the constructor's order registration. A different
                        // spelling would bind the list to a different child.
                        this._directionElements = new XFeatureFlagTypedElementList<DashboardZone.StackLayoutLocalType.DirectionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("direction", ""));
                    }
                    return this._directionElements;
                }
                // The setter has three cases: null removes, the first non-null value creates, and
                // any later value replaces.
                set {
                    // Null means remove. A cached list is emptied and the field is dropped, so the
                    // next get builds a fresh empty wrapper. If nothing was cached, nothing
                    // happens.
                    if ((value == null)) {
                        if ((this._directionElements != null)) {
                            this._directionElements.Clear();
                            this._directionElements = null;
                        }
                    }
                    else {
                        // No wrapper exists yet, so Initialize builds one bound to this element
                        // and fills it from value in one step.
                        if ((this._directionElements == null)) {
                            this._directionElements = XFeatureFlagTypedElementList<DashboardZone.StackLayoutLocalType.DirectionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("direction", ""));
                        }
                        else {
                            // A wrapper already exists, so SetList replaces its contents and the
                            // same list object stays in the field. Callers still holding that
                            // object see the new contents.
                            XTypedServices.SetList<DirectionLocalType>(this._directionElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// There are no comments for stackChild in the schema.
            /// </summary>
            public IList<DashboardZone.StackLayoutLocalType.StackChildLocalType> StackChild {
                // This getter uses the same lazy pattern as Direction, but over stack-child
                // elements.
                get {
                    if ((this._stackChildElements == null)) {
                        // Bound to "stack-child", which the constructor registers at index 1,
                        // after direction.
                        this._stackChildElements = new XFeatureFlagTypedElementList<DashboardZone.StackLayoutLocalType.StackChildLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("stack-child", ""));
                    }
                    return this._stackChildElements;
                }
                set {
                    // Null empties and drops only the stack-child cache. Any direction list is
                    // left untouched.
                    if ((value == null)) {
                        if ((this._stackChildElements != null)) {
                            this._stackChildElements.Clear();
                            this._stackChildElements = null;
                        }
                    }
                    else {
                        if ((this._stackChildElements == null)) {
                            // First assignment builds and fills the wrapper through Initialize
                            // under the stack-child name.
                            this._stackChildElements = XFeatureFlagTypedElementList<DashboardZone.StackLayoutLocalType.StackChildLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("stack-child", ""));
                        }
                        else {
                            // Later assignments keep the cached wrapper and swap its contents
                            // through SetList, typed on StackChildLocalType.
                            XTypedServices.SetList<StackChildLocalType>(this._stackChildElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// An explicit interface member, so it is reachable only through IXMetaData. It returns
            /// the static table, so every instance reports the same known children.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            /// <summary>
            /// The name this wrapper reports for its element is stack-layout in the empty
            /// namespace.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                get {
                    return XName.Get("stack-layout", "");
                }
            }
            
            /// <summary>
            /// Every type in this file reports SchemaOrigin.Fragment as its origin.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin {
                get {
                    return SchemaOrigin.Fragment;
                }
            }
            
            /// <summary>
            /// Returns the same singleton type manager that the cast and the element lists use.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// The type argument makes XTypedServices produce a StackLayoutLocalType copy, which is
            /// returned as the base XTypedElement.
            /// </summary>
            public override XTypedElement Clone() {
                return XTypedServices.CloneXTypedElement<StackLayoutLocalType>(this);
            }
            
            /// <summary>
            /// Runs once, before the type is first used, so both static fields are set before any
            /// instance or IXMetaData call reads them.
            /// </summary>
            static StackLayoutLocalType() {
                // The dictionary must exist before BuildElementDictionary adds to it. Reversing
                // these two lines would make that call write into a null field.
                localElementDictionary = new Dictionary<XName, Type>();
                BuildElementDictionary();
                // An unordered sequence of two items: direction is passed false and stack-child is
                // passed true as the item flag.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("direction", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("stack-child", ""), true)});
            }
            
            /// <summary>
            /// There are no comments for StackLayoutLocalType constructor in the schema.
            /// </summary>
            public StackLayoutLocalType() {
                // Gives direction index 0 and stack-child index 1. These indices set the relative
                // order of the two child kinds inside this element.
                this.RegisterChildElementOrder(XName.Get("direction", ""), 0);
                this.RegisterChildElementOrder(XName.Get("stack-child", ""), 1);
            }
        }
        
        /// <summary>
        /// There are no comments for Type AddInLocalType in the schema.
        /// </summary>
        public partial class AddInLocalType : XTypedElement, IXMetaData {
            
            /// <summary>
            /// There are no comments for add-in-id in the schema.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> AddInId {
                // On first read this creates a string-typed list (XmlTypeCode.String) bound to
                // this element's add-in-id attribute. Until then the field stays null.
                get {
                    if ((this._addInIdAttributes == null)) {
                        this._addInIdAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("add-in-id", ""), XmlTypeCode.String);
                    }
                    return this._addInIdAttributes;
                }
                // This uses the same three-way pattern as the element lists. Null empties and
                // drops the cached list, the first non-null value goes through Initialize, and
                // later values replace contents with SetList.
                set {
                    if ((value == null)) {
                        if ((this._addInIdAttributes != null)) {
                            // Emptying before the field is dropped means a later get starts from
                            // an empty list and does not reuse the old one.
                            this._addInIdAttributes.Clear();
                            this._addInIdAttributes = null;
                        }
                    }
                    else {
                        if ((this._addInIdAttributes == null)) {
                            // Initialize binds the new list to add-in-id and fills it from value.
                            this._addInIdAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("add-in-id", ""), XmlTypeCode.String);
                        }
                        else {
                            // SetList is typed on XFeatureFlagTypedAttribute<string>, the item
                            // type of these attribute lists.
                            XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(this._addInIdAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// There are no comments for extension-url in the schema.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> ExtensionUrl {
                // The extension-url attribute is created lazily and read as a plain string. No URL
                // parsing happens here.
                get {
                    if ((this._extensionUrlAttributes == null)) {
                        this._extensionUrlAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("extension-url", ""), XmlTypeCode.String);
                    }
                    return this._extensionUrlAttributes;
                }
                set {
                    // Null clears only the extension-url list. The other three attribute lists
                    // keep their state.
                    if ((value == null)) {
                        if ((this._extensionUrlAttributes != null)) {
                            this._extensionUrlAttributes.Clear();
                            this._extensionUrlAttributes = null;
                        }
                    }
                    else {
                        if ((this._extensionUrlAttributes == null)) {
                            // The first non-null assignment creates the list under extension-url
                            // with the string type code.
                            this._extensionUrlAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("extension-url", ""), XmlTypeCode.String);
                        }
                        else {
                            // Later assignments keep the same list object and replace its items.
                            XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(this._extensionUrlAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// There are no comments for extension-version in the schema.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> ExtensionVersion {
                // The extension-version attribute is held as a string, so no version comparison or
                // parsing is done by this property.
                get {
                    if ((this._extensionVersionAttributes == null)) {
                        this._extensionVersionAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("extension-version", ""), XmlTypeCode.String);
                    }
                    return this._extensionVersionAttributes;
                }
                set {
                    // Null empties and drops the extension-version cache. Reading the property
                    // afterwards yields a new empty list.
                    if ((value == null)) {
                        if ((this._extensionVersionAttributes != null)) {
                            this._extensionVersionAttributes.Clear();
                            this._extensionVersionAttributes = null;
                        }
                    }
                    else {
                        if ((this._extensionVersionAttributes == null)) {
                            // Creates and fills the extension-version list on first non-null
                            // assignment.
                            this._extensionVersionAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("extension-version", ""), XmlTypeCode.String);
                        }
                        else {
                            // Replaces the items of the existing extension-version list in place.
                            XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(this._extensionVersionAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// There are no comments for instance-id in the schema.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> InstanceId {
                // The instance-id attribute follows the same lazy pattern. Each of the four
                // attribute properties owns a separate cached list.
                get {
                    if ((this._instanceIdAttributes == null)) {
                        this._instanceIdAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("instance-id", ""), XmlTypeCode.String);
                    }
                    return this._instanceIdAttributes;
                }
                set {
                    // Null removes only the instance-id values.
                    if ((value == null)) {
                        if ((this._instanceIdAttributes != null)) {
                            this._instanceIdAttributes.Clear();
                            this._instanceIdAttributes = null;
                        }
                    }
                    else {
                        if ((this._instanceIdAttributes == null)) {
                            // Initialize binds the first assigned values to instance-id.
                            this._instanceIdAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("instance-id", ""), XmlTypeCode.String);
                        }
                        else {
                            // Later assignments go through SetList so the cached instance-id list
                            // object is kept.
                            XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(this._instanceIdAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Returns the class-level table that BuildElementDictionary fills with the
            /// instance-settings and type-settings entries.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            /// <summary>
            /// The name this wrapper reports for its element is add-in in the empty namespace.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                get {
                    return XName.Get("add-in", "");
                }
            }
            
            /// <summary>
            /// A fragment origin, like the other wrappers here.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin {
                get {
                    return SchemaOrigin.Fragment;
                }
            }
            
            /// <summary>
            /// Returns the shared type manager, the same one the nested types use for their casts
            /// and lists.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// The copy is produced as an AddInLocalType through XTypedServices.
            /// </summary>
            public override XTypedElement Clone() {
                return XTypedServices.CloneXTypedElement<AddInLocalType>(this);
            }
            
            /// <summary>
            /// Registers the two child element names with typeof(IList&lt;&gt;) as their type. The
            /// names match the SchemaName values reported by InstanceSettingsLocalType and
            /// TypeSettingsLocalType.
            /// </summary>
            private static void BuildElementDictionary() {
                localElementDictionary.Add(XName.Get("instance-settings", ""), typeof(IList<>));
                localElementDictionary.Add(XName.Get("type-settings", ""), typeof(IList<>));
            }
            
            /// <summary>
            /// Returns the static content model, so all instances get the same object.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel() {
                return contentModel;
            }
            
            /// <summary>
            /// There are no comments for LocalTypes.AddInLocalType.InstanceSettingsLocalType in the schema.
            /// </summary>
            public class InstanceSettingsLocalType : XTypedElement, IXMetaData {
                
                /// <summary>
                /// Cached wrapper over the setting children. It is created by the Setting property
                /// and reset to null when Setting is set to null.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<DashboardZone.AddInLocalType.InstanceSettingsLocalType.SettingLocalType> _settingElements;
                
                /// <summary>
                /// Declared inside this nested class, so within it this field hides the add-in's
                /// table of the same name. Each class keeps its own known-children table.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static Dictionary<XName, Type> localElementDictionary;
                
                /// <summary>
                /// This nested class's own content model, set in its static constructor.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static ContentModelEntity contentModel;
                
                /// <summary>
                /// Converts an XElement into an InstanceSettingsLocalType view through the shared
                /// type manager.
                /// </summary>
                public static explicit operator DashboardZone.AddInLocalType.InstanceSettingsLocalType(XElement xe) {
                    return XTypedServices.ToXTypedElement<DashboardZone.AddInLocalType.InstanceSettingsLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// There are no comments for setting in the schema.
                /// </summary>
                public IList<DashboardZone.AddInLocalType.InstanceSettingsLocalType.SettingLocalType> Setting {
                    // Built on first read, so Setting returns an empty list rather than null when
                    // no setting child exists.
                    get {
                        if ((this._settingElements == null)) {
                            // Bound to "setting" in the empty namespace, the only child kind this
                            // type registers.
                            this._settingElements = new XFeatureFlagTypedElementList<DashboardZone.AddInLocalType.InstanceSettingsLocalType.SettingLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("setting", ""));
                        }
                        return this._settingElements;
                    }
                    set {
                        // Null empties and drops the setting list. The next get builds a new one.
                        if ((value == null)) {
                            if ((this._settingElements != null)) {
                                this._settingElements.Clear();
                                this._settingElements = null;
                            }
                        }
                        else {
                            if ((this._settingElements == null)) {
                                // The first non-null assignment builds the list from value with
                                // Initialize.
                                this._settingElements = XFeatureFlagTypedElementList<DashboardZone.AddInLocalType.InstanceSettingsLocalType.SettingLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("setting", ""));
                            }
                            else {
                                // Later assignments replace the list's items and keep the cached
                                // object.
                                XTypedServices.SetList<SettingLocalType>(this._settingElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Reports this class's own table, which holds only the setting entry.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
                    get {
                        return localElementDictionary;
                    }
                }
                
                /// <summary>
                /// The name this wrapper reports for its element is instance-settings, matching the
                /// key the add-in registers.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName {
                    get {
                        return XName.Get("instance-settings", "");
                    }
                }
                
                /// <summary>
                /// Fragment origin.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin {
                    get {
                        return SchemaOrigin.Fragment;
                    }
                }
                
                /// <summary>
                /// Shared type manager.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Copies through XTypedServices typed as the nested InstanceSettingsLocalType.
                /// </summary>
                public override XTypedElement Clone() {
                    return XTypedServices.CloneXTypedElement<AddInLocalType.InstanceSettingsLocalType>(this);
                }
                
                /// <summary>
                /// The same order as the stack layout applies: create the table, fill it, then
                /// build the model. Here the model holds one unordered item, setting, passed true
                /// as its flag.
                /// </summary>
                static InstanceSettingsLocalType() {
                    localElementDictionary = new Dictionary<XName, Type>();
                    BuildElementDictionary();
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                new UnorderedSequenceItemContentModelEntity(XName.Get("setting", ""), true)});
                }
                
                /// <summary>
                /// Maps setting to the concrete SettingLocalType wrapper class.
                /// </summary>
                private static void BuildElementDictionary() {
                    localElementDictionary.Add(XName.Get("setting", ""), typeof(SettingLocalType));
                }
                
                /// <summary>
                /// Returns the static model built in the static constructor.
                /// </summary>
                ContentModelEntity IXMetaData.GetContentModel() {
                    return contentModel;
                }
                
                /// <summary>
                /// There are no comments for InstanceSettingsLocalType constructor in the schema.
                /// </summary>
                public InstanceSettingsLocalType() {
                    // Only one child kind exists, so setting gets index 0.
                    this.RegisterChildElementOrder(XName.Get("setting", ""), 0);
                }
                
                /// <summary>
                /// There are no comments for LocalTypes.AddInLocalType.InstanceSettingsLocalType.SettingLocalType in the schema.
                /// </summary>
                public class SettingLocalType : XTypedElement, IXMetaData {
                    
                    /// <summary>
                    /// Cached list for the key attribute. It is null until Key is read or set.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedAttributeList<string> _keyAttributes;
                    
                    /// <summary>
                    /// Cached list for the value attribute, managed by the Value property.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedAttributeList<string> _valueAttributes;
                    
                    /// <summary>
                    /// Converts an XElement into a SettingLocalType view.
                    /// </summary>
                    public static explicit operator DashboardZone.AddInLocalType.InstanceSettingsLocalType.SettingLocalType(XElement xe) {
                        return XTypedServices.ToXTypedElement<DashboardZone.AddInLocalType.InstanceSettingsLocalType.SettingLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// There are no comments for key in the schema.
                    /// </summary>
                    public XFeatureFlagTypedAttributeList<string> Key {
                        // Creates the key attribute list on first read as a string-typed list
                        // bound to "key".
                        get {
                            if ((this._keyAttributes == null)) {
                                this._keyAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("key", ""), XmlTypeCode.String);
                            }
                            return this._keyAttributes;
                        }
                        set {
                            // Null empties and drops the key list only. Value is unaffected.
                            if ((value == null)) {
                                if ((this._keyAttributes != null)) {
                                    this._keyAttributes.Clear();
                                    this._keyAttributes = null;
                                }
                            }
                            else {
                                if ((this._keyAttributes == null)) {
                                    // The first non-null assignment binds and fills the key list.
                                    this._keyAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("key", ""), XmlTypeCode.String);
                                }
                                else {
                                    // Later assignments replace the key items in place.
                                    XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(this._keyAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// There are no comments for value in the schema.
                    /// </summary>
                    public XFeatureFlagTypedAttributeList<string> Value {
                        // The Value property exposes the "value" attribute as a string-typed list,
                        // created on first read.
                        get {
                            if ((this._valueAttributes == null)) {
                                this._valueAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("value", ""), XmlTypeCode.String);
                            }
                            return this._valueAttributes;
                        }
                        set {
                            // Inside this setter, value is the incoming list, not this Value
                            // property. Null empties and drops the cache.
                            if ((value == null)) {
                                if ((this._valueAttributes != null)) {
                                    this._valueAttributes.Clear();
                                    this._valueAttributes = null;
                                }
                            }
                            else {
                                if ((this._valueAttributes == null)) {
                                    // Creates the value list from the assigned items on first
                                    // assignment.
                                    this._valueAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("value", ""), XmlTypeCode.String);
                                }
                                else {
                                    // Replaces the items of the existing value list.
                                    XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(this._valueAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// The name this wrapper reports for its element is setting, matching the key
                    /// the instance-settings table maps to this class.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    XName IXMetaData.SchemaName {
                        get {
                            return XName.Get("setting", "");
                        }
                    }
                    
                    /// <summary>
                    /// Fragment origin.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    SchemaOrigin IXMetaData.TypeOrigin {
                        get {
                            return SchemaOrigin.Fragment;
                        }
                    }
                    
                    /// <summary>
                    /// Shared type manager.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    ILinqToXsdTypeManager IXMetaData.TypeManager {
                        get {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Copies as a SettingLocalType.
                    /// </summary>
                    public override XTypedElement Clone() {
                        return XTypedServices.CloneXTypedElement<AddInLocalType.InstanceSettingsLocalType.SettingLocalType>(this);
                    }
                    
                    /// <summary>
                    /// This class exposes only the key and value attribute lists and no child
                    /// lists, so it reports the library's default content model.
                    /// </summary>
                    ContentModelEntity IXMetaData.GetContentModel() {
                        return ContentModelEntity.Default;
                    }
                }
            }
            
            /// <summary>
            /// There are no comments for LocalTypes.AddInLocalType.TypeSettingsLocalType in the schema.
            /// </summary>
            public class TypeSettingsLocalType : XTypedElement, IXMetaData {
                
                /// <summary>
                /// Cached wrapper over the dashboard children, built by the Dashboard property.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<DashboardZone.AddInLocalType.TypeSettingsLocalType.DashboardLocalType> _dashboardElements;
                
                /// <summary>
                /// Declared in this nested class, so it hides the add-in's table of the same name
                /// here.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static Dictionary<XName, Type> localElementDictionary;
                
                /// <summary>
                /// This class's own model, holding the single dashboard item.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static ContentModelEntity contentModel;
                
                /// <summary>
                /// Converts an XElement into a TypeSettingsLocalType view.
                /// </summary>
                public static explicit operator DashboardZone.AddInLocalType.TypeSettingsLocalType(XElement xe) {
                    return XTypedServices.ToXTypedElement<DashboardZone.AddInLocalType.TypeSettingsLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// There are no comments for dashboard in the schema.
                /// </summary>
                public IList<DashboardZone.AddInLocalType.TypeSettingsLocalType.DashboardLocalType> Dashboard {
                    // Built on first read, so Dashboard returns an empty list when the element has
                    // no dashboard child.
                    get {
                        if ((this._dashboardElements == null)) {
                            // Bound to "dashboard" in the empty namespace.
                            this._dashboardElements = new XFeatureFlagTypedElementList<DashboardZone.AddInLocalType.TypeSettingsLocalType.DashboardLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("dashboard", ""));
                        }
                        return this._dashboardElements;
                    }
                    set {
                        // Null empties and drops the dashboard list.
                        if ((value == null)) {
                            if ((this._dashboardElements != null)) {
                                this._dashboardElements.Clear();
                                this._dashboardElements = null;
                            }
                        }
                        else {
                            if ((this._dashboardElements == null)) {
                                // The first non-null assignment builds and fills the list with
                                // Initialize.
                                this._dashboardElements = XFeatureFlagTypedElementList<DashboardZone.AddInLocalType.TypeSettingsLocalType.DashboardLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("dashboard", ""));
                            }
                            else {
                                // Later assignments swap contents through SetList and keep the
                                // cached list object.
                                XTypedServices.SetList<DashboardLocalType>(this._dashboardElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Reports the table holding the dashboard entry.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
                    get {
                        return localElementDictionary;
                    }
                }
                
                /// <summary>
                /// The name this wrapper reports for its element is type-settings, matching the key
                /// the add-in registers.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName {
                    get {
                        return XName.Get("type-settings", "");
                    }
                }
                
                /// <summary>
                /// Fragment origin.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin {
                    get {
                        return SchemaOrigin.Fragment;
                    }
                }
                
                /// <summary>
                /// Shared type manager.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Copies as a TypeSettingsLocalType.
                /// </summary>
                public override XTypedElement Clone() {
                    return XTypedServices.CloneXTypedElement<AddInLocalType.TypeSettingsLocalType>(this);
                }
                
                /// <summary>
                /// The table is created and filled before the model is built. The dashboard item is
                /// passed false as its flag, whereas setting in InstanceSettingsLocalType is passed
                /// true.
                /// </summary>
                static TypeSettingsLocalType() {
                    localElementDictionary = new Dictionary<XName, Type>();
                    BuildElementDictionary();
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                new UnorderedSequenceItemContentModelEntity(XName.Get("dashboard", ""), false)});
                }
                
                /// <summary>
                /// Registers dashboard with typeof(IList&lt;&gt;), as the add-in does for its two
                /// children.
                /// </summary>
                private static void BuildElementDictionary() {
                    localElementDictionary.Add(XName.Get("dashboard", ""), typeof(IList<>));
                }
                
                /// <summary>
                /// Returns the static model.
                /// </summary>
                ContentModelEntity IXMetaData.GetContentModel() {
                    return contentModel;
                }
                
                /// <summary>
                /// There are no comments for TypeSettingsLocalType constructor in the schema.
                /// </summary>
                public TypeSettingsLocalType() {
                    // The single child kind, dashboard, gets index 0.
                    this.RegisterChildElementOrder(XName.Get("dashboard", ""), 0);
                }
                
                /// <summary>
                /// There are no comments for LocalTypes.AddInLocalType.TypeSettingsLocalType.DashboardLocalType in the schema.
                /// </summary>
                public class DashboardLocalType : XTypedElement, IXMetaData {
                    
                    /// <summary>
                    /// Converts an XElement into a DashboardLocalType view.
                    /// </summary>
                    public static explicit operator DashboardZone.AddInLocalType.TypeSettingsLocalType.DashboardLocalType(XElement xe) {
                        return XTypedServices.ToXTypedElement<DashboardZone.AddInLocalType.TypeSettingsLocalType.DashboardLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// The name this wrapper reports for its element is dashboard, the same name
                    /// the parent's list is bound to.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    XName IXMetaData.SchemaName {
                        get {
                            return XName.Get("dashboard", "");
                        }
                    }
                    
                    /// <summary>
                    /// Fragment origin.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    SchemaOrigin IXMetaData.TypeOrigin {
                        get {
                            return SchemaOrigin.Fragment;
                        }
                    }
                    
                    /// <summary>
                    /// Shared type manager.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    ILinqToXsdTypeManager IXMetaData.TypeManager {
                        get {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Copies as a DashboardLocalType.
                    /// </summary>
                    public override XTypedElement Clone() {
                        return XTypedServices.CloneXTypedElement<AddInLocalType.TypeSettingsLocalType.DashboardLocalType>(this);
                    }
                    
                    /// <summary>
                    /// This type has no child or attribute lists, so it reports the library's
                    /// default content model.
                    /// </summary>
                    ContentModelEntity IXMetaData.GetContentModel() {
                        return ContentModelEntity.Default;
                    }
                }
            }
        }
    }
}
