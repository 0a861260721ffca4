/*
 * Typed LINQ to XSD wrappers over parts of a data-source element in workbook XML: an
 * overridable-settings element with two string-valued leaf children, an aliases element with an
 * enabled attribute, and a mapped-images element holding mapped-image entries. Each mapped-image
 * entry carries mapping, image-options and groupfilter children plus caption, expression and name
 * attributes. Every class reports its schema name, its Fragment origin and the shared
 * LinqToXsdTypeManager through explicit IXMetaData members. Child collections and attributes are
 * exposed as list wrappers that bind to the owning element and are created lazily on first read or
 * first assignment. The containers build a static name-to-type dictionary before their content
 * model, and each instance registers a position for every child name.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Xml.Schema;
using System.CodeDom.Compiler;
using System.Xml;
using global::Xml.Schema.Linq;
using System.Diagnostics;

namespace Seldavex.PowerTools.Workbook.Physical {
	public partial class WorkbookDataSources : XTypedElement, IXMetaData {
		
		public partial class DataSourceLocalType : XTypedElement, ISeldavexFileRootElement, IXMetaData {
			
			public partial class OverridableSettingsLocalType : XTypedElement, IXMetaData {
				
				/// <summary>
				/// Returns the static dictionary object itself rather than a copy, so every
				/// instance sees the same map, and anything added through this property affects the
				/// whole type.
				/// </summary>
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
					get {
						return localElementDictionary;
					}
				}
				
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				XName IXMetaData.SchemaName {
					get {
						// The element is unqualified: the empty namespace string puts
						// overridable-settings in no namespace, which matches the registered child
						// names.
						return XName.Get("overridable-settings", "");
					}
				}
				
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				SchemaOrigin IXMetaData.TypeOrigin {
					get {
						return SchemaOrigin.Fragment;
					}
				}
				
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				ILinqToXsdTypeManager IXMetaData.TypeManager {
					get {
						// Every class in this file returns the same singleton here, and it is also
						// the manager passed to the XElement casts and to the element list
						// wrappers.
						return LinqToXsdTypeManager.Instance;
					}
				}
				
				/// <summary>
				/// Cloning is delegated to XTypedServices, so a clone comes back as an
				/// XTypedElement and callers must cast it to the concrete type.
				/// </summary>
				public override XTypedElement Clone() {
					return XTypedServices.CloneXTypedElement(this);
				}
				
				/// <summary>
				/// The three child names are registered against the open generic IList&lt;&gt;
				/// rather than a concrete element type, unlike MappedImagesLocalType, which
				/// registers MappedImageLocalType. Dictionary.Add throws ArgumentException on a
				/// repeated key, so this must run only once per type.
				/// </summary>
				private static void BuildElementDictionary() {
					localElementDictionary.Add(XName.Get("date-options", ""), typeof(IList<>));
					localElementDictionary.Add(XName.Get("default-date-format", ""), typeof(IList<>));
					localElementDictionary.Add(XName.Get("default-calendar-type", ""), typeof(IList<>));
				}
				
				ContentModelEntity IXMetaData.GetContentModel() {
					return contentModel;
				}
				
				public class DefaultDateFormatLocalType : XTypedElement, IXMetaData {
					
					/// <summary>
					/// Wraps an existing XElement in this typed view through the shared type
					/// manager, so a parsed default-date-format node can be read through
					/// TypedValue.
					/// </summary>
					public static explicit operator DefaultDateFormatLocalType(XElement xe) {
						return XTypedServices.ToXTypedElement<DefaultDateFormatLocalType>(xe, LinqToXsdTypeManager.Instance);
					}
					
					public DefaultDateFormatLocalType() {
					}
					
					/// <summary>
					/// The getter returns null when there is no underlying element. Otherwise it
					/// passes the element text through the built-in xs:string datatype's
					/// ChangeType, so text "dd.MM.yyyy" comes back unchanged as "dd.MM.yyyy". The
					/// setter writes through SetValue with the same datatype, so reads and writes
					/// use one conversion.
					/// </summary>
					public string TypedValue {
						get {
							XElement e = this.Untyped;
							if ((e == null)) {
								return null;
							}
							return ((string)(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(e.Value, typeof(string))));
						}
						set {
							SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
						}
					}
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					XName IXMetaData.SchemaName {
						get {
							return XName.Get("default-date-format", "");
						}
					}
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					SchemaOrigin IXMetaData.TypeOrigin {
						get {
							return SchemaOrigin.Fragment;
						}
					}
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					ILinqToXsdTypeManager IXMetaData.TypeManager {
						get {
							return LinqToXsdTypeManager.Instance;
						}
					}
					
					public override XTypedElement Clone() {
						return XTypedServices.CloneXTypedElement(this);
					}
					
					ContentModelEntity IXMetaData.GetContentModel() {
						// A leaf holding only text has no child element model, so the library
						// default entity is returned instead of a built content model.
						return ContentModelEntity.Default;
					}
				}
				
				/// <summary>
				/// Same shape as DefaultDateFormatLocalType. Only the schema name returned by
				/// SchemaName differs.
				/// </summary>
				public class DefaultCalendarTypeLocalType : XTypedElement, IXMetaData {
					
					public static explicit operator DefaultCalendarTypeLocalType(XElement xe) {
						return XTypedServices.ToXTypedElement<DefaultCalendarTypeLocalType>(xe, LinqToXsdTypeManager.Instance);
					}
					
					public DefaultCalendarTypeLocalType() {
					}
					
					/// <summary>
					/// Same null-safe xs:string round trip as
					/// DefaultDateFormatLocalType.TypedValue: no element gives null, otherwise the
					/// element text is converted and returned.
					/// </summary>
					public string TypedValue {
						get {
							XElement e = this.Untyped;
							if ((e == null)) {
								return null;
							}
							return ((string)(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(e.Value, typeof(string))));
						}
						set {
							SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
						}
					}
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					XName IXMetaData.SchemaName {
						get {
							return XName.Get("default-calendar-type", "");
						}
					}
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					SchemaOrigin IXMetaData.TypeOrigin {
						get {
							return SchemaOrigin.Fragment;
						}
					}
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					ILinqToXsdTypeManager IXMetaData.TypeManager {
						get {
							return LinqToXsdTypeManager.Instance;
						}
					}
					
					public override XTypedElement Clone() {
						return XTypedServices.CloneXTypedElement(this);
					}
					
					ContentModelEntity IXMetaData.GetContentModel() {
						return ContentModelEntity.Default;
					}
				}
			}
			
			public class AliasesLocalType : XTypedElement, IXMetaData {
				
				/// <summary>
				/// Cache for the enabled attribute wrapper. It stays null until Enabled is first
				/// read or set, and it goes back to null when null is assigned.
				/// </summary>
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList _enabledAttributes;
				
				public static explicit operator AliasesLocalType(XElement xe) {
					return XTypedServices.ToXTypedElement<AliasesLocalType>(xe, LinqToXsdTypeManager.Instance);
				}
				
				public AliasesLocalType() {
				}
				
				/// <summary>
				/// On the first read, the getter builds an empty wrapper bound to this element for
				/// the enabled attribute, typed as xs:boolean and given the literals "yes" and
				/// "no". Later reads return the same cached instance, so changes made through it
				/// persist.
				/// </summary>
				public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList Enabled {
					get {
						if ((this._enabledAttributes == null)) {
							this._enabledAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList(this, XName.Get("enabled", ""), XmlTypeCode.Boolean, "yes", "no");
						}
						return this._enabledAttributes;
					}
					set {
						// Assigning null empties any cached wrapper and then drops it, so the next
						// read of Enabled builds a fresh wrapper. If nothing was cached, null does
						// nothing.
						if ((value == null)) {
							if ((this._enabledAttributes != null)) {
								this._enabledAttributes.Clear();
								this._enabledAttributes = null;
							}
						}
						else {
							if ((this._enabledAttributes == null)) {
								// With no cached wrapper, Initialize builds one bound to this
								// element and seeded from the assigned list, using the same name,
								// type code and literals as the getter.
								this._enabledAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, XName.Get("enabled", ""), XmlTypeCode.Boolean, "yes", "no");
							}
							else {
								// When a wrapper already exists, SetList replaces its contents
								// with the assigned items, so references that callers already hold
								// stay valid.
								XTypedServices.SetList(this._enabledAttributes, value);
							}
						}
					}
				}
				
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				XName IXMetaData.SchemaName {
					get {
						return XName.Get("aliases", "");
					}
				}
				
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				SchemaOrigin IXMetaData.TypeOrigin {
					get {
						return SchemaOrigin.Fragment;
					}
				}
				
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				ILinqToXsdTypeManager IXMetaData.TypeManager {
					get {
						return LinqToXsdTypeManager.Instance;
					}
				}
				
				public override XTypedElement Clone() {
					return XTypedServices.CloneXTypedElement(this);
				}
				
				ContentModelEntity IXMetaData.GetContentModel() {
					return ContentModelEntity.Default;
				}
			}
			
			public partial class MappedImagesLocalType : XTypedElement, IXMetaData {
				
				/// <summary>
				/// Lazily created wrapper over the mapped-image children. It follows the same null,
				/// initialize and replace rules as AliasesLocalType.Enabled.
				/// </summary>
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				private FeatureFlag.XFeatureFlagTypedElementList<MappedImageLocalType> _mappedImageElements;
				
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				private static Dictionary<XName, System.Type> localElementDictionary;
				
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
				
				public static explicit operator MappedImagesLocalType(XElement xe) {
					return XTypedServices.ToXTypedElement<MappedImagesLocalType>(xe, LinqToXsdTypeManager.Instance);
				}
				
				/// <summary>
				/// The dictionary must be created before BuildElementDictionary runs, because that
				/// method calls Add on it. If the order were swapped, type initialization would
				/// fail with a NullReferenceException.
				/// </summary>
				static MappedImagesLocalType() {
					localElementDictionary = new Dictionary<XName, System.Type>();
					BuildElementDictionary();
					// The content model is an unordered sequence with a single mapped-image item
					// whose flag is true. The three items of MappedImageLocalType pass false.
					contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
								new UnorderedSequenceItemContentModelEntity(XName.Get("mapped-image", ""), true)});
				}
				
				public MappedImagesLocalType() {
					// Each instance registers mapped-image at position 0, the only child name this
					// container knows.
					RegisterChildElementOrder(XName.Get("mapped-image", ""), 0);
				}
				
				/// <summary>
				/// Reading this property never returns null. A wrapper over the mapped-image
				/// children is built on demand, and the setter clears, initializes or replaces it
				/// under the same three cases as AliasesLocalType.Enabled.
				/// </summary>
				public IList<MappedImageLocalType> MappedImage {
					get {
						if ((this._mappedImageElements == null)) {
							this._mappedImageElements = new FeatureFlag.XFeatureFlagTypedElementList<MappedImageLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("mapped-image", ""));
						}
						return this._mappedImageElements;
					}
					set {
						if ((value == null)) {
							if ((this._mappedImageElements != null)) {
								this._mappedImageElements.Clear();
								this._mappedImageElements = null;
							}
						}
						else {
							if ((this._mappedImageElements == null)) {
								this._mappedImageElements = FeatureFlag.XFeatureFlagTypedElementList<MappedImageLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("mapped-image", ""));
							}
							else {
								XTypedServices.SetList(this._mappedImageElements, value);
							}
						}
					}
				}
				
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
					get {
						return localElementDictionary;
					}
				}
				
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				XName IXMetaData.SchemaName {
					get {
						return XName.Get("mapped-images", "");
					}
				}
				
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				SchemaOrigin IXMetaData.TypeOrigin {
					get {
						return SchemaOrigin.Fragment;
					}
				}
				
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				ILinqToXsdTypeManager IXMetaData.TypeManager {
					get {
						return LinqToXsdTypeManager.Instance;
					}
				}
				
				public override XTypedElement Clone() {
					return XTypedServices.CloneXTypedElement(this);
				}
				
				private static void BuildElementDictionary() {
					// Unlike the open IList<> entries in the other classes, mapped-image is
					// registered with its concrete MappedImageLocalType, so the map names the
					// exact element type.
					localElementDictionary.Add(XName.Get("mapped-image", ""), typeof(MappedImageLocalType));
				}
				
				ContentModelEntity IXMetaData.GetContentModel() {
					return contentModel;
				}
				
				public partial class MappedImageLocalType : XTypedElement, IXMetaData {
					
					/// <summary>
					/// The six caches below are each null until their property is first read or
					/// assigned, and each returns to null when null is assigned.
					/// </summary>
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private FeatureFlag.XFeatureFlagTypedElementList<MappingLocalType> _mappingElements;
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private FeatureFlag.XFeatureFlagTypedElementList<ImageOptionsLocalType> _imageOptionsElements;
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private FeatureFlag.XFeatureFlagTypedElementList<SetFunctionGroupFilter> _groupFilterElements;
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private FeatureFlag.XFeatureFlagTypedAttributeList<string> _captionAttributes;
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private FeatureFlag.XFeatureFlagTypedAttributeList<string> _expressionAttributes;
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private static Dictionary<XName, System.Type> localElementDictionary;
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
					
					public static explicit operator MappedImageLocalType(XElement xe) {
						return XTypedServices.ToXTypedElement<MappedImageLocalType>(xe, LinqToXsdTypeManager.Instance);
					}
					
					/// <summary>
					/// This follows the same order as MappedImagesLocalType: the dictionary first,
					/// then BuildElementDictionary, then the content model. Each item here passes
					/// false as its flag.
					/// </summary>
					static MappedImageLocalType() {
						localElementDictionary = new Dictionary<XName, System.Type>();
						BuildElementDictionary();
						contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
									new UnorderedSequenceItemContentModelEntity(XName.Get("mapping", ""), false),
									new UnorderedSequenceItemContentModelEntity(XName.Get("image-options", ""), false),
									new UnorderedSequenceItemContentModelEntity(XName.Get("groupfilter", ""), false)});
					}
					
					/// <summary>
					/// The positions follow the order of the content model items: mapping is 0,
					/// image-options is 1 and groupfilter is 2.
					/// </summary>
					public MappedImageLocalType() {
						RegisterChildElementOrder(XName.Get("mapping", ""), 0);
						RegisterChildElementOrder(XName.Get("image-options", ""), 1);
						RegisterChildElementOrder(XName.Get("groupfilter", ""), 2);
					}
					
					/// <summary>
					/// Element wrapper for mapping children. On first read it is created empty and
					/// bound to this element; assigning null clears it and drops it, and assigning
					/// a list either initializes it or replaces its contents through SetList.
					/// </summary>
					public IList<MappingLocalType> Mapping {
						get {
							if ((this._mappingElements == null)) {
								this._mappingElements = new FeatureFlag.XFeatureFlagTypedElementList<MappingLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("mapping", ""));
							}
							return this._mappingElements;
						}
						set {
							if ((value == null)) {
								if ((this._mappingElements != null)) {
									this._mappingElements.Clear();
									this._mappingElements = null;
								}
							}
							else {
								if ((this._mappingElements == null)) {
									this._mappingElements = FeatureFlag.XFeatureFlagTypedElementList<MappingLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("mapping", ""));
								}
								else {
									XTypedServices.SetList(this._mappingElements, value);
								}
							}
						}
					}
					
					/// <summary>
					/// Same lazy wrapper pattern as Mapping, over image-options children.
					/// </summary>
					public IList<ImageOptionsLocalType> ImageOptions {
						get {
							if ((this._imageOptionsElements == null)) {
								this._imageOptionsElements = new FeatureFlag.XFeatureFlagTypedElementList<ImageOptionsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("image-options", ""));
							}
							return this._imageOptionsElements;
						}
						set {
							if ((value == null)) {
								if ((this._imageOptionsElements != null)) {
									this._imageOptionsElements.Clear();
									this._imageOptionsElements = null;
								}
							}
							else {
								if ((this._imageOptionsElements == null)) {
									this._imageOptionsElements = FeatureFlag.XFeatureFlagTypedElementList<ImageOptionsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("image-options", ""));
								}
								else {
									XTypedServices.SetList(this._imageOptionsElements, value);
								}
							}
						}
					}
					
					/// <summary>
					/// Same pattern again over groupfilter children, typed as
					/// SetFunctionGroupFilter rather than a nested local type.
					/// </summary>
					public IList<SetFunctionGroupFilter> GroupFilter {
						get {
							if ((this._groupFilterElements == null)) {
								this._groupFilterElements = new FeatureFlag.XFeatureFlagTypedElementList<SetFunctionGroupFilter>(this, LinqToXsdTypeManager.Instance, XName.Get("groupfilter", ""));
							}
							return this._groupFilterElements;
						}
						set {
							if ((value == null)) {
								if ((this._groupFilterElements != null)) {
									this._groupFilterElements.Clear();
									this._groupFilterElements = null;
								}
							}
							else {
								if ((this._groupFilterElements == null)) {
									this._groupFilterElements = FeatureFlag.XFeatureFlagTypedElementList<SetFunctionGroupFilter>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("groupfilter", ""));
								}
								else {
									XTypedServices.SetList(this._groupFilterElements, value);
								}
							}
						}
					}
					
					/// <summary>
					/// The caption attribute is exposed as a typed string attribute list with
					/// xs:string as its type code. It is built lazily on first read, and the setter
					/// follows the same null, initialize and replace cases as the element lists.
					/// </summary>
					public FeatureFlag.XFeatureFlagTypedAttributeList<string> Caption {
						get {
							if ((this._captionAttributes == null)) {
								this._captionAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("caption", ""), XmlTypeCode.String);
							}
							return this._captionAttributes;
						}
						set {
							if ((value == null)) {
								if ((this._captionAttributes != null)) {
									this._captionAttributes.Clear();
									this._captionAttributes = null;
								}
							}
							else {
								if ((this._captionAttributes == null)) {
									this._captionAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("caption", ""), XmlTypeCode.String);
								}
								else {
									XTypedServices.SetList(this._captionAttributes, value);
								}
							}
						}
					}
					
					/// <summary>
					/// The expression attribute is handled the same way as Caption: a lazily built
					/// xs:string attribute list with the same null, initialize and replace cases.
					/// </summary>
					public FeatureFlag.XFeatureFlagTypedAttributeList<string> Expression {
						get {
							if ((this._expressionAttributes == null)) {
								this._expressionAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("expression", ""), XmlTypeCode.String);
							}
							return this._expressionAttributes;
						}
						set {
							if ((value == null)) {
								if ((this._expressionAttributes != null)) {
									this._expressionAttributes.Clear();
									this._expressionAttributes = null;
								}
							}
							else {
								if ((this._expressionAttributes == null)) {
									this._expressionAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("expression", ""), XmlTypeCode.String);
								}
								else {
									XTypedServices.SetList(this._expressionAttributes, value);
								}
							}
						}
					}
					
					/// <summary>
					/// The name attribute is handled the same way as Caption, under the attribute
					/// name "name" in no namespace.
					/// </summary>
					public FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
						get {
							if ((this._nameAttributes == null)) {
								this._nameAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), XmlTypeCode.String);
							}
							return this._nameAttributes;
						}
						set {
							if ((value == null)) {
								if ((this._nameAttributes != null)) {
									this._nameAttributes.Clear();
									this._nameAttributes = null;
								}
							}
							else {
								if ((this._nameAttributes == null)) {
									this._nameAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), XmlTypeCode.String);
								}
								else {
									XTypedServices.SetList(this._nameAttributes, value);
								}
							}
						}
					}
					
					/// <summary>
					/// Returns the shared static dictionary for this type, built once by its static
					/// constructor.
					/// </summary>
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
						get {
							return localElementDictionary;
						}
					}
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					XName IXMetaData.SchemaName {
						get {
							return XName.Get("mapped-image", "");
						}
					}
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					SchemaOrigin IXMetaData.TypeOrigin {
						get {
							return SchemaOrigin.Fragment;
						}
					}
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					ILinqToXsdTypeManager IXMetaData.TypeManager {
						get {
							return LinqToXsdTypeManager.Instance;
						}
					}
					
					public override XTypedElement Clone() {
						return XTypedServices.CloneXTypedElement(this);
					}
					
					/// <summary>
					/// As in OverridableSettingsLocalType, the three child names are registered
					/// against the open generic IList&lt;&gt;, and Add would throw if a name were
					/// registered twice.
					/// </summary>
					private static void BuildElementDictionary() {
						localElementDictionary.Add(XName.Get("mapping", ""), typeof(IList<>));
						localElementDictionary.Add(XName.Get("image-options", ""), typeof(IList<>));
						localElementDictionary.Add(XName.Get("groupfilter", ""), typeof(IList<>));
					}
					
					/// <summary>
					/// Returns the unordered-sequence model built once in the static constructor,
					/// so every instance shares it.
					/// </summary>
					ContentModelEntity IXMetaData.GetContentModel() {
						return contentModel;
					}
				}
			}
		}
	}
}
