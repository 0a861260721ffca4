/*
 * Typed wrappers over the window, cards and edge elements of a workbook's XML tree. Each
 * collection property builds a feature-flag aware list on first use and caches it. The list is
 * bound to one child element or attribute name in the empty namespace of this element. The
 * IXMetaData members expose per-type static tables that the LinqToXsd type manager uses when
 * mapping raw elements to these classes: a child-name-to-type dictionary and a content model. Two
 * iterator methods on the window flatten nested structures: viewpoints from both direct and
 * grouped children, and cards reached through the cards, edge and strip levels.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
using System.Xml.Linq;
using System.Collections.Generic;

using global::Xml.Schema.Linq;
using System.Diagnostics;
using System.Xml.Schema;
using System;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

public partial class Workbook : XTypedElement, IXMetaData, IDisposable, IStyleLocalTypeContainer<StylesheetStyle>, ISeldavexFileRootElement
{
public partial class WindowsLocalType : XTypedElement, IXMetaData
{
public partial class WindowLocalType : XTypedElement, IXMetaData
{public IList<WindowsLocalType.WindowLocalType.CardsLocalType> Cards
{
get
{
// The wrapper is created on first read and cached in _cardsElements, so later reads return the
// same instance and this getter never returns null.
if (_cardsElements == null)
{
_cardsElements = new XFeatureFlagTypedElementList<WindowsLocalType.WindowLocalType.CardsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("cards", ""));
}
return _cardsElements;
}
set
{
// Assigning null clears the cached list and drops the cache; the next read then builds a fresh,
// empty wrapper instead of returning null.
if (value == null)
{
if (_cardsElements != null)
{
_cardsElements.Clear();
_cardsElements = null;
}
}
else
{
if (_cardsElements == null)
{
// On the first assignment, Initialize builds the wrapper and fills it from the supplied items in
// one step.
_cardsElements = XFeatureFlagTypedElementList<WindowsLocalType.WindowLocalType.CardsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("cards", ""));
}
else
{
// Once a wrapper is cached, SetList replaces its contents in place, so a list reference obtained
// earlier from the getter stays tied to this element.
XTypedServices.SetList<WindowsLocalType.WindowLocalType.CardsLocalType>(_cardsElements, value);
}
}
}
}
/// <summary>
/// Uses the same lazy-create, clear-on-null and replace-in-place pattern as Cards, bound to the
/// direct viewpoint children; GetAllViewpoints reads this list first.
/// </summary>
public IList<VisualDocViewpoint> Viewpoint
{
get
{
if (_viewpointElements == null)
{
_viewpointElements = new XFeatureFlagTypedElementList<VisualDocViewpoint>(this, LinqToXsdTypeManager.Instance, XName.Get("viewpoint", ""));
}
return _viewpointElements;
}
set
{
if (value == null)
{
if (_viewpointElements != null)
{
_viewpointElements.Clear();
_viewpointElements = null;
}
}
else
{
if (_viewpointElements == null)
{
_viewpointElements = XFeatureFlagTypedElementList<VisualDocViewpoint>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("viewpoint", ""));
}
else
{
XTypedServices.SetList<VisualDocViewpoint>(_viewpointElements, value);
}
}
}
}
/// <summary>
/// Holds the grouping elements named viewpoints. Each group carries its own Viewpoint list, which
/// GetAllViewpoints walks after the direct entries.
/// </summary>
public IList<WindowsLocalType.WindowLocalType.ViewpointsLocalType> Viewpoints
{
get
{
if (_viewpointsElements == null)
{
_viewpointsElements = new XFeatureFlagTypedElementList<WindowsLocalType.WindowLocalType.ViewpointsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("viewpoints", ""));
}
return _viewpointsElements;
}
set
{
if (value == null)
{
if (_viewpointsElements != null)
{
_viewpointsElements.Clear();
_viewpointsElements = null;
}
}
else
{
if (_viewpointsElements == null)
{
_viewpointsElements = XFeatureFlagTypedElementList<WindowsLocalType.WindowLocalType.ViewpointsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("viewpoints", ""));
}
else
{
XTypedServices.SetList<WindowsLocalType.WindowLocalType.ViewpointsLocalType>(_viewpointsElements, value);
}
}
}
}
/// <summary>
/// Uses the same pattern as Cards, bound to the active child elements.
/// </summary>
public IList<WindowsLocalType.WindowLocalType.ActiveLocalType> Active
{
get
{
if (_activeElements == null)
{
_activeElements = new XFeatureFlagTypedElementList<WindowsLocalType.WindowLocalType.ActiveLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("active", ""));
}
return _activeElements;
}
set
{
if (value == null)
{
if (_activeElements != null)
{
_activeElements.Clear();
_activeElements = null;
}
}
else
{
if (_activeElements == null)
{
_activeElements = XFeatureFlagTypedElementList<WindowsLocalType.WindowLocalType.ActiveLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("active", ""));
}
else
{
XTypedServices.SetList<WindowsLocalType.WindowLocalType.ActiveLocalType>(_activeElements, value);
}
}
}
}
public IList<WindowsLocalType.WindowLocalType.DevicePreviewLocalType> DevicePreview
{
get
{
if (_devicePreviewElements == null)
{
// The XName string is hyphenated (device-preview) while the property name is not; only the XName
// string has to match the document.
_devicePreviewElements = new XFeatureFlagTypedElementList<WindowsLocalType.WindowLocalType.DevicePreviewLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("device-preview", ""));
}
return _devicePreviewElements;
}
set
{
if (value == null)
{
if (_devicePreviewElements != null)
{
_devicePreviewElements.Clear();
_devicePreviewElements = null;
}
}
else
{
if (_devicePreviewElements == null)
{
_devicePreviewElements = XFeatureFlagTypedElementList<WindowsLocalType.WindowLocalType.DevicePreviewLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("device-preview", ""));
}
else
{
XTypedServices.SetList<WindowsLocalType.WindowLocalType.DevicePreviewLocalType>(_devicePreviewElements, value);
}
}
}
}
public IList<WindowsLocalType.WindowLocalType.GridLocalType> Grid
{
get
{
if (_gridElements == null)
{
// Uses the same pattern, bound to the grid child elements.
_gridElements = new XFeatureFlagTypedElementList<WindowsLocalType.WindowLocalType.GridLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("grid", ""));
}
return _gridElements;
}
set
{
if (value == null)
{
if (_gridElements != null)
{
_gridElements.Clear();
_gridElements = null;
}
}
else
{
if (_gridElements == null)
{
_gridElements = XFeatureFlagTypedElementList<WindowsLocalType.WindowLocalType.GridLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("grid", ""));
}
else
{
XTypedServices.SetList<WindowsLocalType.WindowLocalType.GridLocalType>(_gridElements, value);
}
}
}
}
public IList<SimpleIdentifierGSimpleId> SimpleId
{
get
{
if (_simpleIdElements == null)
{
// The element name is simple-id, again hyphenated in the XML only.
_simpleIdElements = new XFeatureFlagTypedElementList<SimpleIdentifierGSimpleId>(this, LinqToXsdTypeManager.Instance, XName.Get("simple-id", ""));
}
return _simpleIdElements;
}
set
{
if (value == null)
{
if (_simpleIdElements != null)
{
_simpleIdElements.Clear();
_simpleIdElements = null;
}
}
else
{
if (_simpleIdElements == null)
{
_simpleIdElements = XFeatureFlagTypedElementList<SimpleIdentifierGSimpleId>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("simple-id", ""));
}
else
{
XTypedServices.SetList<SimpleIdentifierGSimpleId>(_simpleIdElements, value);
}
}
}
}
public XFeatureFlagTypedAttributeList<string> Class
{
get
{
if (_classAttributes == null)
{
// Attributes follow the element pattern but use XFeatureFlagTypedAttributeList, built from the
// attribute name plus the XmlTypeCode that the list is given as its schema type.
_classAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("class", ""), XmlTypeCode.String);
}
return _classAttributes;
}
set
{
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
_classAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("class", ""), XmlTypeCode.String);
}
else
{
// The type argument to SetList is the attribute wrapper, not string, because the list holds
// XFeatureFlagTypedAttribute<string> items rather than bare values.
XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_classAttributes, value);
}
}
}
}
public XFeatureFlagTypedAttributeList<bool?> Hidden
{
get
{
if (_hiddenAttributes == null)
{
// Values are typed as XmlTypeCode.Boolean, and the nullable bool? element type admits null
// entries.
_hiddenAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("hidden", ""), XmlTypeCode.Boolean);
}
return _hiddenAttributes;
}
set
{
if (value == null)
{
if (_hiddenAttributes != null)
{
_hiddenAttributes.Clear();
_hiddenAttributes = null;
}
}
else
{
if (_hiddenAttributes == null)
{
_hiddenAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("hidden", ""), XmlTypeCode.Boolean);
}
else
{
XTypedServices.SetList<XFeatureFlagTypedAttribute<bool?>>(_hiddenAttributes, value);
}
}
}
}
public XFeatureFlagTypedAttributeList<bool?> Maximized
{
get
{
if (_maximizedAttributes == null)
{
// Uses the same Boolean typing and caching as Hidden, for the maximized attribute.
_maximizedAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("maximized", ""), XmlTypeCode.Boolean);
}
return _maximizedAttributes;
}
set
{
if (value == null)
{
if (_maximizedAttributes != null)
{
_maximizedAttributes.Clear();
_maximizedAttributes = null;
}
}
else
{
if (_maximizedAttributes == null)
{
_maximizedAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("maximized", ""), XmlTypeCode.Boolean);
}
else
{
XTypedServices.SetList<XFeatureFlagTypedAttribute<bool?>>(_maximizedAttributes, value);
}
}
}
}
public XFeatureFlagTypedAttributeList<string> Name
{
get
{
if (_nameAttributes == null)
{
// This Name is the window's own attribute list; EdgeLocalType declares a separate Name of the same
// shape.
_nameAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), XmlTypeCode.String);
}
return _nameAttributes;
}
set
{
if (value == null)
{
if (_nameAttributes != null)
{
_nameAttributes.Clear();
_nameAttributes = null;
}
}
else
{
if (_nameAttributes == null)
{
_nameAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), XmlTypeCode.String);
}
else
{
XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_nameAttributes, value);
}
}
}
}
public XFeatureFlagTypedAttributeList<string> TabColor
{
get
{
if (_tabColorAttributes == null)
{
// The tab-color value is stored as a plain string, and no format check happens in this property.
_tabColorAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("tab-color", ""), XmlTypeCode.String);
}
return _tabColorAttributes;
}
set
{
if (value == null)
{
if (_tabColorAttributes != null)
{
_tabColorAttributes.Clear();
_tabColorAttributes = null;
}
}
else
{
if (_tabColorAttributes == null)
{
_tabColorAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("tab-color", ""), XmlTypeCode.String);
}
else
{
XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_tabColorAttributes, value);
}
}
}
}
/// <summary>
/// The explicit IXMetaData members are hidden from the debugger and reachable only through the
/// interface; this one returns the shared static table of child names.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
{
get
{
return localElementDictionary;
}
}
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
XName IXMetaData.SchemaName
{
// The schema name is window, even though this class is nested inside WindowsLocalType.
get { return XName.Get("window", ""); }
}
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
SchemaOrigin IXMetaData.TypeOrigin
{
get
{
return SchemaOrigin.Element;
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
/// Passing the concrete type to CloneXTypedElement makes the copy a WindowLocalType rather than a
/// bare XTypedElement.
/// </summary>
public override XTypedElement Clone()
{
return XTypedServices.CloneXTypedElement<WindowsLocalType.WindowLocalType>(this);
}
/// <summary>
/// Dictionary.Add throws ArgumentException on a duplicate key, so this must run exactly once per
/// type, before the dictionary is read. The seven entries match the seven element-list properties
/// above, name for name.
/// </summary>
private static void BuildElementDictionary()
{
localElementDictionary.Add(XName.Get("cards", ""), typeof(WindowsLocalType.WindowLocalType.CardsLocalType));
localElementDictionary.Add(XName.Get("viewpoint", ""), typeof(VisualDocViewpoint));
localElementDictionary.Add(XName.Get("viewpoints", ""), typeof(WindowsLocalType.WindowLocalType.ViewpointsLocalType));
localElementDictionary.Add(XName.Get("active", ""), typeof(WindowsLocalType.WindowLocalType.ActiveLocalType));
localElementDictionary.Add(XName.Get("device-preview", ""), typeof(WindowsLocalType.WindowLocalType.DevicePreviewLocalType));
localElementDictionary.Add(XName.Get("grid", ""), typeof(WindowsLocalType.WindowLocalType.GridLocalType));
localElementDictionary.Add(XName.Get("simple-id", ""), typeof(SimpleIdentifierGSimpleId));
}
ContentModelEntity IXMetaData.GetContentModel()
{
return contentModel;
}
/// <summary>
/// As an iterator, nothing runs until the result is enumerated, and each pass re-reads the live
/// lists. Direct viewpoint children come first, then each grouping's entries in order; null entries
/// are skipped only inside groupings. For example, two direct viewpoints plus one viewpoints group
/// holding three gives five items, with the direct ones first. Reading the properties also creates
/// their cached wrappers as a side effect.
/// </summary>
public IEnumerable<VisualDocViewpoint> GetAllViewpoints()
{if (Viewpoint != null)
{
foreach(var viewpoint in Viewpoint)
{
yield return viewpoint;
}
}
if (Viewpoints != null)
{
foreach(var viewpoints in Viewpoints)
{if (viewpoints.Viewpoint != null)
{
foreach(var nestedViewpoint in viewpoints.Viewpoint)
{if (nestedViewpoint != null)
{
yield return nestedViewpoint;
}}
}}
}
}
/// <summary>
/// Flattens four levels in document order: each cards element, its edges, each edge's strips, then
/// each strip's Card list. For example, one cards element with two edges, each holding one strip of
/// two cards, yields four cards, with the first edge's pair first.
/// </summary>
public IEnumerable<Card> GetAllCards()
{if (Cards == null)
{
yield break;
}

foreach(var cards in Cards)
{if (cards.Edge != null)
{
foreach(var edge in cards.Edge)
{if (edge.Strip != null)
{
foreach(var strip in edge.Strip)
{if (strip.Card != null)
{
foreach(var card in strip.Card)
{
yield return card;
}
}}
}}
}}
}
public partial class CardsLocalType : XTypedElement, IXMetaData
{
/// <summary>
/// Caches the Edge list; it stays null until the first read or non-null assignment.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
private XFeatureFlagTypedElementList<EdgeLocalType> _edgeElements;
/// <summary>
/// This explicit conversion wraps an existing XElement as a CardsLocalType through the type
/// manager, so raw nodes taken from the tree can be cast to this class.
/// </summary>
public static explicit operator CardsLocalType(XElement xe)
{
return XTypedServices.ToXTypedElement<CardsLocalType>(xe, LinqToXsdTypeManager.Instance);
}
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
static Dictionary<XName, Type> localElementDictionary;
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
static ContentModelEntity contentModel;
/// <summary>
/// The dictionary is allocated before BuildElementDictionary fills it, and both static tables are
/// ready before any instance can answer IXMetaData queries. The content model is an unordered
/// sequence with a single item, edge.
/// </summary>
static CardsLocalType()
{
localElementDictionary = new Dictionary<XName, Type>();
BuildElementDictionary();
contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
new UnorderedSequenceItemContentModelEntity(XName.Get("edge", ""), true)
});
}
public CardsLocalType()
{
// Registers edge at position 0 in this element's child ordering, the only position used because
// edge is the only child.
RegisterChildElementOrder(XName.Get("edge", ""), 0);
}
/// <summary>
/// Uses the same lazy-create, clear-on-null and replace-in-place pattern as the window's lists,
/// bound to edge children; GetAllCards walks it as the second level.
/// </summary>
public IList<EdgeLocalType> Edge
{
get
{
if (_edgeElements == null)
{
_edgeElements = new XFeatureFlagTypedElementList<EdgeLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("edge", ""));
}
return _edgeElements;
}
set
{
if (value == null)
{
if (_edgeElements != null)
{
_edgeElements.Clear();
_edgeElements = null;
}
}
else
{
if (_edgeElements == null)
{
_edgeElements = XFeatureFlagTypedElementList<EdgeLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("edge", ""));
}
else
{
XTypedServices.SetList<EdgeLocalType>(_edgeElements, value);
}
}
}
}
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
{
get
{
return localElementDictionary;
}
}
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
XName IXMetaData.SchemaName
{
// The schema name is cards, matching the XName that the window's Cards list binds to.
get { return XName.Get("cards", ""); }
}
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
SchemaOrigin IXMetaData.TypeOrigin
{
get
{
return SchemaOrigin.Element;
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
return XTypedServices.CloneXTypedElement<CardsLocalType>(this);
}
private static void BuildElementDictionary()
{
// Edge is the only child type that cards knows about, so there is only one Add call and no risk of
// a duplicate key.
localElementDictionary.Add(XName.Get("edge", ""), typeof(EdgeLocalType));
}
ContentModelEntity IXMetaData.GetContentModel()
{
return contentModel;
}
public partial class EdgeLocalType : XTypedElement, IXMetaData
{
/// <summary>
/// Each edge caches two lists lazily, like the window does: its strip children and its name
/// attribute values.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
private XFeatureFlagTypedElementList<StripLocalType> _stripElements;
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
private XFeatureFlagTypedAttributeList<string> _nameAttributes;
public static explicit operator EdgeLocalType(XElement xe)
{
return XTypedServices.ToXTypedElement<EdgeLocalType>(xe, LinqToXsdTypeManager.Instance);
}
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
static Dictionary<XName, Type> localElementDictionary;
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
static ContentModelEntity contentModel;
/// <summary>
/// Uses the same static setup order as CardsLocalType, with strip as the single child in both the
/// dictionary and the content model.
/// </summary>
static EdgeLocalType()
{
localElementDictionary = new Dictionary<XName, Type>();
BuildElementDictionary();
contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
new UnorderedSequenceItemContentModelEntity(XName.Get("strip", ""), true)
});
}
public EdgeLocalType()
{
RegisterChildElementOrder(XName.Get("strip", ""), 0);
}
/// <summary>
/// The strips are the level between edge and the Card lists that GetAllCards finally yields from.
/// </summary>
public IList<StripLocalType> Strip
{
get
{
if (_stripElements == null)
{
_stripElements = new XFeatureFlagTypedElementList<StripLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("strip", ""));
}
return _stripElements;
}
set
{
if (value == null)
{
if (_stripElements != null)
{
_stripElements.Clear();
_stripElements = null;
}
}
else
{
if (_stripElements == null)
{
_stripElements = XFeatureFlagTypedElementList<StripLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("strip", ""));
}
else
{
XTypedServices.SetList<StripLocalType>(_stripElements, value);
}
}
}
}
/// <summary>
/// This Name is the edge's own attribute list, separate from the window's Name property of the same
/// shape; assigning null clears only this edge's values.
/// </summary>
public XFeatureFlagTypedAttributeList<string> Name
{
get
{
if (_nameAttributes == null)
{
_nameAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), XmlTypeCode.String);
}
return _nameAttributes;
}
set
{
if (value == null)
{
if (_nameAttributes != null)
{
_nameAttributes.Clear();
_nameAttributes = null;
}
}
else
{
if (_nameAttributes == null)
{
_nameAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), XmlTypeCode.String);
}
else
{
XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_nameAttributes, value);
}
}
}
}
}
}
}
}
}
}
