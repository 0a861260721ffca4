/*
 * Wraps the data-mapper-state part of a workbook's XML in typed objects. It covers the selected
 * source and target data source captions and names, and a targetFields element. targetFields holds
 * tableName and fields children, and fields holds field entries with source and target fully
 * qualified field names. Each wrapper binds to an XElement through an explicit conversion and
 * reports its element name, origin and type manager through IXMetaData. Container types fill a
 * static name-to-type dictionary and build an unordered content model in their static
 * constructors, then register child order in their instance constructors. Their list properties
 * build a view over matching children on first read, so a read never yields null.
 */
using System;
using System.Xml.Schema;
using System.Xml.Linq;
using System.Diagnostics;
using global::Xml.Schema.Linq;
using System.Collections;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;


namespace Seldavex.PowerTools.Workbook.Physical
{
	public partial class Workbook : XTypedElement, IXMetaData
	{

		public partial class AcceleratorDetailsLocalType : XTypedElement, IXMetaData
		{

			public partial class DataMapperStateLocalType : XTypedElement, IXMetaData
			{

				/// <summary>
				/// Maps each known child element name to a type; the four data-source elements and
				/// targetFields are all mapped to the open generic IList&lt;&gt; rather than to
				/// their own wrapper types. Dictionary.Add throws on a repeated key, so this may
				/// run only once for the lifetime of the dictionary.
				/// </summary>
				private static void BuildElementDictionary()
				{
					// Every key uses the empty namespace, so a child element that carries a
					// namespace will not match any of these entries.
					localElementDictionary.Add(XName.Get("selectedSourceDataSourceCaption", ""), typeof(System.Collections.Generic.IList<>));
					localElementDictionary.Add(XName.Get("selectedSourceDataSourceName", ""), typeof(System.Collections.Generic.IList<>));
					localElementDictionary.Add(XName.Get("selectedTargetDataSourceCaption", ""), typeof(System.Collections.Generic.IList<>));
					localElementDictionary.Add(XName.Get("selectedTargetDataSourceName", ""), typeof(System.Collections.Generic.IList<>));
					localElementDictionary.Add(XName.Get("targetFields", ""), typeof(System.Collections.Generic.IList<>));
				}

				/// <summary>
				/// Returns the contentModel field as it stands; nothing here builds it, so it has
				/// to be assigned before this is called.
				/// </summary>
				ContentModelEntity IXMetaData.GetContentModel()
				{
					return contentModel;
				}

				public partial class SelectedSourceDataSourceCaptionLocalType : XTypedElement, IXMetaData
				{

					/// <summary>
					/// Binds an existing XElement as this typed view by passing it and
					/// LinqToXsdTypeManager.Instance to XTypedServices.ToXTypedElement; callers
					/// write (SelectedSourceDataSourceCaptionLocalType)element.
					/// </summary>
					public static explicit operator SelectedSourceDataSourceCaptionLocalType(XElement xe)
					{
						return XTypedServices.ToXTypedElement<SelectedSourceDataSourceCaptionLocalType>(xe, LinqToXsdTypeManager.Instance);
					}

					/// <summary>
					/// The parameterless constructor adds nothing to the base setup, since this
					/// text-only type has no children to order.
					/// </summary>
					public SelectedSourceDataSourceCaptionLocalType() : base() {}

					/// <summary>
					/// Exposes the element's text as a string, converted through the XML Schema
					/// string datatype in both directions.
					/// </summary>
					public string TypedValue 
					{
						get
						{
							XElement xe = Untyped;
							// With no underlying element there is no text to read, so the getter
							// returns null instead of touching Value.
							if (xe == null)
							{
								return null;
							}
							// The raw text goes through ChangeType of the built-in xs:string
							// datatype and is then cast; element text "Sales" comes back as the
							// string "Sales".
							var retVal = (XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(xe.Value, typeof(string)));
							return ((string)retVal);
						}
						set
						{
							// Writes through SetValue with the same xs:string datatype the getter
							// reads with, so a value set here reads back through the same
							// conversion.
							SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
						}

					}

