/*
 * Maps four pane-level XML elements of a workbook ('encodings', 'label-data', 'dropline' and
 * 'trendline') onto typed C# wrappers built on the LINQ to XSD runtime. Each child-element or
 * attribute property lazily builds a FeatureFlag typed list bound to the owning element and one
 * unqualified XML name, and reads and edits go through that list. The IXMetaData members give the
 * runtime each type's schema name, origin, type manager and content model. Static explicit
 * operators turn a raw XElement into the matching wrapper through the shared LinqToXsdTypeManager.
 * The trendline type's static constructor builds its name-to-type dictionary and content model
 * once, and its instance constructor registers where 'excluded-factors' goes among the children.
 */
using System;
using System.Xml.Linq;
using System.Diagnostics;
using global::Xml.Schema.Linq;
using System.Xml.Schema;
using System.Collections.Generic;
namespace Seldavex.PowerTools.Workbook.Physical
{	
	/// <summary>
	/// Represents the strongly typed XML element 'workbook'.
	/// </summary>
	public partial class Workbook : XTypedElement, IXMetaData, System.IDisposable, IStyleLocalTypeContainer<StylesheetStyle>, ISeldavexFileRootElement
	{

		/// <summary>
		/// Represents the strongly typed XML element 'worksheets'.
		/// </summary>
		public partial class WorksheetsLocalType : XTypedElement, IXMetaData
		{
			
			/// <summary>
			/// Represents the strongly typed XML element 'worksheet'.
			/// </summary>
			public partial class WorksheetLocalType : XTypedElement, IXMetaData
			{
				
				/// <summary>
				/// Represents the strongly typed XML element 'table'.
				/// </summary>
				public partial class TableLocalType : XTypedElement, IXMetaData, IStyleLocalTypeContainer<StylesheetStyle>
				{
					
					/// <summary>
					/// Represents the strongly typed XML element 'panes'.
					/// </summary>
					public partial class PanesLocalType : XTypedElement, IXMetaData
					{
						
						/// <summary>
						/// Represents the strongly typed XML element 'pane'.
						/// </summary>
						public partial class PaneLocalType : XTypedElement, IXMetaData, IStyleLocalTypeContainer<StylesheetStyle>
						{
							
							/// <summary>
							/// Represents the strongly typed XML element 'encodings'.
							/// </summary>
							public partial class EncodingsLocalType : XTypedElement, IXMetaData
							{
								/// <summary>
								/// Represents the strongly typed XML element 'geometry'.
								/// This element has the type <c>PaneSpecificationMarkEncoding</c>.
								/// </summary>
								public IList<PaneSpecificationMarkEncoding> Geometry
								{
									// Builds the list on first read only, and later reads return
									// the same instance. The list gets this element as owner and
									// the no-namespace name "geometry", which must match the
									// "geometry" key registered in BuildElementDictionary below.
									get { 
										if (_geometryElements == null) {
											_geometryElements = new FeatureFlag.XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding>(this, LinqToXsdTypeManager.Instance, XName.Get("geometry", ""));
										};
										return _geometryElements;
									}
									// Has three branches. Null clears any existing list and drops
									// the reference, so the next get builds a new one. A non-null
									// value with no list yet goes to Initialize, which seeds a new
									// bound list from it. Otherwise SetList puts the value's items
									// into the existing list.
									set {
										// Passing null when the list was never created does
										// nothing, because there is nothing to clear.
										if (value == null) {
											if (_geometryElements != null) {
												_geometryElements.Clear();
												_geometryElements = null;
											};
										} else {
											if (_geometryElements == null) {
												_geometryElements = FeatureFlag.XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("geometry", ""));
											} else {
												// Reuses the existing list object, so code that
												// already holds the list from the getter keeps
												// working on the same instance after the assignment.
												XTypedServices.SetList(_geometryElements, value);
											}
										}
									}
								}
								
								/// <summary>
								/// Represents the strongly typed XML element 'image'.
								/// This element has the type <c>PaneSpecificationMarkEncoding</c>.
								/// </summary>
								public IList<PaneSpecificationMarkEncoding> Image
								{
									// Same lazy pattern as Geometry, keyed on the name "image". A
									// second read returns the cached list and does not build
									// another.
									get { 
										if (_imageElements == null) {
											_imageElements = new FeatureFlag.XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding>(this, LinqToXsdTypeManager.Instance, XName.Get("image", ""));
										};
										return _imageElements;
									}
									// Null clears the 'image' list and forgets it. A non-null
									// value either initializes a fresh bound list or replaces the
									// contents of the current one.
									set {
										if (value == null) {
											if (_imageElements != null) {
												_imageElements.Clear();
												_imageElements = null;
											};
										} else {
											if (_imageElements == null) {
												_imageElements = FeatureFlag.XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("image", ""));
											} else {
												XTypedServices.SetList(_imageElements, value);
											}
										}
									}
								}
								
