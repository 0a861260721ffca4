/*
 * Maps a pane element of the workbook XML tree onto a typed object. Each of eleven child kinds
 * (view, mark, mark-sizing, encodings, label-data, dropline, trendline, reference-line,
 * customized-tooltip, customized-label, style) is exposed as an IList property, backed by a
 * feature-flag-aware typed element list bound to this element and to that child's XName. The
 * static constructor builds the type-wide element dictionary and an unordered-sequence content
 * model once, while every instance constructor registers a rank for each child name in that same
 * order. An XElement becomes a PaneLocalType through the explicit conversion, and each child list
 * is created lazily on its first get or first non-null set.
 */
#pragma warning disable 1591
// ReSharper disable once FileMayBeByteOrderMarked
namespace Seldavex.PowerTools.Workbook.Physical
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Xml.Linq;
	using global::Xml.Schema.Linq;
	using FeatureFlag;


    public partial class Workbook
    {
		
		public partial class WorksheetsLocalType : XTypedElement, IXMetaData
		{			
			
			public partial class WorksheetLocalType : XTypedElement, IXMetaData
			{
				public partial class TableLocalType : XTypedElement, IXMetaData, IStyleLocalTypeContainer<StylesheetStyle>
				{
					public partial class PanesLocalType : XTypedElement, IXMetaData
					{
						public partial class PaneLocalType : XTypedElement, IXMetaData, IStyleLocalTypeContainer<StylesheetStyle>
						{
							#region fields
							/// <summary>
							/// Each child list stays null until its property is first read or given
							/// a non-null value; once created it is tied to this element and to
							/// exactly one child name, and it is reused by later gets.
							/// </summary>
							[DebuggerBrowsable(DebuggerBrowsableState.Never)] private FeatureFlag.XFeatureFlagTypedElementList<ViewLocalType> _viewElements;
							[DebuggerBrowsable(DebuggerBrowsableState.Never)] private FeatureFlag.XFeatureFlagTypedElementList<MarkLocalType> _markElements;
							[DebuggerBrowsable(DebuggerBrowsableState.Never)] private FeatureFlag.XFeatureFlagTypedElementList<MarkSizingLocalType> _markSizingElements;
							[DebuggerBrowsable(DebuggerBrowsableState.Never)] private FeatureFlag.XFeatureFlagTypedElementList<EncodingsLocalType> _encodingsElements;
							[DebuggerBrowsable(DebuggerBrowsableState.Never)] private FeatureFlag.XFeatureFlagTypedElementList<LabelDataLocalType> _labelDataElements;
							[DebuggerBrowsable(DebuggerBrowsableState.Never)] private FeatureFlag.XFeatureFlagTypedElementList<DroplineLocalType> _droplineElements;
							[DebuggerBrowsable(DebuggerBrowsableState.Never)] private FeatureFlag.XFeatureFlagTypedElementList<TrendlineLocalType> _trendlineElements;
							[DebuggerBrowsable(DebuggerBrowsableState.Never)] private FeatureFlag.XFeatureFlagTypedElementList<ReferenceLineLocalType> _referenceLineElements;
							[DebuggerBrowsable(DebuggerBrowsableState.Never)] private FeatureFlag.XFeatureFlagTypedElementList<CustomizedTooltipLocalType> _customizedTooltipElements;
							[DebuggerBrowsable(DebuggerBrowsableState.Never)] private FeatureFlag.XFeatureFlagTypedElementList<CustomizedLabelLocalType> _customizedLabelElements;
							[DebuggerBrowsable(DebuggerBrowsableState.Never)] private FeatureFlag.XFeatureFlagTypedElementList<StylesheetStyle> _styleElements;
							/// <summary>
							/// Attribute lists, one per pane attribute, with type arguments int?,
							/// string or bool? matching the value each attribute holds.
							/// </summary>
							[DebuggerBrowsable(DebuggerBrowsableState.Never)] private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _decimalPlacesAttributes;
							[DebuggerBrowsable(DebuggerBrowsableState.Never)] private FeatureFlag.XFeatureFlagTypedAttributeList<string> _generatedTitleAttributes;
							[DebuggerBrowsable(DebuggerBrowsableState.Never)] private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _hiddenAttributes;
							[DebuggerBrowsable(DebuggerBrowsableState.Never)] private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _idAttributes;
							[DebuggerBrowsable(DebuggerBrowsableState.Never)] private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _ignoreExtentAttributes;
							[DebuggerBrowsable(DebuggerBrowsableState.Never)] private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _inertAttributes;
							[DebuggerBrowsable(DebuggerBrowsableState.Never)] private FeatureFlag.XFeatureFlagTypedAttributeList<string> _selectionRelaxationOptionAttributes;
							[DebuggerBrowsable(DebuggerBrowsableState.Never)] private FeatureFlag.XFeatureFlagTypedAttributeList<string> _titleAttributes;
							[DebuggerBrowsable(DebuggerBrowsableState.Never)] private FeatureFlag.XFeatureFlagTypedAttributeList<string> _xAxisNameAttributes;
							[DebuggerBrowsable(DebuggerBrowsableState.Never)] private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _xIndexAttributes;
							[DebuggerBrowsable(DebuggerBrowsableState.Never)] private FeatureFlag.XFeatureFlagTypedAttributeList<string> _yAxisNameAttributes;
							[DebuggerBrowsable(DebuggerBrowsableState.Never)] private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _yIndexAttributes;
							/// <summary>
							/// Static, so one map from child name to CLR type is shared by every
							/// PaneLocalType; it is created empty here, and the static constructor
							/// calls BuildElementDictionary before assigning the content model.
							/// </summary>
							[DebuggerBrowsable(DebuggerBrowsableState.Never)] private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
							/// <summary>
							/// Assigned once in the static constructor and shared by all instances;
							/// it describes the eleven allowed children as an unordered sequence.
							/// </summary>
							[DebuggerBrowsable(DebuggerBrowsableState.Never)] private static ContentModelEntity contentModel;
							#endregion
							#region explicit conversion operator
							/// <summary>
							/// Lets a cast such as (PaneLocalType)element wrap an XElement already
							/// in a loaded tree, going through XTypedServices with the same shared
							/// LinqToXsdTypeManager instance the child lists use.
							/// </summary>
							public static explicit operator PaneLocalType(XElement xe)
							{
								return XTypedServices.ToXTypedElement<PaneLocalType>(xe, LinqToXsdTypeManager.Instance);
							}
							#endregion
							#region static constructor
							/// <summary>
							/// Runs once, before the first instance is built or a static member is
							/// used, so the dictionary and content model are ready before any pane
							/// is wrapped or created.
							/// </summary>
							static PaneLocalType()
							{
								BuildElementDictionary();
								// Lists the children in the same order as the ranks 0 to 10
								// registered in the instance constructor. The boolean argument is
								// true only for label-data and reference-line and false for the
								// other nine. A child added here needs a matching rank in the
								// constructor and a property below, or the three places disagree.
								contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {new UnorderedSequenceItemContentModelEntity(XName.Get("view", ""), false), new UnorderedSequenceItemContentModelEntity(XName.Get("mark", ""), false), new UnorderedSequenceItemContentModelEntity(XName.Get("mark-sizing", ""), false), new UnorderedSequenceItemContentModelEntity(XName.Get("encodings", ""), false), new UnorderedSequenceItemContentModelEntity(XName.Get("label-data", ""), true), new UnorderedSequenceItemContentModelEntity(XName.Get("dropline", ""), false), new UnorderedSequenceItemContentModelEntity(XName.Get("trendline", ""), false), new UnorderedSequenceItemContentModelEntity(XName.Get("reference-line", ""), true), new UnorderedSequenceItemContentModelEntity(XName.Get("customized-tooltip", ""), false), new UnorderedSequenceItemContentModelEntity(XName.Get("customized-label", ""), false), new UnorderedSequenceItemContentModelEntity(XName.Get("style", ""), false)});
							}
							#endregion
							#region constructor
							/// <summary>
							/// Each new instance registers its own ranks: view is 0, style is 10,
							/// and the other children fall between them in content-model order. A
							/// child name with no registered rank gets no place in this order.
							/// </summary>
							public PaneLocalType()
							{
								RegisterChildElementOrder(XName.Get("view", ""), 0);
								RegisterChildElementOrder(XName.Get("mark", ""), 1);
								RegisterChildElementOrder(XName.Get("mark-sizing", ""), 2);
								RegisterChildElementOrder(XName.Get("encodings", ""), 3);
								RegisterChildElementOrder(XName.Get("label-data", ""), 4);
								RegisterChildElementOrder(XName.Get("dropline", ""), 5);
								RegisterChildElementOrder(XName.Get("trendline", ""), 6);
								RegisterChildElementOrder(XName.Get("reference-line", ""), 7);
								RegisterChildElementOrder(XName.Get("customized-tooltip", ""), 8);
								RegisterChildElementOrder(XName.Get("customized-label", ""), 9);
								RegisterChildElementOrder(XName.Get("style", ""), 10);
							}
							#endregion
							#region properties
							/// <summary>
							/// A get never returns null. The first get builds an empty list bound
							/// to this element under the name view, and every later get returns
							/// that same object, so edits made through the returned list act on
							/// this pane.
							/// </summary>
							public IList<ViewLocalType> View
							{
								get
								{
									if (_viewElements == null)
									{
										_viewElements = new FeatureFlag.XFeatureFlagTypedElementList<ViewLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("view", ""));
									}
									return _viewElements;
								}
								// A null value clears the existing list and then drops it, so the
								// next get builds a fresh empty one; if no list was ever made, a
								// null set does nothing. A non-null value either creates the list
								// through Initialize, seeded with the given items, or, when a list
								// already exists, has its contents replaced by SetList. In the
								// second case the list object itself is kept, so references handed
								// out earlier stay live.
								set
								{
									if (value == null)
									{
										if (_viewElements != null)
										{
											// Clear runs before the field is set to null, so the
											// bound list is emptied rather than merely forgotten.
											_viewElements.Clear();
											_viewElements = null;
										}
									}
									else
									{
										if (_viewElements == null)
										{
											_viewElements = FeatureFlag.XFeatureFlagTypedElementList<ViewLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("view", ""));
										}
										else
										{
											// For example, if the pane holds two view entries and
											// a one-item list is assigned, this branch runs and
											// the same list object ends up holding that one item.
											XTypedServices.SetList(_viewElements, value);
										}
									}
								}
							}
							
							/// <summary>
							/// Works the same way as View, with the lazy get and the null-clears
							/// set, for mark children at rank 1.
							/// </summary>
							public IList<MarkLocalType> Mark
							{
								get
								{
									if (_markElements == null)
									{
										_markElements = new FeatureFlag.XFeatureFlagTypedElementList<MarkLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("mark", ""));
									}
									return _markElements;
								}
								set
								{
									if (value == null)
									{
										if (_markElements != null)
										{
											_markElements.Clear();
											_markElements = null;
										}
									}
									else
									{
										if (_markElements == null)
										{
											_markElements = FeatureFlag.XFeatureFlagTypedElementList<MarkLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("mark", ""));
										}
										else
										{
											XTypedServices.SetList(_markElements, value);
										}
									}
								}
							}
							
							/// <summary>
							/// Backs mark-sizing children at rank 2. The property name drops the
							/// hyphen but the XML name keeps it, so the getter and Initialize must
							/// both pass the hyphenated XName, or they would bind to different
							/// children.
							/// </summary>
							public IList<MarkSizingLocalType> MarkSizing
							{
								get
								{
									if (_markSizingElements == null)
									{
										_markSizingElements = new FeatureFlag.XFeatureFlagTypedElementList<MarkSizingLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("mark-sizing", ""));
									}
									return _markSizingElements;
								}
								set
								{
									if (value == null)
									{
										if (_markSizingElements != null)
										{
											_markSizingElements.Clear();
											_markSizingElements = null;
										}
									}
									else
									{
										if (_markSizingElements == null)
										{
											_markSizingElements = FeatureFlag.XFeatureFlagTypedElementList<MarkSizingLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("mark-sizing", ""));
										}
										else
										{
											XTypedServices.SetList(_markSizingElements, value);
										}
									}
								}
							}
							
							/// <summary>
							/// Works the same way as View, for encodings children at rank 3.
							/// </summary>
							public IList<EncodingsLocalType> Encodings
							{
								get
								{
									if (_encodingsElements == null)
									{
										_encodingsElements = new FeatureFlag.XFeatureFlagTypedElementList<EncodingsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("encodings", ""));
									}
									return _encodingsElements;
								}
								set
								{
									if (value == null)
									{
										if (_encodingsElements != null)
										{
											_encodingsElements.Clear();
											_encodingsElements = null;
										}
									}
									else
									{
										if (_encodingsElements == null)
										{
											_encodingsElements = FeatureFlag.XFeatureFlagTypedElementList<EncodingsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("encodings", ""));
										}
										else
										{
											XTypedServices.SetList(_encodingsElements, value);
										}
									}
								}
							}
							
							/// <summary>
							/// Backs label-data children at rank 4, one of the two entries whose
							/// content-model flag is true; get and set behave exactly as they do
							/// for View.
							/// </summary>
							public IList<LabelDataLocalType> LabelData
							{
								get
								{
									if (_labelDataElements == null)
									{
										_labelDataElements = new FeatureFlag.XFeatureFlagTypedElementList<LabelDataLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("label-data", ""));
									}
									return _labelDataElements;
								}
								set
								{
									if (value == null)
									{
										if (_labelDataElements != null)
										{
											_labelDataElements.Clear();
											_labelDataElements = null;
										}
									}
									else
									{
										if (_labelDataElements == null)
										{
											// On first assignment Initialize receives the caller's
											// items together with this element and the label-data
											// name, so the new list starts out holding them.
											_labelDataElements = FeatureFlag.XFeatureFlagTypedElementList<LabelDataLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("label-data", ""));
										}
										else
										{
											XTypedServices.SetList(_labelDataElements, value);
										}
									}
								}
							}
							
							/// <summary>
							/// Works the same way as View, for dropline children at rank 5.
							/// </summary>
							public IList<DroplineLocalType> Dropline
							{
								get
								{
									if (_droplineElements == null)
									{
										_droplineElements = new FeatureFlag.XFeatureFlagTypedElementList<DroplineLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("dropline", ""));
									}
									return _droplineElements;
								}
								set
								{
									if (value == null)
									{
										if (_droplineElements != null)
										{
											_droplineElements.Clear();
											_droplineElements = null;
										}
									}
									else
									{
										if (_droplineElements == null)
										{
											_droplineElements = FeatureFlag.XFeatureFlagTypedElementList<DroplineLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("dropline", ""));
										}
										else
										{
											XTypedServices.SetList(_droplineElements, value);
										}
									}
								}
							}
							
							/// <summary>
							/// Works the same way as View, for trendline children at rank 6.
							/// </summary>
							public IList<TrendlineLocalType> Trendline
							{
								get
								{
									if (_trendlineElements == null)
									{
										_trendlineElements = new FeatureFlag.XFeatureFlagTypedElementList<TrendlineLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("trendline", ""));
									}
									return _trendlineElements;
								}
								set
								{
									if (value == null)
									{
										if (_trendlineElements != null)
										{
											_trendlineElements.Clear();
											_trendlineElements = null;
										}
									}
									else
									{
										if (_trendlineElements == null)
										{
											_trendlineElements = FeatureFlag.XFeatureFlagTypedElementList<TrendlineLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("trendline", ""));
										}
										else
										{
											XTypedServices.SetList(_trendlineElements, value);
										}
									}
								}
							}
							
							/// <summary>
							/// Backs reference-line children at rank 7, the other entry flagged
							/// true in the content model; access follows the same lazy-get and
							/// null-clears pattern.
							/// </summary>
							public IList<ReferenceLineLocalType> ReferenceLine
							{
								get
								{
									if (_referenceLineElements == null)
									{
										_referenceLineElements = new FeatureFlag.XFeatureFlagTypedElementList<ReferenceLineLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("reference-line", ""));
									}
									return _referenceLineElements;
								}
								set
								{
									if (value == null)
									{
										if (_referenceLineElements != null)
										{
											// As with every property here, emptying before the
											// reference is dropped keeps a later get from seeing
											// stale items through the old list.
											_referenceLineElements.Clear();
											_referenceLineElements = null;
										}
									}
									else
									{
										if (_referenceLineElements == null)
										{
											_referenceLineElements = FeatureFlag.XFeatureFlagTypedElementList<ReferenceLineLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("reference-line", ""));
										}
										else
										{
											XTypedServices.SetList(_referenceLineElements, value);
										}
									}
								}
							}
							
							/// <summary>
							/// Works the same way as View, for customized-tooltip children at rank
							/// 8.
							/// </summary>
							public IList<CustomizedTooltipLocalType> CustomizedTooltip
							{
								get
								{
									if (_customizedTooltipElements == null)
									{
										_customizedTooltipElements = new FeatureFlag.XFeatureFlagTypedElementList<CustomizedTooltipLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("customized-tooltip", ""));
									}
									return _customizedTooltipElements;
								}
								set
								{
									if (value == null)
									{
										if (_customizedTooltipElements != null)
										{
											_customizedTooltipElements.Clear();
											_customizedTooltipElements = null;
										}
									}
									else
									{
										if (_customizedTooltipElements == null)
										{
											_customizedTooltipElements = FeatureFlag.XFeatureFlagTypedElementList<CustomizedTooltipLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("customized-tooltip", ""));
										}
										else
										{
											XTypedServices.SetList(_customizedTooltipElements, value);
										}
									}
								}
							}
							
							/// <summary>
							/// Works the same way as View, for customized-label children at rank 9.
							/// </summary>
							public IList<CustomizedLabelLocalType> CustomizedLabel
							{
								get
								{
									if (_customizedLabelElements == null)
									{
										_customizedLabelElements = new FeatureFlag.XFeatureFlagTypedElementList<CustomizedLabelLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("customized-label", ""));
									}
									return _customizedLabelElements;
								}
								set
								{
									if (value == null)
									{
										if (_customizedLabelElements != null)
										{
											_customizedLabelElements.Clear();
											_customizedLabelElements = null;
										}
									}
									else
									{
										if (_customizedLabelElements == null)
										{
											_customizedLabelElements = FeatureFlag.XFeatureFlagTypedElementList<CustomizedLabelLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("customized-label", ""));
										}
										else
										{
											XTypedServices.SetList(_customizedLabelElements, value);
										}
									}
								}
							}
							
							/// <summary>
							/// Holds style children at rank 10, the last in both the content model
							/// and the rank order. Its element type is StylesheetStyle, the same
							/// type argument the class gives IStyleLocalTypeContainer, and unlike
							/// the other properties it does not use a nested local type.
							/// </summary>
							public IList<StylesheetStyle> Style
							{
								get
								{
									if (_styleElements == null)
									{
										_styleElements = new FeatureFlag.XFeatureFlagTypedElementList<StylesheetStyle>(this, LinqToXsdTypeManager.Instance, XName.Get("style", ""));
									}
									return _styleElements;
								}
								set
								{
									// Setting Style to null drops the list only when one exists; a
									// later get then starts again from a new empty list bound to
									// the style name.
									if (value == null)
									{
										if (_styleElements != null)
										{
											_styleElements.Clear();
											_styleElements = null;
										}
									}
									else
									{
										if (_styleElements == null)
										{
											// Initialize is reached only while no list exists yet,
											// so the first non-null assignment both creates the
											// list and seeds it.
											_styleElements = FeatureFlag.XFeatureFlagTypedElementList<StylesheetStyle>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("style", ""));
										}
										else
										{
											XTypedServices.SetList(_styleElements, value);
										}
									}
								}
							}
							#endregion
						}
					}
				}
			}
		}
	}
}
#pragma warning restore 1591