					///<summary>
					/// XMetaData implementation
					///</summary>
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					XName IXMetaData.SchemaName { get { return XName.Get("selectedSourceDataSourceCaption", ""); } }

					/// <summary>
					/// Reports that this wrapper stands for an element declaration rather than a
					/// type.
					/// </summary>
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					SchemaOrigin IXMetaData.TypeOrigin { get { return SchemaOrigin.Element; } }

					/// <summary>
					/// Every wrapper in this file hands out the same LinqToXsdTypeManager.Instance,
					/// matching the one its explicit conversion uses.
					/// </summary>
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					ILinqToXsdTypeManager IXMetaData.TypeManager { get { return LinqToXsdTypeManager.Instance; } }

					///<summary>
					/// XTypedElement override
					///</summary>
					public override XTypedElement Clone()
					{
						// Clone passes the concrete type to XTypedServices.CloneXTypedElement so
						// the copy keeps this wrapper type rather than the base type.
						return XTypedServices.CloneXTypedElement<SelectedSourceDataSourceCaptionLocalType>(this);
					}

					/// <summary>
					/// This text-only type keeps no child lists, so it reports
					/// ContentModelEntity.Default instead of a model of its own.
					/// </summary>
					ContentModelEntity IXMetaData.GetContentModel()
					{
						return ContentModelEntity.Default;
					}
				}

				public partial class SelectedSourceDataSourceNameLocalType : XTypedElement, IXMetaData
				{

					/// <summary>
					/// Same binding as the caption wrapper, here for the
					/// selectedSourceDataSourceName element.
					/// </summary>
					public static explicit operator SelectedSourceDataSourceNameLocalType(XElement xe)
					{
						return XTypedServices.ToXTypedElement<SelectedSourceDataSourceNameLocalType>(xe, LinqToXsdTypeManager.Instance);
					}

					public SelectedSourceDataSourceNameLocalType() : base() {}

					public string TypedValue 
					{
						get
						{
							XElement xe = Untyped;
							// A wrapper with no bound element yields null rather than an empty
							// string.
							if (xe == null)
							{
								return null;
							}
							// Uses the same xs:string conversion as the other text wrappers in
							// this file.
							var retVal = (XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(xe.Value, typeof(string)));
							return ((string)retVal);
						}
						set
						{
							SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
						}

					}

					///<summary>
					/// XMetaData implementation
					///</summary>
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					XName IXMetaData.SchemaName { get { return XName.Get("selectedSourceDataSourceName", ""); } }

					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					SchemaOrigin IXMetaData.TypeOrigin { get { return SchemaOrigin.Element; } }

					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					ILinqToXsdTypeManager IXMetaData.TypeManager { get { return LinqToXsdTypeManager.Instance; } }

					///<summary>
					/// XTypedElement override
					///</summary>
					public override XTypedElement Clone()
					{
						return XTypedServices.CloneXTypedElement<SelectedSourceDataSourceNameLocalType>(this);
					}

					ContentModelEntity IXMetaData.GetContentModel()
					{
						return ContentModelEntity.Default;
					}
				}

				public partial class SelectedTargetDataSourceCaptionLocalType : XTypedElement, IXMetaData
				{

					/// <summary>
					/// Binds a selectedTargetDataSourceCaption element; it behaves like the source
					/// caption wrapper.
					/// </summary>
					public static explicit operator SelectedTargetDataSourceCaptionLocalType(XElement xe)
					{
						return XTypedServices.ToXTypedElement<SelectedTargetDataSourceCaptionLocalType>(xe, LinqToXsdTypeManager.Instance);
					}

					public SelectedTargetDataSourceCaptionLocalType() : base() {}

					public string TypedValue 
					{
						get
						{
							XElement xe = Untyped;
							// Returns null when nothing is bound.
							if (xe == null)
							{
								return null;
							}
							// Converts the text through xs:string exactly as the source-side
							// wrappers do.
							var retVal = (XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(xe.Value, typeof(string)));
							return ((string)retVal);
						}
						set
						{
							SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
						}

					}

