/*
 * Gives this element typed, list-valued views over its XML attributes, with one property per
 * attribute name, each typed as string, bool? or int? and paired with a matching XmlTypeCode.
 * Every property follows the same pattern over its own backing field. The getter builds the list
 * on first read and caches it. Assigning null clears the cached list and forgets it. Assigning
 * anything else either builds the list around the given values or pushes them into the list
 * already cached. Each list is bound to this element, and no property touches another's field, so
 * the properties can be used in any order.
 */
using System;
using System.Xml.Linq;
using System.Xml.Schema;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical
{
    public partial class DashboardZone : XTypedElement, IXMetaData
    {
        /// <summary>
        /// Scroll is typed as string with XmlTypeCode.String, unlike most of the flags after it,
        /// which are bool? with XmlTypeCode.Boolean.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> Scroll
        {
            // The getter never returns null. The first read builds the list from this element, the
            // attribute name and the type code, and caches it. Later reads return that same cached
            // instance, so a caller may keep the reference.
            get
            {
                if (_scrollAttributes == null)
                    _scrollAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("scroll", ""), XmlTypeCode.String);
                return _scrollAttributes;
            }
            // The setter has three cases. With null, any cached list is cleared and the field is
            // reset. With a value and nothing cached, Initialize builds the list around the value.
            // With a value and a cached list, XTypedServices.SetList applies the value to the
            // existing instance and keeps its identity.
            set
            {
                if (value == null)
                {
                    // Assigning null before the list was ever read or assigned does nothing, so no
                    // list is built only to be cleared.
                    if (_scrollAttributes != null)
                    {
                        // Clear runs while the field still holds the list; resetting the field
                        // first would leave no reference to call it on.
                        _scrollAttributes.Clear();
                        _scrollAttributes = null;
                    }
                }
                else if (_scrollAttributes == null)
                    _scrollAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("scroll", ""), XmlTypeCode.String);
                else
                    XTypedServices.SetList(_scrollAttributes, value);
            }
        }

        /// <summary>
        /// ShowAll is the first of the bool? flags and differs from Scroll only in element type and
        /// XmlTypeCode.Boolean.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ShowAll
        {
            get
            {
                // Example: reading ShowAll twice with no assignment in between builds the list
                // once, and the second read finds the field set and returns the same object.
                if (_showAllAttributes == null)
                    _showAllAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("show-all", ""), XmlTypeCode.Boolean);
                return _showAllAttributes;
            }
            set
            {
                // After ShowAll = null, the next read builds a new list rather than returning the
                // cleared one. A caller that kept the old reference still holds the cleared
                // instance, which this property no longer tracks.
                if (value == null)
                {
                    if (_showAllAttributes != null)
                    {
                        _showAllAttributes.Clear();
                        _showAllAttributes = null;
                    }
                }
                else if (_showAllAttributes == null)
                    _showAllAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("show-all", ""), XmlTypeCode.Boolean);
                else
                    XTypedServices.SetList(_showAllAttributes, value);
            }
        }

        /// <summary>
        /// The attribute-name literal appears twice, in the getter and in the Initialize call. Both
        /// must match, or a list built by the setter would target a different attribute from one
        /// built by the getter.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ShowApply
        {
            get
            {
                if (_showApplyAttributes == null)
                    _showApplyAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("show-apply", ""), XmlTypeCode.Boolean);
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
                    _showApplyAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("show-apply", ""), XmlTypeCode.Boolean);
                else
                    XTypedServices.SetList(_showApplyAttributes, value);
            }
        }

        /// <summary>
        /// ShowCaption uses the same lazy getter and three-case setter, bound to show-caption.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ShowCaption
        {
            get
            {
                if (_showCaptionAttributes == null)
                    _showCaptionAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("show-caption", ""), XmlTypeCode.Boolean);
                return _showCaptionAttributes;
            }
            // The SetList branch keeps the cached object. After x = ShowCaption; ShowCaption =
            // other; x and ShowCaption are still the same reference.
            set
            {
                if (value == null)
                {
                    if (_showCaptionAttributes != null)
                    {
                        _showCaptionAttributes.Clear();
                        _showCaptionAttributes = null;
                    }
                }
                else if (_showCaptionAttributes == null)
                    _showCaptionAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("show-caption", ""), XmlTypeCode.Boolean);
                else
                    XTypedServices.SetList(_showCaptionAttributes, value);
            }
        }

        /// <summary>
        /// ShowContextMenu binds the hyphenated show-context-menu name; the property name alone
        /// does not show where the hyphens go.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ShowContextMenu
        {
            get
            {
                if (_showContextMenuAttributes == null)
                    _showContextMenuAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("show-context-menu", ""), XmlTypeCode.Boolean);
                return _showContextMenuAttributes;
            }
            set
            {
                // Null clears only this property's list; the other flags on the element keep their
                // cached lists.
                if (value == null)
                {
                    if (_showContextMenuAttributes != null)
                    {
                        _showContextMenuAttributes.Clear();
                        _showContextMenuAttributes = null;
                    }
                }
                else if (_showContextMenuAttributes == null)
                    _showContextMenuAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("show-context-menu", ""), XmlTypeCode.Boolean);
                else
                    XTypedServices.SetList(_showContextMenuAttributes, value);
            }
        }

        /// <summary>
        /// ShowDomain is a bool? list over show-domain, with the same caching rules as above.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ShowDomain
        {
            get
            {
                if (_showDomainAttributes == null)
                    _showDomainAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("show-domain", ""), XmlTypeCode.Boolean);
                return _showDomainAttributes;
            }
            // Both non-null branches are needed: SetList works on an existing list, so the first
            // assignment with nothing cached has to go through Initialize instead.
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
                    _showDomainAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("show-domain", ""), XmlTypeCode.Boolean);
                else
                    XTypedServices.SetList(_showDomainAttributes, value);
            }
        }

        /// <summary>
        /// ShowExclude is a bool? list over show-exclude.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ShowExclude
        {
            get
            {
                if (_showExcludeAttributes == null)
                    _showExcludeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("show-exclude", ""), XmlTypeCode.Boolean);
                return _showExcludeAttributes;
            }
            set
            {
                // The null check comes first, so a null value never reaches Initialize or SetList.
                if (value == null)
                {
                    if (_showExcludeAttributes != null)
                    {
                        _showExcludeAttributes.Clear();
                        _showExcludeAttributes = null;
                    }
                }
                else if (_showExcludeAttributes == null)
                    _showExcludeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("show-exclude", ""), XmlTypeCode.Boolean);
                else
                    XTypedServices.SetList(_showExcludeAttributes, value);
            }
        }

        /// <summary>
        /// ShowFilterState is a bool? list over show-filter-state.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ShowFilterState
        {
            get
            {
                // The cache check is a plain null test on the field, so a list cleared by a null
                // assignment is rebuilt here on the next read.
                if (_showFilterStateAttributes == null)
                    _showFilterStateAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("show-filter-state", ""), XmlTypeCode.Boolean);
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
                    _showFilterStateAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("show-filter-state", ""), XmlTypeCode.Boolean);
                else
                    XTypedServices.SetList(_showFilterStateAttributes, value);
            }
        }

        /// <summary>
        /// ShowMode is a bool? list over show-mode.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ShowMode
        {
            get
            {
                if (_showModeAttributes == null)
                    _showModeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("show-mode", ""), XmlTypeCode.Boolean);
                return _showModeAttributes;
            }
            // Example: ShowMode = a; ShowMode = b; builds the list from a through Initialize, then
            // applies b to that same list through SetList.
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
                    _showModeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("show-mode", ""), XmlTypeCode.Boolean);
                else
                    XTypedServices.SetList(_showModeAttributes, value);
            }
        }

        /// <summary>
        /// The attribute name is show-morefewerbutton, with a single hyphen, even though the
        /// property name reads as several words.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ShowMoreFewerButton
        {
            get
            {
                if (_showMoreFewerButtonAttributes == null)
                    _showMoreFewerButtonAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("show-morefewerbutton", ""), XmlTypeCode.Boolean);
                return _showMoreFewerButtonAttributes;
            }
            set
            {
                // A null assignment with no cached list leaves the field unchanged.
                if (value == null)
                {
                    if (_showMoreFewerButtonAttributes != null)
                    {
                        _showMoreFewerButtonAttributes.Clear();
                        _showMoreFewerButtonAttributes = null;
                    }
                }
                else if (_showMoreFewerButtonAttributes == null)
                    _showMoreFewerButtonAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("show-morefewerbutton", ""), XmlTypeCode.Boolean);
                else
                    XTypedServices.SetList(_showMoreFewerButtonAttributes, value);
            }
        }

        /// <summary>
        /// ShowNullCtrls is a bool? list over show-null-ctrls.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ShowNullCtrls
        {
            get
            {
                if (_showNullCtrlsAttributes == null)
                    _showNullCtrlsAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("show-null-ctrls", ""), XmlTypeCode.Boolean);
                return _showNullCtrlsAttributes;
            }
            // The getter and the Initialize call pass the same name and type code, so the list is
            // alike whichever path creates it.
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
                    _showNullCtrlsAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("show-null-ctrls", ""), XmlTypeCode.Boolean);
                else
                    XTypedServices.SetList(_showNullCtrlsAttributes, value);
            }
        }

        /// <summary>
        /// ShowReadout is a bool? list over show-readout.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ShowReadout
        {
            get
            {
                if (_showReadoutAttributes == null)
                    _showReadoutAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("show-readout", ""), XmlTypeCode.Boolean);
                return _showReadoutAttributes;
            }
            set
            {
                // After a null assignment, the field stays null until the next read or non-null
                // assignment recreates the list.
                if (value == null)
                {
                    if (_showReadoutAttributes != null)
                    {
                        _showReadoutAttributes.Clear();
                        _showReadoutAttributes = null;
                    }
                }
                else if (_showReadoutAttributes == null)
                    _showReadoutAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("show-readout", ""), XmlTypeCode.Boolean);
                else
                    XTypedServices.SetList(_showReadoutAttributes, value);
            }
        }

        /// <summary>
        /// ShowSearch is a bool? list over show-search.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ShowSearch
        {
            get
            {
                if (_showSearchAttributes == null)
                    _showSearchAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("show-search", ""), XmlTypeCode.Boolean);
                return _showSearchAttributes;
            }
            // A caller that needs to drop every value and forget the list assigns null; assigning
            // a list replaces the values but keeps the cached instance.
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
                    _showSearchAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("show-search", ""), XmlTypeCode.Boolean);
                else
                    XTypedServices.SetList(_showSearchAttributes, value);
            }
        }

        /// <summary>
        /// ShowSlider binds show-slider and is a separate attribute from slider, which the Slider
        /// property handles with a different list type.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ShowSlider
        {
            get
            {
                if (_showSliderAttributes == null)
                    _showSliderAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("show-slider", ""), XmlTypeCode.Boolean);
                return _showSliderAttributes;
            }
            // Each case updates only _showSliderAttributes; Slider's field is untouched.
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
                    _showSliderAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("show-slider", ""), XmlTypeCode.Boolean);
                else
                    XTypedServices.SetList(_showSliderAttributes, value);
            }
        }

        /// <summary>
        /// ShowTitle is a bool? list over show-title.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ShowTitle
        {
            get
            {
                if (_showTitleAttributes == null)
                    _showTitleAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("show-title", ""), XmlTypeCode.Boolean);
                return _showTitleAttributes;
            }
            set
            {
                // Example: ShowTitle = null; then ShowTitle = v; goes through Initialize, because
                // the null assignment reset the field.
                if (value == null)
                {
                    if (_showTitleAttributes != null)
                    {
                        _showTitleAttributes.Clear();
                        _showTitleAttributes = null;
                    }
                }
                else if (_showTitleAttributes == null)
                    _showTitleAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("show-title", ""), XmlTypeCode.Boolean);
                else
                    XTypedServices.SetList(_showTitleAttributes, value);
            }
        }

        /// <summary>
        /// SingleLine is the last plain bool? flag before the nullable-boolean list type appears;
        /// it binds single-line.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> SingleLine
        {
            get
            {
                if (_singleLineAttributes == null)
                    _singleLineAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("single-line", ""), XmlTypeCode.Boolean);
                return _singleLineAttributes;
            }
            // The setter handles the same three cases as every other property here.
            set
            {
                if (value == null)
                {
                    if (_singleLineAttributes != null)
                    {
                        _singleLineAttributes.Clear();
                        _singleLineAttributes = null;
                    }
                }
                else if (_singleLineAttributes == null)
                    _singleLineAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("single-line", ""), XmlTypeCode.Boolean);
                else
                    XTypedServices.SetList(_singleLineAttributes, value);
            }
        }

        /// <summary>
        /// Slider uses the nullable-boolean list type instead of the generic typed list. Its
        /// constructor and Initialize both take two extra string arguments after the type code.
        /// Both call sites pass the same pair in the same order, and any change must be made to
        /// both.
        /// </summary>
        public FeatureFlag.XFeatureFlagNullableBooleanAttributeList Slider
        {
            get
            {
                // The construction matches the typed lists except for the two trailing string
                // arguments.
                if (_sliderAttributes == null)
                    _sliderAttributes = new FeatureFlag.XFeatureFlagNullableBooleanAttributeList(this, XName.Get("slider", ""), XmlTypeCode.Boolean, "1", "0");
                return _sliderAttributes;
            }
            set
            {
                // Clearing and resetting work as they do for the typed lists, because Clear is
                // called on the list itself whatever its type.
                if (value == null)
                {
                    if (_sliderAttributes != null)
                    {
                        _sliderAttributes.Clear();
                        _sliderAttributes = null;
                    }
                }
                else if (_sliderAttributes == null)
                    _sliderAttributes = FeatureFlag.XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, XName.Get("slider", ""), XmlTypeCode.Boolean, "1", "0");
                else
                    XTypedServices.SetList(_sliderAttributes, value);
            }
        }

        /// <summary>
        /// StoryPointId is the only int? attribute here and is paired with XmlTypeCode.Int instead
        /// of Boolean or String.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<int?> StoryPointId
        {
            get
            {
                // The element type int? and the type code Int are given together in the generic
                // argument and in the constructor, and the two must stay consistent.
                if (_storyPointIdAttributes == null)
                    _storyPointIdAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, XName.Get("story-point-id", ""), XmlTypeCode.Int);
                return _storyPointIdAttributes;
            }
            set
            {
                // A null assignment removes the whole list, which is different from storing a list
                // that holds null values.
                if (value == null)
                {
                    if (_storyPointIdAttributes != null)
                    {
                        _storyPointIdAttributes.Clear();
                        _storyPointIdAttributes = null;
                    }
                }
                else if (_storyPointIdAttributes == null)
                    _storyPointIdAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("story-point-id", ""), XmlTypeCode.Int);
                else
                    XTypedServices.SetList(_storyPointIdAttributes, value);
            }
        }

        /// <summary>
        /// SuppressDialogs is a bool? list over suppress-dialogs.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> SuppressDialogs
        {
            get
            {
                if (_suppressDialogsAttributes == null)
                    _suppressDialogsAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("suppress-dialogs", ""), XmlTypeCode.Boolean);
                return _suppressDialogsAttributes;
            }
            // The existing-list branch reuses the cached instance, so references to it taken
            // earlier from the getter stay valid.
            set
            {
                if (value == null)
                {
                    if (_suppressDialogsAttributes != null)
                    {
                        _suppressDialogsAttributes.Clear();
                        _suppressDialogsAttributes = null;
                    }
                }
                else if (_suppressDialogsAttributes == null)
                    _suppressDialogsAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("suppress-dialogs", ""), XmlTypeCode.Boolean);
                else
                    XTypedServices.SetList(_suppressDialogsAttributes, value);
            }
        }

        /// <summary>
        /// Synchronized uses the nullable-boolean list type and the same two trailing string
        /// arguments as Slider.
        /// </summary>
        public FeatureFlag.XFeatureFlagNullableBooleanAttributeList Synchronized
        {
            get
            {
                // The getter and the Initialize call below must pass the same two strings in the
                // same order, as they do in Slider.
                if (_synchronizedAttributes == null)
                    _synchronizedAttributes = new FeatureFlag.XFeatureFlagNullableBooleanAttributeList(this, XName.Get("synchronized", ""), XmlTypeCode.Boolean, "1", "0");
                return _synchronizedAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_synchronizedAttributes != null)
                    {
                        _synchronizedAttributes.Clear();
                        _synchronizedAttributes = null;
                    }
                }
                else if (_synchronizedAttributes == null)
                    _synchronizedAttributes = FeatureFlag.XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, XName.Get("synchronized", ""), XmlTypeCode.Boolean, "1", "0");
                else
                    XTypedServices.SetList(_synchronizedAttributes, value);
            }
        }

        /// <summary>
        /// Tip is the second string attribute, after Scroll, and uses XmlTypeCode.String.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> Tip
        {
            get
            {
                if (_tipAttributes == null)
                    _tipAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("tip", ""), XmlTypeCode.String);
                return _tipAttributes;
            }
            set
            {
                // Example: Tip = null; then a read of Tip returns a newly built list, not the one
                // that was just cleared.
                if (value == null)
                {
                    if (_tipAttributes != null)
                    {
                        _tipAttributes.Clear();
                        _tipAttributes = null;
                    }
                }
                else if (_tipAttributes == null)
                    _tipAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("tip", ""), XmlTypeCode.String);
                else
                    XTypedServices.SetList(_tipAttributes, value);
            }
        }

        /// <summary>
        /// TrailCtrls binds trailctrls with no hyphen and uses the nullable-boolean list type with
        /// the same two trailing strings as Slider and Synchronized.
        /// </summary>
        public FeatureFlag.XFeatureFlagNullableBooleanAttributeList TrailCtrls
        {
            get
            {
                if (_trailCtrlsAttributes == null)
                    _trailCtrlsAttributes = new FeatureFlag.XFeatureFlagNullableBooleanAttributeList(this, XName.Get("trailctrls", ""), XmlTypeCode.Boolean, "1", "0");
                return _trailCtrlsAttributes;
            }
            // This setter closes the file with the same three cases: clear and reset on null,
            // Initialize when nothing is cached, SetList into the cached list otherwise.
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
                    _trailCtrlsAttributes = FeatureFlag.XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, XName.Get("trailctrls", ""), XmlTypeCode.Boolean, "1", "0");
                else
                    XTypedServices.SetList(_trailCtrlsAttributes, value);
            }
        }
    }
}
