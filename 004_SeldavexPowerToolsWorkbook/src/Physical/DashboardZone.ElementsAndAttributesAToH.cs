/*
 * Gives a dashboard zone XML element typed, list-shaped access to its child elements (flipboard,
 * button, add-in, the three layout kinds, zone-style) and to attributes whose names run from
 * alt-text to hide-readout. Each property uses the same pattern around one backing field. The
 * getter creates a wrapper list bound to this element and to one unqualified XML name the first
 * time it is read. The setter either drops that wrapper, builds it from the given items, or
 * refills the existing one. The wrapper types come from the FeatureFlag namespace, and the
 * typed-element base and SetList come from LINQ to XSD.
 */
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;


namespace Seldavex.PowerTools.Workbook.Physical
{
	public partial class DashboardZone : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
	{
		/// <summary>
		/// Typed list of flipboard child elements; the other element properties below repeat this
		/// pattern and differ only in item type and XML name.
		/// </summary>
		public System.Collections.Generic.IList<Physical.DashboardZone.FlipboardLocalType> Flipboard
		{
			get
			{
				// The wrapper is created on first read, so the getter never returns null; a zone
				// with no flipboard children yields an empty list, not null.
				if (@_flipboardElements == null) {
					// The empty namespace string in XName.Get makes the name unqualified. The name
					// must match the XML spelling exactly, because the wrapper is bound to
					// "flipboard" and not to the property name.
					@_flipboardElements = new XFeatureFlagTypedElementList<Physical.DashboardZone.FlipboardLocalType>(this, Physical.LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("flipboard", ""));
				}
				return @_flipboardElements;
			}
			set
			{
				// A null assignment is treated as "remove all": nothing is initialized from null,
				// and the method returns before either branch below can run.
				if ((value == null)) {
					if ((@_flipboardElements != null)) {
						// Clear runs before the field is dropped, so whatever the wrapper holds is
						// emptied rather than just forgotten. For example, if three flipboard
						// items are present, assigning null empties them, and the next read builds
						// a new empty wrapper.
						@_flipboardElements.Clear();
						// After this, a list reference a caller got earlier from the getter is no
						// longer the one the property returns; the next read creates a different
						// object.
						@_flipboardElements = null;
					}
					// If the wrapper was never created, a null assignment does nothing at all.
					return;
				}
				// A new wrapper is built only when none exists yet; otherwise the existing object
				// is kept, so references already handed out stay live.
				if ((@_flipboardElements == null)) {
					// Initialize receives the same owner, type manager and XML name as the
					// getter's constructor, so a list created here behaves like one created on
					// read; keep the two calls in step when changing either.
					@_flipboardElements = XFeatureFlagTypedElementList<Physical.DashboardZone.FlipboardLocalType>.Initialize(this, Physical.LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("flipboard", ""));
				}
				else {
					// SetList refills the existing wrapper from value instead of swapping the
					// object. For example, with three buttons present and a two-item list
					// assigned, the same wrapper ends up holding those two items.
					global::Xml.Schema.Linq.XTypedServices.SetList(@_flipboardElements, value);
				}
			}
		}
		
		/// <summary>
		/// Typed list of button child elements, lazily created, reset on null and refilled on
		/// assignment exactly as Flipboard is.
		/// </summary>
		public System.Collections.Generic.IList<Physical.DashboardZone.ButtonLocalType> Button
		{
			get
			{
				if (@_buttonElements == null) {
					// Bound to the unqualified name "button"; the item type ButtonLocalType
					// decides how each child is presented.
					@_buttonElements = new XFeatureFlagTypedElementList<Physical.DashboardZone.ButtonLocalType>(this, Physical.LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("button", ""));
				}
				return @_buttonElements;
			}
			set
			{
				if ((value == null)) {
					if ((@_buttonElements != null)) {
						@_buttonElements.Clear();
						@_buttonElements = null;
					}
					return;
				}
				if ((@_buttonElements == null)) {
					@_buttonElements = XFeatureFlagTypedElementList<Physical.DashboardZone.ButtonLocalType>.Initialize(this, Physical.LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("button", ""));
				}
				else {
					global::Xml.Schema.Linq.XTypedServices.SetList(@_buttonElements, value);
				}
			}
		}
		
