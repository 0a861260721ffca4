/*
 * Maps part of a dashboard-zone XML schema onto LINQ to XSD typed classes nested inside
 * DashboardZone: an add-in element with instance-settings and type-settings children, and the
 * pieces of a button's visual state (caption, image path, tooltip text, caption font style and
 * format). Each class wraps an XElement, and the explicit XElement casts rebind existing elements
 * to these types. List properties lazily build wrappers that read and write the wrapped element's
 * children or attributes in place; assigning null empties and discards a wrapper so the next read
 * starts a new empty one. Text-only types convert their content through the built-in xs:string
 * datatype, and the visual-state classes report their schema name, origin and the shared type
 * manager through IXMetaData.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Resources;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical
{
	/// <summary>
	/// There are no comments for DashboardZone in the schema.
	/// </summary>
	public partial class DashboardZone : XTypedElement, IXMetaData
	{
		/// <summary>
		/// There are no comments for AddInLocalType in the schema.
		/// </summary>
		public partial class AddInLocalType : XTypedElement, IXMetaData
		{
			
			/// <summary>
			/// Wrapper over the instance-settings child elements; stays null until InstanceSettings
			/// is read or assigned, and returns to null when null is assigned.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.AddInLocalType.InstanceSettingsLocalType> _instanceSettingsElements;
			/// <summary>
			/// Wrapper over the type-settings child elements, with the same null-until-used
			/// lifecycle as the instance-settings wrapper.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.AddInLocalType.TypeSettingsLocalType> _typeSettingsElements;
			
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private FeatureFlag.XFeatureFlagTypedAttributeList<string> _addInIdAttributes;
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private FeatureFlag.XFeatureFlagTypedAttributeList<string> _extensionUrlAttributes;
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private FeatureFlag.XFeatureFlagTypedAttributeList<string> _extensionVersionAttributes;
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private FeatureFlag.XFeatureFlagTypedAttributeList<string> _instanceIdAttributes;
			
			/// <summary>
			/// Static, so one dictionary is shared by every AddInLocalType instance; it is created
			/// once in the static constructor.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private static Dictionary<XName, Type> localElementDictionary;
			/// <summary>
			/// Static content model shared by all instances, built once in the static constructor
			/// after the element dictionary.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
			
			/// <summary>
			/// Explicit cast from XElement to this XTypedElement subclass.
			/// </summary>
			public static explicit operator AddInLocalType(XElement xe)
			{
				// Rebinds an existing XElement as AddInLocalType through the shared type manager,
				// so the typed properties then read and write that same element, e.g.
				// (AddInLocalType)xe.
				return XTypedServices.ToXTypedElement<AddInLocalType>(xe, LinqToXsdTypeManager.Instance);
			}
			
			/// <summary>
			/// Runs once per type before first use, in a fixed order: create the dictionary, call
			/// BuildElementDictionary, then build the content model.
			/// </summary>
			static AddInLocalType()
			{
				localElementDictionary = new Dictionary<XName, Type>();
				BuildElementDictionary();
				// Lists instance-settings and type-settings, both in the empty namespace, as the
				// items of an unordered sequence content model.
				contentModel = new UnorderedSequenceContentModelEntity(
					new UnorderedSequenceItemContentModelEntity[]{new UnorderedSequenceItemContentModelEntity(XName.Get("instance-settings", ""), false), new UnorderedSequenceItemContentModelEntity(XName.Get("type-settings", ""), false)}
					);
			}
			
			public AddInLocalType()
			{
				// Records instance-settings at position 0 and type-settings at position 1, so
				// children added through the typed lists are placed with instance-settings ahead
				// of type-settings.
				RegisterChildElementOrder(XName.Get("instance-settings", ""), 0);
				RegisterChildElementOrder(XName.Get("type-settings", ""), 1);
			}
			
			public IList<DashboardZone.AddInLocalType.InstanceSettingsLocalType> InstanceSettings
			{
				get
				{
					// The wrapper is created on first read, so reading InstanceSettings on an
					// element with no such children yields an empty list rather than null.
					if ((_instanceSettingsElements == null))
					{
						_instanceSettingsElements = new FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.AddInLocalType.InstanceSettingsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("instance-settings", ""));
					}
					return _instanceSettingsElements;
				}
				set
				{
					// Assigning null clears the existing wrapper before dropping it, which empties
					// the instance-settings content it holds; a later read then builds a fresh
					// empty wrapper.
					if ((value == null))
					{
						if ((_instanceSettingsElements != null))
						{
							_instanceSettingsElements.Clear();
							_instanceSettingsElements = null;
						}
					}
					else
					{
						// With no wrapper yet, Initialize builds one already holding the items of
						// value; otherwise the existing wrapper is refilled.
						if ((_instanceSettingsElements == null))
						{
							_instanceSettingsElements = FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.AddInLocalType.InstanceSettingsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("instance-settings", ""));
						}
						else
						{
							// SetList puts value's items into the existing wrapper instead of
							// replacing it, so a list returned by an earlier read is the same
							// object and shows the new contents.
							XTypedServices.SetList(_instanceSettingsElements, value);
						}
					}
				}
			}
			
			public IList<DashboardZone.AddInLocalType.TypeSettingsLocalType> TypeSettings
			{
				get
				{
					// Same lazy creation as InstanceSettings, here for type-settings children.
					if ((_typeSettingsElements == null))
					{
						_typeSettingsElements = new FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.AddInLocalType.TypeSettingsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("type-settings", ""));
					}
					return _typeSettingsElements;
				}
				set
				{
					// Same null handling as InstanceSettings: clear first, then drop the wrapper.
					if ((value == null))
					{
						if ((_typeSettingsElements != null))
						{
							_typeSettingsElements.Clear();
							_typeSettingsElements = null;
						}
					}
					else
					{
						// Builds the wrapper from value when none exists; otherwise refills the
						// current one so earlier references stay valid.
						if ((_typeSettingsElements == null))
						{
							_typeSettingsElements = FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.AddInLocalType.TypeSettingsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("type-settings", ""));
						}
						else
						{
							XTypedServices.SetList(_typeSettingsElements, value);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// There are no comments for ButtonLocalType in the schema.
		/// </summary>
		public partial class ButtonLocalType : XTypedElement, IXMetaData
		{
			
			/// <summary>
			/// There are no comments for ButtonVisualStateLocalType in the schema.
			/// </summary>
			public partial class ButtonVisualStateLocalType : XTypedElement, IXMetaData
			{
				/// <summary>
				/// There are no comments for CaptionLocalType in the schema.
				/// </summary>
				public partial class CaptionLocalType : XTypedElement, IXMetaData
				{
					/// <summary>
					/// Gets or sets the typed value of this XTypedText instance.
					/// </summary>
					public string TypedValue
					{
						get
						{
							// An instance not bound to an element has no Untyped value, and the
							// getter returns null instead of throwing.
							XElement temp = Untyped;
							if ((temp == null)) return default(string);
							// Converts the element's text through the built-in xs:string datatype;
							// for <caption>Run</caption> the result is "Run".
							return ((string)(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(temp.Value, typeof(string))));
						}
						set
						{
							// Writes the new text through the same xs:string datatype used by the
							// getter, so a value set here reads back unchanged.
							SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
						}
					}
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					XName IXMetaData.SchemaName
					{
						get
						{
							// Schema name is caption in the empty namespace, matching the
							// unqualified names used throughout this schema.
							return XName.Get("caption", "");
						}
					}
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					SchemaOrigin IXMetaData.TypeOrigin
					{
						get
						{
							// Marks the type as coming from a fragment of the schema.
							return SchemaOrigin.Fragment;
						}
					}
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					ILinqToXsdTypeManager IXMetaData.TypeManager
					{
						get
						{
							// Reports the shared type-manager singleton, the same one the explicit
							// casts use.
							return LinqToXsdTypeManager.Instance;
						}
					}
					
					public override XTypedElement Clone()
					{
						// Produces a copy through XTypedServices, which works on the wrapped
						// element rather than on this wrapper alone.
						return XTypedServices.CloneXTypedElement(this);
					}
					
					ContentModelEntity IXMetaData.GetContentModel()
					{
						// Default content model: the element carries text, so there is no
						// child-element order to enforce.
						return ContentModelEntity.Default;
					}
				}
				/// <summary>
				/// There are no comments for ImagePathLocalType in the schema.
				/// </summary>
				public partial class ImagePathLocalType : XTypedElement, IXMetaData
				{
					/// <summary>
					/// Explicit cast from XElement to this XTypedElement subclass.
					/// </summary>
					public static explicit operator ImagePathLocalType(XElement xe)
					{
						// Rebinds an XElement as ImagePathLocalType through the shared type
						// manager.
						return XTypedServices.ToXTypedElement<ImagePathLocalType>(xe, LinqToXsdTypeManager.Instance);
					}
					
					/// <summary>
					/// Initializes a new instance of the ImagePathLocalType class.
					/// </summary>
					public ImagePathLocalType()
					{
					}
					/// <summary>
					/// Gets or sets the typed value of this XTypedText instance.
					/// </summary>
					public string TypedValue
					{
						get
						{
							XElement temp = Untyped;
							// Unbound instance: returns null rather than reading element text.
							if ((temp == null)) return default(string);
							// Returns the element text converted through xs:string;
							// <image-path>icons/run.png</image-path> yields "icons/run.png".
							return ((string)(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(temp.Value, typeof(string))));
						}
						set
						{
							// Stores the value as element text via the xs:string datatype.
							SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
						}
					}
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					XName IXMetaData.SchemaName
					{
						get
						{
							// Schema name image-path, empty namespace.
							return XName.Get("image-path", "");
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
					
					public override XTypedElement Clone()
					{
						// Copies through XTypedServices, like the other visual-state types.
						return XTypedServices.CloneXTypedElement(this);
					}
					
					ContentModelEntity IXMetaData.GetContentModel()
					{
						// Text-only content, so the default content model applies.
						return ContentModelEntity.Default;
					}
				}
				/// <summary>
				/// There are no comments for TooltipTextLocalType in the schema.
				/// </summary>
				public partial class TooltipTextLocalType : XTypedElement, IXMetaData
				{
					/// <summary>
					/// Explicit cast from XElement to this XTypedElement subclass.
					/// </summary>
					public static explicit operator TooltipTextLocalType(XElement xe)
					{
						// Rebinds an XElement as TooltipTextLocalType through the shared type
						// manager.
						return XTypedServices.ToXTypedElement<TooltipTextLocalType>(xe, LinqToXsdTypeManager.Instance);
					}
					
					/// <summary>
					/// Initializes a new instance of the TooltipTextLocalType class.
					/// </summary>
					public TooltipTextLocalType()
					{
					}
					/// <summary>
					/// Gets or sets the typed value of this XTypedText instance.
					/// </summary>
					public string TypedValue
					{
						get
						{
							XElement temp = Untyped;
							// Returns null when no element is bound.
							if ((temp == null)) return default(string);
							// Element text passes through the xs:string datatype;
							// <tooltip-text>Refresh</tooltip-text> reads as "Refresh".
							return ((string)(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(temp.Value, typeof(string))));
						}
						set
						{
							// Writes text with the same datatype the getter reads with.
							SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
						}
					}
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					XName IXMetaData.SchemaName
					{
						get
						{
							// Schema name tooltip-text, empty namespace.
							return XName.Get("tooltip-text", "");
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
					
					public override XTypedElement Clone()
					{
						return XTypedServices.CloneXTypedElement(this);
					}
					
					ContentModelEntity IXMetaData.GetContentModel()
					{
						// Text-only content, so the default content model applies.
						return ContentModelEntity.Default;
					}
				}
				/// <summary>
				/// There are no comments for ButtonCaptionFontStyleLocalType in the schema.
				/// </summary>
				public partial class ButtonCaptionFontStyleLocalType : XTypedElement, IXMetaData
				{
					
					/// <summary>
					/// One lazily created list per font attribute; bold, italic and underline are
					/// typed as nullable booleans, fontsize as a nullable int, and fontcolor and
					/// fontname as strings.
					/// </summary>
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<bool>> _boldAttributes;
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private FeatureFlag.XFeatureFlagTypedAttributeList<string> _fontColorAttributes;
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private FeatureFlag.XFeatureFlagTypedAttributeList<string> _fontNameAttributes;
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<int>> _fontSizeAttributes;
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<bool>> _italicAttributes;
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<bool>> _underlineAttributes;
					
					/// <summary>
					/// Explicit cast from XElement to this XTypedElement subclass.
					/// </summary>
					public static explicit operator ButtonCaptionFontStyleLocalType(XElement xe)
					{
						// Rebinds an XElement as ButtonCaptionFontStyleLocalType so its font
						// attributes can be read through the typed lists.
						return XTypedServices.ToXTypedElement<ButtonCaptionFontStyleLocalType>(xe, LinqToXsdTypeManager.Instance);
					}
					
					/// <summary>
					/// Initializes a new instance of the ButtonCaptionFontStyleLocalType class.
					/// </summary>
					public ButtonCaptionFontStyleLocalType()
					{
					}
					/// <summary>
					/// Gets or sets the typed list of XAttribute instances named "bold" that are accessible from this XTypedElement instance. 
					/// </summary>
					public FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<bool>> Bold
					{
						get
						{
							// Created on first read, so reading Bold on an element without a bold
							// attribute gives an empty list, not null.
							if ((this._boldAttributes == null))
							{
								// XmlTypeCode.Boolean drives conversion of the attribute text:
								// bold="true" reads as true.
								this._boldAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<bool>>(this, XName.Get("bold", ""), XmlTypeCode.Boolean);
							}
							return this._boldAttributes;
						}
						set
						{
							// Assigning null clears the bold list before dropping it, then the
							// next read creates a new empty list.
							if ((value == null))
							{
								if ((this._boldAttributes != null))
								{
									this._boldAttributes.Clear();
									this._boldAttributes = null;
								}
							}
							else
							{
								if ((this._boldAttributes == null))
								{
									// No list yet: Initialize builds one already holding value's
									// items, bound to the bold attribute.
									this._boldAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<bool>>.Initialize(this, value, XName.Get("bold", ""), XmlTypeCode.Boolean);
								}
								else
								{
									// Existing list is refilled in place, so references from
									// earlier reads stay current.
									XTypedServices.SetList(this._boldAttributes, value);
								}
							}
						}
					}
					/// <summary>
					/// Gets or sets the typed list of XAttribute instances named "fontcolor" that are accessible from this XTypedElement instance. 
					/// </summary>
					public FeatureFlag.XFeatureFlagTypedAttributeList<string> FontColor
					{
						get
						{
							if ((this._fontColorAttributes == null))
							{
								// Note the attribute name is fontcolor with no hyphen, unlike the
								// hyphenated element names; its text is kept as a string with no
								// colour parsing here.
								this._fontColorAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("fontcolor", ""), XmlTypeCode.String);
							}
							return this._fontColorAttributes;
						}
						set
						{
							if ((value == null))
							{
								if ((this._fontColorAttributes != null))
								{
									this._fontColorAttributes.Clear();
									this._fontColorAttributes = null;
								}
							}
							else
							{
								if ((this._fontColorAttributes == null))
								{
									this._fontColorAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("fontcolor", ""), XmlTypeCode.String);
								}
								else
								{
									XTypedServices.SetList(this._fontColorAttributes, value);
								}
							}
						}
					}
					/// <summary>
					/// Gets or sets the typed list of XAttribute instances named "fontname" that are accessible from this XTypedElement instance. 
					/// </summary>
					public FeatureFlag.XFeatureFlagTypedAttributeList<string> FontName
					{
						get
						{
							if ((this._fontNameAttributes == null))
							{
								// Attribute name fontname, again without a hyphen; the text is
								// read as a plain string.
								this._fontNameAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("fontname", ""), XmlTypeCode.String);
							}
							return this._fontNameAttributes;
						}
						set
						{
							if ((value == null))
							{
								if ((this._fontNameAttributes != null))
								{
									this._fontNameAttributes.Clear();
									this._fontNameAttributes = null;
								}
							}
							else
							{
								if ((this._fontNameAttributes == null))
								{
									this._fontNameAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("fontname", ""), XmlTypeCode.String);
								}
								else
								{
									XTypedServices.SetList(this._fontNameAttributes, value);
								}
							}
						}
					}
					/// <summary>
					/// Gets or sets the typed list of XAttribute instances named "fontsize" that are accessible from this XTypedElement instance. 
					/// </summary>
					public FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<int>> FontSize
					{
						get
						{
							if ((this._fontSizeAttributes == null))
							{
								// XmlTypeCode.Int converts the attribute text: fontsize="12" reads
								// as 12.
								this._fontSizeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<int>>(this, XName.Get("fontsize", ""), XmlTypeCode.Int);
							}
							return this._fontSizeAttributes;
						}
						set
						{
							// Same null handling as Bold: clear, then drop, so the next read
							// starts empty.
							if ((value == null))
							{
								if ((this._fontSizeAttributes != null))
								{
									this._fontSizeAttributes.Clear();
									this._fontSizeAttributes = null;
								}
							}
							else
							{
								if ((this._fontSizeAttributes == null))
								{
									this._fontSizeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<int>>.Initialize(this, value, XName.Get("fontsize", ""), XmlTypeCode.Int);
								}
								else
								{
									XTypedServices.SetList(this._fontSizeAttributes, value);
								}
							}
						}
					}
					/// <summary>
					/// Gets or sets the typed list of XAttribute instances named "italic" that are accessible from this XTypedElement instance. 
					/// </summary>
					public FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<bool>> Italic
					{
						get
						{
							if ((this._italicAttributes == null))
							{
								// Typed as xs:boolean like bold: italic="false" reads as false.
								this._italicAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<bool>>(this, XName.Get("italic", ""), XmlTypeCode.Boolean);
							}
							return this._italicAttributes;
						}
						set
						{
							if ((value == null))
							{
								if ((this._italicAttributes != null))
								{
									this._italicAttributes.Clear();
									this._italicAttributes = null;
								}
							}
							else
							{
								if ((this._italicAttributes == null))
								{
									this._italicAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<bool>>.Initialize(this, value, XName.Get("italic", ""), XmlTypeCode.Boolean);
								}
								else
								{
									XTypedServices.SetList(this._italicAttributes, value);
								}
							}
						}
					}
					/// <summary>
					/// Gets or sets the typed list of XAttribute instances named "underline" that are accessible from this XTypedElement instance. 
					/// </summary>
					public FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<bool>> Underline
					{
						get
						{
							if ((this._underlineAttributes == null))
							{
								// Same boolean typing as bold and italic.
								this._underlineAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<bool>>(this, XName.Get("underline", ""), XmlTypeCode.Boolean);
							}
							return this._underlineAttributes;
						}
						set
						{
							if ((value == null))
							{
								if ((this._underlineAttributes != null))
								{
									this._underlineAttributes.Clear();
									this._underlineAttributes = null;
								}
							}
							else
							{
								if ((this._underlineAttributes == null))
								{
									this._underlineAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<bool>>.Initialize(this, value, XName.Get("underline", ""), XmlTypeCode.Boolean);
								}
								else
								{
									XTypedServices.SetList(this._underlineAttributes, value);
								}
							}
						}
					}
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					XName IXMetaData.SchemaName
					{
						get
						{
							// Schema name button-caption-font-style, empty namespace.
							return XName.Get("button-caption-font-style", "");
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
					
					public override XTypedElement Clone()
					{
						return XTypedServices.CloneXTypedElement(this);
					}
					
					ContentModelEntity IXMetaData.GetContentModel()
					{
						// Content is attributes only, so the default content model applies.
						return ContentModelEntity.Default;
					}
				}
				/// <summary>
				/// There are no comments for FormatLocalType in the schema.
				/// </summary>
				public partial class FormatLocalType : XTypedElement, IXMetaData
				{
					
					/// <summary>
					/// Lazily created lists for the attr and value attributes, both typed as
					/// strings.
					/// </summary>
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private FeatureFlag.XFeatureFlagTypedAttributeList<string> _attrAttributes;
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private FeatureFlag.XFeatureFlagTypedAttributeList<string> _valueAttributes;
					
					/// <summary>
					/// Explicit cast from XElement to this XTypedElement subclass.
					/// </summary>
					public static explicit operator FormatLocalType(XElement xe)
					{
						// Rebinds an XElement as FormatLocalType through the shared type manager.
						return XTypedServices.ToXTypedElement<FormatLocalType>(xe, LinqToXsdTypeManager.Instance);
					}
					
					/// <summary>
					/// Initializes a new instance of the FormatLocalType class.
					/// </summary>
					public FormatLocalType()
					{
					}
					/// <summary>
					/// Gets or sets the typed list of XAttribute instances named "attr" that are accessible from this XTypedElement instance. 
					/// </summary>
					public FeatureFlag.XFeatureFlagTypedAttributeList<string> Attr
					{
						get
						{
							if ((this._attrAttributes == null))
							{
								// Created on first read and bound to the attr attribute, converted
								// as xs:string.
								this._attrAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("attr", ""), XmlTypeCode.String);
							}
							return this._attrAttributes;
						}
						set
						{
							// Assigning null clears then drops the list, so the next read starts a
							// new empty one.
							if ((value == null))
							{
								if ((this._attrAttributes != null))
								{
									this._attrAttributes.Clear();
									this._attrAttributes = null;
								}
							}
							else
							{
								if ((this._attrAttributes == null))
								{
									this._attrAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("attr", ""), XmlTypeCode.String);
								}
								else
								{
									// Refills the existing list in place, so earlier references
									// see the new items.
									XTypedServices.SetList(this._attrAttributes, value);
								}
							}
						}
					}
					/// <summary>
					/// Gets or sets the typed list of XAttribute instances named "value" that are accessible from this XTypedElement instance. 
					/// </summary>
					public FeatureFlag.XFeatureFlagTypedAttributeList<string> Value
					{
						get
						{
							if ((this._valueAttributes == null))
							{
								// Created on first read and bound to the value attribute,
								// converted as xs:string.
								this._valueAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("value", ""), XmlTypeCode.String);
							}
							return this._valueAttributes;
						}
						set
						{
							// Inside this setter the keyword value is the assigned list, not the
							// Value property or the value attribute.
							if ((value == null))
							{
								if ((this._valueAttributes != null))
								{
									this._valueAttributes.Clear();
									this._valueAttributes = null;
								}
							}
							else
							{
								if ((this._valueAttributes == null))
								{
									this._valueAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("value", ""), XmlTypeCode.String);
								}
								else
								{
									XTypedServices.SetList(this._valueAttributes, value);
								}
							}
						}
					}
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					XName IXMetaData.SchemaName
					{
						get
						{
							// Schema name format, empty namespace.
							return XName.Get("format", "");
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
					
					public override XTypedElement Clone()
					{
						return XTypedServices.CloneXTypedElement(this);
					}
					
					ContentModelEntity IXMetaData.GetContentModel()
					{
						// Content is attributes only, so the default content model applies.
						return ContentModelEntity.Default;
					}
				}
			}
		}
	}
}