								/// <summary>
								/// Represents the strongly typed XML element 'tooltip'.
								/// This element has the type <c>PaneSpecificationMarkEncoding</c>.
								/// </summary>
								public IList<PaneSpecificationMarkEncoding> Tooltip
								{
									// Lazily binds a typed list to the 'tooltip' children on first
									// access. The name string here and the dictionary key
									// "tooltip" must stay identical, or the property and the
									// runtime would disagree about which elements belong to it.
									get { 
										if (_tooltipElements == null) {
											_tooltipElements = new FeatureFlag.XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding>(this, LinqToXsdTypeManager.Instance, XName.Get("tooltip", ""));
										};
										return _tooltipElements;
									}
									// Clearing before nulling the reference means setting Tooltip
									// = null removes the entries through the bound list, instead
									// of only dropping the C# reference.
									set {
										if (value == null) {
											if (_tooltipElements != null) {
												_tooltipElements.Clear();
												_tooltipElements = null;
											};
										} else {
											if (_tooltipElements == null) {
												_tooltipElements = FeatureFlag.XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("tooltip", ""));
											} else {
												XTypedServices.SetList(_tooltipElements, value);
											}
										}
									}
								}
								
								/// <summary>
								/// Represents the strongly typed XML element 'path'.
								/// This element has the type <c>PaneSpecificationMarkEncoding</c>.
								/// </summary>
								public IList<PaneSpecificationMarkEncoding> Path
								{
									// First access creates the 'path' list. The list's element
									// type is PaneSpecificationMarkEncoding, the same type the
									// dictionary maps "path" to.
									get { 
										if (_pathElements == null) {
											_pathElements = new FeatureFlag.XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding>(this, LinqToXsdTypeManager.Instance, XName.Get("path", ""));
										};
										return _pathElements;
									}
									// Same three-way setter as the other encodings: null clears
									// and resets, first assignment initializes, and later
									// assignments overwrite the items through SetList.
									set {
										if (value == null) {
											if (_pathElements != null) {
												_pathElements.Clear();
												_pathElements = null;
											};
										} else {
											if (_pathElements == null) {
												_pathElements = FeatureFlag.XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("path", ""));
											} else {
												XTypedServices.SetList(_pathElements, value);
											}
										}
									}
								}
								
								/// <summary>
								/// Represents the strongly typed XML element 'level'.
								/// This element has the type <c>PaneSpecificationMarkEncoding</c>.
								/// </summary>
								public IList<PaneSpecificationMarkEncoding> Level
								{
									// Lazily created list for 'level' children, owned by this
									// element and shared by every later get.
									get { 
										if (_levelElements == null) {
											_levelElements = new FeatureFlag.XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding>(this, LinqToXsdTypeManager.Instance, XName.Get("level", ""));
										};
										return _levelElements;
									}
									// A null assignment leaves _levelElements null until the next
									// get rebuilds it. Code that kept the old list keeps a list
									// that has been cleared.
									set {
										if (value == null) {
											if (_levelElements != null) {
												_levelElements.Clear();
												_levelElements = null;
											};
										} else {
											if (_levelElements == null) {
												_levelElements = FeatureFlag.XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("level", ""));
											} else {
												XTypedServices.SetList(_levelElements, value);
											}
										}
									}
								}
								
								/// <summary>
								/// Represents the strongly typed XML element 'edge'.
								/// This element has the type <c>PaneSpecificationMarkEncoding</c>.
								/// </summary>
								public IList<PaneSpecificationMarkEncoding> Edge
								{
									// Lazily created list for 'edge' children, the last of the six
									// encodings that have a property here.
									get { 
										if (_edgeElements == null) {
											_edgeElements = new FeatureFlag.XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding>(this, LinqToXsdTypeManager.Instance, XName.Get("edge", ""));
										};
										return _edgeElements;
									}
									// Null clears the 'edge' list and resets the reference.
									// Otherwise the value seeds a new list or replaces the items
									// of the current one.
									set {
										if (value == null) {
											if (_edgeElements != null) {
												_edgeElements.Clear();
												_edgeElements = null;
											};
										} else {
											if (_edgeElements == null) {
												_edgeElements = FeatureFlag.XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("edge", ""));
											} else {
												XTypedServices.SetList(_edgeElements, value);
											}
										}
									}
								}
								