		/// <summary>
		/// Typed list of add-in child elements; the XML name contains a hyphen that the property
		/// name does not, so search by "add-in" when tracing the XML.
		/// </summary>
		public System.Collections.Generic.IList<Physical.DashboardZone.AddInLocalType> AddIn
		{
			get
			{
				if (@_addInElements == null) {
					@_addInElements = new XFeatureFlagTypedElementList<Physical.DashboardZone.AddInLocalType>(this, Physical.LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("add-in", ""));
				}
				return @_addInElements;
			}
			set
			{
				if ((value == null)) {
					if ((@_addInElements != null)) {
						@_addInElements.Clear();
						@_addInElements = null;
					}
					return;
				}
				if ((@_addInElements == null)) {
					@_addInElements = XFeatureFlagTypedElementList<Physical.DashboardZone.AddInLocalType>.Initialize(this, Physical.LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("add-in", ""));
				}
				else {
					global::Xml.Schema.Linq.XTypedServices.SetList(@_addInElements, value);
				}
			}
		}
		
		/// <summary>
		/// Typed list of stack-layout children. The three layout properties are separate lists, so
		/// a zone can be read for each kind independently.
		/// </summary>
		public System.Collections.Generic.IList<Physical.DashboardZone.StackLayoutLocalType> StackLayout
		{
			get
			{
				if (@_stackLayoutElements == null) {
					@_stackLayoutElements = new XFeatureFlagTypedElementList<Physical.DashboardZone.StackLayoutLocalType>(this, Physical.LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("stack-layout", ""));
				}
				return @_stackLayoutElements;
			}
			set
			{
				if ((value == null)) {
					if ((@_stackLayoutElements != null)) {
						@_stackLayoutElements.Clear();
						@_stackLayoutElements = null;
					}
					return;
				}
				if ((@_stackLayoutElements == null)) {
					@_stackLayoutElements = XFeatureFlagTypedElementList<Physical.DashboardZone.StackLayoutLocalType>.Initialize(this, Physical.LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("stack-layout", ""));
				}
				else {
					global::Xml.Schema.Linq.XTypedServices.SetList(@_stackLayoutElements, value);
				}
			}
		}
		
		/// <summary>
		/// Typed list of grid-layout children, with the same lazy-create, null-clears and
		/// refill-in-place rules as the other element lists.
		/// </summary>
		public System.Collections.Generic.IList<Physical.DashboardZone.GridLayoutLocalType> GridLayout
		{
			get
			{
				if (@_gridLayoutElements == null) {
					@_gridLayoutElements = new XFeatureFlagTypedElementList<Physical.DashboardZone.GridLayoutLocalType>(this, Physical.LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("grid-layout", ""));
				}
				return @_gridLayoutElements;
			}
			set
			{
				if ((value == null)) {
					if ((@_gridLayoutElements != null)) {
						@_gridLayoutElements.Clear();
						@_gridLayoutElements = null;
					}
					return;
				}
				if ((@_gridLayoutElements == null)) {
					@_gridLayoutElements = XFeatureFlagTypedElementList<Physical.DashboardZone.GridLayoutLocalType>.Initialize(this, Physical.LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("grid-layout", ""));
				}
				else {
					global::Xml.Schema.Linq.XTypedServices.SetList(@_gridLayoutElements, value);
				}
			}
		}
		
