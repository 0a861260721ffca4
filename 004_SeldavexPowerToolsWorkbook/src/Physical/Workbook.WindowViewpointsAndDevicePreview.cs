/*
 * Typed wrappers over the XML elements that make up one window's saved state: an edge with its
 * strip of cards, the viewpoints list, the active-sheet marker, and the device preview with its
 * devices. Each wrapper sits on an XElement, and all of them use LinqToXsdTypeManager.Instance.
 * Each static constructor fills a per-type map from child element names to wrapper types and
 * builds a content model. The explicit IXMetaData members expose that map and model, together with
 * the element name and type manager, to the typed-element services. Child-element lists and
 * attribute lists start as null fields, are built on first read and then cached; setters drop,
 * seed or refill them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Linq;
using System.Xml.Schema;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical {
	public partial class Workbook : XTypedElement, IXMetaData, IDisposable, IStyleLocalTypeContainer<StylesheetStyle>, ISeldavexFileRootElement {
		public partial class WindowsLocalType : XTypedElement, IXMetaData {
			/// <summary>
			/// Contains information about the saved state of the workbook. The active worksheet is stored here, etc.
			/// </summary>
			public partial class WindowLocalType : XTypedElement, IXMetaData {
				public partial class CardsLocalType : XTypedElement, IXMetaData {
					public partial class EdgeLocalType : XTypedElement, IXMetaData {
						/// <summary>
						/// Hidden from the debugger. It hands the typed-element services the
						/// child-name map that every EdgeLocalType instance shares.
						/// </summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
							get {
								return localElementDictionary;
							}
						}
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						XName IXMetaData.SchemaName {
							get {
								// The wrapped element is "edge" in the empty namespace, like every
								// other name used in this file.
								return XName.Get("edge", "");
							}
						}
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						SchemaOrigin IXMetaData.TypeOrigin {
							get {
								// SchemaOrigin.Element marks this type as describing an element.
								return SchemaOrigin.Element;
							}
						}
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						ILinqToXsdTypeManager IXMetaData.TypeManager {
							get {
								return LinqToXsdTypeManager.Instance;
							}
						}
						public override XTypedElement Clone() {
							// Copying is delegated to XTypedServices, and the copy is returned as
							// the base XTypedElement type.
							return XTypedServices.CloneXTypedElement(this);
						}
						/// <summary>
						/// Registers that a "strip" child is wrapped as StripLocalType.
						/// Dictionary.Add throws on a key already present, so this must run only
						/// once against a given dictionary.
						/// </summary>
						private static void BuildElementDictionary() {
							localElementDictionary.Add(XName.Get("strip", ""), typeof(StripLocalType));
						}
						/// <summary>
						/// Every instance gets the same static content model object.
						/// </summary>
						ContentModelEntity IXMetaData.GetContentModel() {
							return contentModel;
						}


						public partial class StripLocalType : XTypedElement, IXMetaData {
							/// <summary>
							/// Stays null until Card is first read or assigned. After that it holds
							/// the list bound to this element's "card" children.
							/// </summary>
							[DebuggerBrowsable(DebuggerBrowsableState.Never)]
							private Physical.FeatureFlag.XFeatureFlagTypedElementList<Card> _cardElements;
							/// <summary>
							/// Stays null until Size is first read or assigned. Values are
							/// converted using XmlTypeCode.Int and kept as non-nullable int.
							/// </summary>
							[DebuggerBrowsable(DebuggerBrowsableState.Never)]
							private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int> _sizeAttributes;

							/// <summary>
							/// Explicit cast that wraps an existing XElement, as in
							/// (StripLocalType)element, through the shared type manager.
							/// </summary>
							public static explicit operator StripLocalType(XElement xe) {
								return XTypedServices.ToXTypedElement<StripLocalType>(xe, LinqToXsdTypeManager.Instance);
							}
							/// <summary>
							/// Child-name to wrapper-type map shared by all StripLocalType
							/// instances. BuildElementDictionary fills it with only "card" mapped
							/// to Card.
							/// </summary>
							[DebuggerBrowsable(DebuggerBrowsableState.Never)]
							private static Dictionary<XName, Type> localElementDictionary;
							[DebuggerBrowsable(DebuggerBrowsableState.Never)]
							private static ContentModelEntity contentModel;
							/// <summary>
							/// The dictionary must be created before BuildElementDictionary adds to
							/// it, or Add would hit a null field. The content model then lists
							/// "card" as the single item of an unordered sequence.
							/// </summary>
							static StripLocalType() {
								localElementDictionary = new Dictionary<XName, Type>();
								BuildElementDictionary();
								contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[]{new UnorderedSequenceItemContentModelEntity(XName.Get("card", ""), true)});
							}
							public StripLocalType(): base() {
								// "card" is the only child name, so it is given order position 0.
								RegisterChildElementOrder(XName.Get("card", ""), 0);
							}
							public IList<Card> Card {
								// The first read creates an empty list bound to this element and
								// caches it. Every later read returns that same list object.
								get {
									if (_cardElements == null) {
										_cardElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<Card>(this, LinqToXsdTypeManager.Instance, XName.Get("card", ""));
									}
									return _cardElements;
								}
								// Three cases apply. Null clears the cached list and forgets it,
								// so the next read builds a new one. The first non-null value
								// seeds a new list through Initialize. Any later value goes to
								// SetList while the existing list object stays in the field. For
								// example, if Card is read once and then given a two-card list,
								// the third branch runs. A list reference taken from the earlier
								// read still refers to the field's list.
								set {
									if (value == null) {
										// If Card was never read or assigned, a null assignment
										// does nothing.
										if ((_cardElements != null)) {
											_cardElements.Clear();
											_cardElements = null;
										}
									}
									else if ((_cardElements == null)) {
										_cardElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Card>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("card", ""));
									}
									else {
										XTypedServices.SetList<Card>(_cardElements, value);
									}
								}
							}
							public Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int> Size {
								// Built lazily on first read in the same way as Card, with the
								// attribute name "size" and int conversion.
								get {
									if (_sizeAttributes == null) {
										_sizeAttributes = new Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int>(this, XName.Get("size", ""), XmlTypeCode.Int);
									}
									return _sizeAttributes;
								}
								// Follows the same three cases as the Card setter. Null clears the
								// cached list and drops it. The first assignment goes through
								// Initialize with the int type code. Later assignments refill the
								// existing list through SetList.
								set {
									if (value == null) {
										if ((_sizeAttributes != null)) {
											_sizeAttributes.Clear();
											_sizeAttributes = null;
										}
									}
									else if ((_sizeAttributes == null)) {
										_sizeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int>.Initialize(this, value, XName.Get("size", ""), XmlTypeCode.Int);
									}
									else {
										XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<int>>(_sizeAttributes, value);
									}
								}
							}
							/// <summary>
							/// Gives the services the strip's child map, which holds only "card".
							/// </summary>
							[DebuggerBrowsable(DebuggerBrowsableState.Never)]
							Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
								get {
									return localElementDictionary;
								}
							}
							[DebuggerBrowsable(DebuggerBrowsableState.Never)]
							XName IXMetaData.SchemaName {
								get {
									// Must name "strip", the same name EdgeLocalType registers for
									// this wrapper in its own child map.
									return XName.Get("strip", "");
								}
							}
							[DebuggerBrowsable(DebuggerBrowsableState.Never)]
							SchemaOrigin IXMetaData.TypeOrigin {
								get {
									return SchemaOrigin.Element;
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
								// Maps "card" to the Card wrapper type, which Card's list also
								// uses as its element type.
								localElementDictionary.Add(XName.Get("card", ""), typeof(Card));
							}
							ContentModelEntity IXMetaData.GetContentModel() {
								return contentModel;
							}
						}
					}
				}
				public partial class ViewpointsLocalType : XTypedElement, IXMetaData {
					/// <summary>
					/// Cached list of "viewpoint" children typed as VisualDocViewpoint. It stays
					/// null until Viewpoint is first used.
					/// </summary>
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private Physical.FeatureFlag.XFeatureFlagTypedElementList<VisualDocViewpoint> _viewpointElements;

					/// <summary>
					/// Explicit cast that wraps an XElement as ViewpointsLocalType through the
					/// shared type manager.
					/// </summary>
					public static explicit operator ViewpointsLocalType(XElement xe) {
						return XTypedServices.ToXTypedElement<ViewpointsLocalType>(xe, LinqToXsdTypeManager.Instance);
					}
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private static Dictionary<XName, Type> localElementDictionary;
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private static ContentModelEntity contentModel;
					/// <summary>
					/// Runs once, before the type's first use. The dictionary is created first
					/// because BuildElementDictionary writes into it. The content model has one
					/// unordered-sequence item, "viewpoint".
					/// </summary>
					static ViewpointsLocalType() {
						localElementDictionary = new Dictionary<XName, Type>();
						BuildElementDictionary();
						contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[]{new UnorderedSequenceItemContentModelEntity(XName.Get("viewpoint", ""), true)});
					}
					public ViewpointsLocalType(): base() {
						// "viewpoint" is the only child name here and takes order position 0.
						RegisterChildElementOrder(XName.Get("viewpoint", ""), 0);
					}
					public IList<VisualDocViewpoint> Viewpoint {
						// The first read creates an empty list bound to this element. Later reads
						// return the cached instance.
						get {
							if (_viewpointElements == null) {
								_viewpointElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<VisualDocViewpoint>(this, LinqToXsdTypeManager.Instance, XName.Get("viewpoint", ""));
							}
							return _viewpointElements;
						}
						// Null clears and forgets the list. The first non-null value seeds it
						// through Initialize. Later values are applied through SetList, so the
						// list object already handed to callers is kept.
						set {
							if (value == null) {
								if ((_viewpointElements != null)) {
									_viewpointElements.Clear();
									_viewpointElements = null;
								}
							}
							else if ((_viewpointElements == null)) {
								_viewpointElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<VisualDocViewpoint>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("viewpoint", ""));
							}
							else {
								XTypedServices.SetList<VisualDocViewpoint>(_viewpointElements, value);
							}
						}
					}
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
						get {
							return localElementDictionary;
						}
					}
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					XName IXMetaData.SchemaName {
						get {
							// The element handled here is "viewpoints", the plural container. Its
							// children are named "viewpoint".
							return XName.Get("viewpoints", "");
						}
					}
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					SchemaOrigin IXMetaData.TypeOrigin {
						get {
							return SchemaOrigin.Element;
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
						// Maps "viewpoint" to VisualDocViewpoint, the same type as the Viewpoint
						// list's items.
						localElementDictionary.Add(XName.Get("viewpoint", ""), typeof(VisualDocViewpoint));
					}
					ContentModelEntity IXMetaData.GetContentModel() {
						return contentModel;
					}
				}
				/// <summary>
				/// Specifies the active sheet for a window within the workbook's window model. 
				/// </summary>
				public partial class ActiveLocalType : XTypedElement, IXMetaData {
					/// <summary>
					/// Cached list for the "id" attribute. It holds nullable ints and is null until
					/// Id is first used.
					/// </summary>
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> _idAttributes;

					/// <summary>
					/// Explicit cast that wraps an XElement as ActiveLocalType through the shared
					/// type manager.
					/// </summary>
					public static explicit operator ActiveLocalType(XElement xe) {
						return XTypedServices.ToXTypedElement<ActiveLocalType>(xe, LinqToXsdTypeManager.Instance);
					}
					/// <summary>
					/// No child order is registered here, since this wrapper defines no child
					/// elements and only the "id" attribute.
					/// </summary>
					public ActiveLocalType(): base() {
					}
					public Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> Id {
						// The first read builds the list for "id" with XmlTypeCode.Int conversion
						// and caches it for later reads.
						get {
							if (_idAttributes == null) {
								_idAttributes = new Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>(this, XName.Get("id", ""), XmlTypeCode.Int);
							}
							return _idAttributes;
						}
						// Null clears and drops the cached list. The first non-null value goes
						// through Initialize. Later values refill the existing list through
						// SetList.
						set {
							if (value == null) {
								if ((_idAttributes != null)) {
									_idAttributes.Clear();
									_idAttributes = null;
								}
							}
							else if ((_idAttributes == null)) {
								_idAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>.Initialize(this, value, XName.Get("id", ""), XmlTypeCode.Int);
							}
							else {
								XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<int>>>(_idAttributes, value);
							}
						}
					}
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					XName IXMetaData.SchemaName {
						get {
							// The element handled here is "active".
							return XName.Get("active", "");
						}
					}
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					SchemaOrigin IXMetaData.TypeOrigin {
						get {
							return SchemaOrigin.Element;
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
						// Returns ContentModelEntity.Default because this type lists no child
						// elements of its own.
						return ContentModelEntity.Default;
					}
				}
				public partial class DevicePreviewLocalType : XTypedElement, IXMetaData {
					/// <summary>
					/// Cached list of "device" children, null until Device is first used.
					/// </summary>
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private Physical.FeatureFlag.XFeatureFlagTypedElementList<DeviceLocalType> _deviceElements;
					/// <summary>
					/// Cached list for the "mobileapp-chrome-visible" attribute, with values
					/// converted as XmlTypeCode.Boolean.
					/// </summary>
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _mobileappChromeVisibleAttributes;
					/// <summary>
					/// The name of the selected device, e.g. "Phone", "Tablet". 
					/// </summary>
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _selectedAttributes;
					/// <summary>
					/// Whether the device preview is visible. 
					/// </summary>
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _visibleAttributes;

					/// <summary>
					/// Explicit cast that wraps an XElement as DevicePreviewLocalType through the
					/// shared type manager.
					/// </summary>
					public static explicit operator DevicePreviewLocalType(XElement xe) {
						return XTypedServices.ToXTypedElement<DevicePreviewLocalType>(xe, LinqToXsdTypeManager.Instance);
					}
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private static Dictionary<XName, Type> localElementDictionary;
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private static ContentModelEntity contentModel;
					/// <summary>
					/// The dictionary must exist before BuildElementDictionary adds "device" to it.
					/// The content model has one unordered-sequence item, "device".
					/// </summary>
					static DevicePreviewLocalType() {
						localElementDictionary = new Dictionary<XName, Type>();
						BuildElementDictionary();
						contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[]{new UnorderedSequenceItemContentModelEntity(XName.Get("device", ""), true)});
					}
					public DevicePreviewLocalType(): base() {
						// "device" is the only child name and takes order position 0.
						RegisterChildElementOrder(XName.Get("device", ""), 0);
					}
					public IList<DeviceLocalType> Device {
						// The first read creates the list bound to "device" children and caches
						// it. Later reads return the same object.
						get {
							if (_deviceElements == null) {
								_deviceElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<DeviceLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("device", ""));
							}
							return _deviceElements;
						}
						// Null clears and forgets the list. The first non-null value seeds it
						// through Initialize. Later values are applied through SetList to the list
						// already cached.
						set {
							if (value == null) {
								if ((_deviceElements != null)) {
									_deviceElements.Clear();
									_deviceElements = null;
								}
							}
							else if ((_deviceElements == null)) {
								_deviceElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DeviceLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("device", ""));
							}
							else {
								XTypedServices.SetList<DeviceLocalType>(_deviceElements, value);
							}
						}
					}
					/// <summary>
					/// Whether the device preview chrome is visible. 
					/// </summary>
					public Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> MobileappChromeVisible {
						// The XML name is hyphenated, "mobileapp-chrome-visible", so it differs
						// from the property name. Renaming the property leaves the stored
						// attribute name unchanged.
						get {
							if (_mobileappChromeVisibleAttributes == null) {
								_mobileappChromeVisibleAttributes = new Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("mobileapp-chrome-visible", ""), XmlTypeCode.Boolean);
							}
							return _mobileappChromeVisibleAttributes;
						}
						// Null clears and drops the cached list. The first assignment goes through
						// Initialize with the boolean type code. Later ones refill the list
						// through SetList.
						set {
							if (value == null) {
								if ((_mobileappChromeVisibleAttributes != null)) {
									_mobileappChromeVisibleAttributes.Clear();
									_mobileappChromeVisibleAttributes = null;
								}
							}
							else if ((_mobileappChromeVisibleAttributes == null)) {
								_mobileappChromeVisibleAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("mobileapp-chrome-visible", ""), XmlTypeCode.Boolean);
							}
							else {
								XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<bool>>>(_mobileappChromeVisibleAttributes, value);
							}
						}
					}
					/// <summary>
					/// The name of the selected device, e.g. "Phone", "Tablet". 
					/// </summary>
					public Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Selected {
						// The first read builds the "selected" attribute list with
						// XmlTypeCode.String and caches it.
						get {
							if (_selectedAttributes == null) {
								_selectedAttributes = new Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("selected", ""), XmlTypeCode.String);
							}
							return _selectedAttributes;
						}
						// Follows the same null / first-assignment / later-assignment cases as the
						// other setters, for the string values of "selected".
						set {
							if (value == null) {
								if ((_selectedAttributes != null)) {
									_selectedAttributes.Clear();
									_selectedAttributes = null;
								}
							}
							else if ((_selectedAttributes == null)) {
								_selectedAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("selected", ""), XmlTypeCode.String);
							}
							else {
								XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(_selectedAttributes, value);
							}
						}
					}
					/// <summary>
					/// Whether the device preview is visible. 
					/// </summary>
					public Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> Visible {
						// The first read builds the "visible" attribute list with boolean
						// conversion and caches it.
						get {
							if (_visibleAttributes == null) {
								_visibleAttributes = new Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("visible", ""), XmlTypeCode.Boolean);
							}
							return _visibleAttributes;
						}
						// Null clears and drops the list. The first non-null value seeds it
						// through Initialize. Later values go through SetList.
						set {
							if (value == null) {
								if ((_visibleAttributes != null)) {
									_visibleAttributes.Clear();
									_visibleAttributes = null;
								}
							}
							else if ((_visibleAttributes == null)) {
								_visibleAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("visible", ""), XmlTypeCode.Boolean);
							}
							else {
								XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<bool>>>(_visibleAttributes, value);
							}
						}
					}
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
						get {
							return localElementDictionary;
						}
					}
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					XName IXMetaData.SchemaName {
						get {
							// The element name is "device-preview", with a hyphen, so it differs
							// from the type name.
							return XName.Get("device-preview", "");
						}
					}
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					SchemaOrigin IXMetaData.TypeOrigin {
						get {
							return SchemaOrigin.Element;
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
						// Maps "device" to the nested DeviceLocalType wrapper.
						localElementDictionary.Add(XName.Get("device", ""), typeof(DeviceLocalType));
					}
					ContentModelEntity IXMetaData.GetContentModel() {
						return contentModel;
					}
					public partial class DeviceLocalType : XTypedElement, IXMetaData {
						/// <summary>
						/// Cached list for the "is-portrait" attribute, null until IsPortrait is
						/// first used.
						/// </summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _isPortraitAttributes;
						/// <summary>
						/// The name of the device, e.g. "Phone", "Tablet". 
						/// </summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
						/// <summary>
						/// The type of device, e.g. "Phone", "Tablet". 
						/// </summary>
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
						private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _typeAttributes;

						/// <summary>
						/// Explicit cast that wraps an XElement as DeviceLocalType through the
						/// shared type manager.
						/// </summary>
						public static explicit operator DeviceLocalType(XElement xe) {
							return XTypedServices.ToXTypedElement<DeviceLocalType>(xe, LinqToXsdTypeManager.Instance);
						}
						/// <summary>
						/// No child order is registered because this wrapper defines only
						/// attributes.
						/// </summary>
						public DeviceLocalType(): base() {
						}
						/// <summary>
						/// Whether the device is portrait orientation. 
						/// </summary>
						public Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> IsPortrait {
							// The first read builds the "is-portrait" list with
							// XmlTypeCode.Boolean and caches it.
							get {
								if (_isPortraitAttributes == null) {
									_isPortraitAttributes = new Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("is-portrait", ""), XmlTypeCode.Boolean);
								}
								return _isPortraitAttributes;
							}
							// Null clears and forgets the cached list. The first non-null value
							// seeds it through Initialize. Later values are applied through
							// SetList, keeping the same list object.
							set {
								if (value == null) {
									if ((_isPortraitAttributes != null)) {
										_isPortraitAttributes.Clear();
										_isPortraitAttributes = null;
									}
								}
								else if ((_isPortraitAttributes == null)) {
									_isPortraitAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("is-portrait", ""), XmlTypeCode.Boolean);
								}
								else {
									XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<bool>>>(_isPortraitAttributes, value);
								}
							}
						}
					}
				}
			}
		}
	}
}