								/// <summary>
								/// Explicit interface member that hands the runtime the static
								/// name-to-type map, one instance shared by every
								/// EncodingsLocalType. DebuggerBrowsable Never hides it from
								/// debugger variable windows.
								/// </summary>
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
									get { return localElementDictionary; }
								}
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								XName IXMetaData.SchemaName {
									// Schema name the runtime matches against: local name
									// "encodings" with an empty namespace.
									get { return XName.Get("encodings", ""); }
								}
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								SchemaOrigin IXMetaData.TypeOrigin {
									// Reports that this type comes from an element declaration.
									get { return SchemaOrigin.Element; }
								}
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								ILinqToXsdTypeManager IXMetaData.TypeManager {
									// Every member here uses the same
									// LinqToXsdTypeManager.Instance singleton, so type lookups
									// agree across wrappers.
									get { return LinqToXsdTypeManager.Instance; }
								}
								
								/// <summary>
								/// Clones this instance of <c>WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.EncodingsLocalType</c>.
								/// </summary>
								/// <returns>A copy of this instance.</returns>
								public override XTypedElement Clone() {
									// Delegates to XTypedServices, which returns the copy typed as
									// the base XTypedElement. Callers cast it back to
									// EncodingsLocalType.
									return XTypedServices.CloneXTypedElement(this);
								}
								
								/// <summary>
								/// Maps twelve child names to PaneSpecificationMarkEncoding: six
								/// with list properties above, plus color, size, text, shape,
								/// wedge-size and lod. Dictionary.Add throws ArgumentException on a
								/// key that is already present, so this may run only once for a
								/// given dictionary, on one that already exists and is empty.
								/// </summary>
								private static void BuildElementDictionary() {
									localElementDictionary.Add(XName.Get("color", ""), typeof(PaneSpecificationMarkEncoding));
									localElementDictionary.Add(XName.Get("size", ""), typeof(PaneSpecificationMarkEncoding));
									localElementDictionary.Add(XName.Get("text", ""), typeof(PaneSpecificationMarkEncoding));
									localElementDictionary.Add(XName.Get("shape", ""), typeof(PaneSpecificationMarkEncoding));
									localElementDictionary.Add(XName.Get("wedge-size", ""), typeof(PaneSpecificationMarkEncoding));
									localElementDictionary.Add(XName.Get("lod", ""), typeof(PaneSpecificationMarkEncoding));
									localElementDictionary.Add(XName.Get("geometry", ""), typeof(PaneSpecificationMarkEncoding));
									localElementDictionary.Add(XName.Get("image", ""), typeof(PaneSpecificationMarkEncoding));
									localElementDictionary.Add(XName.Get("tooltip", ""), typeof(PaneSpecificationMarkEncoding));
									localElementDictionary.Add(XName.Get("path", ""), typeof(PaneSpecificationMarkEncoding));
									localElementDictionary.Add(XName.Get("level", ""), typeof(PaneSpecificationMarkEncoding));
									localElementDictionary.Add(XName.Get("edge", ""), typeof(PaneSpecificationMarkEncoding));
								}
								