		/// <summary>
		/// Typed list of group-layout children. Assigning null here clears only this list and
		/// leaves the stack and grid layouts untouched.
		/// </summary>
		public System.Collections.Generic.IList<Physical.DashboardZone.GroupLayoutLocalType> GroupLayout
		{
			get
			{
				if (@_groupLayoutElements == null) {
					@_groupLayoutElements = new XFeatureFlagTypedElementList<Physical.DashboardZone.GroupLayoutLocalType>(this, Physical.LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("group-layout", ""));
				}
				return @_groupLayoutElements;
			}
			set
			{
				if ((value == null)) {
					if ((@_groupLayoutElements != null)) {
						@_groupLayoutElements.Clear();
						@_groupLayoutElements = null;
					}
					return;
				}
				if ((@_groupLayoutElements == null)) {
					@_groupLayoutElements = XFeatureFlagTypedElementList<Physical.DashboardZone.GroupLayoutLocalType>.Initialize(this, Physical.LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("group-layout", ""));
				}
				else {
					global::Xml.Schema.Linq.XTypedServices.SetList(@_groupLayoutElements, value);
				}
			}
		}
		
		/// <summary>
		/// Typed list of zone-style children; despite the singular name, the property exposes a
		/// list and can hold several items.
		/// </summary>
		public System.Collections.Generic.IList<Physical.DashboardZone.ZoneStyleLocalType> ZoneStyle
		{
			get
			{
				if (@_zoneStyleElements == null) {
					@_zoneStyleElements = new XFeatureFlagTypedElementList<Physical.DashboardZone.ZoneStyleLocalType>(this, Physical.LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("zone-style", ""));
				}
				return @_zoneStyleElements;
			}
			set
			{
				if ((value == null)) {
					if ((@_zoneStyleElements != null)) {
						@_zoneStyleElements.Clear();
						@_zoneStyleElements = null;
					}
					return;
				}
				if ((@_zoneStyleElements == null)) {
					@_zoneStyleElements = XFeatureFlagTypedElementList<Physical.DashboardZone.ZoneStyleLocalType>.Initialize(this, Physical.LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("zone-style", ""));
				}
				else {
					global::Xml.Schema.Linq.XTypedServices.SetList(@_zoneStyleElements, value);
				}
			}
		}
		