					///<summary>
					/// XMetaData implementation
					///</summary>
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					XName IXMetaData.SchemaName { get { return XName.Get("selectedTargetDataSourceCaption", ""); } }

					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					SchemaOrigin IXMetaData.TypeOrigin { get { return SchemaOrigin.Element; } }

					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					ILinqToXsdTypeManager IXMetaData.TypeManager { get { return LinqToXsdTypeManager.Instance; } }

					///<summary>
					/// XTypedElement override
					///</summary>
					public override XTypedElement Clone()
					{
						return XTypedServices.CloneXTypedElement<SelectedTargetDataSourceCaptionLocalType>(this);
					}

					ContentModelEntity IXMetaData.GetContentModel()
					{
						return ContentModelEntity.Default;
					}
				}

				public partial class SelectedTargetDataSourceNameLocalType : XTypedElement, IXMetaData
				{

					/// <summary>
					/// Binds a selectedTargetDataSourceName element, following the same pattern as
					/// the other three data-source wrappers.
					/// </summary>
					public static explicit operator SelectedTargetDataSourceNameLocalType(XElement xe)
					{
						return XTypedServices.ToXTypedElement<SelectedTargetDataSourceNameLocalType>(xe, LinqToXsdTypeManager.Instance);
					}

					public SelectedTargetDataSourceNameLocalType() : base() {}

					public string TypedValue 
					{
						get
						{
							XElement xe = Untyped;
							// Returns null when nothing is bound.
							if (xe == null)
							{
								return null;
							}
							// Uses the same xs:string conversion as the other text wrappers.
							var retVal = (XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(xe.Value, typeof(string)));
							return ((string)retVal);
						}
						set
						{
							SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
						}

					}

					///<summary>
					/// XMetaData implementation
					///</summary>
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					XName IXMetaData.SchemaName { get { return XName.Get("selectedTargetDataSourceName", ""); } }

					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					SchemaOrigin IXMetaData.TypeOrigin { get { return SchemaOrigin.Element; } }

					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					ILinqToXsdTypeManager IXMetaData.TypeManager { get { return LinqToXsdTypeManager.Instance; } }

					///<summary>
					/// XTypedElement override
					///</summary>
					public override XTypedElement Clone()
					{
						return XTypedServices.CloneXTypedElement<SelectedTargetDataSourceNameLocalType>(this);
					}

					ContentModelEntity IXMetaData.GetContentModel()
					{
						return ContentModelEntity.Default;
					}
				}

				public partial class TargetFieldsLocalType : XTypedElement, IXMetaData
				{

					/// <summary>
					/// Backing list for tableName children; it stays null until TableName is read
					/// or set to a non-null value.
					/// </summary>
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					XFeatureFlagTypedElementList<TargetFieldsLocalType.TableNameLocalType> _tableNameElements;

					/// <summary>
					/// Backing list for fields children, created lazily in the same way.
					/// </summary>
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					XFeatureFlagTypedElementList<TargetFieldsLocalType.FieldsLocalType> _fieldsElements;

					///<summary>
					/// Reference to the model's local element declarations for TargetFieldsLocalType.
					///</summary>
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;

					/// <summary>
					/// Exposes the static dictionary through IXMetaData, so every instance shares
					/// one name-to-type map.
					/// </summary>
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					System.Collections.Generic.Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary { 
						get { return localElementDictionary; }
					}

					/// <summary>
					/// Binds an existing targetFields element through the shared type manager.
					/// </summary>
					public static explicit operator TargetFieldsLocalType(XElement xe)
					{
						return XTypedServices.ToXTypedElement<TargetFieldsLocalType>(xe, LinqToXsdTypeManager.Instance);
					}

					/// <summary>
					/// Order matters here: the dictionary must exist before BuildElementDictionary
					/// calls Add on it, or that call would hit a null reference. Running in the
					/// static constructor also keeps the fill to a single pass, which avoids
					/// duplicate-key exceptions.
					/// </summary>
					static TargetFieldsLocalType()
					{
						localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
						BuildElementDictionary();
						// Lists tableName and fields as items of an unordered sequence, both
						// passed false as the second argument.
						contentModel = new UnorderedSequenceContentModelEntity( new UnorderedSequenceItemContentModelEntity[]{
							new UnorderedSequenceItemContentModelEntity(XName.Get("tableName", ""), false), 
							new UnorderedSequenceItemContentModelEntity(XName.Get("fields", ""), false), });
					}

