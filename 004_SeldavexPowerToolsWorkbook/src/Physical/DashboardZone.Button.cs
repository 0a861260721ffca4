/*
 * Maps the button part of a dashboard zone's XML onto typed objects, so callers work with lists
 * and typed values instead of raw XElement nodes. ButtonLocalType exposes two child-element lists
 * and four string attribute lists. ButtonVisualStateLocalType exposes five child-element lists.
 * Each list is created lazily on first read and bound to its owning element under a fixed XML
 * name. The nested simple types wrap one element whose text is read and written as an XML Schema
 * string. The types answer IXMetaData queries with an element name, a Fragment origin, the shared
 * type manager and a content model, and Clone and the explicit XElement casts all go through
 * XTypedServices.
 */
#pragma warning disable 1591

namespace Seldavex.PowerTools.Workbook.Physical
{
    using System;
    using System.Xml.Schema;
    using System.Xml.Linq;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Xml;
    using global::Xml.Schema.Linq;
    
    
    /// <summary>
    /// There are no comments for DashboardZone in the schema.
    /// </summary>
    public partial class DashboardZone : XTypedElement, IXMetaData
    {
        
        public partial class ButtonLocalType : XTypedElement, IXMetaData
        {
            
            /// <summary>
            /// There are no comments for export-button-action in the schema.
            /// </summary>
            public IList<DashboardZone.ButtonLocalType.ExportButtonActionLocalType> ExportButtonAction
            {
                // Builds the list on first read and caches it in the field, so every later read
                // returns that same list object and edits made through it persist. The list is
                // tied to this element and to the export-button-action name.
                get
                {
                    // A null field means no list has been built yet, or null was assigned since
                    // the last read.
                    if ((this._exportButtonActionElements == null))
                    {
                        this._exportButtonActionElements = new FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.ButtonLocalType.ExportButtonActionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("export-button-action", ""));
                    }
                    return this._exportButtonActionElements;
                }
                // The setter has three cases. Null detaches the current list. The first non-null
                // assignment builds a list from the given items. Any later assignment replaces the
                // contents of the existing list in place.
                set
                {
                    if ((value == null))
                    {
                        // Assigning null when no list exists yet does nothing at all. The field
                        // stays null and the next read builds a fresh list.
                        if ((this._exportButtonActionElements != null))
                        {
                            // The list is emptied before its reference is dropped. Example: with
                            // two items held, assigning null clears both and sets the field to
                            // null, and the next get constructs a new list object.
                            this._exportButtonActionElements.Clear();
                            this._exportButtonActionElements = null;
                        }
                        // Returning here keeps the null case from falling into the Initialize or
                        // SetList branches below.
                        return;
                    }
                    // Initialize is reached only when no list object exists yet. It builds one
                    // from value, bound to this element and the same name the getter uses.
                    if ((this._exportButtonActionElements == null))
                    {
                        this._exportButtonActionElements = FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.ButtonLocalType.ExportButtonActionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("export-button-action", ""));
                        // Without this return, SetList would run a second time against the list
                        // that was just built from value.
                        return;
                    }
                    // The field is not reassigned here, so references handed out by earlier reads
                    // still point at the same list, which now holds the items of value.
                    XTypedServices.SetList<DashboardZone.ButtonLocalType.ExportButtonActionLocalType>(this._exportButtonActionElements, value);
                }
            }
            
