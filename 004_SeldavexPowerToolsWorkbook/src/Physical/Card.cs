/*
 * Wraps an XML element named card, in no namespace, as a LinqToXsd typed element. Each of its
 * attributes is exposed as a feature-flag attribute list rather than as a single value. Every
 * property has a private backing list that its getter creates on first read, bound to this
 * element, an attribute name and an XmlTypeCode, so a read never returns null. Each setter has
 * three outcomes: null empties and forgets the list, the first non-null value goes through the
 * list type's Initialize, and later values are copied into the existing list by
 * XTypedServices.SetList. The explicit conversion, Clone and the IXMetaData members rely on
 * XTypedServices and LinqToXsdTypeManager.Instance, which tie this class to the same type manager
 * for wrapping, copying and metadata.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    using Physical.FeatureFlag;
    using System;
    using System.Collections.Immutable;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using global::Xml.Schema.Linq;

    #region Global Element Wrapper Class        
    /// <summary>
    /// Card holds no state of its own beyond the attribute-list fields below. Each field is read
    /// and assigned only by its matching property, so a field that is null means that list has
    /// never been read or assigned, or was last set to null.
    /// </summary>
    public class Card : XTypedElement, IXMetaData
    {
        /// <summary>
        /// All backing fields are hidden from the debugger, so a debugger shows the properties
        /// instead. Reading a property in the debugger creates the list as a side effect, just as a
        /// read from code does.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _avgAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _kurtosisAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _maxAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _medianAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _minAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _quart1Attributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _quart3Attributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _skewnessAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _stdevAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _sumAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _customTitleAttributes;
        /// <summary>
        /// Unlike the Boolean fields around it, this field and _trailCtrlsAttributes use the
        /// dedicated nullable-Boolean list type. Its constructor and Initialize take two extra
        /// strings after the type code.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagNullableBooleanAttributeList _loopedAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _modeAttributes;
        /// <summary>
        /// Integer attributes are held as lists of int? and paired with XmlTypeCode.Int in the
        /// property; _sizeAttributes uses the same pairing.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<int>> _paneSpecificationIdAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _paramAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _showAllAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _showApplyAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _showDomainAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _showExcludeAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _showFilterStateAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _showModeAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _showMoreFewerButtonAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _showNullCtrlsAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _showSearchAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _showSliderAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _showTitleAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<int>> _sizeAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagNullableBooleanAttributeList _trailCtrlsAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _typeAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _valuesAttributes;
        /// <summary>
        /// Converts the given <see cref="XElement"/> to a <see cref="Card"/>.
        /// </summary>
        /// <param name="xe">The <see cref="XElement"/> to wrap as a <see cref="Card"/>.</param>
        public static explicit operator Card(XElement xe) {
            // The wrapping is delegated to XTypedServices with the shared type manager. None of
            // the attribute fields is filled here, because each property builds its list the first
            // time it is read or assigned on the resulting Card.
            return XTypedServices.ToXTypedElement<Card>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Card"/> class.
        /// </summary>
        public Card() {}
        
        
        /// <summary>
        /// Gets or sets the <c>AVG</c> attributes, which are of type <see cref="System.Boolean"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> Avg
        {
            // The first read creates the list for the unqualified AVG attribute with Boolean as
            // its schema type. Later reads return that same instance until the setter is given
            // null, so a caller may keep the reference across calls.
            get
            {
            if (_avgAttributes == null)
            {
                _avgAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("AVG", ""), XmlTypeCode.Boolean);
            }
            return _avgAttributes;
            }
            // There are three outcomes. Null clears and forgets the list. A value while no list
            // exists goes through Initialize. A value while a list exists goes to
            // XTypedServices.SetList as the source, and the field is not reassigned, so it keeps
            // pointing at the list created earlier rather than at value.
            set
            {
            // The check is on the reference, not on its contents. An empty but non-null list still
            // takes the Initialize or SetList path rather than the clearing path.
            if (value == null)
            {
                // If no list was ever created, assigning null does nothing at all, so resetting an
                // untouched property never builds a list just to throw it away.
                if (_avgAttributes != null)
                {
                    // Clear runs before the field is dropped. A caller that still holds the old
                    // list therefore has an empty one, and the next get starts a fresh empty list
                    // instead of reviving the old entries.
                    _avgAttributes.Clear();
                    _avgAttributes = null;
                }
            }
            else if (_avgAttributes == null)
            {
                // This branch is taken only for the first non-null assignment, or the first one
                // after a reset to null. Initialize builds a new list owned by this element,
                // seeded from value, under the same name and type code the getter uses.
                _avgAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("AVG", ""), XmlTypeCode.Boolean);
            }
            else XTypedServices.SetList(_avgAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>KURTOSIS</c> attributes, which are of type <see cref="System.Boolean"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> Kurtosis
        {
            // The string KURTOSIS appears both here and in the setter's Initialize call and must
            // stay identical. If the two drifted apart, a list built by the getter and one built
            // by the setter would address different attributes.
            get
            {
            if (_kurtosisAttributes == null)
            {
                _kurtosisAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("KURTOSIS", ""), XmlTypeCode.Boolean);
            }
            return _kurtosisAttributes;
            }
            // Trace: on a fresh Card, assigning list L finds the field null, so Initialize builds
            // a new list from L. Assigning list M next copies M into that same list through
            // SetList, and the field still refers to the list Initialize created, not to L or M.
            set
            {
            if (value == null)
            {
                if (_kurtosisAttributes != null)
                {
                    _kurtosisAttributes.Clear();
                    _kurtosisAttributes = null;
                }
            }
            else if (_kurtosisAttributes == null)
            {
                _kurtosisAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("KURTOSIS", ""), XmlTypeCode.Boolean);
            }
            else XTypedServices.SetList(_kurtosisAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>MAX</c> attributes, which are of type <see cref="System.Boolean"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> Max
        {
            // XmlTypeCode.Boolean must agree with the bool? type argument. The two are passed
            // separately, so changing one without the other leaves the list's schema type out of
            // step with its CLR element type.
            get
            {
            if (_maxAttributes == null)
            {
                _maxAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("MAX", ""), XmlTypeCode.Boolean);
            }
            return _maxAttributes;
            }
            // Trace: reading Max creates list A. Assigning null clears A and sets the field to
            // null, and the next read returns a new, empty list B rather than A.
            set
            {
            if (value == null)
            {
                if (_maxAttributes != null)
                {
                    _maxAttributes.Clear();
                    _maxAttributes = null;
                }
            }
            else if (_maxAttributes == null)
            {
                _maxAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("MAX", ""), XmlTypeCode.Boolean);
            }
            else XTypedServices.SetList(_maxAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>MEDIAN</c> attributes, which are of type <see cref="System.Boolean"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> Median
        {
            // Names are built with XName.Get and an empty namespace string, so each list addresses
            // an attribute with no namespace. An attribute of the same local name in another
            // namespace is a different XName.
            get
            {
            if (_medianAttributes == null)
            {
                _medianAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("MEDIAN", ""), XmlTypeCode.Boolean);
            }
            return _medianAttributes;
            }
            set
            {
            // Assigning null is the only way in this class to reset a property. There is no
            // separate remove or reset member for an individual attribute.
            if (value == null)
            {
                if (_medianAttributes != null)
                {
                    _medianAttributes.Clear();
                    _medianAttributes = null;
                }
            }
            else if (_medianAttributes == null)
            {
                _medianAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("MEDIAN", ""), XmlTypeCode.Boolean);
            }
            else XTypedServices.SetList(_medianAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>MIN</c> attributes, which are of type <see cref="System.Boolean"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> Min
        {
            // Reading this property changes the object, because it assigns the backing field.
            // After a read-only inspection the field is non-null, and a later null assignment will
            // then reach the Clear step.
            get
            {
            if (_minAttributes == null)
            {
                _minAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("MIN", ""), XmlTypeCode.Boolean);
            }
            return _minAttributes;
            }
            // Passing the list obtained from this same getter back in takes the SetList branch
            // with the field as both target and source, because the field is already non-null at
            // that point.
            set
            {
            if (value == null)
            {
                if (_minAttributes != null)
                {
                    _minAttributes.Clear();
                    _minAttributes = null;
                }
            }
            else if (_minAttributes == null)
            {
                _minAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("MIN", ""), XmlTypeCode.Boolean);
            }
            else XTypedServices.SetList(_minAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>QUART1</c> attributes, which are of type <see cref="System.Boolean"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> Quart1
        {
            // Quart1 and Quart3 differ only in the attribute name passed, QUART1 or QUART3. When
            // one block is copied to make another, the name must be changed in both the getter and
            // the setter.
            get
            {
            if (_quart1Attributes == null)
            {
                _quart1Attributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("QUART1", ""), XmlTypeCode.Boolean);
            }
            return _quart1Attributes;
            }
            set
            {
            if (value == null)
            {
                if (_quart1Attributes != null)
                {
                    _quart1Attributes.Clear();
                    _quart1Attributes = null;
                }
            }
            else if (_quart1Attributes == null)
            {
                // Initialize is a static factory on the same closed generic list type as the
                // field, so its result is stored directly without a cast. The name and type code
                // passed here mirror the getter's constructor call.
                _quart1Attributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("QUART1", ""), XmlTypeCode.Boolean);
            }
            else XTypedServices.SetList(_quart1Attributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>QUART3</c> attributes, which are of type <see cref="System.Boolean"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> Quart3
        {
            get
            {
            if (_quart3Attributes == null)
            {
                _quart3Attributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("QUART3", ""), XmlTypeCode.Boolean);
            }
            return _quart3Attributes;
            }
            set
            {
            if (value == null)
            {
                if (_quart3Attributes != null)
                {
                    _quart3Attributes.Clear();
                    _quart3Attributes = null;
                }
            }
            else if (_quart3Attributes == null)
            {
                _quart3Attributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("QUART3", ""), XmlTypeCode.Boolean);
            }
            else XTypedServices.SetList(_quart3Attributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>SKEWNESS</c> attributes, which are of type <see cref="System.Boolean"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> Skewness
        {
            // The owner argument is this, so a list obtained from one Card is tied to that Card.
            // Handing it to a second Card's setter goes through that Card's own list, via
            // Initialize or SetList, rather than sharing the object.
            get
            {
            if (_skewnessAttributes == null)
            {
                _skewnessAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("SKEWNESS", ""), XmlTypeCode.Boolean);
            }
            return _skewnessAttributes;
            }
            set
            {
            if (value == null)
            {
                if (_skewnessAttributes != null)
                {
                    _skewnessAttributes.Clear();
                    _skewnessAttributes = null;
                }
            }
            else if (_skewnessAttributes == null)
            {
                _skewnessAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("SKEWNESS", ""), XmlTypeCode.Boolean);
            }
            else XTypedServices.SetList(_skewnessAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>STDEV</c> attributes, which are of type <see cref="System.Boolean"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> Stdev
        {
            // Each of the Boolean statistic properties from Avg to Sum has the same shape and
            // differs only in its upper-case attribute name. A change to the shared pattern has to
            // be repeated in each of them.
            get
            {
            if (_stdevAttributes == null)
            {
                _stdevAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("STDEV", ""), XmlTypeCode.Boolean);
            }
            return _stdevAttributes;
            }
            set
            {
            // When the branch below reaches SetList, value only serves as the source. The stored
            // list stays the one originally created for this Card.
            if (value == null)
            {
                if (_stdevAttributes != null)
                {
                    _stdevAttributes.Clear();
                    _stdevAttributes = null;
                }
            }
            else if (_stdevAttributes == null)
            {
                _stdevAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("STDEV", ""), XmlTypeCode.Boolean);
            }
            else XTypedServices.SetList(_stdevAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>SUM</c> attributes, which are of type <see cref="System.Boolean"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> Sum
        {
            // The backing list is created once per Card and reused. Reads in a loop do not
            // allocate after the first one, unless the property is set to null in between.
            get
            {
            if (_sumAttributes == null)
            {
                _sumAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("SUM", ""), XmlTypeCode.Boolean);
            }
            return _sumAttributes;
            }
            set
            {
            if (value == null)
            {
                if (_sumAttributes != null)
                {
                    _sumAttributes.Clear();
                    _sumAttributes = null;
                }
            }
            else if (_sumAttributes == null)
            {
                _sumAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("SUM", ""), XmlTypeCode.Boolean);
            }
            else XTypedServices.SetList(_sumAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>custom-title</c> attributes, which are of type <see cref="System.Boolean"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> CustomTitle
        {
            // Hyphenated attribute names such as custom-title are kept verbatim in the XName while
            // the property has a PascalCase name. Matching in XML goes by the string, not by the
            // property name.
            get
            {
            if (_customTitleAttributes == null)
            {
                _customTitleAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("custom-title", ""), XmlTypeCode.Boolean);
            }
            return _customTitleAttributes;
            }
            set
            {
            if (value == null)
            {
                if (_customTitleAttributes != null)
                {
                    _customTitleAttributes.Clear();
                    _customTitleAttributes = null;
                }
            }
            else if (_customTitleAttributes == null)
            {
                // The hyphenated name must be repeated exactly here as well. A mismatch with the
                // getter's custom-title would make a list created by assignment address a
                // different attribute from one created by reading.
                _customTitleAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("custom-title", ""), XmlTypeCode.Boolean);
            }
            else XTypedServices.SetList(_customTitleAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>looped</c> attributes.
        /// </summary>
        public XFeatureFlagNullableBooleanAttributeList Looped
        {
            // The list is built with the nullable-Boolean list type and two extra strings, 1 and
            // 0, after the type code. The setter's Initialize call passes the same two strings in
            // the same order, and both call sites must be kept in step.
            get
            {
            if (_loopedAttributes == null)
            {
                _loopedAttributes = new XFeatureFlagNullableBooleanAttributeList(this, XName.Get("looped", ""), XmlTypeCode.Boolean, @"1", @"0");
            }
            return _loopedAttributes;
            }
            // The null branch behaves as for the typed lists. After Clear and the reset, the next
            // read rebuilds the list with the 1 and 0 strings from the getter.
            set
            {
            if (value == null)
            {
                if (_loopedAttributes != null)
                {
                    _loopedAttributes.Clear();
                    _loopedAttributes = null;
                }
            }
            else if (_loopedAttributes == null)
            {
                // Initialize here has the nullable-Boolean list's own signature, taking the same
                // two strings after the type code as the getter's constructor call.
                _loopedAttributes = XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, XName.Get("looped", ""), XmlTypeCode.Boolean, @"1", @"0");
            }
            else XTypedServices.SetList(_loopedAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>mode</c> attributes, which are of type <see cref="System.String"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Mode
        {
            // Mode holds strings typed as XmlTypeCode.String. This class places no limit on which
            // strings a caller may put in the list.
            get
            {
            if (_modeAttributes == null)
            {
                _modeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("mode", ""), XmlTypeCode.String);
            }
            return _modeAttributes;
            }
            set
            {
            if (value == null)
            {
                if (_modeAttributes != null)
                {
                    _modeAttributes.Clear();
                    _modeAttributes = null;
                }
            }
            else if (_modeAttributes == null)
            {
                // For string lists the same three-way setter applies. Only a null list reference
                // clears the attribute; a list containing empty strings is passed on as it is.
                _modeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("mode", ""), XmlTypeCode.String);
            }
            else XTypedServices.SetList(_modeAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>pane-specification-id</c> attributes, which are of type <see cref="System.Int32"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<int>> PaneSpecificationId
        {
            // The integer attribute pane-specification-id pairs int? with XmlTypeCode.Int. The
            // element type is nullable, as it is for the Boolean lists.
            get
            {
            if (_paneSpecificationIdAttributes == null)
            {
                _paneSpecificationIdAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<int>>(this, XName.Get("pane-specification-id", ""), XmlTypeCode.Int);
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
            else if (_paneSpecificationIdAttributes == null)
            {
                // The hyphenated name and XmlTypeCode.Int are repeated from the getter. A change
                // to either must be made in both places.
                _paneSpecificationIdAttributes = XFeatureFlagTypedAttributeList<System.Nullable<int>>.Initialize(this, value, XName.Get("pane-specification-id", ""), XmlTypeCode.Int);
            }
            else XTypedServices.SetList(_paneSpecificationIdAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>param</c> attributes, which are of type <see cref="System.String"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Param
        {
            // Param is a string list, like Mode, Type and Values, and is built in the same way
            // with XmlTypeCode.String.
            get
            {
            if (_paramAttributes == null)
            {
                _paramAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("param", ""), XmlTypeCode.String);
            }
            return _paramAttributes;
            }
            set
            {
            if (value == null)
            {
                if (_paramAttributes != null)
                {
                    _paramAttributes.Clear();
                    _paramAttributes = null;
                }
            }
            else if (_paramAttributes == null)
            {
                _paramAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("param", ""), XmlTypeCode.String);
            }
            else XTypedServices.SetList(_paramAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>show-all</c> attributes, which are of type <see cref="System.Boolean"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> ShowAll
        {
            // Properties from ShowAll to ShowTitle form a run of Boolean lists whose attribute
            // names all start with show-. They follow the same lazy getter and three-way setter as
            // the statistic properties.
            get
            {
            if (_showAllAttributes == null)
            {
                _showAllAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("show-all", ""), XmlTypeCode.Boolean);
            }
            return _showAllAttributes;
            }
            set
            {
            if (value == null)
            {
                if (_showAllAttributes != null)
                {
                    _showAllAttributes.Clear();
                    _showAllAttributes = null;
                }
            }
            else if (_showAllAttributes == null)
            {
                _showAllAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("show-all", ""), XmlTypeCode.Boolean);
            }
            else XTypedServices.SetList(_showAllAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>show-apply</c> attributes, which are of type <see cref="System.Boolean"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> ShowApply
        {
            // Trace: assign null to ShowApply on a fresh Card. The field is null, so neither Clear
            // nor Initialize runs, and a following read creates the first list for show-apply.
            get
            {
            if (_showApplyAttributes == null)
            {
                _showApplyAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("show-apply", ""), XmlTypeCode.Boolean);
            }
            return _showApplyAttributes;
            }
            set
            {
            if (value == null)
            {
                if (_showApplyAttributes != null)
                {
                    _showApplyAttributes.Clear();
                    _showApplyAttributes = null;
                }
            }
            else if (_showApplyAttributes == null)
            {
                _showApplyAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("show-apply", ""), XmlTypeCode.Boolean);
            }
            else XTypedServices.SetList(_showApplyAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>show-domain</c> attributes, which are of type <see cref="System.Boolean"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> ShowDomain
        {
            // The list is created here without any initial contents. Entries appear only when the
            // caller adds them or when the setter copies them in.
            get
            {
            if (_showDomainAttributes == null)
            {
                _showDomainAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("show-domain", ""), XmlTypeCode.Boolean);
            }
            return _showDomainAttributes;
            }
            set
            {
            if (value == null)
            {
                if (_showDomainAttributes != null)
                {
                    _showDomainAttributes.Clear();
                    _showDomainAttributes = null;
                }
            }
            else if (_showDomainAttributes == null)
            {
                _showDomainAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("show-domain", ""), XmlTypeCode.Boolean);
            }
            else XTypedServices.SetList(_showDomainAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>show-exclude</c> attributes, which are of type <see cref="System.Boolean"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> ShowExclude
        {
            // Each getter checks its own field only. Reading ShowExclude has no effect on any
            // other property's field, so lists come into being one property at a time.
            get
            {
            if (_showExcludeAttributes == null)
            {
                _showExcludeAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("show-exclude", ""), XmlTypeCode.Boolean);
            }
            return _showExcludeAttributes;
            }
            set
            {
            if (value == null)
            {
                if (_showExcludeAttributes != null)
                {
                    _showExcludeAttributes.Clear();
                    _showExcludeAttributes = null;
                }
            }
            else if (_showExcludeAttributes == null)
            {
                _showExcludeAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("show-exclude", ""), XmlTypeCode.Boolean);
            }
            else XTypedServices.SetList(_showExcludeAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>show-filter-state</c> attributes, which are of type <see cref="System.Boolean"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> ShowFilterState
        {
            // The attribute string show-filter-state has two hyphens while the property is
            // ShowFilterState. Code that searches the XML by attribute text must use the
            // hyphenated form.
            get
            {
            if (_showFilterStateAttributes == null)
            {
                _showFilterStateAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("show-filter-state", ""), XmlTypeCode.Boolean);
            }
            return _showFilterStateAttributes;
            }
            set
            {
            if (value == null)
            {
                if (_showFilterStateAttributes != null)
                {
                    _showFilterStateAttributes.Clear();
                    _showFilterStateAttributes = null;
                }
            }
            else if (_showFilterStateAttributes == null)
            {
                _showFilterStateAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("show-filter-state", ""), XmlTypeCode.Boolean);
            }
            else XTypedServices.SetList(_showFilterStateAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>show-mode</c> attributes, which are of type <see cref="System.Boolean"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> ShowMode
        {
            // ShowMode holds Boolean values, while the related Mode property holds strings. The
            // two are separate attributes, show-mode and mode, with separate backing lists.
            get
            {
            if (_showModeAttributes == null)
            {
                _showModeAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("show-mode", ""), XmlTypeCode.Boolean);
            }
            return _showModeAttributes;
            }
            set
            {
            if (value == null)
            {
                if (_showModeAttributes != null)
                {
                    _showModeAttributes.Clear();
                    _showModeAttributes = null;
                }
            }
            else if (_showModeAttributes == null)
            {
                _showModeAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("show-mode", ""), XmlTypeCode.Boolean);
            }
            else XTypedServices.SetList(_showModeAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>show-morefewerbutton</c> attributes, which are of type <see cref="System.Boolean"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> ShowMoreFewerButton
        {
            // The property splits the words as ShowMoreFewerButton, but the attribute string is
            // show-morefewerbutton, with a single hyphen. That exact string is what the list uses.
            get
            {
            if (_showMoreFewerButtonAttributes == null)
            {
                _showMoreFewerButtonAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("show-morefewerbutton", ""), XmlTypeCode.Boolean);
            }
            return _showMoreFewerButtonAttributes;
            }
            set
            {
            if (value == null)
            {
                if (_showMoreFewerButtonAttributes != null)
                {
                    _showMoreFewerButtonAttributes.Clear();
                    _showMoreFewerButtonAttributes = null;
                }
            }
            else if (_showMoreFewerButtonAttributes == null)
            {
                _showMoreFewerButtonAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("show-morefewerbutton", ""), XmlTypeCode.Boolean);
            }
            else XTypedServices.SetList(_showMoreFewerButtonAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>show-null-ctrls</c> attributes, which are of type <see cref="System.Boolean"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> ShowNullCtrls
        {
            // show-null-ctrls is hyphenated between every word, unlike trailctrls further down.
            // Each name string must be copied exactly as written.
            get
            {
            if (_showNullCtrlsAttributes == null)
            {
                _showNullCtrlsAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("show-null-ctrls", ""), XmlTypeCode.Boolean);
            }
            return _showNullCtrlsAttributes;
            }
            set
            {
            if (value == null)
            {
                if (_showNullCtrlsAttributes != null)
                {
                    _showNullCtrlsAttributes.Clear();
                    _showNullCtrlsAttributes = null;
                }
            }
            else if (_showNullCtrlsAttributes == null)
            {
                _showNullCtrlsAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("show-null-ctrls", ""), XmlTypeCode.Boolean);
            }
            else XTypedServices.SetList(_showNullCtrlsAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>show-search</c> attributes, which are of type <see cref="System.Boolean"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> ShowSearch
        {
            // Like the other Boolean lists, this one passes no true or false text strings. Only
            // Looped and TrailCtrls, which use the nullable-Boolean list type, supply them.
            get
            {
            if (_showSearchAttributes == null)
            {
                _showSearchAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("show-search", ""), XmlTypeCode.Boolean);
            }
            return _showSearchAttributes;
            }
            set
            {
            if (value == null)
            {
                if (_showSearchAttributes != null)
                {
                    _showSearchAttributes.Clear();
                    _showSearchAttributes = null;
                }
            }
            else if (_showSearchAttributes == null)
            {
                _showSearchAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("show-search", ""), XmlTypeCode.Boolean);
            }
            else XTypedServices.SetList(_showSearchAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>show-slider</c> attributes, which are of type <see cref="System.Boolean"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> ShowSlider
        {
            // Trace: read ShowSlider to get list A, then assign a list holding two entries. The
            // field is non-null, so SetList copies those entries into A, and the caller's
            // reference to A stays current.
            get
            {
            if (_showSliderAttributes == null)
            {
                _showSliderAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("show-slider", ""), XmlTypeCode.Boolean);
            }
            return _showSliderAttributes;
            }
            set
            {
            if (value == null)
            {
                if (_showSliderAttributes != null)
                {
                    _showSliderAttributes.Clear();
                    _showSliderAttributes = null;
                }
            }
            else if (_showSliderAttributes == null)
            {
                _showSliderAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("show-slider", ""), XmlTypeCode.Boolean);
            }
            else XTypedServices.SetList(_showSliderAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>show-title</c> attributes, which are of type <see cref="System.Boolean"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> ShowTitle
        {
            // ShowTitle and CustomTitle are separate attributes, show-title and custom-title, with
            // independent backing lists. Setting one does not touch the other.
            get
            {
            if (_showTitleAttributes == null)
            {
                _showTitleAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("show-title", ""), XmlTypeCode.Boolean);
            }
            return _showTitleAttributes;
            }
            set
            {
            if (value == null)
            {
                if (_showTitleAttributes != null)
                {
                    _showTitleAttributes.Clear();
                    _showTitleAttributes = null;
                }
            }
            else if (_showTitleAttributes == null)
            {
                _showTitleAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("show-title", ""), XmlTypeCode.Boolean);
            }
            else XTypedServices.SetList(_showTitleAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>size</c> attributes, which are of type <see cref="System.Int32"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<int>> Size
        {
            // Size pairs int? with XmlTypeCode.Int, matching PaneSpecificationId. Switching it to
            // another numeric type means changing the field type, the generic argument and the
            // type code together.
            get
            {
            if (_sizeAttributes == null)
            {
                _sizeAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<int>>(this, XName.Get("size", ""), XmlTypeCode.Int);
            }
            return _sizeAttributes;
            }
            set
            {
            if (value == null)
            {
                if (_sizeAttributes != null)
                {
                    _sizeAttributes.Clear();
                    _sizeAttributes = null;
                }
            }
            else if (_sizeAttributes == null)
            {
                _sizeAttributes = XFeatureFlagTypedAttributeList<System.Nullable<int>>.Initialize(this, value, XName.Get("size", ""), XmlTypeCode.Int);
            }
            else XTypedServices.SetList(_sizeAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>trailctrls</c> attributes.
        /// </summary>
        public XFeatureFlagNullableBooleanAttributeList TrailCtrls
        {
            // trailctrls has no hyphen, unlike show-null-ctrls. Like Looped, it uses the
            // nullable-Boolean list with the strings 1 and 0.
            get
            {
            if (_trailCtrlsAttributes == null)
            {
                _trailCtrlsAttributes = new XFeatureFlagNullableBooleanAttributeList(this, XName.Get("trailctrls", ""), XmlTypeCode.Boolean, @"1", @"0");
            }
            return _trailCtrlsAttributes;
            }
            set
            {
            if (value == null)
            {
                if (_trailCtrlsAttributes != null)
                {
                    _trailCtrlsAttributes.Clear();
                    _trailCtrlsAttributes = null;
                }
            }
            else if (_trailCtrlsAttributes == null)
            {
                // The 1 and 0 strings are repeated here in the same order as in the getter.
                // Swapping them in only one place would make the two creation paths disagree.
                _trailCtrlsAttributes = XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, XName.Get("trailctrls", ""), XmlTypeCode.Boolean, @"1", @"0");
            }
            else XTypedServices.SetList(_trailCtrlsAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>type</c> attributes, which are of type <see cref="System.String"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Type
        {
            // Within this class the simple name Type refers to this property, so any use of
            // System.Type added inside Card would need the fully qualified name.
            get
            {
            if (_typeAttributes == null)
            {
                _typeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("type", ""), XmlTypeCode.String);
            }
            return _typeAttributes;
            }
            set
            {
            if (value == null)
            {
                if (_typeAttributes != null)
                {
                    _typeAttributes.Clear();
                    _typeAttributes = null;
                }
            }
            else if (_typeAttributes == null)
            {
                _typeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("type", ""), XmlTypeCode.String);
            }
            else XTypedServices.SetList(_typeAttributes, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the <c>values</c> attributes, which are of type <see cref="System.String"/>.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Values
        {
            // Values is the last of the string lists. Like every other property, it reads and
            // writes only its own backing field.
            get
            {
            if (_valuesAttributes == null)
            {
                _valuesAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("values", ""), XmlTypeCode.String);
            }
            return _valuesAttributes;
            }
            set
            {
            if (value == null)
            {
                if (_valuesAttributes != null)
                {
                    _valuesAttributes.Clear();
                    _valuesAttributes = null;
                }
            }
            else if (_valuesAttributes == null)
            {
                _valuesAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("values", ""), XmlTypeCode.String);
            }
            else XTypedServices.SetList(_valuesAttributes, value);
            }
        }
        
        /// <summary>
        /// Reports card with an empty namespace as the element name this wrapper declares for
        /// itself. This is separate from the attribute names used by the properties above.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName IXMetaData.SchemaName
        {
            get {
                return XName.Get("card", "");
            }
        }
        
        /// <summary>
        /// Declares the origin as SchemaOrigin.Fragment. The value is fixed and does not depend on
        /// the element's contents.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin IXMetaData.TypeOrigin
        {
            get {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        /// <summary>
        /// Returns the same singleton that the explicit conversion passes to XTypedServices, so
        /// conversion and metadata agree on a single type manager.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Creates a deep copy of the current <see cref="Card"/> object.
        /// </summary>
        public override XTypedElement Clone()
        {
            // The copy is made by XTypedServices for the Card type. This method reads and writes
            // none of the lazily created attribute-list fields itself.
            return XTypedServices.CloneXTypedElement<Card>(this);
        }
        
        /// <summary>
        /// Returns the default content model. This class models no child-element structure, and its
        /// only data members are the attribute lists.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return ContentModelEntity.Default;
        }
    }
    
    #endregion Global Element Wrapper Class        
}