					/// <summary>
					/// Each instance registers tableName at index 0 and fields at index 1, the same
					/// pairing the content model lists.
					/// </summary>
					public TargetFieldsLocalType() : base() 
					{
						RegisterChildElementOrder(XName.Get("tableName", ""), 0);
						RegisterChildElementOrder(XName.Get("fields", ""), 1);
					}

					/// <summary>
					/// A list view over this element's tableName children, keyed by that name in
					/// the empty namespace.
					/// </summary>
					public System.Collections.Generic.IList<TargetFieldsLocalType.TableNameLocalType> TableName
					{
						get
						{ 
							// Built on first read and reused afterwards, so repeated reads return
							// the same list object and never null.
							if (_tableNameElements == null)
							{
								_tableNameElements = new XFeatureFlagTypedElementList<TargetFieldsLocalType.TableNameLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("tableName", ""));
							}
							return _tableNameElements;
						}
						set
						{ 
							// Assigning null clears any existing list and drops the reference; the
							// next read builds a new view.
							if (value == null)
							{
								if (_tableNameElements != null)
								{
									_tableNameElements.Clear(); _tableNameElements = null;
								}
							}
							else
							{
								// The first non-null assignment builds the list from value through
								// Initialize; a later one keeps the existing list object and
								// replaces its contents through XTypedServices.SetList.
								if (_tableNameElements == null)
								{
									_tableNameElements = XFeatureFlagTypedElementList<TargetFieldsLocalType.TableNameLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("tableName", ""));
								}
								else
								{
									XTypedServices.SetList(_tableNameElements, value);
								}
							}
						}
					}

					/// <summary>
					/// A list view over fields children, with the same lazy creation and null or
					/// non-null assignment rules as TableName.
					/// </summary>
					public System.Collections.Generic.IList<TargetFieldsLocalType.FieldsLocalType> Fields
					{
						get
						{ 
							if (_fieldsElements == null)
							{
								_fieldsElements = new XFeatureFlagTypedElementList<TargetFieldsLocalType.FieldsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("fields", ""));
							}
							return _fieldsElements;
						}
						set
						{ 
							// Assigning null clears the current list and forgets it.
							if (value == null)
							{
								if (_fieldsElements != null)
								{
									_fieldsElements.Clear(); _fieldsElements = null;
								}
							}
							else
							{
								// The first assignment goes through Initialize, and later ones go
								// through SetList on the existing list.
								if (_fieldsElements == null)
								{
									_fieldsElements = XFeatureFlagTypedElementList<TargetFieldsLocalType.FieldsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("fields", ""));
								}
								else
								{
									XTypedServices.SetList(_fieldsElements, value);
								}
							}
						}
					}

					///<summary>
					/// XMetaData implementation
					///</summary>
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					XName IXMetaData.SchemaName { get { return XName.Get("targetFields", ""); } }

					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					SchemaOrigin IXMetaData.TypeOrigin { get { return SchemaOrigin.Element; } }

					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					ILinqToXsdTypeManager IXMetaData.TypeManager { get { return LinqToXsdTypeManager.Instance; } }

					///<summary>
					/// XTypedElement override
					///</summary>
					public override XTypedElement Clone()
					{
						// The copy keeps the TargetFieldsLocalType wrapper type.
						return XTypedServices.CloneXTypedElement<TargetFieldsLocalType>(this);
					}

					/// <summary>
					/// Both child names map to the open generic IList&lt;&gt;; this runs only from
					/// the static constructor, because a second run would throw on the duplicate
					/// keys.
					/// </summary>
					private static void BuildElementDictionary()
					{
						localElementDictionary.Add(XName.Get("tableName", ""), typeof(System.Collections.Generic.IList<>));
						localElementDictionary.Add(XName.Get("fields", ""), typeof(System.Collections.Generic.IList<>));
					}

					///<summary>
					/// XMetaData implementation
					///</summary>
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private static ContentModelEntity contentModel;

