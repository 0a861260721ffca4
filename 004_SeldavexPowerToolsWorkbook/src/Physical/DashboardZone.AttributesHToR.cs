/*
 * Exposes attributes of a dashboard zone element as lazily created attribute lists, one cached
 * list per attribute name, with items typed as bool?, int? or string to match the XmlTypeCode
 * given. Each list is bound to this element and to an unqualified XName, so reads and writes go
 * through the list rather than through raw XAttribute objects. Every property follows the same
 * contract: its getter creates its list on first use and then returns that cached object. Its
 * setter drops the cached list on null, creates one from the incoming value when none exists, and
 * otherwise updates the existing list through XTypedServices.SetList. Two properties use a
 * separate nullable-boolean list type that takes two extra string arguments.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    public partial class DashboardZone : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
    {
        /// <summary>
        /// Gets or sets the list of hide-slider.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> HideSlider
        {
            // The getter never returns null. On the first read, or on the first read after the
            // setter was given null, it builds an empty list bound to this element under the name
            // hide-slider. Every later read returns that same cached object.
            get
            {
                if ((this._hideSliderAttributes == null))
                {
                    // XName.Get with an empty namespace string yields a name in no namespace, so
                    // this list addresses a plain hide-slider attribute. XmlTypeCode.Boolean is
                    // paired with the bool? item type, and both arguments must be kept in step
                    // with the Initialize call in the setter.
                    this._hideSliderAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("hide-slider", @""), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                // Because the cached instance is returned, callers can add or remove items on the
                // returned list directly instead of assigning a new list through the setter.
                return this._hideSliderAttributes;
            }
            // The setter has three outcomes, chosen by value and by whether a list is cached. Null
            // clears and discards the list, a first assignment builds a new list seeded from
            // value, and any later assignment updates the list already cached.
            set
            {
                // Null is the way to discard the list. For example, HideSlider = null followed by
                // a read of HideSlider returns a freshly built empty list, not the old instance.
                if ((value == null))
                {
                    if ((this._hideSliderAttributes != null))
                    {
                        // Clear runs before the field is set to null. The items are therefore
                        // cleared through the list itself rather than left in an object that is
                        // simply forgotten; swapping these two lines would leave nothing to call
                        // Clear on.
                        this._hideSliderAttributes.Clear();
                        this._hideSliderAttributes = null;
                    }
                }
                else if ((this._hideSliderAttributes == null))
                {
                    // With no cached list, Initialize receives this element, the incoming value
                    // and the same name and type code the getter uses. A list created here and one
                    // created by the getter are therefore set up alike.
                    this._hideSliderAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("hide-slider", @""), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                else
                {
                    // The cached list object is kept and only its contents are updated from value.
                    // A reference obtained from an earlier get stays the object this property
                    // returns.
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._hideSliderAttributes, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of id.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> Id
        {
            // Same lazy pattern as hide-slider, but with int? items and XmlTypeCode.Int, under the
            // unqualified name id.
            get
            {
                if ((this._idAttributes == null))
                {
                    // Created only while the field is null, so two reads in a row return the same
                    // instance. Code may hold the returned list and edit it in place.
                    this._idAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, System.Xml.Linq.XName.Get("id", @""), System.Xml.Schema.XmlTypeCode.Int);
                }
                return this._idAttributes;
            }
            set
            {
                // If nothing was ever cached, assigning null leaves the field null and does
                // nothing else. No list is built just to be cleared.
                if ((value == null))
                {
                    if ((this._idAttributes != null))
                    {
                        this._idAttributes.Clear();
                        // After this the getter will build a new list on its next read. Any
                        // reference taken before the null assignment now points at the cleared,
                        // detached object.
                        this._idAttributes = null;
                    }
                }
                else if ((this._idAttributes == null))
                {
                    // The int? item type and XmlTypeCode.Int here must match the getter's
                    // constructor call, or lists created by get and by set would be typed
                    // differently.
                    this._idAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, System.Xml.Linq.XName.Get("id", @""), System.Xml.Schema.XmlTypeCode.Int);
                }
                else
                {
                    // Assigning a list to Id when one is already cached updates in place; the
                    // field keeps pointing at the same object.
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._idAttributes, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of image-file-url.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> ImageFileUrl
        {
            // The image-file-url list follows the same create-on-read rule; its items are plain
            // strings.
            get
            {
                if ((this._imageFileUrlAttributes == null))
                {
                    // XmlTypeCode.String with string items means values are held as text, with no
                    // numeric or boolean typing applied.
                    this._imageFileUrlAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("image-file-url", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._imageFileUrlAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._imageFileUrlAttributes != null))
                    {
                        // Clearing before nulling applies to every property in this file; skipping
                        // it would discard the list while it still held items.
                        this._imageFileUrlAttributes.Clear();
                        this._imageFileUrlAttributes = null;
                    }
                }
                else if ((this._imageFileUrlAttributes == null))
                {
                    // First assignment path: used only when neither a read nor an earlier set has
                    // created the list yet.
                    this._imageFileUrlAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("image-file-url", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                else
                {
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._imageFileUrlAttributes, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of is-centered.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> IsCentered
        {
            // Same pattern, under the attribute name is-centered.
            get
            {
                if ((this._isCenteredAttributes == null))
                {
                    // is-centered is declared with XmlTypeCode.String and string items, unlike
                    // is-fixed, which uses Boolean and bool?. Its values are therefore kept as
                    // text, not as booleans.
                    this._isCenteredAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("is-centered", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._isCenteredAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._isCenteredAttributes != null))
                    {
                        this._isCenteredAttributes.Clear();
                        this._isCenteredAttributes = null;
                    }
                }
                else if ((this._isCenteredAttributes == null))
                {
                    // Initialize repeats the String type code used by the getter, so both paths
                    // keep is-centered as text.
                    this._isCenteredAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("is-centered", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                else
                {
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._isCenteredAttributes, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of is-fixed.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> IsFixed
        {
            // Lazy getter for is-fixed, with bool? items.
            get
            {
                if ((this._isFixedAttributes == null))
                {
                    // XmlTypeCode.Boolean with bool? items, the same pairing as hide-slider and
                    // removable.
                    this._isFixedAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("is-fixed", @""), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._isFixedAttributes;
            }
            set
            {
                // A null value is the only input that discards the cached list; an empty non-null
                // list takes one of the other two branches instead.
                if ((value == null))
                {
                    if ((this._isFixedAttributes != null))
                    {
                        this._isFixedAttributes.Clear();
                        this._isFixedAttributes = null;
                    }
                }
                else if ((this._isFixedAttributes == null))
                {
                    this._isFixedAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("is-fixed", @""), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                else
                {
                    // Updating in place rather than reassigning the field keeps any reference a
                    // caller got from IsFixed valid.
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._isFixedAttributes, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of is-scaled.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> IsScaled
        {
            get
            {
                if ((this._isScaledAttributes == null))
                {
                    // is-scaled, like is-centered, uses XmlTypeCode.String with string items, so
                    // its values are text rather than bool?.
                    this._isScaledAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("is-scaled", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._isScaledAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._isScaledAttributes != null))
                    {
                        this._isScaledAttributes.Clear();
                        this._isScaledAttributes = null;
                    }
                }
                else if ((this._isScaledAttributes == null))
                {
                    // The type code and name passed here must stay identical to the getter's
                    // constructor call for is-scaled.
                    this._isScaledAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("is-scaled", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                else
                {
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._isScaledAttributes, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of layout-strategy-id.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> LayoutStrategyId
        {
            get
            {
                if ((this._layoutStrategyIdAttributes == null))
                {
                    // Unqualified name layout-strategy-id with string items. Hyphenated names are
                    // passed through XName.Get exactly as written; XML names are case- and
                    // character-sensitive.
                    this._layoutStrategyIdAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("layout-strategy-id", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._layoutStrategyIdAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._layoutStrategyIdAttributes != null))
                    {
                        this._layoutStrategyIdAttributes.Clear();
                        this._layoutStrategyIdAttributes = null;
                    }
                }
                else if ((this._layoutStrategyIdAttributes == null))
                {
                    // Used when the first access to this property is a set, so no getter-built
                    // list exists yet.
                    this._layoutStrategyIdAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("layout-strategy-id", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                else
                {
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._layoutStrategyIdAttributes, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of leg-item-layout.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> LegItemLayout
        {
            get
            {
                if ((this._legItemLayoutAttributes == null))
                {
                    // The leg-item-layout list is created on first read with String typing.
                    this._legItemLayoutAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("leg-item-layout", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._legItemLayoutAttributes;
            }
            set
            {
                // Three-way setter: null discards, first assignment initializes, and a later
                // assignment updates in place.
                if ((value == null))
                {
                    if ((this._legItemLayoutAttributes != null))
                    {
                        this._legItemLayoutAttributes.Clear();
                        this._legItemLayoutAttributes = null;
                    }
                }
                else if ((this._legItemLayoutAttributes == null))
                {
                    this._legItemLayoutAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("leg-item-layout", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                else
                {
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._legItemLayoutAttributes, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of leg-item-order.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> LegItemOrder
        {
            get
            {
                if ((this._legItemOrderAttributes == null))
                {
                    // leg-item-order gets its own field and its own XName, separate from
                    // leg-item-layout, even though both use string items.
                    this._legItemOrderAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("leg-item-order", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._legItemOrderAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._legItemOrderAttributes != null))
                    {
                        this._legItemOrderAttributes.Clear();
                        this._legItemOrderAttributes = null;
                    }
                }
                else if ((this._legItemOrderAttributes == null))
                {
                    this._legItemOrderAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("leg-item-order", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                else
                {
                    // SetList updates the existing leg-item-order list from value; the field
                    // itself is not reassigned on this path.
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._legItemOrderAttributes, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of looped.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList Looped
        {
            // Unlike the typed lists, looped uses XFeatureFlagNullableBooleanAttributeList, which
            // is not generic and takes extra arguments.
            get
            {
                if ((this._loopedAttributes == null))
                {
                    // Besides the element, name and XmlTypeCode.Boolean, this constructor takes
                    // the two strings "1" and "0".
                    this._loopedAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList(this, System.Xml.Linq.XName.Get("looped", @""), System.Xml.Schema.XmlTypeCode.Boolean, "1", "0");
                }
                return this._loopedAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._loopedAttributes != null))
                    {
                        // Clear is called on the nullable-boolean list exactly as on the typed
                        // lists before the reference is dropped.
                        this._loopedAttributes.Clear();
                        this._loopedAttributes = null;
                    }
                }
                else if ((this._loopedAttributes == null))
                {
                    // Initialize is given the same "1" and "0" pair as the getter's constructor.
                    // If either call changes them, lists made by get and by set would be
                    // configured differently.
                    this._loopedAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, System.Xml.Linq.XName.Get("looped", @""), System.Xml.Schema.XmlTypeCode.Boolean, "1", "0");
                }
                else
                {
                    // XTypedServices.SetList is used for this list type as well, so the
                    // update-in-place rule is the same as for the typed lists.
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._loopedAttributes, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of mode.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Mode
        {
            get
            {
                if ((this._modeAttributes == null))
                {
                    // mode is held as a string list created on first read.
                    this._modeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("mode", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._modeAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._modeAttributes != null))
                    {
                        this._modeAttributes.Clear();
                        this._modeAttributes = null;
                    }
                }
                else if ((this._modeAttributes == null))
                {
                    // First-assignment path for mode; later assignments go to SetList instead.
                    this._modeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("mode", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                else
                {
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._modeAttributes, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of name.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name
        {
            get
            {
                if ((this._nameAttributes == null))
                {
                    // name is the unnumbered attribute; name1 to name7 below are distinct
                    // attributes, each with its own field and XName.
                    this._nameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("name", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._nameAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._nameAttributes != null))
                    {
                        this._nameAttributes.Clear();
                        this._nameAttributes = null;
                    }
                }
                else if ((this._nameAttributes == null))
                {
                    // Initialize binds the list to this element under the plain name "name", with
                    // String typing, matching the getter.
                    this._nameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("name", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                else
                {
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._nameAttributes, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of name1.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name1
        {
            get
            {
                if ((this._name1Attributes == null))
                {
                    // name1 gets its own cache field, so reading or writing Name1 never creates,
                    // clears or replaces the list behind Name or any other numbered name.
                    this._name1Attributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("name1", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._name1Attributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._name1Attributes != null))
                    {
                        // Only _name1Attributes is cleared here; the other name lists keep their
                        // contents.
                        this._name1Attributes.Clear();
                        this._name1Attributes = null;
                    }
                }
                else if ((this._name1Attributes == null))
                {
                    this._name1Attributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("name1", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                else
                {
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._name1Attributes, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of name2.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name2
        {
            get
            {
                if ((this._name2Attributes == null))
                {
                    // Same string-list pattern for name2, independent of name1 and name3.
                    this._name2Attributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("name2", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._name2Attributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._name2Attributes != null))
                    {
                        this._name2Attributes.Clear();
                        this._name2Attributes = null;
                    }
                }
                else if ((this._name2Attributes == null))
                {
                    this._name2Attributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("name2", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                else
                {
                    // In-place update of the cached name2 list from value.
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._name2Attributes, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of name3.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name3
        {
            get
            {
                if ((this._name3Attributes == null))
                {
                    // name3 list, created on first read with String typing.
                    this._name3Attributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("name3", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._name3Attributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._name3Attributes != null))
                    {
                        this._name3Attributes.Clear();
                        this._name3Attributes = null;
                    }
                }
                else if ((this._name3Attributes == null))
                {
                    // First assignment builds the name3 list from value with the same name and
                    // type code as the getter.
                    this._name3Attributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("name3", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                else
                {
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._name3Attributes, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of name4.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name4
        {
            get
            {
                if ((this._name4Attributes == null))
                {
                    // name4 follows the identical lazy-creation rule.
                    this._name4Attributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("name4", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._name4Attributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._name4Attributes != null))
                    {
                        this._name4Attributes.Clear();
                        this._name4Attributes = null;
                    }
                }
                else if ((this._name4Attributes == null))
                {
                    this._name4Attributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("name4", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                else
                {
                    // Keeps the existing name4 list object and updates its contents from value.
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._name4Attributes, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of name5.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name5
        {
            get
            {
                if ((this._name5Attributes == null))
                {
                    // name5 list, created only when its field is null.
                    this._name5Attributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("name5", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._name5Attributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._name5Attributes != null))
                    {
                        // Clears the name5 list before discarding it; the next read will build a
                        // new empty one.
                        this._name5Attributes.Clear();
                        this._name5Attributes = null;
                    }
                }
                else if ((this._name5Attributes == null))
                {
                    this._name5Attributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("name5", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                else
                {
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._name5Attributes, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of name6.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name6
        {
            get
            {
                if ((this._name6Attributes == null))
                {
                    // name6 list, bound to this element under the unqualified name name6.
                    this._name6Attributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("name6", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._name6Attributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._name6Attributes != null))
                    {
                        this._name6Attributes.Clear();
                        this._name6Attributes = null;
                    }
                }
                else if ((this._name6Attributes == null))
                {
                    this._name6Attributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("name6", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                else
                {
                    // In-place update: references to Name6 taken earlier still see the updated
                    // list.
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._name6Attributes, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of name7.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name7
        {
            get
            {
                if ((this._name7Attributes == null))
                {
                    // name7 is the last of the numbered name attributes handled in this file.
                    this._name7Attributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("name7", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._name7Attributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._name7Attributes != null))
                    {
                        this._name7Attributes.Clear();
                        this._name7Attributes = null;
                    }
                }
                else if ((this._name7Attributes == null))
                {
                    // Initialize is reached only when Name7 is assigned a non-null value before
                    // any list exists.
                    this._name7Attributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("name7", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                else
                {
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._name7Attributes, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of paired-zone-id.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> PairedZoneId
        {
            // paired-zone-id uses int? items, like id.
            get
            {
                if ((this._pairedZoneIdAttributes == null))
                {
                    // XmlTypeCode.Int with int? items; the name paired-zone-id must match exactly,
                    // including hyphens, for the list to address the right attribute.
                    this._pairedZoneIdAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, System.Xml.Linq.XName.Get("paired-zone-id", @""), System.Xml.Schema.XmlTypeCode.Int);
                }
                return this._pairedZoneIdAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._pairedZoneIdAttributes != null))
                    {
                        this._pairedZoneIdAttributes.Clear();
                        this._pairedZoneIdAttributes = null;
                    }
                }
                else if ((this._pairedZoneIdAttributes == null))
                {
                    // Same int? type and Int code as the getter, so both paths create the list
                    // with identical typing.
                    this._pairedZoneIdAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, System.Xml.Linq.XName.Get("paired-zone-id", @""), System.Xml.Schema.XmlTypeCode.Int);
                }
                else
                {
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._pairedZoneIdAttributes, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of pane-specification-id.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> PaneSpecificationId
        {
            get
            {
                if ((this._paneSpecificationIdAttributes == null))
                {
                    // pane-specification-id list, int? items, created on first read.
                    this._paneSpecificationIdAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, System.Xml.Linq.XName.Get("pane-specification-id", @""), System.Xml.Schema.XmlTypeCode.Int);
                }
                return this._paneSpecificationIdAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._paneSpecificationIdAttributes != null))
                    {
                        // Clears and drops only the pane-specification-id list; other attribute
                        // lists on the element are unaffected.
                        this._paneSpecificationIdAttributes.Clear();
                        this._paneSpecificationIdAttributes = null;
                    }
                }
                else if ((this._paneSpecificationIdAttributes == null))
                {
                    this._paneSpecificationIdAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, System.Xml.Linq.XName.Get("pane-specification-id", @""), System.Xml.Schema.XmlTypeCode.Int);
                }
                else
                {
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._paneSpecificationIdAttributes, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of param.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Param
        {
            get
            {
                if ((this._paramAttributes == null))
                {
                    // param is held as a string list under the unqualified name param.
                    this._paramAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("param", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._paramAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._paramAttributes != null))
                    {
                        this._paramAttributes.Clear();
                        this._paramAttributes = null;
                    }
                }
                else if ((this._paramAttributes == null))
                {
                    // First-assignment path for param, with the same name and String code as the
                    // getter.
                    this._paramAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("param", @""), System.Xml.Schema.XmlTypeCode.String);
                }
                else
                {
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._paramAttributes, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of playctrls.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList PlayCtrls
        {
            // playctrls, like looped, uses the non-generic nullable-boolean list type.
            get
            {
                if ((this._playCtrlsAttributes == null))
                {
                    // The XML name is the all-lowercase playctrls even though the property is
                    // PlayCtrls. The string passed to XName.Get is what is matched, and "1"/"0"
                    // are passed as for looped.
                    this._playCtrlsAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList(this, System.Xml.Linq.XName.Get("playctrls", @""), System.Xml.Schema.XmlTypeCode.Boolean, "1", "0");
                }
                return this._playCtrlsAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._playCtrlsAttributes != null))
                    {
                        this._playCtrlsAttributes.Clear();
                        this._playCtrlsAttributes = null;
                    }
                }
                else if ((this._playCtrlsAttributes == null))
                {
                    // The "1" and "0" arguments repeat those in the getter so both creation paths
                    // configure the list the same way.
                    this._playCtrlsAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, System.Xml.Linq.XName.Get("playctrls", @""), System.Xml.Schema.XmlTypeCode.Boolean, "1", "0");
                }
                else
                {
                    // Update-in-place path for playctrls via SetList.
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._playCtrlsAttributes, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the list of removable.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> Removable
        {
            get
            {
                if ((this._removableAttributes == null))
                {
                    // removable list with bool? items and XmlTypeCode.Boolean, created once and
                    // then reused.
                    this._removableAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("removable", @""), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._removableAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._removableAttributes != null))
                    {
                        // Clearing before nulling keeps the same contract as every other setter in
                        // this file.
                        this._removableAttributes.Clear();
                        this._removableAttributes = null;
                    }
                }
                else if ((this._removableAttributes == null))
                {
                    // Initialize seeds a new removable list from value when none was cached.
                    this._removableAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("removable", @""), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                else
                {
                    // The last branch keeps the cached removable list and updates it from value
                    // rather than replacing the reference.
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._removableAttributes, value);
                }
            }
        }
    }
}