            /// <summary>
            /// There are no comments for button-visual-state in the schema.
            /// </summary>
            public IList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType> ButtonVisualState
            {
                // Same lazy pattern as ExportButtonAction, keyed on button-visual-state. Each item
                // is a ButtonVisualStateLocalType that carries its own child lists, defined
                // further down.
                get
                {
                    if ((this._buttonVisualStateElements == null))
                    {
                        this._buttonVisualStateElements = new FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("button-visual-state", ""));
                    }
                    return this._buttonVisualStateElements;
                }
                // Setting null detaches the list, the first assignment goes through Initialize,
                // and later ones go through SetList on the existing list.
                set
                {
                    if ((value == null))
                    {
                        if ((this._buttonVisualStateElements != null))
                        {
                            this._buttonVisualStateElements.Clear();
                            this._buttonVisualStateElements = null;
                        }
                        return;
                    }
                    if ((this._buttonVisualStateElements == null))
                    {
                        this._buttonVisualStateElements = FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("button-visual-state", ""));
                        return;
                    }
                    XTypedServices.SetList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType>(this._buttonVisualStateElements, value);
                }
            }
            
            /// <summary>
            /// There are no comments for action in the schema.
            /// </summary>
            public FeatureFlag.XFeatureFlagTypedAttributeList<string> Action
            {
                // Attribute lists are built with XmlTypeCode.String, so every action value read or
                // written through this list is handled as an XML Schema string. The list is
                // created on first read and kept in the field.
                get
                {
                    if ((this._actionAttributes == null))
                    {
                        this._actionAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("action", ""), XmlTypeCode.String);
                    }
                    return this._actionAttributes;
                }
                // Follows the same three-way setter as the element lists. The replace step gives
                // SetList the item type XFeatureFlagTypedAttribute<string>, because the attribute
                // list holds those wrappers rather than bare strings.
                set
                {
                    if ((value == null))
                    {
                        if ((this._actionAttributes != null))
                        {
                            this._actionAttributes.Clear();
                            this._actionAttributes = null;
                        }
                        return;
                    }
                    if ((this._actionAttributes == null))
                    {
                        // Initialize receives the same XmlTypeCode as the getter's constructor, so
                        // a list created here converts values the same way as one created lazily.
                        this._actionAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("action", ""), XmlTypeCode.String);
                        return;
                    }
                    XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._actionAttributes, value);
                }
            }
            
            /// <summary>
            /// There are no comments for active-visual-state-index in the schema.
            /// </summary>
            public FeatureFlag.XFeatureFlagTypedAttributeList<string> ActiveVisualStateIndex
            {
                // Values are kept as XML Schema strings; parsing them into any other type is left
                // to callers.
                get
                {
                    if ((this._activeVisualStateIndexAttributes == null))
                    {
                        this._activeVisualStateIndexAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("active-visual-state-index", ""), XmlTypeCode.String);
                    }
                    return this._activeVisualStateIndexAttributes;
                }
                // Null clears and detaches, the first non-null assignment initializes from value,
                // and later assignments replace the existing list's contents.
                set
                {
                    if ((value == null))
                    {
                        if ((this._activeVisualStateIndexAttributes != null))
                        {
                            this._activeVisualStateIndexAttributes.Clear();
                            this._activeVisualStateIndexAttributes = null;
                        }
                        return;
                    }
                    if ((this._activeVisualStateIndexAttributes == null))
                    {
                        this._activeVisualStateIndexAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("active-visual-state-index", ""), XmlTypeCode.String);
                        return;
                    }
                    XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._activeVisualStateIndexAttributes, value);
                }
            }
            
            /// <summary>
            /// There are no comments for button-click-action-metadata in the schema.
            /// </summary>
            public FeatureFlag.XFeatureFlagTypedAttributeList<string> ButtonClickActionMetadata
            {
                // Lazily builds the string attribute list for button-click-action-metadata and
                // reuses it on later reads.
                get
                {
                    if ((this._buttonClickActionMetadataAttributes == null))
                    {
                        this._buttonClickActionMetadataAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("button-click-action-metadata", ""), XmlTypeCode.String);
                    }
                    return this._buttonClickActionMetadataAttributes;
                }
                // Setting null clears and detaches; a non-null value either seeds a new list or
                // replaces the items of the current one.
                set
                {
                    if ((value == null))
                    {
                        if ((this._buttonClickActionMetadataAttributes != null))
                        {
                            this._buttonClickActionMetadataAttributes.Clear();
                            this._buttonClickActionMetadataAttributes = null;
                        }
                        return;
                    }
                    if ((this._buttonClickActionMetadataAttributes == null))
                    {
                        this._buttonClickActionMetadataAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("button-click-action-metadata", ""), XmlTypeCode.String);
                        return;
                    }
                    XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._buttonClickActionMetadataAttributes, value);
                }
            }
            
            /// <summary>
            /// There are no comments for button-type in the schema.
            /// </summary>
            public FeatureFlag.XFeatureFlagTypedAttributeList<string> ButtonType
            {
                // Lazily builds the string attribute list for button-type and reuses it on later
                // reads.
                get
                {
                    if ((this._buttonTypeAttributes == null))
                    {
                        this._buttonTypeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("button-type", ""), XmlTypeCode.String);
                    }
                    return this._buttonTypeAttributes;
                }
                // Setting null clears and detaches; a non-null value either seeds a new list or
                // replaces the items of the current one.
                set
                {
                    if ((value == null))
                    {
                        if ((this._buttonTypeAttributes != null))
                        {
                            this._buttonTypeAttributes.Clear();
                            this._buttonTypeAttributes = null;
                        }
                        return;
                    }
                    if ((this._buttonTypeAttributes == null))
                    {
                        this._buttonTypeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("button-type", ""), XmlTypeCode.String);
                        return;
                    }
                    XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._buttonTypeAttributes, value);
                }
            }
            
            /// <summary>
            /// Hidden from debugger variable windows. The dictionary returned here is static, since
            /// the static BuildElementDictionary writes to it, so every ButtonLocalType instance
            /// shares one map.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
            {
                get
                {
                    return localElementDictionary;
                }
            }
            
            /// <summary>
            /// Reports button as the element name this type stands for.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    return XName.Get("button", "");
                }
            }
            
            /// <summary>
            /// Each type in this file that implements this member reports SchemaOrigin.Fragment.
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
            /// Returns the shared singleton type manager, the same instance passed to every list
            /// and conversion in this file.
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
            /// Passes the concrete type argument to XTypedServices so the copy is produced as a
            /// ButtonLocalType. It is returned as the base XTypedElement, so callers must cast it
            /// back to reach the typed members.
            /// </summary>
            public override XTypedElement Clone()
            {
                return XTypedServices.CloneXTypedElement<DashboardZone.ButtonLocalType>(this);
            }
            
            /// <summary>
            /// Fills the static name-to-type map with three child names. Toggle-action and
            /// export-button-action map to the open generic IList&lt;&gt;, while
            /// button-visual-state maps to its concrete nested type. Dictionary.Add throws when a
            /// key is already present, so this must run exactly once, against a dictionary that
            /// already exists.
            /// </summary>
            private static void BuildElementDictionary()
            {
                localElementDictionary.Add(XName.Get("toggle-action", ""), typeof(IList<>));
                localElementDictionary.Add(XName.Get("export-button-action", ""), typeof(IList<>));
                localElementDictionary.Add(XName.Get("button-visual-state", ""), typeof(DashboardZone.ButtonLocalType.ButtonVisualStateLocalType));
            }
            
            /// <summary>
            /// Returns the static content model shared by all instances, not one built per call.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel()
            {
                return contentModel;
            }
            
            /// <summary>
            /// There are no comments for DashboardZone.ButtonLocalType.ToggleActionLocalType in the schema.
            /// </summary>
            public class ToggleActionLocalType : XTypedElement, IXMetaData
            {
                
                /// <summary>
                /// There are no comments for ToggleActionLocalType in the schema.
                /// </summary>
                public static explicit operator DashboardZone.ButtonLocalType.ToggleActionLocalType(XElement xe)
                {
                    // Wraps an existing XElement as a ToggleActionLocalType through the shared
                    // type manager. The operator is explicit, so callers write a cast such as
                    // (ToggleActionLocalType)element.
                    return XTypedServices.ToXTypedElement<DashboardZone.ButtonLocalType.ToggleActionLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// The constructor does no setup, because this type has no child elements to rank
                /// and uses the default content model.
                /// </summary>
                public ToggleActionLocalType()
                {
                }
                
                /// <summary>
                /// There are no comments for Xml Schema type "string".
                /// </summary>
                public string TypedValue
                {
                    // Returns null when no underlying element is attached. Otherwise it passes the
                    // element's text through the built-in xs:string datatype. Example: an element
                    // whose text is on yields the string on.
                    get
                    {
                        XElement en = this.Untyped;
                        if ((en == null))
                        {
                            return null;
                        }
                        return ((string)(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(en.Value, typeof(string))));
                    }
                    // Writes through SetValue with the same xs:string datatype the getter reads
                    // with, so a value set here reads back through the matching conversion.
                    set
                    {
                        this.SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
                    }
                }
                
                /// <summary>
                /// Reports toggle-action as the element name this type stands for.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName
                {
                    get
                    {
                        return XName.Get("toggle-action", "");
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
                /// Returns the copy typed as XTypedElement; cast it back to ToggleActionLocalType
                /// to use TypedValue.
                /// </summary>
                public override XTypedElement Clone()
                {
                    return XTypedServices.CloneXTypedElement<DashboardZone.ButtonLocalType.ToggleActionLocalType>(this);
                }
                
                /// <summary>
                /// This simple-content type has no child elements, so the default content model is
                /// returned instead of a static one.
                /// </summary>
                ContentModelEntity IXMetaData.GetContentModel()
                {
                    return ContentModelEntity.Default;
                }
            }
            
            /// <summary>
            /// There are no comments for DashboardZone.ButtonLocalType.ExportButtonActionLocalType in the schema.
            /// </summary>
            public class ExportButtonActionLocalType : XTypedElement, IXMetaData
            {
                
                /// <summary>
                /// There are no comments for ExportButtonActionLocalType in the schema.
                /// </summary>
                public static explicit operator DashboardZone.ButtonLocalType.ExportButtonActionLocalType(XElement xe)
                {
                    // Wraps an existing XElement as an ExportButtonActionLocalType through the
                    // shared type manager; use an explicit cast.
                    return XTypedServices.ToXTypedElement<DashboardZone.ButtonLocalType.ExportButtonActionLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// The constructor does no setup, for the same reason as ToggleActionLocalType:
                /// there are no children to rank.
                /// </summary>
                public ExportButtonActionLocalType()
                {
                }
                
                /// <summary>
                /// There are no comments for Xml Schema type "string".
                /// </summary>
                public string TypedValue
                {
                    // Returns null when no element is attached. Otherwise it converts the element
                    // text through the xs:string datatype, exactly as ToggleActionLocalType does.
                    get
                    {
                        XElement en = this.Untyped;
                        if ((en == null))
                        {
                            return null;
                        }
                        return ((string)(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(en.Value, typeof(string))));
                    }
                    // Stores the value through the same xs:string datatype the getter uses.
                    set
                    {
                        this.SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
                    }
                }
                
                /// <summary>
                /// Reports export-button-action, the same name ButtonLocalType uses when it builds
                /// its ExportButtonAction list.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName
                {
                    get
                    {
                        return XName.Get("export-button-action", "");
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
                /// Returns the copy typed as XTypedElement; cast it back before using the typed
                /// members.
                /// </summary>
                public override XTypedElement Clone()
                {
                    return XTypedServices.CloneXTypedElement<DashboardZone.ButtonLocalType.ExportButtonActionLocalType>(this);
                }
                
                /// <summary>
                /// This type has simple content only, so the default content model is returned.
                /// </summary>
                ContentModelEntity IXMetaData.GetContentModel()
                {
                    return ContentModelEntity.Default;
                }
            }
            
            /// <summary>
            /// There are no comments for DashboardZone.ButtonLocalType.ButtonVisualStateLocalType in the schema.
            /// </summary>
            public partial class ButtonVisualStateLocalType : XTypedElement, IXMetaData
            {
                
                /// <summary>
                /// Backing field for Caption. It stays null until the getter first runs, and
                /// returns to null after null is assigned.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.CaptionLocalType> _captionElements;
                
                /// <summary>
                /// Backing field for ImagePath, with the same lazy and null-reset rules as the
                /// Caption field.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.ImagePathLocalType> _imagePathElements;
                
                /// <summary>
                /// Backing field for TooltipText, with the same lazy and null-reset rules.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.TooltipTextLocalType> _tooltipTextElements;
                
                /// <summary>
                /// Backing field for ButtonCaptionFontStyle, with the same lazy and null-reset
                /// rules.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.ButtonCaptionFontStyleLocalType> _buttonCaptionFontStyleElements;
                
                /// <summary>
                /// Backing field for Format, with the same lazy and null-reset rules.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.FormatLocalType> _formatElements;
                
                /// <summary>
                /// Shared by every instance and filled once in the static constructor. Code reaches
                /// it only through IXMetaData.LocalElementsDictionary.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static Dictionary<XName, Type> localElementDictionary;
                
                /// <summary>
                /// Built once in the static constructor and returned as-is by GetContentModel.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static ContentModelEntity contentModel;
                
                /// <summary>
                /// There are no comments for ButtonVisualStateLocalType in the schema.
                /// </summary>
                public static explicit operator DashboardZone.ButtonLocalType.ButtonVisualStateLocalType(XElement xe)
                {
                    // Wraps an existing XElement as a ButtonVisualStateLocalType through the
                    // shared type manager; the cast must be explicit.
                    return XTypedServices.ToXTypedElement<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// The dictionary must exist before BuildElementDictionary runs, since that method
                /// calls Add on the field and would fail on null. The runtime runs this constructor
                /// once, before the type is first used, so instances and metadata queries always
                /// see filled statics.
                /// </summary>
                static ButtonVisualStateLocalType()
                {
                    localElementDictionary = new Dictionary<XName, Type>();
                    BuildElementDictionary();
                    // Lists the five child names as an unordered sequence. Format is the only name
                    // passed true here, and it is also the only child that BuildElementDictionary
                    // maps to a concrete type instead of IList<>. When a child is added or
                    // renamed, keep this list, the constructor ranks and the dictionary in step.
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                new UnorderedSequenceItemContentModelEntity(XName.Get("caption", ""), false),
                                new UnorderedSequenceItemContentModelEntity(XName.Get("image-path", ""), false),
                                new UnorderedSequenceItemContentModelEntity(XName.Get("tooltip-text", ""), false),
                                new UnorderedSequenceItemContentModelEntity(XName.Get("button-caption-font-style", ""), false),
                                new UnorderedSequenceItemContentModelEntity(XName.Get("format", ""), true)});
                }
                
                /// <summary>
                /// Gives each child name a rank in the same sequence the static content model lists
                /// them: caption 0, image-path 1, tooltip-text 2, button-caption-font-style 3 and
                /// format 4. A new child needs a rank here as well as entries in the content model
                /// and the dictionary.
                /// </summary>
                public ButtonVisualStateLocalType()
                {
                    this.RegisterChildElementOrder(XName.Get("caption", ""), 0);
                    this.RegisterChildElementOrder(XName.Get("image-path", ""), 1);
                    this.RegisterChildElementOrder(XName.Get("tooltip-text", ""), 2);
                    this.RegisterChildElementOrder(XName.Get("button-caption-font-style", ""), 3);
                    this.RegisterChildElementOrder(XName.Get("format", ""), 4);
                }
                
                /// <summary>
                /// There are no comments for caption in the schema.
                /// </summary>
                public IList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.CaptionLocalType> Caption
                {
                    // Builds the caption list on first read and caches it, so later reads return
                    // the same list object.
                    get
                    {
                        if ((this._captionElements == null))
                        {
                            this._captionElements = new FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.CaptionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("caption", ""));
                        }
                        return this._captionElements;
                    }
                    // Null clears and detaches the list. The first non-null value seeds a list
                    // through Initialize, and later values replace its items through SetList.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._captionElements != null))
                            {
                                this._captionElements.Clear();
                                this._captionElements = null;
                            }
                            return;
                        }
                        if ((this._captionElements == null))
                        {
                            this._captionElements = FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.CaptionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("caption", ""));
                            return;
                        }
                        XTypedServices.SetList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.CaptionLocalType>(this._captionElements, value);
                    }
                }
                
                /// <summary>
                /// There are no comments for image-path in the schema.
                /// </summary>
                public IList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.ImagePathLocalType> ImagePath
                {
                    // Lazily builds and caches the image-path list, in the same way as Caption.
                    get
                    {
                        if ((this._imagePathElements == null))
                        {
                            this._imagePathElements = new FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.ImagePathLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("image-path", ""));
                        }
                        return this._imagePathElements;
                    }
                    // Uses the same three-way setter: detach on null, initialize on first
                    // assignment, replace in place afterwards.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._imagePathElements != null))
                            {
                                this._imagePathElements.Clear();
                                this._imagePathElements = null;
                            }
                            return;
                        }
                        if ((this._imagePathElements == null))
                        {
                            this._imagePathElements = FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.ImagePathLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("image-path", ""));
                            return;
                        }
                        XTypedServices.SetList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.ImagePathLocalType>(this._imagePathElements, value);
                    }
                }
                
                /// <summary>
                /// There are no comments for tooltip-text in the schema.
                /// </summary>
                public IList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.TooltipTextLocalType> TooltipText
                {
                    // Lazily builds and caches the tooltip-text list.
                    get
                    {
                        if ((this._tooltipTextElements == null))
                        {
                            this._tooltipTextElements = new FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.TooltipTextLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("tooltip-text", ""));
                        }
                        return this._tooltipTextElements;
                    }
                    // Uses the same three-way setter: detach on null, initialize on first
                    // assignment, replace in place afterwards.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._tooltipTextElements != null))
                            {
                                this._tooltipTextElements.Clear();
                                this._tooltipTextElements = null;
                            }
                            return;
                        }
                        if ((this._tooltipTextElements == null))
                        {
                            this._tooltipTextElements = FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.TooltipTextLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("tooltip-text", ""));
                            return;
                        }
                        XTypedServices.SetList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.TooltipTextLocalType>(this._tooltipTextElements, value);
                    }
                }
                
                /// <summary>
                /// There are no comments for button-caption-font-style in the schema.
                /// </summary>
                public IList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.ButtonCaptionFontStyleLocalType> ButtonCaptionFontStyle
                {
                    // Lazily builds and caches the button-caption-font-style list.
                    get
                    {
                        if ((this._buttonCaptionFontStyleElements == null))
                        {
                            this._buttonCaptionFontStyleElements = new FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.ButtonCaptionFontStyleLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("button-caption-font-style", ""));
                        }
                        return this._buttonCaptionFontStyleElements;
                    }
                    // Uses the same three-way setter: detach on null, initialize on first
                    // assignment, replace in place afterwards.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._buttonCaptionFontStyleElements != null))
                            {
                                this._buttonCaptionFontStyleElements.Clear();
                                this._buttonCaptionFontStyleElements = null;
                            }
                            return;
                        }
                        if ((this._buttonCaptionFontStyleElements == null))
                        {
                            this._buttonCaptionFontStyleElements = FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.ButtonCaptionFontStyleLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("button-caption-font-style", ""));
                            return;
                        }
                        XTypedServices.SetList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.ButtonCaptionFontStyleLocalType>(this._buttonCaptionFontStyleElements, value);
                    }
                }
                
                /// <summary>
                /// There are no comments for format in the schema.
                /// </summary>
                public IList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.FormatLocalType> Format
                {
                    // Lazily builds and caches the format list. Format is the child given the true
                    // flag in the content model.
                    get
                    {
                        if ((this._formatElements == null))
                        {
                            this._formatElements = new FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.FormatLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("format", ""));
                        }
                        return this._formatElements;
                    }
                    // Uses the same three-way setter. Example: assigning a list of three items
                    // when the field is null goes through Initialize; assigning another list
                    // afterwards swaps the items while keeping the list object.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._formatElements != null))
                            {
                                this._formatElements.Clear();
                                this._formatElements = null;
                            }
                            return;
                        }
                        if ((this._formatElements == null))
                        {
                            this._formatElements = FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.FormatLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("format", ""));
                            return;
                        }
                        XTypedServices.SetList<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.FormatLocalType>(this._formatElements, value);
                    }
                }
                
                /// <summary>
                /// Returns the static map filled by the static constructor, so every instance
                /// reports the same entries.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
                {
                    get
                    {
                        return localElementDictionary;
                    }
                }
                
                /// <summary>
                /// Reports button-visual-state, the same name the parent's ButtonVisualState list
                /// is keyed on.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName
                {
                    get
                    {
                        return XName.Get("button-visual-state", "");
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
                /// Returns the copy as XTypedElement; cast it back to ButtonVisualStateLocalType
                /// before reaching its lists.
                /// </summary>
                public override XTypedElement Clone()
                {
                    return XTypedServices.CloneXTypedElement<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType>(this);
                }
                
                /// <summary>
                /// The static constructor calls this right after creating the dictionary. A second
                /// call would throw on the first duplicate key. Four names map to the open
                /// IList&lt;&gt;, and format maps to FormatLocalType.
                /// </summary>
                private static void BuildElementDictionary()
                {
                    localElementDictionary.Add(XName.Get("caption", ""), typeof(IList<>));
                    localElementDictionary.Add(XName.Get("image-path", ""), typeof(IList<>));
                    localElementDictionary.Add(XName.Get("tooltip-text", ""), typeof(IList<>));
                    localElementDictionary.Add(XName.Get("button-caption-font-style", ""), typeof(IList<>));
                    localElementDictionary.Add(XName.Get("format", ""), typeof(DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.FormatLocalType));
                }
                
                /// <summary>
                /// Returns the unordered-sequence model built once in the static constructor.
                /// </summary>
                ContentModelEntity IXMetaData.GetContentModel()
                {
                    return contentModel;
                }
                
                /// <summary>
                /// There are no comments for DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.CaptionLocalType in the schema.
                /// </summary>
                public partial class CaptionLocalType : XTypedElement, IXMetaData
                {
                    
                    /// <summary>
                    /// There are no comments for CaptionLocalType in the schema.
                    /// </summary>
                    public static explicit operator DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.CaptionLocalType(XElement xe)
                    {
                        // Wraps an existing XElement as a CaptionLocalType through the shared type
                        // manager; the cast must be explicit.
                        return XTypedServices.ToXTypedElement<DashboardZone.ButtonLocalType.ButtonVisualStateLocalType.CaptionLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// The constructor shown here does no setup of its own.
                    /// </summary>
                    public CaptionLocalType()
                    {
                    }
                }
            }
        }
    }
}

#pragma warning restore 1591