					/// <summary>
					/// Returns the model built once in the static constructor, shared by all
					/// instances.
					/// </summary>
					ContentModelEntity IXMetaData.GetContentModel()
					{
						return contentModel;
					}

					public partial class TableNameLocalType : XTypedElement, IXMetaData
					{

						/// <summary>
						/// Binds a tableName element, which carries only text.
						/// </summary>
						public static explicit operator TableNameLocalType(XElement xe)
						{
							return XTypedServices.ToXTypedElement<TableNameLocalType>(xe, LinqToXsdTypeManager.Instance);
						}

						public TableNameLocalType() : base() {}

						public string TypedValue 
						{
							get
							{
								// With no bound element the getter returns null.
								XElement xe = Untyped;
								if (xe == null)
								{
									return null;
								}
								// For text "Orders" the conversion yields the string "Orders".
								var retVal = (XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(xe.Value, typeof(string)));
								return ((string)retVal);
							}
							set
							{
								// Stored through the same xs:string datatype used for reading.
								SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
							}

						}

						///<summary>
						/// XMetaData implementation
						///</summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						XName IXMetaData.SchemaName { get { return XName.Get("tableName", ""); } }

						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						SchemaOrigin IXMetaData.TypeOrigin { get { return SchemaOrigin.Element; } }

						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						ILinqToXsdTypeManager IXMetaData.TypeManager { get { return LinqToXsdTypeManager.Instance; } }

						///<summary>
						/// XTypedElement override
						///</summary>
						public override XTypedElement Clone()
						{
							return XTypedServices.CloneXTypedElement<TableNameLocalType>(this);
						}

						ContentModelEntity IXMetaData.GetContentModel()
						{
							return ContentModelEntity.Default;
						}
					}

					public partial class FieldsLocalType : XTypedElement, IXMetaData
					{

						/// <summary>
						/// Backing list for field children; it stays null until Field is read or
						/// assigned.
						/// </summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						XFeatureFlagTypedElementList<FieldsLocalType.FieldLocalType> _fieldElements;

						///<summary>
						/// Reference to the model's local element declarations for FieldsLocalType.
						///</summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;

						/// <summary>
						/// Exposes this type's own static dictionary, which is separate from the
						/// one in TargetFieldsLocalType even though both fields share a name.
						/// </summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						System.Collections.Generic.Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary { 
							get { return localElementDictionary; }
						}

						/// <summary>
						/// Binds an existing fields element.
						/// </summary>
						public static explicit operator FieldsLocalType(XElement xe)
						{
							return XTypedServices.ToXTypedElement<FieldsLocalType>(xe, LinqToXsdTypeManager.Instance);
						}

						/// <summary>
						/// Follows the same order as the parent: create the dictionary, fill it,
						/// then build the model. The single field item is passed true as its second
						/// argument, where tableName and fields get false.
						/// </summary>
						static FieldsLocalType()
						{
							localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
							BuildElementDictionary();
							contentModel = new UnorderedSequenceContentModelEntity( new UnorderedSequenceItemContentModelEntity[]{
								new UnorderedSequenceItemContentModelEntity(XName.Get("field", ""), true), });
						}

						/// <summary>
						/// Registers field at index 0, the only child this type orders.
						/// </summary>
						public FieldsLocalType() : base() 
						{
							RegisterChildElementOrder(XName.Get("field", ""), 0);
						}

