/*
 * Wraps twelve simple-text child elements of a metadata record as LINQ to XSD typed objects,
 * nested inside DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType. Each wrapper sits
 * over an XElement reached through Untyped. Its TypedValue reads the element's text by running it
 * through an XML Schema built-in datatype (xs:boolean, xs:int or xs:string), and writes it back
 * through SetValue with that same datatype. The explicit XElement conversions pass an element to
 * XTypedServices.ToXTypedElement together with the shared LinqToXsdTypeManager.Instance. The
 * IXMetaData members report each element's unqualified name, its schema origin and that type
 * manager to the LINQ to XSD runtime.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
	public partial class DataConnection : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
		public partial class MetadataRecordsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
			public partial class MetadataRecordLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
				public partial class ContainsNullLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
					/// <summary>
					/// Unlike the other boolean wrappers in this file, this one returns a plain
					/// bool, so a missing element reads as false and callers cannot tell "absent"
					/// from "false". Text is parsed by the xs:boolean datatype, which accepts
					/// "true", "false", "1" and "0"; for example, "1" gives true. Empty text is not
					/// special-cased here and goes to the conversion as it is.
					/// </summary>
					public bool TypedValue {
						get {
							// Untyped is read once into a local, so the null test and the parse
							// below both use the same element.
							System.Xml.Linq.XElement content = Untyped;
							if ((content == null))
								return false;
							else
								return ((bool)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Boolean).Datatype.ChangeType(content.Value, typeof(bool))));
						}
						// The value is written as element text through the same xs:boolean
						// datatype the getter parses with, so a value set here reads back
						// unchanged.
						set {
							SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Boolean).Datatype);
						}
					}
					/// <summary>
					/// Hidden from debugger variable windows; the property exists to satisfy
					/// IXMetaData for the runtime.
					/// </summary>
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
						get {
							// The empty namespace string makes this an unqualified name. It
							// matches a contains-null element only when that element is in no
							// namespace.
							return System.Xml.Linq.XName.Get("contains-null", "");
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
						get {
							// Reports SchemaOrigin.Fragment to the runtime as this type's schema
							// origin.
							return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
						get {
							// Every TypeManager property in this file returns this same shared
							// instance, which the explicit conversions also pass to
							// XTypedServices.
							return LinqToXsdTypeManager.Instance;
						}
					}
					public override global::Xml.Schema.Linq.XTypedElement Clone() {
						// Cloning is delegated to XTypedServices.CloneXTypedElement. The result is
						// typed as XTypedElement, so callers cast it back to
						// ContainsNullLocalType.
						return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
					}
					global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
						// Reports ContentModelEntity.Default, since the element carries a single
						// text value rather than a sequence or choice of child elements.
						return global::Xml.Schema.Linq.ContentModelEntity.Default;
					}
				}
				/// <summary>
				/// Wraps the "default" element, whose value is an optional boolean. Here TypedValue
				/// is nullable, so an absent or empty element is visible as null instead of being
				/// folded into false.
				/// </summary>
				public class DefaultLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
					/// <summary>
					/// Allows (DefaultLocalType)element. The wrapper is produced by
					/// XTypedServices.ToXTypedElement with the shared type manager, not by the
					/// public constructor.
					/// </summary>
					public static explicit operator DefaultLocalType(System.Xml.Linq.XElement xe) {
						return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DefaultLocalType>(xe, LinqToXsdTypeManager.Instance);
					}
					/// <summary>
					/// The parameterless constructor sets no text; TypedValue is assigned
					/// afterwards.
					/// </summary>
					public DefaultLocalType() {
					}
					/// <summary>
					/// Null comes back in two cases: no underlying element, or an element with
					/// empty text such as &lt;default/&gt;. Any other text goes to the xs:boolean
					/// parser, so "false" and "0" both give false.
					/// </summary>
					public global::System.Nullable<bool> TypedValue {
						get {
							System.Xml.Linq.XElement content = Untyped;
							if ((content == null))
								return null;
							else
								if (string.IsNullOrEmpty(content.Value))
								return null;
							else
								return ((bool)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Boolean).Datatype.ChangeType(content.Value, typeof(bool))));
						}
						// A Nullable<bool> is handed to SetValue along with the xs:boolean
						// datatype used by the getter.
						set {
							SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Boolean).Datatype);
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
						get {
							// This is an unqualified "default" name with an empty namespace.
							return System.Xml.Linq.XName.Get("default", "");
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
						get {
							return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
						get {
							return LinqToXsdTypeManager.Instance;
						}
					}
					public override global::Xml.Schema.Linq.XTypedElement Clone() {
						return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
					}
					global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
						return global::Xml.Schema.Linq.ContentModelEntity.Default;
					}
				}
				/// <summary>
				/// Wraps the "family" element as a string value.
				/// </summary>
				public class FamilyLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
					public static explicit operator FamilyLocalType(System.Xml.Linq.XElement xe) {
						return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<FamilyLocalType>(xe, LinqToXsdTypeManager.Instance);
					}
					public FamilyLocalType() {
					}
					/// <summary>
					/// The xs:string conversion returns the text unchanged. Empty text therefore
					/// yields "" rather than null, and only a missing element yields null. For
					/// example, &lt;family&gt;ABC&lt;/family&gt; reads as "ABC".
					/// </summary>
					public string TypedValue {
						get {
							System.Xml.Linq.XElement content = Untyped;
							if ((content == null))
								return null;
							else
								return ((string)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(content.Value, typeof(string))));
						}
						// Strings are written through the xs:string datatype, matching the
						// getter's conversion.
						set {
							SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype);
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
						get {
							// The family element is matched by local name only, in the empty
							// namespace.
							return System.Xml.Linq.XName.Get("family", "");
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
						get {
							return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
						get {
							return LinqToXsdTypeManager.Instance;
						}
					}
					public override global::Xml.Schema.Linq.XTypedElement Clone() {
						return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
					}
					global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
						return global::Xml.Schema.Linq.ContentModelEntity.Default;
					}
				}
				/// <summary>
				/// Wraps the "layered" element as an optional boolean, with the same null rules as
				/// DefaultLocalType.
				/// </summary>
				public class LayeredLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
					public static explicit operator LayeredLocalType(System.Xml.Linq.XElement xe) {
						return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<LayeredLocalType>(xe, LinqToXsdTypeManager.Instance);
					}
					public LayeredLocalType() {
					}
					/// <summary>
					/// A missing element or empty text gives null. Otherwise xs:boolean parsing
					/// applies, so "true" or "1" gives true.
					/// </summary>
					public global::System.Nullable<bool> TypedValue {
						get {
							System.Xml.Linq.XElement content = Untyped;
							if ((content == null))
								return null;
							else
								if (string.IsNullOrEmpty(content.Value))
								return null;
							else
								return ((bool)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Boolean).Datatype.ChangeType(content.Value, typeof(bool))));
						}
						// The setter mirrors the getter's xs:boolean datatype.
						set {
							SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Boolean).Datatype);
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
						get {
							// The layered element is matched unqualified.
							return System.Xml.Linq.XName.Get("layered", "");
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
						get {
							return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
						get {
							return LinqToXsdTypeManager.Instance;
						}
					}
					public override global::Xml.Schema.Linq.XTypedElement Clone() {
						return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
					}
					global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
						return global::Xml.Schema.Linq.ContentModelEntity.Default;
					}
				}
				/// <summary>
				/// Wraps the "local-name" element as a string.
				/// </summary>
				public class LocalNameLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
					public static explicit operator LocalNameLocalType(System.Xml.Linq.XElement xe) {
						return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<LocalNameLocalType>(xe, LinqToXsdTypeManager.Instance);
					}
					public LocalNameLocalType() {
					}
					/// <summary>
					/// The text is returned as it is. Empty text gives "", and a missing element
					/// gives null.
					/// </summary>
					public string TypedValue {
						get {
							System.Xml.Linq.XElement content = Untyped;
							if ((content == null))
								return null;
							else
								return ((string)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(content.Value, typeof(string))));
						}
						set {
							SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype);
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
						get {
							// The element name keeps its hyphen, so it is "local-name" exactly;
							// the CLR class name is a separate thing.
							return System.Xml.Linq.XName.Get("local-name", "");
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
						get {
							return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
						get {
							return LinqToXsdTypeManager.Instance;
						}
					}
					public override global::Xml.Schema.Linq.XTypedElement Clone() {
						return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
					}
					global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
						return global::Xml.Schema.Linq.ContentModelEntity.Default;
					}
				}
				/// <summary>
				/// Wraps the "local-type" element as a string; no type-name lookup or parsing
				/// happens here.
				/// </summary>
				public class LocalTypeLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
					public static explicit operator LocalTypeLocalType(System.Xml.Linq.XElement xe) {
						return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<LocalTypeLocalType>(xe, LinqToXsdTypeManager.Instance);
					}
					public LocalTypeLocalType() {
					}
					/// <summary>
					/// Only a missing element returns null. Any text, including "", comes back
					/// through the xs:string conversion as it is.
					/// </summary>
					public string TypedValue {
						get {
							System.Xml.Linq.XElement content = Untyped;
							if ((content == null))
								return null;
							else
								return ((string)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(content.Value, typeof(string))));
						}
						set {
							SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype);
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
						get {
							// The XML name is "local-type" with no namespace.
							return System.Xml.Linq.XName.Get("local-type", "");
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
						get {
							return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
						get {
							return LinqToXsdTypeManager.Instance;
						}
					}
					public override global::Xml.Schema.Linq.XTypedElement Clone() {
						return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
					}
					global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
						return global::Xml.Schema.Linq.ContentModelEntity.Default;
					}
				}
				/// <summary>
				/// Wraps the "object-id" element. Its value is kept as a string with no numeric
				/// conversion, so leading zeros in the text survive a read.
				/// </summary>
				public class ObjectIdLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
					public static explicit operator ObjectIdLocalType(System.Xml.Linq.XElement xe) {
						return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ObjectIdLocalType>(xe, LinqToXsdTypeManager.Instance);
					}
					public ObjectIdLocalType() {
					}
					/// <summary>
					/// For example, &lt;object-id&gt;007&lt;/object-id&gt; reads as "007". Empty
					/// text reads as "", and a missing element reads as null.
					/// </summary>
					public string TypedValue {
						get {
							System.Xml.Linq.XElement content = Untyped;
							if ((content == null))
								return null;
							else
								return ((string)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(content.Value, typeof(string))));
						}
						set {
							SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype);
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
						get {
							// This is an unqualified "object-id" name.
							return System.Xml.Linq.XName.Get("object-id", "");
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
						get {
							return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
						get {
							return LinqToXsdTypeManager.Instance;
						}
					}
					public override global::Xml.Schema.Linq.XTypedElement Clone() {
						return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
					}
					global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
						return global::Xml.Schema.Linq.ContentModelEntity.Default;
					}
				}
				/// <summary>
				/// Wraps the "ordinal" element as an optional 32-bit integer.
				/// </summary>
				public class OrdinalLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
					public static explicit operator OrdinalLocalType(System.Xml.Linq.XElement xe) {
						return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<OrdinalLocalType>(xe, LinqToXsdTypeManager.Instance);
					}
					public OrdinalLocalType() {
					}
					/// <summary>
					/// A missing element or empty text gives null. Otherwise xs:int parsing
					/// applies, with a range of -2147483648 to 2147483647; for example, "7" gives
					/// 7. Non-numeric or out-of-range text is not turned into null, because the
					/// empty check is the only guard before the conversion.
					/// </summary>
					public global::System.Nullable<int> TypedValue {
						get {
							System.Xml.Linq.XElement content = Untyped;
							if ((content == null))
								return null;
							else
								if (string.IsNullOrEmpty(content.Value))
								return null;
							else
								return ((int)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Int).Datatype.ChangeType(content.Value, typeof(int))));
						}
						// Integers are written through the xs:int datatype, the same one the
						// getter parses with.
						set {
							SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Int).Datatype);
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
						get {
							// The ordinal element is matched by local name in the empty namespace.
							return System.Xml.Linq.XName.Get("ordinal", "");
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
						get {
							return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
						get {
							return LinqToXsdTypeManager.Instance;
						}
					}
					public override global::Xml.Schema.Linq.XTypedElement Clone() {
						return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
					}
					global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
						return global::Xml.Schema.Linq.ContentModelEntity.Default;
					}
				}
				/// <summary>
				/// Wraps the "padded-semantics" element as an optional boolean.
				/// </summary>
				public class PaddedSemanticsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
					public static explicit operator PaddedSemanticsLocalType(System.Xml.Linq.XElement xe) {
						return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<PaddedSemanticsLocalType>(xe, LinqToXsdTypeManager.Instance);
					}
					public PaddedSemanticsLocalType() {
					}
					/// <summary>
					/// Null is returned for an absent element or empty text. Otherwise the value
					/// follows xs:boolean, so "0" gives false and "1" gives true.
					/// </summary>
					public global::System.Nullable<bool> TypedValue {
						get {
							System.Xml.Linq.XElement content = Untyped;
							if ((content == null))
								return null;
							else
								if (string.IsNullOrEmpty(content.Value))
								return null;
							else
								return ((bool)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Boolean).Datatype.ChangeType(content.Value, typeof(bool))));
						}
						// The nullable bool is written through the xs:boolean datatype.
						set {
							SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Boolean).Datatype);
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
						get {
							// The XML name is "padded-semantics", unqualified.
							return System.Xml.Linq.XName.Get("padded-semantics", "");
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
						get {
							return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
						get {
							return LinqToXsdTypeManager.Instance;
						}
					}
					public override global::Xml.Schema.Linq.XTypedElement Clone() {
						return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
					}
					global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
						return global::Xml.Schema.Linq.ContentModelEntity.Default;
					}
				}
				/// <summary>
				/// Wraps the "parent-name" element as a string.
				/// </summary>
				public class ParentNameLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
					public static explicit operator ParentNameLocalType(System.Xml.Linq.XElement xe) {
						return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ParentNameLocalType>(xe, LinqToXsdTypeManager.Instance);
					}
					public ParentNameLocalType() {
					}
					/// <summary>
					/// Reading keeps the text as it is. A missing element gives null and empty text
					/// gives "".
					/// </summary>
					public string TypedValue {
						get {
							System.Xml.Linq.XElement content = Untyped;
							if ((content == null))
								return null;
							else
								return ((string)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(content.Value, typeof(string))));
						}
						set {
							SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype);
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
						get {
							// The parent-name element is matched with no namespace.
							return System.Xml.Linq.XName.Get("parent-name", "");
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
						get {
							return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
						get {
							return LinqToXsdTypeManager.Instance;
						}
					}
					public override global::Xml.Schema.Linq.XTypedElement Clone() {
						return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
					}
					global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
						return global::Xml.Schema.Linq.ContentModelEntity.Default;
					}
				}
				/// <summary>
				/// Wraps the "precision" element as an optional 32-bit integer.
				/// </summary>
				public class PrecisionLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
					public static explicit operator PrecisionLocalType(System.Xml.Linq.XElement xe) {
						return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<PrecisionLocalType>(xe, LinqToXsdTypeManager.Instance);
					}
					public PrecisionLocalType() {
					}
					/// <summary>
					/// This follows the same rules as OrdinalLocalType. No element or empty text
					/// gives null; otherwise xs:int parses the text, so "15" gives 15.
					/// </summary>
					public global::System.Nullable<int> TypedValue {
						get {
							System.Xml.Linq.XElement content = Untyped;
							if ((content == null))
								return null;
							else
								if (string.IsNullOrEmpty(content.Value))
								return null;
							else
								return ((int)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Int).Datatype.ChangeType(content.Value, typeof(int))));
						}
						set {
							// The setter uses xs:int, matching the parse in the getter.
							SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Int).Datatype);
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
						get {
							// The precision element is matched unqualified.
							return System.Xml.Linq.XName.Get("precision", "");
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
						get {
							return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
						get {
							return LinqToXsdTypeManager.Instance;
						}
					}
					public override global::Xml.Schema.Linq.XTypedElement Clone() {
						return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
					}
					global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
						return global::Xml.Schema.Linq.ContentModelEntity.Default;
					}
				}
				public partial class RemoteAliasLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
					/// <summary>
					/// Allows (RemoteAliasLocalType)element through XTypedServices with the shared
					/// type manager, as the other wrappers in this file do.
					/// </summary>
					public static explicit operator RemoteAliasLocalType(System.Xml.Linq.XElement xe) {
						return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<RemoteAliasLocalType>(xe, LinqToXsdTypeManager.Instance);
					}
					public RemoteAliasLocalType() {
					}
					/// <summary>
					/// The text comes back through xs:string as it is. Only a missing element
					/// returns null.
					/// </summary>
					public string TypedValue {
						get {
							System.Xml.Linq.XElement content = Untyped;
							if ((content == null))
								return null;
							else
								return ((string)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(content.Value, typeof(string))));
						}
						set {
							// The alias is written as element text through the xs:string datatype.
							SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype);
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
						get {
							// The name has an empty namespace, so only a "remote-alias" element in
							// no namespace matches.
							return System.Xml.Linq.XName.Get("remote-alias", "");
						}
					}
					[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
						get {
							// Reports the same Fragment origin as the other wrappers in this file.
							return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
						}
					}
				}
			}
		}
	}
}
