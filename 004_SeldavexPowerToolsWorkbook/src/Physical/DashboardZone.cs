/*
 * Wraps a dashboard zone XML element as a typed object whose child element and attribute lists are
 * held in backing fields. The static content model and the constructor fix which ten child element
 * names are allowed and in what order. The FormattedText, LayoutCache and Zone properties hand out
 * list wrappers over those children. Because Zone holds nested DashboardZone objects,
 * GetChildZones can walk the whole zone tree. GetZoneStyleFormats finds format entries under
 * zone-style children by attr value, and SetZoneStyleFormat builds on it to add, update or remove
 * those entries.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Xml.Linq;
    using global::Xml.Schema.Linq;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "16.0.14709.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DashboardZone : XTypedElement, IXMetaData
    {
    #region Private fields
        
        #pragma warning disable 169, 649
        
        /// <summary>
        /// Backing fields for child element lists, one per child element name in the content model
        /// below. For the three properties shown here, each field stays null until the property's
        /// getter or setter first creates a wrapper for it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<FormattedText> _formattedTextElements;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<LayoutCacheLocalType> _layoutCacheElements;
        
        /// <summary>
        /// This list holds nested zones of the same DashboardZone type, which is what lets
        /// GetChildZones recurse through a tree of zones.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<DashboardZone> _zoneElements;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<FlipboardLocalType> _flipboardElements;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<ButtonLocalType> _buttonElements;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<AddInLocalType> _addInElements;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<StackLayoutLocalType> _stackLayoutElements;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<GridLayoutLocalType> _gridLayoutElements;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<GroupLayoutLocalType> _groupLayoutElements;
        
        /// <summary>
        /// Zone-style children are the only child lists that GetZoneStyleFormats and
        /// SetZoneStyleFormat read and change.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<ZoneStyleLocalType> _zoneStyleElements;

        
        /// <summary>
        /// Backing fields for attributes. The type argument (string, int? or bool?) gives the value
        /// type of each attribute, and the nullable ones can hold null as a value.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _altTextAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _countAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _customTitleAttributes;
        
        /// <summary>
        /// A few boolean-like attributes use the separate XFeatureFlagNullableBooleanAttributeList
        /// class instead of XFeatureFlagTypedAttributeList&lt;bool?&gt;. Keep the declared class
        /// when editing these fields, because the two are different types.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagNullableBooleanAttributeList _dropDownAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _errorActionAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _errorTextAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _errorUrlAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _fixedSizeAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _flipboardZoneIdAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _forceUpdateAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _friendlyNameAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _hAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _hiddenAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _hiddenByUserAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _hideButtonsAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _hideReadoutAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _hideSliderAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _idAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _imageFileUrlAttributes;
        
        /// <summary>
        /// Unlike most is- and show- fields, this one and _isScaledAttributes are declared with
        /// string values, so their values are held as text here, not as bool?.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _isCenteredAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _isFixedAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _isScaledAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _layoutStrategyIdAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _legItemLayoutAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _legItemOrderAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagNullableBooleanAttributeList _loopedAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _modeAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _name1Attributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _name2Attributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _name3Attributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _name4Attributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _name5Attributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _name6Attributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _name7Attributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _pairedZoneIdAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _paneSpecificationIdAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _paramAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagNullableBooleanAttributeList _playCtrlsAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _removableAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _scrollAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _showAllAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _showApplyAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _showCaptionAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _showContextMenuAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _showDomainAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _showExcludeAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _showFilterStateAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _showModeAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _showMoreFewerButtonAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _showNullCtrlsAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _showReadoutAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _showSearchAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _showSliderAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _showTitleAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _singleLineAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagNullableBooleanAttributeList _sliderAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _storyPointIdAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _suppressDialogsAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagNullableBooleanAttributeList _synchronizedAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _tipAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagNullableBooleanAttributeList _trailCtrlsAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _typeAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _typeV2Attributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _urlAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _valuesAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _wAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _xAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _yAttributes;
        #endregion

        /// <summary>
        /// Gets child zones.
        /// </summary>
        /// <param name="recurse">Whether or not to recursivley load child zones</param>
        /// <returns>A collection of all child zones, recursively if <paramref name="recurse"/> is set to true</returns>
        public IEnumerable<DashboardZone> GetChildZones(bool recurse)
        {
            // Traversal is lazy. Nothing is read until the caller enumerates, and each level of
            // nesting adds one more nested iterator to the chain.
            if (this.Zone != null)
            {
                foreach (var zone in this.Zone)
                {
                    // Each zone is yielded before its descendants, which gives depth-first
                    // pre-order. Example: with children B (which has child D) and C, recurse true
                    // yields B, D, C, and recurse false yields only B, C.
                    yield return zone;
                    if (recurse)
                    {
                        // The same recurse flag is passed down unchanged. Once true, it applies to
                        // every depth, and the work done per item grows with how deeply that item
                        // is nested.
                        foreach (var child in zone.GetChildZones(recurse))
                        {
                            yield return child;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="ZoneStyleLocalType.FormatLocalType"/> elements with the supplied attr value.
        /// </summary>
        /// <param name="attr">The value to compare</param>
        /// <returns>The list of <see cref="ZoneStyleLocalType.FormatLocalType"/> elements with a matching attr value.</returns>
        internal IEnumerable<ZoneStyleLocalType.FormatLocalType> GetZoneStyleFormats(string attr)
        {
            // Both ZoneStyle and each Format are checked for null before they are enumerated, so a
            // zone with no zone-style or no format children yields nothing.
            if (ZoneStyle != null)
            {
                foreach (var zoneStyle in ZoneStyle)
                {
                    if (zoneStyle.Format != null)
                    {
                        // A format matches if any value in its attr list equals attr under the
                        // case-sensitive comparer. For example, a request for "color" does not
                        // match an entry whose attr is "Color". Matches are yielded from every
                        // zone-style child, not just the first.
                        foreach (var format in zoneStyle.Format.Where(format => format.Attr.ContainsValue(attr, SeldavexConstants.CaseSensitiveStringComparer)))
                        {
                            yield return format;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets an individual zone-style format, adding any necessary elements / nodes if required. 
        /// </summary>
        /// <param name="attr">The attr type to search for and update</param>
        /// <param name="value">The value to be added or updated</param>
        internal void SetZoneStyleFormat(string attr, string value)
        {
            // ToList runs the lazy query now. The branches below add to and remove from the same
            // Format lists that the query walks, and changing them while the query is still being
            // enumerated could fail or skip items. It also gives the add branch a list it can
            // append to.
            var formats = GetZoneStyleFormats(attr).ToList();

            // Add branch: it runs only when no format matches attr and there is a non-null value
            // to store.
            if (formats.IsNullOrEmpty() && value != null)
            {
                if (ZoneStyle.IsNullOrEmpty())
                {
                    // With no zone-style child at all, a single empty zone-style element is
                    // created so the new format has a parent.
                    ZoneStyle = new List<ZoneStyleLocalType> { new ZoneStyleLocalType() };
                }

                // One new format is added under every zone-style element, not just the first. With
                // two zone-style children, two formats are created, and both receive the value in
                // the final loop.
                foreach (var zoneStyle in this.ZoneStyle)
                {
                    if (zoneStyle.Format == null)
                    {
                        zoneStyle.Format = new List<ZoneStyleLocalType.FormatLocalType>();
                    }

                    var newFormat = new ZoneStyleLocalType.FormatLocalType();
                    // The new format's attr list gets exactly this one value, so a later
                    // GetZoneStyleFormats(attr) call finds it.
                    newFormat.Attr.SetSingleValue(attr);
                    zoneStyle.Format.Add(newFormat);
                    // Adding the new format to the formats list is what makes the final loop write
                    // the value into it. Without this step the new element would be left with no
                    // value.
                    formats.Add(newFormat);
                }
            }
            // No value, so remove it
            else if (!formats.IsNullOrEmpty() && value == null)
            {
                // Remove branch: when matches exist and value is null, each matched format's
                // underlying XML element is detached from its parent, across all zone-style
                // children.
                foreach (var format in formats)
                {
                    // Remove the data from the hierarchy
                    format.Untyped.Remove();
                }
            }

            // This loop runs after either branch. It is also the plain update path: when matches
            // already exist and value is non-null, neither branch runs, and only this loop changes
            // them. When nothing matched and value is null, the list is empty and the call has no
            // effect.
            if (formats != null)
            {
                // SetAllOrCreateSingle is called with the same value for each format in the list,
                // so every matching format ends up holding that one value.
                foreach (var format in formats)
                {
                    // Update the values of all found formats
                    format.Value.SetAllOrCreateSingle(value);
                }
            }
        }

        /// <summary>
        /// Explicit cast from a raw XElement to this typed wrapper, resolved through the LinqToXsd
        /// type manager. Writing (DashboardZone)element is the way to view existing XML through
        /// this class.
        /// </summary>
        public static explicit operator DashboardZone(XElement xe) { return XTypedServices.ToXTypedElement<DashboardZone>(xe, LinqToXsdTypeManager.Instance); }
        
        /// <summary>
        /// Static map from XName to System.Type, shared by all instances. The static constructor
        /// fills it once through BuildElementDictionary.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static Dictionary<XName, System.Type> localElementDictionary = new Dictionary<XName, System.Type>();
        
        /// <summary>
        /// Content model: the ten child element names, all in the empty namespace, listed as an
        /// unordered sequence. Only the zone entry passes true as its second argument.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel = new UnorderedSequenceContentModelEntity( new UnorderedSequenceItemContentModelEntity[] {  
            new UnorderedSequenceItemContentModelEntity(XName.Get("formatted-text", ""), false),  
            new UnorderedSequenceItemContentModelEntity(XName.Get("layout-cache", ""), false),  
            new UnorderedSequenceItemContentModelEntity(XName.Get("zone", ""), true),  
            new UnorderedSequenceItemContentModelEntity(XName.Get("flipboard", ""), false),  
            new UnorderedSequenceItemContentModelEntity(XName.Get("button", ""), false),  
            new UnorderedSequenceItemContentModelEntity(XName.Get("add-in", ""), false), 
            new UnorderedSequenceItemContentModelEntity(XName.Get("stack-layout", ""), false),
            new UnorderedSequenceItemContentModelEntity(XName.Get("grid-layout", ""), false),
            new UnorderedSequenceItemContentModelEntity(XName.Get("group-layout", ""), false),
            new UnorderedSequenceItemContentModelEntity(XName.Get("zone-style", ""), false)});
        /// <summary>
        /// The static constructor runs once, before the type is first used, so the element
        /// dictionary is filled before any instance or cast relies on it.
        /// </summary>
        static DashboardZone()
        {
            BuildElementDictionary();
        }
        
        /// <summary>
        /// Each child element name is registered with an index from 0 to 9, in the same order as
        /// the content model list. When adding a child element, update both lists so they stay in
        /// step.
        /// </summary>
        public DashboardZone()
        {
            this.RegisterChildElementOrder(XName.Get("formatted-text", ""), 0);
            this.RegisterChildElementOrder(XName.Get("layout-cache", ""), 1);
            this.RegisterChildElementOrder(XName.Get("zone", ""), 2);
            this.RegisterChildElementOrder(XName.Get("flipboard", ""), 3);
            this.RegisterChildElementOrder(XName.Get("button", ""), 4);
            this.RegisterChildElementOrder(XName.Get("add-in", ""), 5);
            this.RegisterChildElementOrder(XName.Get("stack-layout", ""), 6);
            this.RegisterChildElementOrder(XName.Get("grid-layout", ""), 7);
            this.RegisterChildElementOrder(XName.Get("group-layout", ""), 8);
            this.RegisterChildElementOrder(XName.Get("zone-style", ""), 9);
        }
        
        public IList<FormattedText> FormattedText
        {
            get
            {
                // The first read creates a wrapper bound to this element and the formatted-text
                // name, so the getter never returns null, even when the XML has no such children.
                if ((this._formattedTextElements == null))
                {
                    this._formattedTextElements = new FeatureFlag.XFeatureFlagTypedElementList<FormattedText>(this, LinqToXsdTypeManager.Instance, XName.Get("formatted-text", ""));
                }
                return this._formattedTextElements;
            }
            set
            {
                // Assigning null clears the existing wrapper and then drops the field, so the next
                // read creates a fresh wrapper. Assigning null when no wrapper exists yet does
                // nothing.
                if ((value == null))
                {
                    if ((this._formattedTextElements != null))
                    {
                        this._formattedTextElements.Clear();
                        this._formattedTextElements = null;
                    }
                }
                else
                {
                    if ((this._formattedTextElements == null))
                    {
                        // On the first non-null assignment, Initialize builds the wrapper from the
                        // supplied items, bound to this element and the formatted-text name.
                        this._formattedTextElements = FeatureFlag.XFeatureFlagTypedElementList<FormattedText>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("formatted-text", ""));
                    }
                    else
                    {
                        // Later assignments replace the contents of the existing wrapper through
                        // SetList and keep the same object in the field. A list obtained from an
                        // earlier read therefore still reflects the new items.
                        XTypedServices.SetList(this._formattedTextElements, value);
                    }
                }
            }
        }
        
        public IList<LayoutCacheLocalType> LayoutCache
        {
            get
            {
                // Same lazy creation as FormattedText, bound to the layout-cache name, so this
                // getter also never returns null.
                if ((this._layoutCacheElements == null))
                {
                    this._layoutCacheElements = new FeatureFlag.XFeatureFlagTypedElementList<LayoutCacheLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("layout-cache", ""));
                }
                return this._layoutCacheElements;
            }
            set
            {
                // Assigning null clears and drops the layout-cache wrapper, and a null field is
                // left untouched.
                if ((value == null))
                {
                    if ((this._layoutCacheElements != null))
                    {
                        this._layoutCacheElements.Clear();
                        this._layoutCacheElements = null;
                    }
                }
                else
                {
                    if ((this._layoutCacheElements == null))
                    {
                        // The first non-null assignment creates the wrapper from the supplied
                        // items, and later ones go through SetList instead.
                        this._layoutCacheElements = FeatureFlag.XFeatureFlagTypedElementList<LayoutCacheLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("layout-cache", ""));
                    }
                    else
                    {
                        XTypedServices.SetList(this._layoutCacheElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Zone children are themselves DashboardZone objects, forming the tree that GetChildZones
        /// walks. Because this getter always creates a wrapper on first read, GetChildZones always
        /// finds a list to enumerate.
        /// </summary>
        public global::System.Collections.Generic.IList<DashboardZone> Zone
        {
            get
            {
                if ((this._zoneElements == null))
                {
                    this._zoneElements = new FeatureFlag.XFeatureFlagTypedElementList<DashboardZone>(this, LinqToXsdTypeManager.Instance, XName.Get("zone", ""));
                }
                return this._zoneElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._zoneElements != null))
                    {
                        // Assigning null clears all nested zones through the wrapper before the
                        // field is dropped, and that includes their descendants, since those live
                        // inside them.
                        this._zoneElements.Clear();
                        this._zoneElements = null;
                    }
                }
                else
                {
                    if ((this._zoneElements == null))
                    {
                        // Initialize builds the nested-zone wrapper from the supplied zones on the
                        // first non-null assignment. Later assignments reuse the existing wrapper
                        // through SetList, so iterators already handed out by GetChildZones keep
                        // pointing at the same list object.
                        this._zoneElements = FeatureFlag.XFeatureFlagTypedElementList<DashboardZone>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("zone", ""));
                    }
                    else
                    {
                        XTypedServices.SetList(this._zoneElements, value);
                    }
                }
            }
        }
    }
}
