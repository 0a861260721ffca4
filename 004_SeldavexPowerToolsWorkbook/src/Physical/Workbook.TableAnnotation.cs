/*
 * Gives typed access to an XML element named annotation, nested inside the table type of the
 * workbook classes, and to its nested body element, on top of the LINQ to XSD runtime. The static
 * constructor fills one shared name-to-type dictionary and one content model for the six child
 * names formatted-text, point, body, top-left, bottom-right and text, and each instance
 * constructor registers those same names with order indices 0 to 5. Every child element and every
 * attribute is reached through a list object that is built on the first get and cached in a field.
 * Setters either drop that cache, build it from the given list, or copy the given list into it.
 * The explicit IXMetaData members hand the dictionary, content model, schema name and type manager
 * to the runtime.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using global::Xml.Schema.Linq;
using System.Collections;

namespace Seldavex.PowerTools.Workbook.Physical
{
    public partial class Workbook : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, IDisposable, IStyleLocalTypeContainer<StylesheetStyle>, ISeldavexFileRootElement
	{
		public partial class WorksheetsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
		{
			public partial class WorksheetLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
			{
				public partial class TableLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, IStyleLocalTypeContainer<StylesheetStyle>
				{
					public partial class AnnotationsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
					{
				public partial class AnnotationLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
				{
					/// <summary>
					/// Runs once per type, before the first instance is created or any static
					/// member is used, so every annotation instance shares the dictionary and
					/// content model built here. If BuildElementDictionary throws, the runtime
					/// wraps the error in a TypeInitializationException and the type cannot be used
					/// afterwards.
					/// </summary>
					static AnnotationLocalType()
					{
						// The dictionary must exist before BuildElementDictionary runs, because
						// that method only adds entries and would fail on a null field.
						localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>() { };
						BuildElementDictionary();
						// Lists the six child names in the same order as the indices registered in
						// the instance constructor, so both places stay in step when a child is
						// added or removed. Each item passes false as its second argument.
						contentModel = new UnorderedSequenceContentModelEntity(	new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("formatted-text",""), false),
						new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("point",""), false),
						new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("body",""), false),
						new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("top-left",""), false),
						new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("bottom-right",""), false),
						new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("text",""), false));
					}
					/// <summary>
					/// Every instance repeats these registrations, so the runtime knows the place
					/// of each child name for this object. A new child name needs an entry here, in
					/// the content model and in BuildElementDictionary.
					/// </summary>
					public AnnotationLocalType ()
					{
						// Indices run from 0 for formatted-text to 5 for text, matching the order
						// of the static content model.
						RegisterChildElementOrder(System.Xml.Linq.XName.Get("formatted-text",""), 0);
						RegisterChildElementOrder(System.Xml.Linq.XName.Get("point",""), 1);
						RegisterChildElementOrder(System.Xml.Linq.XName.Get("body",""), 2);
						RegisterChildElementOrder(System.Xml.Linq.XName.Get("top-left",""), 3);
						RegisterChildElementOrder(System.Xml.Linq.XName.Get("bottom-right",""), 4);
						RegisterChildElementOrder(System.Xml.Linq.XName.Get("text",""), 5);						
					}
					#pragma warning disable 0109
					/// <summary>
					/// Exposes the formatted-text children as a list of FormattedText. The new
					/// modifier together with the disabled warning 0109 keeps the build quiet
					/// whether or not a base member of this name exists.
					/// </summary>
					public new System.Collections.Generic.IList<FormattedText> FormattedText
					{
						get
						{
							// The list wrapper is created lazily, so an annotation that never
							// touches this property never allocates one, and later gets return the
							// same cached object.
							if (_formattedTextElements == null)
							{
								// The wrapper gets this element, the shared type manager and the
								// child name, so it is tied to this annotation rather than to a
								// copy.
								_formattedTextElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FormattedText>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("formatted-text","")); 
							}
							return _formattedTextElements;
						}
						// A null value resets the property, while any other list replaces its
						// contents; the two cases are handled separately.
						set
						{
							// When nothing was cached yet, a null assignment does nothing at all.
							if (value == null)
							{
								if (_formattedTextElements != null)
								{
									// Clear is called on the cached wrapper before its reference
									// is dropped; a later get then builds a fresh wrapper through
									// the lazy path.
									_formattedTextElements.Clear();
									_formattedTextElements = null;
								}
							}
							else
							{
								if (_formattedTextElements == null)
								{
									// With no cached wrapper, the static Initialize builds one
									// from the given values in a single step, and the result
									// becomes the cache.
									_formattedTextElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FormattedText>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("formatted-text",""));
								}
								else
								{
									// With a wrapper already cached, SetList copies the given
									// values into it, so code still holding the old wrapper sees
									// the new contents.
									global::Xml.Schema.Linq.XTypedServices.SetList<FormattedText>(_formattedTextElements, value);
								}
							}
						}
					}
					#pragma warning restore 0109
					#pragma warning disable 0109
					/// <summary>
					/// Exposes the point children. TopLeft and BottomRight use the same
					/// AnnotationVisualCoordinate item type, and they are told apart only by the
					/// child name given to each wrapper.
					/// </summary>
					public new System.Collections.Generic.IList<AnnotationVisualCoordinate> Point
					{
						get
						{
							if (_pointElements == null)
							{
								// The name point is what ties this wrapper to its children, so it
								// must match the name in the content model and the dictionary.
								_pointElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnnotationVisualCoordinate>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("point","")); 
							}
							return _pointElements;
						}
						set
						{
							// Follows the same reset, initialize or copy pattern as FormattedText,
							// here for the point list.
							if (value == null)
							{
								if (_pointElements != null)
								{
									_pointElements.Clear();
									_pointElements = null;
								}
							}
							else
							{
								if (_pointElements == null)
								{
									// The new wrapper becomes the cache, so later gets return this
									// same object.
									_pointElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnnotationVisualCoordinate>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("point",""));
								}
								else
								{
									// The cached wrapper is reused and only its contents are
									// replaced by the items of the assigned list.
									global::Xml.Schema.Linq.XTypedServices.SetList<AnnotationVisualCoordinate>(_pointElements, value);
								}
							}
						}
					}
					#pragma warning restore 0109
					#pragma warning disable 0109
					/// <summary>
					/// Exposes the body children, typed as the nested BodyLocalType defined further
					/// down, which carries x and y attributes.
					/// </summary>
					public new System.Collections.Generic.IList<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.AnnotationsLocalType.AnnotationLocalType.BodyLocalType> Body
					{
						get
						{
							if (_bodyElements == null)
							{
								// The fully qualified nested type name is spelled out because
								// BodyLocalType sits five levels deep inside Workbook.
								_bodyElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.AnnotationsLocalType.AnnotationLocalType.BodyLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("body","")); 
							}
							return _bodyElements;
						}
						set
						{
							// Follows the same reset, initialize or copy pattern, here for the
							// body list.
							if (value == null)
							{
								if (_bodyElements != null)
								{
									_bodyElements.Clear();
									_bodyElements = null;
								}
							}
							else
							{
								if (_bodyElements == null)
								{
									// Initialize both builds the wrapper and fills it from the
									// assigned body items.
									_bodyElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.AnnotationsLocalType.AnnotationLocalType.BodyLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("body",""));
								}
								else
								{
									global::Xml.Schema.Linq.XTypedServices.SetList<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.AnnotationsLocalType.AnnotationLocalType.BodyLocalType>(_bodyElements, value);
								}
							}
						}
					}
					#pragma warning restore 0109
					#pragma warning disable 0109
					/// <summary>
					/// Exposes the top-left children as coordinates; together with BottomRight it
					/// shares the item type used by Point.
					/// </summary>
					public new System.Collections.Generic.IList<AnnotationVisualCoordinate> TopLeft
					{
						get
						{
							if (_topLeftElements == null)
							{
								// The child name top-left separates this list from point and
								// bottom-right, which use the same item type.
								_topLeftElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnnotationVisualCoordinate>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("top-left","")); 
							}
							return _topLeftElements;
						}
						set
						{
							// Follows the same reset, initialize or copy pattern, here for the
							// top-left list.
							if (value == null)
							{
								if (_topLeftElements != null)
								{
									_topLeftElements.Clear();
									_topLeftElements = null;
								}
							}
							else
							{
								if (_topLeftElements == null)
								{
									_topLeftElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnnotationVisualCoordinate>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("top-left",""));
								}
								else
								{
									global::Xml.Schema.Linq.XTypedServices.SetList<AnnotationVisualCoordinate>(_topLeftElements, value);
								}
							}
						}
					}
					#pragma warning restore 0109
					#pragma warning disable 0109
					/// <summary>
					/// Exposes the bottom-right children, with the same AnnotationVisualCoordinate
					/// item type as TopLeft.
					/// </summary>
					public new System.Collections.Generic.IList<AnnotationVisualCoordinate> BottomRight
					{
						get
						{
							if (_bottomRightElements == null)
							{
								// The wrapper is keyed by the name bottom-right, index 4 in the
								// registered order.
								_bottomRightElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnnotationVisualCoordinate>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("bottom-right","")); 
							}
							return _bottomRightElements;
						}
						set
						{
							// Follows the same reset, initialize or copy pattern, here for the
							// bottom-right list.
							if (value == null)
							{
								if (_bottomRightElements != null)
								{
									_bottomRightElements.Clear();
									_bottomRightElements = null;
								}
							}
							else
							{
								if (_bottomRightElements == null)
								{
									_bottomRightElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnnotationVisualCoordinate>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("bottom-right",""));
								}
								else
								{
									global::Xml.Schema.Linq.XTypedServices.SetList<AnnotationVisualCoordinate>(_bottomRightElements, value);
								}
							}
						}
					}
					#pragma warning restore 0109
					#pragma warning disable 0109
					/// <summary>
					/// Exposes the text children. Unlike the other coordinate lists, its items are
					/// BoxCoordinate rather than AnnotationVisualCoordinate.
					/// </summary>
					public new System.Collections.Generic.IList<BoxCoordinate> Text
					{
						get
						{
							if (_textElements == null)
							{
								// The wrapper is keyed by the name text, the last of the six
								// registered children at index 5.
								_textElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<BoxCoordinate>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("text","")); 
							}
							return _textElements;
						}
						set
						{
							// Follows the same reset, initialize or copy pattern, here for the
							// text list.
							if (value == null)
							{
								if (_textElements != null)
								{
									_textElements.Clear();
									_textElements = null;
								}
							}
							else
							{
								if (_textElements == null)
								{
									_textElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<BoxCoordinate>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("text",""));
								}
								else
								{
									global::Xml.Schema.Linq.XTypedServices.SetList<BoxCoordinate>(_textElements, value);
								}
							}
						}
					}
					#pragma warning restore 0109

					#pragma warning disable 0109
					/// <summary>
					/// Attributes are also held as lists, so the class attribute returns a typed
					/// attribute list rather than a single string. The list is tied to the name
					/// class and to XmlTypeCode.String.
					/// </summary>
					public new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Class
					{
						get
						{
							if (_classAttributes == null)
							{
								// Unlike the element lists, attribute lists take no type manager.
								// They get the attribute name and an XmlTypeCode that sets how
								// values are typed.
								_classAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("class",""), XmlTypeCode.String); 
							}
							return _classAttributes;
						}
						set
						{
							// A null assignment clears and drops the cached attribute list, the
							// same way the element setters do.
							if (value == null)
							{
								if (_classAttributes != null)
								{
									_classAttributes.Clear();
									_classAttributes = null;
								}
							}
							else
							{
								if (_classAttributes == null)
								{
									// The attribute form of Initialize takes the values before the
									// name and type code, the reverse of the element form.
									_classAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("class",""), XmlTypeCode.String);
								}
								else
								{
									// SetList is typed on XFeatureFlagTypedAttribute of string,
									// because each list item is an attribute object and not a bare
									// string.
									global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(_classAttributes, value);
								}
							}
						}
					}
					#pragma warning restore 0109

					#pragma warning disable 0109
					/// <summary>
					/// Exposes the delta-type attribute as a string attribute list, with the same
					/// lazy cache and setter rules as Class.
					/// </summary>
					public new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> DeltaType
					{
						get
						{
							if (_deltaTypeAttributes == null)
							{
								// The attribute name delta-type is given with an empty namespace,
								// like every name in this type.
								_deltaTypeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("delta-type",""), XmlTypeCode.String); 
							}
							return _deltaTypeAttributes;
						}
						set
						{
							if (value == null)
							{
								if (_deltaTypeAttributes != null)
								{
									_deltaTypeAttributes.Clear();
									_deltaTypeAttributes = null;
								}
							}
							else
							{
								if (_deltaTypeAttributes == null)
								{
									_deltaTypeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("delta-type",""), XmlTypeCode.String);
								}
								else
								{
									global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(_deltaTypeAttributes, value);
								}
							}
						}
					}
					#pragma warning restore 0109

					#pragma warning disable 0109
					/// <summary>
					/// Id uses plain int, while PaneSpecificationId, TextWidth and TextWidthDelta
					/// use Nullable of int. All four use XmlTypeCode.Int, so they differ only in
					/// the CLR item type.
					/// </summary>
					public new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int> Id
					{
						get
						{
							if (_idAttributes == null)
							{
								// The list is tied to the name id and to XmlTypeCode.Int.
								_idAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int>(this, System.Xml.Linq.XName.Get("id",""), XmlTypeCode.Int); 
							}
							return _idAttributes;
						}
						set
						{
							// Follows the same null, initialize or copy pattern as the other
							// attribute setters.
							if (value == null)
							{
								if (_idAttributes != null)
								{
									_idAttributes.Clear();
									_idAttributes = null;
								}
							}
							else
							{
								if (_idAttributes == null)
								{
									_idAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int>.Initialize(this, value, System.Xml.Linq.XName.Get("id",""), XmlTypeCode.Int);
								}
								else
								{
									// The item type passed to SetList must match the list's own
									// item type, here XFeatureFlagTypedAttribute of int.
									global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<int>>(_idAttributes, value);
								}
							}
						}
					}
					#pragma warning restore 0109

					#pragma warning disable 0109
					/// <summary>
					/// Exposes the mark-position attribute as a string attribute list.
					/// </summary>
					public new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> MarkPosition
					{
						get
						{
							if (_markPositionAttributes == null)
							{
								// The value is typed as XmlTypeCode.String.
								_markPositionAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("mark-position",""), XmlTypeCode.String); 
							}
							return _markPositionAttributes;
						}
						set
						{
							if (value == null)
							{
								if (_markPositionAttributes != null)
								{
									_markPositionAttributes.Clear();
									_markPositionAttributes = null;
								}
							}
							else
							{
								if (_markPositionAttributes == null)
								{
									_markPositionAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("mark-position",""), XmlTypeCode.String);
								}
								else
								{
									global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(_markPositionAttributes, value);
								}
							}
						}
					}
					#pragma warning restore 0109

					#pragma warning disable 0109
					/// <summary>
					/// The item type is Nullable of int, although the XmlTypeCode is still Int.
					/// </summary>
					public new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<int>> PaneSpecificationId
					{
						get
						{
							if (_paneSpecificationIdAttributes == null)
							{
								// The list is tied to the name pane-specification-id.
								_paneSpecificationIdAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<int>>(this, System.Xml.Linq.XName.Get("pane-specification-id",""), XmlTypeCode.Int); 
							}
							return _paneSpecificationIdAttributes;
						}
						set
						{
							if (value == null)
							{
								if (_paneSpecificationIdAttributes != null)
								{
									_paneSpecificationIdAttributes.Clear();
									_paneSpecificationIdAttributes = null;
								}
							}
							else
							{
								if (_paneSpecificationIdAttributes == null)
								{
									// Initialize receives the same Nullable of int item type as
									// the property, so the wrapper and the assigned list agree.
									_paneSpecificationIdAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<int>>.Initialize(this, value, System.Xml.Linq.XName.Get("pane-specification-id",""), XmlTypeCode.Int);
								}
								else
								{
									global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<global::System.Nullable<int>>>(_paneSpecificationIdAttributes, value);
								}
							}
						}
					}
					#pragma warning restore 0109

					#pragma warning disable 0109
					/// <summary>
					/// Exposes the pullback attribute as a string attribute list, with the same
					/// lazy cache and setter rules.
					/// </summary>
					public new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Pullback
					{
						get
						{
							if (_pullbackAttributes == null)
							{
								_pullbackAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("pullback",""), XmlTypeCode.String); 
							}
							return _pullbackAttributes;
						}
						set
						{
							if (value == null)
							{
								if (_pullbackAttributes != null)
								{
									_pullbackAttributes.Clear();
									_pullbackAttributes = null;
								}
							}
							else
							{
								if (_pullbackAttributes == null)
								{
									_pullbackAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("pullback",""), XmlTypeCode.String);
								}
								else
								{
									global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(_pullbackAttributes, value);
								}
							}
						}
					}
					#pragma warning restore 0109

					#pragma warning disable 0109
					/// <summary>
					/// Exposes the text-pinx attribute as a string attribute list. TextPiny below
					/// is its counterpart under the name text-piny.
					/// </summary>
					public new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> TextPinx
					{
						get
						{
							if (_textPinxAttributes == null)
							{
								// Even though the name suggests a position, the value is typed as
								// XmlTypeCode.String here, not as a number.
								_textPinxAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("text-pinx",""), XmlTypeCode.String); 
							}
							return _textPinxAttributes;
						}
						set
						{
							if (value == null)
							{
								if (_textPinxAttributes != null)
								{
									_textPinxAttributes.Clear();
									_textPinxAttributes = null;
								}
							}
							else
							{
								if (_textPinxAttributes == null)
								{
									_textPinxAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("text-pinx",""), XmlTypeCode.String);
								}
								else
								{
									global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(_textPinxAttributes, value);
								}
							}
						}
					}
					#pragma warning restore 0109

					#pragma warning disable 0109
					/// <summary>
					/// Exposes text-piny as a string attribute list, paired with TextPinx.
					/// </summary>
					public new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> TextPiny
					{
						get
						{
							if (_textPinyAttributes == null)
							{
								_textPinyAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("text-piny",""), XmlTypeCode.String); 
							}
							return _textPinyAttributes;
						}
						set
						{
							if (value == null)
							{
								if (_textPinyAttributes != null)
								{
									_textPinyAttributes.Clear();
									_textPinyAttributes = null;
								}
							}
							else
							{
								if (_textPinyAttributes == null)
								{
									_textPinyAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("text-piny",""), XmlTypeCode.String);
								}
								else
								{
									global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(_textPinyAttributes, value);
								}
							}
						}
					}
					#pragma warning restore 0109

					#pragma warning disable 0109
					/// <summary>
					/// Exposes text-width with Nullable of int items and XmlTypeCode.Int.
					/// </summary>
					public new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<int>> TextWidth
					{
						get
						{
							if (_textWidthAttributes == null)
							{
								_textWidthAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<int>>(this, System.Xml.Linq.XName.Get("text-width",""), XmlTypeCode.Int); 
							}
							return _textWidthAttributes;
						}
						set
						{
							if (value == null)
							{
								if (_textWidthAttributes != null)
								{
									_textWidthAttributes.Clear();
									_textWidthAttributes = null;
								}
							}
							else
							{
								if (_textWidthAttributes == null)
								{
									_textWidthAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<int>>.Initialize(this, value, System.Xml.Linq.XName.Get("text-width",""), XmlTypeCode.Int);
								}
								else
								{
									global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<global::System.Nullable<int>>>(_textWidthAttributes, value);
								}
							}
						}
					}
					#pragma warning restore 0109

					#pragma warning disable 0109
					/// <summary>
					/// Exposes text-width-delta as a Nullable of int list, alongside TextWidth.
					/// </summary>
					public new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<int>> TextWidthDelta
					{
						get
						{
							if (_textWidthDeltaAttributes == null)
							{
								// The name text-width-delta is a separate attribute from
								// text-width, with its own cache field.
								_textWidthDeltaAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<int>>(this, System.Xml.Linq.XName.Get("text-width-delta",""), XmlTypeCode.Int); 
							}
							return _textWidthDeltaAttributes;
						}
						set
						{
							if (value == null)
							{
								if (_textWidthDeltaAttributes != null)
								{
									_textWidthDeltaAttributes.Clear();
									_textWidthDeltaAttributes = null;
								}
							}
							else
							{
								if (_textWidthDeltaAttributes == null)
								{
									_textWidthDeltaAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<int>>.Initialize(this, value, System.Xml.Linq.XName.Get("text-width-delta",""), XmlTypeCode.Int);
								}
								else
								{
									global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<global::System.Nullable<int>>>(_textWidthDeltaAttributes, value);
								}
							}
						}
					}
					#pragma warning restore 0109

					/// <summary>
					/// The IXMetaData members are explicit interface implementations, so they are
					/// reached only through the interface. DebuggerBrowsable Never keeps them out
					/// of the debugger's view of the object.
					/// </summary>
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
					{
						get
						{
							// Returns the shared static dictionary, so any change to it would
							// affect every annotation instance.
							return localElementDictionary;
						}
					}
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
					{
						get
						{
							// Gives annotation, with no namespace, as the schema name of this
							// type.
							return System.Xml.Linq.XName.Get("annotation", "");
						}
					}
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
					{
						get
						{
							// Marks this type as coming from an element declaration.
							return SchemaOrigin.Element;
						}
					}
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
					{
						get
						{
							// Every type-manager use in this file goes through the same
							// LinqToXsdTypeManager.Instance.
							return LinqToXsdTypeManager.Instance;
						}
					}
					/// <summary>
					/// Clone is typed on the concrete annotation type, so the returned
					/// XTypedElement can be cast back to AnnotationLocalType.
					/// </summary>
					public override global::Xml.Schema.Linq.XTypedElement Clone()
					{
						return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.AnnotationsLocalType.AnnotationLocalType>(this);
					}
					/// <summary>
					/// Maps each of the six child names to the open generic IList type, since every
					/// child here is exposed as a list. Dictionary.Add throws an ArgumentException
					/// on a repeated name, so each name may appear only once, or type
					/// initialization fails.
					/// </summary>
					private static void BuildElementDictionary()
					{
						localElementDictionary.Add(System.Xml.Linq.XName.Get("formatted-text",""), typeof(System.Collections.Generic.IList<>));
						localElementDictionary.Add(System.Xml.Linq.XName.Get("point",""), typeof(System.Collections.Generic.IList<>));
						localElementDictionary.Add(System.Xml.Linq.XName.Get("body",""), typeof(System.Collections.Generic.IList<>));
						localElementDictionary.Add(System.Xml.Linq.XName.Get("top-left",""), typeof(System.Collections.Generic.IList<>));
						localElementDictionary.Add(System.Xml.Linq.XName.Get("bottom-right",""), typeof(System.Collections.Generic.IList<>));
						localElementDictionary.Add(System.Xml.Linq.XName.Get("text",""), typeof(System.Collections.Generic.IList<>));
					}
					/// <summary>
					/// Returns the one content model built in the static constructor; all instances
					/// share that object.
					/// </summary>
					global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
					{
						return contentModel;
					}
					
					public partial class BodyLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
					{
						/// <summary>
						/// Cache for the x attribute list, filled on the first get of X. Warning
						/// 0414 is suppressed around the field.
						/// </summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	#pragma warning disable 0414
				    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<int>> _xAttributes;
	#pragma warning restore 0414
						/// <summary>
						/// Cache for the y attribute list, filled on the first get of Y.
						/// </summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	#pragma warning disable 0414
				    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<int>> _yAttributes;
	#pragma warning restore 0414
						/// <summary>
						/// Lets an XElement be cast to BodyLocalType; the conversion goes through
						/// ToXTypedElement with the shared type manager.
						/// </summary>
						static public explicit operator BodyLocalType(System.Xml.Linq.XElement xe)
						{
							return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.AnnotationsLocalType.AnnotationLocalType.BodyLocalType>(xe, LinqToXsdTypeManager.Instance);
						}
						/// <summary>
						/// The parameterless constructor does no work, because body registers no
						/// child order and no content model in this type.
						/// </summary>
						public BodyLocalType()
						{
						}

						#pragma warning disable 0109
						/// <summary>
						/// Exposes the x attribute of a body element as a Nullable of int list with
						/// XmlTypeCode.Int, built on the first get and cached in _xAttributes.
						/// </summary>
						public new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<int>> X
						{
							get
							{
								if (_xAttributes == null)
								{
									_xAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<int>>(this, System.Xml.Linq.XName.Get("x",""), XmlTypeCode.Int); 
								}
								return _xAttributes;
							}
							set
							{
								// A null value clears and forgets the cached x list, and a later
								// get builds a new one.
								if (value == null)
								{
									if (_xAttributes != null)
									{
										_xAttributes.Clear();
										_xAttributes = null;
									}
								}
								else
								{
									if (_xAttributes == null)
									{
										_xAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<int>>.Initialize(this, value, System.Xml.Linq.XName.Get("x",""), XmlTypeCode.Int);
									}
									else
									{
										// With a cached list, the assigned values are copied into
										// it rather than replacing the object.
										global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<global::System.Nullable<int>>>(_xAttributes, value);
									}
								}
							}
						}
						#pragma warning restore 0109

						#pragma warning disable 0109
						/// <summary>
						/// Exposes the y attribute in the same way as X, cached in _yAttributes.
						/// </summary>
						public new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<int>> Y
						{
							get
							{
								if (_yAttributes == null)
								{
									_yAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<int>>(this, System.Xml.Linq.XName.Get("y",""), XmlTypeCode.Int); 
								}
								return _yAttributes;
							}
							set
							{
								// Follows the same reset, initialize or copy pattern as X, here
								// for the y list.
								if (value == null)
								{
									if (_yAttributes != null)
									{
										_yAttributes.Clear();
										_yAttributes = null;
									}
								}
								else
								{
									if (_yAttributes == null)
									{
										_yAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<int>>.Initialize(this, value, System.Xml.Linq.XName.Get("y",""), XmlTypeCode.Int);
									}
									else
									{
										// SetList copies the assigned values into the cached y
										// list.
										global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<global::System.Nullable<int>>>(_yAttributes, value);
									}
								}
							}
						}
						#pragma warning restore 0109
					}
				}
					}
				}
			}
		}
	}
}