						/// <summary>
						/// A list of field entries, created lazily so a read never returns null.
						/// </summary>
						public System.Collections.Generic.IList<TargetFieldsLocalType.FieldsLocalType.FieldLocalType> Field
						{
							get
							{ 
								if (_fieldElements == null)
								{
									_fieldElements = new XFeatureFlagTypedElementList<TargetFieldsLocalType.FieldsLocalType.FieldLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("field", ""));
								}
								return _fieldElements;
							}
							set
							{ 
								// Assigning null clears and drops the list; the next read rebuilds
								// the view.
								if (value == null)
								{
									if (_fieldElements != null)
									{
										_fieldElements.Clear(); _fieldElements = null;
									}
								}
								else
								{
									// The first assignment goes through Initialize; later ones
									// replace the contents of the existing list through SetList.
									if (_fieldElements == null)
									{
										_fieldElements = XFeatureFlagTypedElementList<TargetFieldsLocalType.FieldsLocalType.FieldLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("field", ""));
									}
									else
									{
										XTypedServices.SetList(_fieldElements, value);
									}
								}
							}
						}

						///<summary>
						/// XMetaData implementation
						///</summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						XName IXMetaData.SchemaName { get { return XName.Get("fields", ""); } }

						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						SchemaOrigin IXMetaData.TypeOrigin { get { return SchemaOrigin.Element; } }

						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						ILinqToXsdTypeManager IXMetaData.TypeManager { get { return LinqToXsdTypeManager.Instance; } }

						///<summary>
						/// XTypedElement override
						///</summary>
						public override XTypedElement Clone()
						{
							// The copy keeps the FieldsLocalType wrapper type.
							return XTypedServices.CloneXTypedElement<FieldsLocalType>(this);
						}

						private static void BuildElementDictionary()
						{
							// Unlike the entries in the outer types, field maps to the concrete
							// FieldLocalType wrapper rather than to IList<>.
							localElementDictionary.Add(XName.Get("field", ""), typeof(TargetFieldsLocalType.FieldsLocalType.FieldLocalType));
						}

						///<summary>
						/// XMetaData implementation
						///</summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private static ContentModelEntity contentModel;

						/// <summary>
						/// Returns the model built once in this type's static constructor.
						/// </summary>
						ContentModelEntity IXMetaData.GetContentModel()
						{
							return contentModel;
						}

						public partial class FieldLocalType : XTypedElement, IXMetaData
						{

							/// <summary>
							/// Backing list for sourceFullyQualifiedFieldName children, null until
							/// first built.
							/// </summary>
							[DebuggerBrowsable(DebuggerBrowsableState.Never)]
							XFeatureFlagTypedElementList<FieldLocalType.SourceFullyQualifiedFieldNameLocalType> _sourceFullyQualifiedFieldNameElements;

							/// <summary>
							/// Backing list for targetFullyQualifiedFieldName children, null until
							/// first built.
							/// </summary>
							[DebuggerBrowsable(DebuggerBrowsableState.Never)]
							XFeatureFlagTypedElementList<FieldLocalType.TargetFullyQualifiedFieldNameLocalType> _targetFullyQualifiedFieldNameElements;

							///<summary>
							/// Reference to the model's local element declarations for FieldLocalType.
							///</summary>
							[DebuggerBrowsable(DebuggerBrowsableState.Never)]
							private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;

							/// <summary>
							/// Exposes FieldLocalType's own static dictionary through IXMetaData.
							/// </summary>
							[DebuggerBrowsable(DebuggerBrowsableState.Never)]
							System.Collections.Generic.Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary { 
								get { return localElementDictionary; }
							}

							///<summary>
							/// XMetaData implementation
							///</summary>
							[DebuggerBrowsable(DebuggerBrowsableState.Never)]
							private static ContentModelEntity contentModel;

							/// <summary>
							/// Binds an existing field element through the shared type manager.
							/// </summary>
							public static explicit operator FieldLocalType(XElement xe)
							{
								return XTypedServices.ToXTypedElement<FieldLocalType>(xe, LinqToXsdTypeManager.Instance);
							}

							/// <summary>
							/// Creates the dictionary before BuildElementDictionary fills it, since
							/// Add on a null dictionary would throw.
							/// </summary>
							static FieldLocalType()
							{
								localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
								BuildElementDictionary();
								// Lists sourceFullyQualifiedFieldName and
								// targetFullyQualifiedFieldName in an unordered sequence, both
								// passed false as the second argument.
								contentModel = new UnorderedSequenceContentModelEntity( new UnorderedSequenceItemContentModelEntity[]{
									new UnorderedSequenceItemContentModelEntity(XName.Get("sourceFullyQualifiedFieldName", ""), false), 
									new UnorderedSequenceItemContentModelEntity(XName.Get("targetFullyQualifiedFieldName", ""), false), });
							}
						}
					}
				}
			}
		}
	}
}