		/// <summary>
		/// The attributes are also exposed as lists, through XFeatureFlagTypedAttributeList, rather
		/// than as single values. Each one is typed by an XmlTypeCode; this one uses String for
		/// alt-text.
		/// </summary>
		public XFeatureFlagTypedAttributeList<string> AltText
		{
			get
			{
				if (@_altTextAttributes == null) {
					// The XmlTypeCode passed here should agree with the generic argument (string
					// with String, int? with Int, bool? with Boolean), as it does in every
					// attribute property in this part.
					@_altTextAttributes = new XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("alt-text", ""), System.Xml.Schema.XmlTypeCode.String);
				}
				return @_altTextAttributes;
			}
			set
			{
				// Null handling matches the element lists: an existing wrapper is cleared and
				// dropped, and a missing one is left missing.
				if ((value == null)) {
					if ((@_altTextAttributes != null)) {
						@_altTextAttributes.Clear();
						@_altTextAttributes = null;
					}
					return;
				}
				if ((@_altTextAttributes == null)) {
					// The attribute Initialize overload takes no type manager, unlike the element
					// lists, but it does repeat the name and type code used by the getter.
					@_altTextAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("alt-text", ""), System.Xml.Schema.XmlTypeCode.String);
				}
				else {
					global::Xml.Schema.Linq.XTypedServices.SetList(@_altTextAttributes, value);
				}
			}
		}
		
		/// <summary>
		/// Integer-valued attribute "count", held as int? so an entry can carry no value; typed
		/// with XmlTypeCode.Int.
		/// </summary>
		public XFeatureFlagTypedAttributeList<int?> Count
		{
			get
			{
				if (@_countAttributes == null) {
					// Int and int? must stay paired; changing one without the other would make the
					// wrapper's element type and its schema type code disagree.
					@_countAttributes = new XFeatureFlagTypedAttributeList<int?>(this, System.Xml.Linq.XName.Get("count", ""), System.Xml.Schema.XmlTypeCode.Int);
				}
				return @_countAttributes;
			}
			set
			{
				if ((value == null)) {
					if ((@_countAttributes != null)) {
						@_countAttributes.Clear();
						@_countAttributes = null;
					}
					return;
				}
				if ((@_countAttributes == null)) {
					@_countAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, System.Xml.Linq.XName.Get("count", ""), System.Xml.Schema.XmlTypeCode.Int);
				}
				else {
					global::Xml.Schema.Linq.XTypedServices.SetList(@_countAttributes, value);
				}
			}
		}
		
		/// <summary>
		/// Boolean attribute "custom-title" exposed as a list of bool?, using the generic typed
		/// list and not the dedicated nullable-boolean list that DropDown uses.
		/// </summary>
		public XFeatureFlagTypedAttributeList<bool?> CustomTitle
		{
			get
			{
				if (@_customTitleAttributes == null) {
					@_customTitleAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("custom-title", ""), System.Xml.Schema.XmlTypeCode.Boolean);
				}
				return @_customTitleAttributes;
			}
			set
			{
				if ((value == null)) {
					if ((@_customTitleAttributes != null)) {
						@_customTitleAttributes.Clear();
						@_customTitleAttributes = null;
					}
					return;
				}
				if ((@_customTitleAttributes == null)) {
					@_customTitleAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("custom-title", ""), System.Xml.Schema.XmlTypeCode.Boolean);
				}
				else {
					global::Xml.Schema.Linq.XTypedServices.SetList(@_customTitleAttributes, value);
				}
			}
		}
		
		/// <summary>
		/// DropDown is the only property here built on XFeatureFlagNullableBooleanAttributeList.
		/// Unlike the bool? attributes, it takes two extra string arguments.
		/// </summary>
		public XFeatureFlagNullableBooleanAttributeList DropDown
		{
			get
			{
				if (@_dropDownAttributes == null) {
					// The property name is DropDown but the XML name is "dropdown" with no hyphen.
					// The strings "1" and "0" are passed after the type code.
					@_dropDownAttributes = new XFeatureFlagNullableBooleanAttributeList(this, System.Xml.Linq.XName.Get("dropdown", ""), System.Xml.Schema.XmlTypeCode.Boolean, "1", "0");
				}
				return @_dropDownAttributes;
			}
			set
			{
				if ((value == null)) {
					if ((@_dropDownAttributes != null)) {
						@_dropDownAttributes.Clear();
						@_dropDownAttributes = null;
					}
					return;
				}
				if ((@_dropDownAttributes == null)) {
					// Initialize repeats the "1" and "0" arguments in the same order as the
					// getter; a change to either call must be mirrored in the other.
					@_dropDownAttributes = XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, System.Xml.Linq.XName.Get("dropdown", ""), System.Xml.Schema.XmlTypeCode.Boolean, "1", "0");
				}
				else {
					// Even for this specialised list, reassignment goes through the shared
					// SetList, so the existing wrapper object is kept and refilled.
					global::Xml.Schema.Linq.XTypedServices.SetList(@_dropDownAttributes, value);
				}
			}
		}
		
		/// <summary>
		/// String attribute "error-action". This property and the two after it form an
		/// error-related trio that share the plain string pattern.
		/// </summary>
		public XFeatureFlagTypedAttributeList<string> ErrorAction
		{
			get
			{
				if (@_errorActionAttributes == null) {
					@_errorActionAttributes = new XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("error-action", ""), System.Xml.Schema.XmlTypeCode.String);
				}
				return @_errorActionAttributes;
			}
			set
			{
				if ((value == null)) {
					if ((@_errorActionAttributes != null)) {
						@_errorActionAttributes.Clear();
						@_errorActionAttributes = null;
					}
					return;
				}
				if ((@_errorActionAttributes == null)) {
					@_errorActionAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("error-action", ""), System.Xml.Schema.XmlTypeCode.String);
				}
				else {
					global::Xml.Schema.Linq.XTypedServices.SetList(@_errorActionAttributes, value);
				}
			}
		}
		
		/// <summary>
		/// String attribute "error-text", typed with XmlTypeCode.String like the other text
		/// attributes in this part.
		/// </summary>
		public XFeatureFlagTypedAttributeList<string> ErrorText
		{
			get
			{
				if (@_errorTextAttributes == null) {
					@_errorTextAttributes = new XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("error-text", ""), System.Xml.Schema.XmlTypeCode.String);
				}
				return @_errorTextAttributes;
			}
			set
			{
				if ((value == null)) {
					if ((@_errorTextAttributes != null)) {
						@_errorTextAttributes.Clear();
						@_errorTextAttributes = null;
					}
					return;
				}
				if ((@_errorTextAttributes == null)) {
					@_errorTextAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("error-text", ""), System.Xml.Schema.XmlTypeCode.String);
				}
				else {
					global::Xml.Schema.Linq.XTypedServices.SetList(@_errorTextAttributes, value);
				}
			}
		}
		
		/// <summary>
		/// String attribute "error-url" is held as a plain string list; the value is not parsed or
		/// checked as a URI here.
		/// </summary>
		public XFeatureFlagTypedAttributeList<string> ErrorUrl
		{
			get
			{
				if (@_errorUrlAttributes == null) {
					@_errorUrlAttributes = new XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("error-url", ""), System.Xml.Schema.XmlTypeCode.String);
				}
				return @_errorUrlAttributes;
			}
			set
			{
				if ((value == null)) {
					if ((@_errorUrlAttributes != null)) {
						@_errorUrlAttributes.Clear();
						@_errorUrlAttributes = null;
					}
					return;
				}
				if ((@_errorUrlAttributes == null)) {
					@_errorUrlAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("error-url", ""), System.Xml.Schema.XmlTypeCode.String);
				}
				else {
					global::Xml.Schema.Linq.XTypedServices.SetList(@_errorUrlAttributes, value);
				}
			}
		}
		
		/// <summary>
		/// Integer attribute "fixed-size" as an int? list, following the same null and reassignment
		/// rules as Count.
		/// </summary>
		public XFeatureFlagTypedAttributeList<int?> FixedSize
		{
			get
			{
				if (@_fixedSizeAttributes == null) {
					@_fixedSizeAttributes = new XFeatureFlagTypedAttributeList<int?>(this, System.Xml.Linq.XName.Get("fixed-size", ""), System.Xml.Schema.XmlTypeCode.Int);
				}
				return @_fixedSizeAttributes;
			}
			set
			{
				if ((value == null)) {
					if ((@_fixedSizeAttributes != null)) {
						@_fixedSizeAttributes.Clear();
						@_fixedSizeAttributes = null;
					}
					return;
				}
				if ((@_fixedSizeAttributes == null)) {
					@_fixedSizeAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, System.Xml.Linq.XName.Get("fixed-size", ""), System.Xml.Schema.XmlTypeCode.Int);
				}
				else {
					global::Xml.Schema.Linq.XTypedServices.SetList(@_fixedSizeAttributes, value);
				}
			}
		}
		
		/// <summary>
		/// Integer attribute "flipboard-zone-id". The value is stored as a number only; nothing
		/// here links it to the Flipboard element list above.
		/// </summary>
		public XFeatureFlagTypedAttributeList<int?> FlipboardZoneId
		{
			get
			{
				if (@_flipboardZoneIdAttributes == null) {
					@_flipboardZoneIdAttributes = new XFeatureFlagTypedAttributeList<int?>(this, System.Xml.Linq.XName.Get("flipboard-zone-id", ""), System.Xml.Schema.XmlTypeCode.Int);
				}
				return @_flipboardZoneIdAttributes;
			}
			set
			{
				if ((value == null)) {
					if ((@_flipboardZoneIdAttributes != null)) {
						@_flipboardZoneIdAttributes.Clear();
						@_flipboardZoneIdAttributes = null;
					}
					return;
				}
				if ((@_flipboardZoneIdAttributes == null)) {
					@_flipboardZoneIdAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, System.Xml.Linq.XName.Get("flipboard-zone-id", ""), System.Xml.Schema.XmlTypeCode.Int);
				}
				else {
					global::Xml.Schema.Linq.XTypedServices.SetList(@_flipboardZoneIdAttributes, value);
				}
			}
		}
		
		/// <summary>
		/// Boolean attribute list bound to the XML name "forceUpdate", which is camel case unlike
		/// the hyphenated names around it.
		/// </summary>
		public XFeatureFlagTypedAttributeList<bool?> ForceUpdate
		{
			get
			{
				if (@_forceUpdateAttributes == null) {
					// Because this spelling differs from the surrounding convention, renaming it
					// to match the others would bind the list to a different attribute.
					@_forceUpdateAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("forceUpdate", ""), System.Xml.Schema.XmlTypeCode.Boolean);
				}
				return @_forceUpdateAttributes;
			}
			set
			{
				if ((value == null)) {
					if ((@_forceUpdateAttributes != null)) {
						@_forceUpdateAttributes.Clear();
						@_forceUpdateAttributes = null;
					}
					return;
				}
				if ((@_forceUpdateAttributes == null)) {
					@_forceUpdateAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("forceUpdate", ""), System.Xml.Schema.XmlTypeCode.Boolean);
				}
				else {
					global::Xml.Schema.Linq.XTypedServices.SetList(@_forceUpdateAttributes, value);
				}
			}
		}
		
		/// <summary>
		/// String attribute "friendly-name", following the same pattern as AltText.
		/// </summary>
		public XFeatureFlagTypedAttributeList<string> FriendlyName
		{
			get
			{
				if (@_friendlyNameAttributes == null) {
					@_friendlyNameAttributes = new XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("friendly-name", ""), System.Xml.Schema.XmlTypeCode.String);
				}
				return @_friendlyNameAttributes;
			}
			set
			{
				if ((value == null)) {
					if ((@_friendlyNameAttributes != null)) {
						@_friendlyNameAttributes.Clear();
						@_friendlyNameAttributes = null;
					}
					return;
				}
				if ((@_friendlyNameAttributes == null)) {
					@_friendlyNameAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("friendly-name", ""), System.Xml.Schema.XmlTypeCode.String);
				}
				else {
					global::Xml.Schema.Linq.XTypedServices.SetList(@_friendlyNameAttributes, value);
				}
			}
		}
		
		/// <summary>
		/// Integer attribute bound to the single-letter XML name "h", exposed as an int? list with
		/// XmlTypeCode.Int.
		/// </summary>
		public XFeatureFlagTypedAttributeList<int?> H
		{
			get
			{
				if (@_hAttributes == null) {
					@_hAttributes = new XFeatureFlagTypedAttributeList<int?>(this, System.Xml.Linq.XName.Get("h", ""), System.Xml.Schema.XmlTypeCode.Int);
				}
				return @_hAttributes;
			}
			set
			{
				if ((value == null)) {
					if ((@_hAttributes != null)) {
						@_hAttributes.Clear();
						@_hAttributes = null;
					}
					return;
				}
				if ((@_hAttributes == null)) {
					@_hAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, System.Xml.Linq.XName.Get("h", ""), System.Xml.Schema.XmlTypeCode.Int);
				}
				else {
					global::Xml.Schema.Linq.XTypedServices.SetList(@_hAttributes, value);
				}
			}
		}
		
		/// <summary>
		/// Boolean attribute "hidden". It is a separate list from "hidden-by-user" below, and
		/// nothing in this code keeps the two in sync.
		/// </summary>
		public XFeatureFlagTypedAttributeList<bool?> Hidden
		{
			get
			{
				if (@_hiddenAttributes == null) {
					@_hiddenAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("hidden", ""), System.Xml.Schema.XmlTypeCode.Boolean);
				}
				return @_hiddenAttributes;
			}
			set
			{
				if ((value == null)) {
					if ((@_hiddenAttributes != null)) {
						@_hiddenAttributes.Clear();
						@_hiddenAttributes = null;
					}
					return;
				}
				if ((@_hiddenAttributes == null)) {
					@_hiddenAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("hidden", ""), System.Xml.Schema.XmlTypeCode.Boolean);
				}
				else {
					global::Xml.Schema.Linq.XTypedServices.SetList(@_hiddenAttributes, value);
				}
			}
		}
		
		/// <summary>
		/// Boolean attribute "hidden-by-user". Assigning null clears only this list and does not
		/// affect Hidden.
		/// </summary>
		public XFeatureFlagTypedAttributeList<bool?> HiddenByUser
		{
			get
			{
				if (@_hiddenByUserAttributes == null) {
					@_hiddenByUserAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("hidden-by-user", ""), System.Xml.Schema.XmlTypeCode.Boolean);
				}
				return @_hiddenByUserAttributes;
			}
			set
			{
				if ((value == null)) {
					if ((@_hiddenByUserAttributes != null)) {
						@_hiddenByUserAttributes.Clear();
						@_hiddenByUserAttributes = null;
					}
					return;
				}
				if ((@_hiddenByUserAttributes == null)) {
					@_hiddenByUserAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("hidden-by-user", ""), System.Xml.Schema.XmlTypeCode.Boolean);
				}
				else {
					global::Xml.Schema.Linq.XTypedServices.SetList(@_hiddenByUserAttributes, value);
				}
			}
		}
		
		/// <summary>
		/// Boolean attribute "hide-buttons" as a bool? list, so entries can be absent in value as
		/// well as true or false.
		/// </summary>
		public XFeatureFlagTypedAttributeList<bool?> HideButtons
		{
			get
			{
				if (@_hideButtonsAttributes == null) {
					@_hideButtonsAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("hide-buttons", ""), System.Xml.Schema.XmlTypeCode.Boolean);
				}
				return @_hideButtonsAttributes;
			}
			set
			{
				if ((value == null)) {
					if ((@_hideButtonsAttributes != null)) {
						@_hideButtonsAttributes.Clear();
						@_hideButtonsAttributes = null;
					}
					return;
				}
				if ((@_hideButtonsAttributes == null)) {
					@_hideButtonsAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("hide-buttons", ""), System.Xml.Schema.XmlTypeCode.Boolean);
				}
				else {
					global::Xml.Schema.Linq.XTypedServices.SetList(@_hideButtonsAttributes, value);
				}
			}
		}
		
		/// <summary>
		/// Boolean attribute "hide-readout", the last property in this part; it follows the same
		/// lazy-create and null-clears rules as the attributes above it.
		/// </summary>
		public XFeatureFlagTypedAttributeList<bool?> HideReadout
		{
			get
			{
				if (@_hideReadoutAttributes == null) {
					@_hideReadoutAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("hide-readout", ""), System.Xml.Schema.XmlTypeCode.Boolean);
				}
				return @_hideReadoutAttributes;
			}
			set
			{
				if ((value == null)) {
					if ((@_hideReadoutAttributes != null)) {
						@_hideReadoutAttributes.Clear();
						@_hideReadoutAttributes = null;
					}
					return;
				}
				if ((@_hideReadoutAttributes == null)) {
					// As in every property here, the first non-null assignment builds the wrapper
					// from value, and later assignments refill it in place.
					@_hideReadoutAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("hide-readout", ""), System.Xml.Schema.XmlTypeCode.Boolean);
				}
				else {
					global::Xml.Schema.Linq.XTypedServices.SetList(@_hideReadoutAttributes, value);
				}
			}
		}
	}
}
#pragma warning restore 1591