								/// <summary>
								/// Returns the static contentModel field, so all instances share
								/// one content model object.
								/// </summary>
								ContentModelEntity IXMetaData.GetContentModel() {
									return contentModel;
								}
							}
							
							/// <summary>
							/// Represents the strongly typed XML element 'label-data'.
							/// </summary>
							public class LabelDataLocalType : XTypedElement, IXMetaData
							{
								/// <summary>
								/// Stays null until Column is first read or set to a non-null
								/// value.
								/// </summary>
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private FeatureFlag.XFeatureFlagTypedAttributeList<string> _columnAttributes;
								/// <summary>
								/// Represents the strongly typed XML attribute 'column'.
								/// </summary>
								public FeatureFlag.XFeatureFlagTypedAttributeList<string> Column
								{
									// Lazily binds a list to the 'column' attribute, typed as
									// XmlTypeCode.String, so values are handled as plain strings.
									get {
										if (_columnAttributes == null) {
											_columnAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("column", ""), XmlTypeCode.String);
										}
										return _columnAttributes;
									}
									// Null clears and drops the attribute list. Otherwise the
									// value initializes a new list, or SetList replaces the items
									// of the existing one.
									set {
										if (value == null) {
											if (_columnAttributes != null) {
												_columnAttributes.Clear();
												_columnAttributes = null;
											};
										} else {
											if (_columnAttributes == null) {
												_columnAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("column", ""), XmlTypeCode.String);
											} else {
												XTypedServices.SetList(_columnAttributes, value);
											}
										}
									}
								}
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								XName IXMetaData.SchemaName {
									// Matched by the runtime as 'label-data' with no namespace.
									// The hyphen is part of the XML name, which differs from the
									// C# type name.
									get { return XName.Get("label-data", ""); }
								}
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								SchemaOrigin IXMetaData.TypeOrigin {
									// Reports that the type comes from an element declaration,
									// like the sibling types in this file.
									get { return SchemaOrigin.Element; }
								}
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								ILinqToXsdTypeManager IXMetaData.TypeManager {
									// Uses the shared type manager singleton used throughout this
									// file.
									get { return LinqToXsdTypeManager.Instance; }
								}
								
								/// <summary>
								/// Clones this instance of <c>WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.LabelDataLocalType</c>.
								/// </summary>
								/// <returns>A copy of this instance.</returns>
								public override XTypedElement Clone() {
									// Returns a copy typed as XTypedElement, so callers must cast
									// it back to LabelDataLocalType.
									return XTypedServices.CloneXTypedElement(this);
								}
								
								/// <summary>
								/// Returns the shared ContentModelEntity.Default instead of a
								/// per-type static model. Unlike the encodings and trendline types,
								/// this type declares no child element properties.
								/// </summary>
								ContentModelEntity IXMetaData.GetContentModel() {
									return ContentModelEntity.Default;
								}
								
								/// <summary>
								/// Converts <c>System.Xml.Linq.XElement</c> to <c>WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.LabelDataLocalType</c>.
								/// </summary>
								/// <param name='xe'><c>System.Xml.Linq.XElement</c> that is going to be converted to <c>WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.LabelDataLocalType</c>.</param>
								/// <returns>Object of type <c>WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.LabelDataLocalType</c>.</returns>
								public static explicit operator WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.LabelDataLocalType(XElement xe) {
									// Lets callers write (LabelDataLocalType)someXElement.
									// XTypedServices does the conversion through the shared type
									// manager, so existing XML can be read through this type.
									return XTypedServices.ToXTypedElement<WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.LabelDataLocalType>(xe, LinqToXsdTypeManager.Instance);
								}
							}
							
							/// <summary>
							/// Represents the strongly typed XML element 'dropline'.
							/// </summary>
							public class DroplineLocalType : XTypedElement, IXMetaData
							{
								/// <summary>
								/// Backing list for the 'drop-when' attribute. It stays null until
								/// first use.
								/// </summary>
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private FeatureFlag.XFeatureFlagTypedAttributeList<string> _dropWhenAttributes;
								/// <summary>
								/// Represents the strongly typed XML attribute 'drop-when'.
								/// </summary>
								public FeatureFlag.XFeatureFlagTypedAttributeList<string> DropWhen
								{
									// Lazily created string-typed list for 'drop-when', bound to
									// this element on first read.
									get {
										if (_dropWhenAttributes == null) {
											_dropWhenAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("drop-when", ""), XmlTypeCode.String);
										}
										return _dropWhenAttributes;
									}
									// Null clears and discards the list. A first non-null value
									// initializes it, and later values replace its items.
									set {
										if (value == null) {
											if (_dropWhenAttributes != null) {
												_dropWhenAttributes.Clear();
												_dropWhenAttributes = null;
											};
										} else {
											if (_dropWhenAttributes == null) {
												_dropWhenAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("drop-when", ""), XmlTypeCode.String);
											} else {
												XTypedServices.SetList(_dropWhenAttributes, value);
											}
										}
									}
								}
								
								/// <summary>
								/// Backing field for 'haslabel'. Its element type is non-nullable
								/// bool, unlike the bool? lists on TrendlineLocalType.
								/// </summary>
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private FeatureFlag.XFeatureFlagTypedAttributeList<bool> _hasLabelAttributes;
								/// <summary>
								/// Represents the strongly typed XML attribute 'haslabel'.
								/// </summary>
								public FeatureFlag.XFeatureFlagTypedAttributeList<bool> HasLabel
								{
									// Binds with XmlTypeCode.Boolean, so the attribute text is
									// handled as an XML Schema boolean.
									get {
										if (_hasLabelAttributes == null) {
											_hasLabelAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool>(this, XName.Get("haslabel", ""), XmlTypeCode.Boolean);
										}
										return _hasLabelAttributes;
									}
									// Same setter shape as DropWhen: null resets, first assignment
									// initializes, later assignments overwrite through SetList.
									set {
										if (value == null) {
											if (_hasLabelAttributes != null) {
												_hasLabelAttributes.Clear();
												_hasLabelAttributes = null;
											};
										} else {
											if (_hasLabelAttributes == null) {
												_hasLabelAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool>.Initialize(this, value, XName.Get("haslabel", ""), XmlTypeCode.Boolean);
											} else {
												XTypedServices.SetList(_hasLabelAttributes, value);
											}
										}
									}
								}
								
								/// <summary>
								/// Backing field for the 'x-axis' boolean attribute list.
								/// </summary>
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private FeatureFlag.XFeatureFlagTypedAttributeList<bool> _xAxisAttributes;
								/// <summary>
								/// Represents the strongly typed XML attribute 'x-axis'.
								/// </summary>
								public FeatureFlag.XFeatureFlagTypedAttributeList<bool> XAxis
								{
									// Lazily builds the 'x-axis' list with boolean typing on first
									// access.
									get {
										if (_xAxisAttributes == null) {
											_xAxisAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool>(this, XName.Get("x-axis", ""), XmlTypeCode.Boolean);
										}
										return _xAxisAttributes;
									}
									// Null clears and forgets the list. Otherwise the value seeds
									// a new list or replaces the contents of the current one.
									set {
										if (value == null) {
											if (_xAxisAttributes != null) {
												_xAxisAttributes.Clear();
												_xAxisAttributes = null;
											};
										} else {
											if (_xAxisAttributes == null) {
												_xAxisAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool>.Initialize(this, value, XName.Get("x-axis", ""), XmlTypeCode.Boolean);
											} else {
												XTypedServices.SetList(_xAxisAttributes, value);
											}
										}
									}
								}
								
								/// <summary>
								/// Backing field for the 'y-axis' attribute, the counterpart of
								/// _xAxisAttributes.
								/// </summary>
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private FeatureFlag.XFeatureFlagTypedAttributeList<bool> _yAxisAttributes;
								/// <summary>
								/// Represents the strongly typed XML attribute 'y-axis'.
								/// </summary>
								public FeatureFlag.XFeatureFlagTypedAttributeList<bool> YAxis
								{
									// Lazily builds the 'y-axis' boolean list, bound to this
									// element.
									get {
										if (_yAxisAttributes == null) {
											_yAxisAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool>(this, XName.Get("y-axis", ""), XmlTypeCode.Boolean);
										}
										return _yAxisAttributes;
									}
									// Null resets the 'y-axis' list. A non-null value initializes
									// it or replaces its items.
									set {
										if (value == null) {
											if (_yAxisAttributes != null) {
												_yAxisAttributes.Clear();
												_yAxisAttributes = null;
											};
										} else {
											if (_yAxisAttributes == null) {
												_yAxisAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool>.Initialize(this, value, XName.Get("y-axis", ""), XmlTypeCode.Boolean);
											} else {
												XTypedServices.SetList(_yAxisAttributes, value);
											}
										}
									}
								}
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								XName IXMetaData.SchemaName {
									// The runtime identifies this type by the unqualified element
									// name "dropline".
									get { return XName.Get("dropline", ""); }
								}
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								SchemaOrigin IXMetaData.TypeOrigin {
									// Reports that the type comes from an element declaration.
									get { return SchemaOrigin.Element; }
								}
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								ILinqToXsdTypeManager IXMetaData.TypeManager {
									// Same singleton type manager as the other wrappers, so
									// lookups agree.
									get { return LinqToXsdTypeManager.Instance; }
								}
								
								/// <summary>
								/// Clones this instance of <c>WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.DroplineLocalType</c>.
								/// </summary>
								/// <returns>A copy of this instance.</returns>
								public override XTypedElement Clone() {
									// Returns an XTypedElement copy, which callers cast back to
									// DroplineLocalType.
									return XTypedServices.CloneXTypedElement(this);
								}
								
								ContentModelEntity IXMetaData.GetContentModel() {
									// Uses the default content model, as this type exposes only
									// attributes and no child elements.
									return ContentModelEntity.Default;
								}
								
								/// <summary>
								/// Converts <c>System.Xml.Linq.XElement</c> to <c>WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.DroplineLocalType</c>.
								/// </summary>
								/// <param name='xe'><c>System.Xml.Linq.XElement</c> that is going to be converted to <c>WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.DroplineLocalType</c>.</param>
								/// <returns>Object of type <c>WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.DroplineLocalType</c>.</returns>
								public static explicit operator WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.DroplineLocalType(XElement xe) {
									// Allows (DroplineLocalType)xe, converting through
									// XTypedServices and the shared type manager.
									return XTypedServices.ToXTypedElement<WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.DroplineLocalType>(xe, LinqToXsdTypeManager.Instance);
								}
							}
							
							/// <summary>
							/// Represents the strongly typed XML element 'trendline'.
							/// </summary>
							public partial class TrendlineLocalType : XTypedElement, IXMetaData
							{
								/// <summary>
								/// Backing list for 'excluded-factors' child elements, the only
								/// child named in this type's content model below.
								/// </summary>
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private FeatureFlag.XFeatureFlagTypedElementList<ExcludedFactorsLocalType> _excludedFactorsElements;
								
								/// <summary>
								/// Degree is held as int?, so the list's item type can represent an
								/// integer that is absent.
								/// </summary>
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _degreeAttributes;
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private FeatureFlag.XFeatureFlagTypedAttributeList<bool> _enableConfidenceBandsAttributes;
								
								/// <summary>
								/// bool? here, unlike _enableConfidenceBandsAttributes and
								/// _enabledAttributes, which use non-nullable bool.
								/// </summary>
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _enableInstantAnalyticsAttributes;
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _enableTooltipsAttributes;
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private FeatureFlag.XFeatureFlagTypedAttributeList<bool> _enabledAttributes;
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private FeatureFlag.XFeatureFlagTypedAttributeList<bool> _excludeColorAttributes;
								
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private FeatureFlag.XFeatureFlagTypedAttributeList<bool> _excludeInterceptAttributes;
								
								/// <summary>
								/// Fit is kept as a string list. Its values are not checked here.
								/// </summary>
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private FeatureFlag.XFeatureFlagTypedAttributeList<string> _fitAttributes;
								
								/// <summary>
								/// Static and shared by all TrendlineLocalType instances. It is
								/// assigned in the static constructor before anything adds to it.
								/// </summary>
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private static Dictionary<XName, Type> localElementDictionary;
								
								/// <summary>
								/// Converts <c>System.Xml.Linq.XElement</c> to <c>WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.TrendlineLocalType</c>.
								/// </summary>
								/// <param name='xe'><c>System.Xml.Linq.XElement</c> that is going to be converted to <c>WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.TrendlineLocalType</c>.</param>
								/// <returns>Object of type <c>WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.TrendlineLocalType</c>.</returns>
								public static explicit operator WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.TrendlineLocalType(XElement xe) {
									// Converts an XElement to TrendlineLocalType through
									// XTypedServices and the shared type manager.
									return XTypedServices.ToXTypedElement<WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.TrendlineLocalType>(xe, LinqToXsdTypeManager.Instance);
								}
								
								/// <summary>
								/// Shared content model for every trendline instance, set once in
								/// the static constructor.
								/// </summary>
								[DebuggerBrowsable(DebuggerBrowsableState.Never)]
								private static ContentModelEntity contentModel;
								/// <summary>
								/// Runs once per type, before the first instance or static member
								/// use. It creates the dictionary before BuildElementDictionary
								/// fills it, so no Add call sees a null field.
								/// </summary>
								static TrendlineLocalType() {
									localElementDictionary = new Dictionary<XName, Type>();
									BuildElementDictionary();
									// Describes an unordered sequence with a single item,
									// 'excluded-factors', marked with the flag false. No other
									// child elements are listed in this model.
									contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
										new UnorderedSequenceItemContentModelEntity(XName.Get("excluded-factors", ""), false)});
								}
								
								/// <summary>
								/// Initializes a new instance of the <c>TrendlineLocalType</c> class.
								/// </summary>
								public TrendlineLocalType() {
									// Each instance records 'excluded-factors' at order position
									// 0, which is its only child element, so it sorts first among
									// the children.
									RegisterChildElementOrder(XName.Get("excluded-factors", ""), 0);
								}
							}
						}
					}
				}
				
			}
			
		}
	}
}
