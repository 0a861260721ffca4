/*
 * Maps the pane element of a workbook table, and the view and breakdown elements under it, onto
 * typed wrapper objects over LINQ to XML, so callers read and write them through properties rather
 * than raw XElement calls. PaneLocalType exposes twelve attributes as feature-flag typed attribute
 * lists. Each list is created lazily on first read, and its setter either replaces the list's
 * contents or drops the list. PaneLocalType also reports its element name, child-element map and
 * content model through IXMetaData. ViewLocalType wraps a view child holding a list of breakdown
 * elements, and BreakdownLocalType wraps each breakdown, which carries a single value attribute.
 * All three types use the shared LinqToXsdTypeManager.Instance in their XElement casts, their
 * metadata and, for views, their breakdown list.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{

    #pragma warning disable 1591

    public partial class Workbook : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, global::System.IDisposable
        , Seldavex.PowerTools.Workbook.Physical.IStyleLocalTypeContainer<Seldavex.PowerTools.Workbook.Physical.StylesheetStyle>
        , Seldavex.PowerTools.Workbook.ISeldavexFileRootElement
    {
        public partial class WorksheetsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            public partial class WorksheetLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                public partial class TableLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                    , IStyleLocalTypeContainer<StylesheetStyle>
                {
                    public partial class PanesLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                    {
                        public partial class PaneLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                            , IStyleLocalTypeContainer<StylesheetStyle>
                        {
#region decimal-places

                            /// <summary>
                            /// Exposes the decimal-places attribute as a list of nullable ints
                            /// rather than one value. The getter and setter below follow a
                            /// lazy-create, replace-or-drop pattern that every other attribute
                            /// property on the pane repeats with its own field, name, element type
                            /// and type code.
                            /// </summary>
                            [global::System.Xml.Serialization.XmlAttributeAttribute("decimal-places")]
                            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> DecimalPlaces
                            {
                                // The getter never returns null: the first read builds an empty
                                // list bound to this element, so callers can add entries at once
                                // without a null check.
                                get {
                                    // The check runs on every read, but construction happens only
                                    // when the field is null, which is either before first use or
                                    // after null was assigned through the setter.
                                    if ((this._decimalPlacesAttributes == null)) {
                                        // The list receives this element as owner, the
                                        // decimal-places name and XmlTypeCode.Int. The Int code
                                        // matches the Nullable<int> element type, and the two must
                                        // be changed together.
                                        this._decimalPlacesAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>(this, global::System.Xml.Linq.XName.Get("decimal-places", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                                    }
                                    // Repeated reads return the same instance, so changes made
                                    // through one reference are visible through any other
                                    // reference obtained from this property.
                                    return this._decimalPlacesAttributes;
                                }
                                // The setter takes one of three paths. For example, assigning a
                                // two-item list to a fresh pane goes through Initialize. Assigning
                                // a one-item list afterwards goes through SetList on that same
                                // instance, and assigning null afterwards clears and drops it.
                                set {
                                    // Null means removal rather than an empty assignment: the list
                                    // is cleared, then the field is reset.
                                    if ((value == null)) {
                                        if ((this._decimalPlacesAttributes != null)) {
                                            // Clear runs before the reference is dropped, so the
                                            // existing list does not keep its entries after the
                                            // property has been reset.
                                            this._decimalPlacesAttributes.Clear();
                                            // With the field null again, the next read of
                                            // DecimalPlaces builds a fresh, empty list instead of
                                            // reviving the cleared one.
                                            this._decimalPlacesAttributes = null;
                                        }
                                        // Assigning null when no list was ever created does
                                        // nothing, because the inner check finds no list to clear.
                                        return;
                                    }
                                    // Reached only with a non-null value; this test picks between
                                    // building a new list and reusing the existing one.
                                    if ((this._decimalPlacesAttributes == null)) {
                                        // Initialize builds the list from value with the same
                                        // owner, name and type code that the getter uses, so a
                                        // list made by either route is bound in the same way.
                                        this._decimalPlacesAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>.Initialize(this, value, global::System.Xml.Linq.XName.Get("decimal-places", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                                        // Returning here keeps value from being applied a second
                                        // time through SetList below.
                                        return;
                                    }
                                    // The existing list keeps its identity: the field is not
                                    // reassigned, and SetList replaces the list's items with those
                                    // of value, so callers holding the earlier reference see the
                                    // new contents.
                                    global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<int>>>(this._decimalPlacesAttributes, value);
                                }
                            }
#endregion
#region generated-title

                            /// <summary>
                            /// String-valued attribute that follows the same pattern, with string
                            /// as the element type and XmlTypeCode.String as the code on both
                            /// construction paths.
                            /// </summary>
                            [global::System.Xml.Serialization.XmlAttributeAttribute("generated-title")]
                            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> GeneratedTitle
                            {
                                get {
                                    if ((this._generatedTitleAttributes == null)) {
                                        // The first read creates an empty string list under the
                                        // generated-title name. This name must stay identical to
                                        // the one passed in the Initialize call below, or the two
                                        // routes would bind to different attributes.
                                        this._generatedTitleAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("generated-title", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    return this._generatedTitleAttributes;
                                }
                                set {
                                    // Null clears and forgets the list, so a later read of
                                    // GeneratedTitle yields a new empty list rather than null.
                                    if ((value == null)) {
                                        if ((this._generatedTitleAttributes != null)) {
                                            this._generatedTitleAttributes.Clear();
                                            this._generatedTitleAttributes = null;
                                        }
                                        return;
                                    }
                                    if ((this._generatedTitleAttributes == null)) {
                                        this._generatedTitleAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("generated-title", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                        return;
                                    }
                                    // Reuses the list already held in the field, so its identity
                                    // survives the assignment and only its items change.
                                    global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._generatedTitleAttributes, value);
                                }
                            }
#endregion
#region hidden

                            /// <summary>
                            /// Boolean attribute held as a list of nullable bools. The Boolean type
                            /// code on both construction paths must stay matched to the
                            /// Nullable&lt;bool&gt; argument.
                            /// </summary>
                            [global::System.Xml.Serialization.XmlAttributeAttribute("hidden")]
                            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> Hidden
                            {
                                get {
                                    if ((this._hiddenAttributes == null)) {
                                        // Created on demand with XmlTypeCode.Boolean; a pane that
                                        // never reads or sets Hidden never allocates this list.
                                        this._hiddenAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, global::System.Xml.Linq.XName.Get("hidden", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                                    }
                                    return this._hiddenAttributes;
                                }
                                set {
                                    // Assigning null to Hidden clears the list and discards it,
                                    // leaving the field in the same state as a pane that has never
                                    // touched the attribute.
                                    if ((value == null)) {
                                        if ((this._hiddenAttributes != null)) {
                                            this._hiddenAttributes.Clear();
                                            this._hiddenAttributes = null;
                                        }
                                        return;
                                    }
                                    if ((this._hiddenAttributes == null)) {
                                        this._hiddenAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, global::System.Xml.Linq.XName.Get("hidden", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                                        return;
                                    }
                                    // SetList is called with
                                    // XFeatureFlagTypedAttribute<Nullable<bool>> as its type
                                    // argument, which is the item type of this list.
                                    global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<bool>>>(this._hiddenAttributes, value);
                                }
                            }
#endregion
#region id

                            /// <summary>
                            /// Integer attribute typed like DecimalPlaces, as Nullable&lt;int&gt;
                            /// with XmlTypeCode.Int. The setter copies whatever entries value holds
                            /// into the list without comparing them against other panes.
                            /// </summary>
                            [global::System.Xml.Serialization.XmlAttributeAttribute("id")]
                            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> Id
                            {
                                get {
                                    if ((this._idAttributes == null)) {
                                        // Lazy creation under the id name. The list is kept per
                                        // instance, so two pane objects never share an Id list.
                                        this._idAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>(this, global::System.Xml.Linq.XName.Get("id", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                                    }
                                    return this._idAttributes;
                                }
                                set {
                                    if ((value == null)) {
                                        if ((this._idAttributes != null)) {
                                            this._idAttributes.Clear();
                                            this._idAttributes = null;
                                        }
                                        return;
                                    }
                                    if ((this._idAttributes == null)) {
                                        // First assignment with a non-null value builds the list
                                        // from value in one step instead of creating an empty list
                                        // and filling it.
                                        this._idAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>.Initialize(this, value, global::System.Xml.Linq.XName.Get("id", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                                        return;
                                    }
                                    global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<int>>>(this._idAttributes, value);
                                }
                            }
#endregion
#region ignore-extent

                            /// <summary>
                            /// Boolean attribute handled exactly like Hidden but with its own
                            /// backing field, so setting one never touches the other.
                            /// </summary>
                            [global::System.Xml.Serialization.XmlAttributeAttribute("ignore-extent")]
                            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> IgnoreExtent
                            {
                                get {
                                    if ((this._ignoreExtentAttributes == null)) {
                                        this._ignoreExtentAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, global::System.Xml.Linq.XName.Get("ignore-extent", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                                    }
                                    return this._ignoreExtentAttributes;
                                }
                                set {
                                    if ((value == null)) {
                                        if ((this._ignoreExtentAttributes != null)) {
                                            // Clearing happens only when a list exists; a null
                                            // assignment on an untouched pane is a no-op.
                                            this._ignoreExtentAttributes.Clear();
                                            this._ignoreExtentAttributes = null;
                                        }
                                        return;
                                    }
                                    if ((this._ignoreExtentAttributes == null)) {
                                        this._ignoreExtentAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, global::System.Xml.Linq.XName.Get("ignore-extent", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                                        return;
                                    }
                                    global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<bool>>>(this._ignoreExtentAttributes, value);
                                }
                            }
#endregion
#region inert

                            /// <summary>
                            /// Another boolean attribute with a private backing list; its name,
                            /// Nullable&lt;bool&gt; type and Boolean code move together on every
                            /// path.
                            /// </summary>
                            [global::System.Xml.Serialization.XmlAttributeAttribute("inert")]
                            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> Inert
                            {
                                get {
                                    if ((this._inertAttributes == null)) {
                                        this._inertAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, global::System.Xml.Linq.XName.Get("inert", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                                    }
                                    return this._inertAttributes;
                                }
                                set {
                                    if ((value == null)) {
                                        if ((this._inertAttributes != null)) {
                                            this._inertAttributes.Clear();
                                            this._inertAttributes = null;
                                        }
                                        return;
                                    }
                                    if ((this._inertAttributes == null)) {
                                        // Same owner, name and Boolean code as in the getter, so a
                                        // list built here is bound the same way as one built on
                                        // first read.
                                        this._inertAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, global::System.Xml.Linq.XName.Get("inert", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                                        return;
                                    }
                                    global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<bool>>>(this._inertAttributes, value);
                                }
                            }
#endregion
#region selection-relaxation-option

                            /// <summary>
                            /// String attribute stored as a list of strings. No value checks take
                            /// place in this property, so any string supplied in value is passed
                            /// straight to the list.
                            /// </summary>
                            [global::System.Xml.Serialization.XmlAttributeAttribute("selection-relaxation-option")]
                            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> SelectionRelaxationOption
                            {
                                get {
                                    if ((this._selectionRelaxationOptionAttributes == null)) {
                                        // The hyphenated attribute name is passed as written, both
                                        // here and in the Initialize call below.
                                        this._selectionRelaxationOptionAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("selection-relaxation-option", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    return this._selectionRelaxationOptionAttributes;
                                }
                                set {
                                    if ((value == null)) {
                                        if ((this._selectionRelaxationOptionAttributes != null)) {
                                            this._selectionRelaxationOptionAttributes.Clear();
                                            this._selectionRelaxationOptionAttributes = null;
                                        }
                                        return;
                                    }
                                    if ((this._selectionRelaxationOptionAttributes == null)) {
                                        // Builds the list from value when none exists yet; the
                                        // return that follows skips SetList so value is not
                                        // applied twice.
                                        this._selectionRelaxationOptionAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("selection-relaxation-option", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                        return;
                                    }
                                    global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._selectionRelaxationOptionAttributes, value);
                                }
                            }
#endregion
#region title

                            /// <summary>
                            /// String attribute for the pane title, kept apart from GeneratedTitle:
                            /// each has its own field, and writing one leaves the other unchanged.
                            /// </summary>
                            [global::System.Xml.Serialization.XmlAttributeAttribute("title")]
                            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Title
                            {
                                get {
                                    if ((this._titleAttributes == null)) {
                                        this._titleAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("title", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    return this._titleAttributes;
                                }
                                set {
                                    if ((value == null)) {
                                        if ((this._titleAttributes != null)) {
                                            // Clears the current title entries before the
                                            // reference is dropped; the next read starts again
                                            // from an empty list.
                                            this._titleAttributes.Clear();
                                            this._titleAttributes = null;
                                        }
                                        return;
                                    }
                                    if ((this._titleAttributes == null)) {
                                        this._titleAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("title", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                        return;
                                    }
                                    global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._titleAttributes, value);
                                }
                            }
#endregion
#region x-axis-name

                            /// <summary>
                            /// String attribute for the x axis. It pairs with YAxisName further
                            /// down, but the two are stored and set independently.
                            /// </summary>
                            [global::System.Xml.Serialization.XmlAttributeAttribute("x-axis-name")]
                            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> XAxisName
                            {
                                get {
                                    if ((this._xAxisNameAttributes == null)) {
                                        this._xAxisNameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("x-axis-name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    return this._xAxisNameAttributes;
                                }
                                set {
                                    if ((value == null)) {
                                        if ((this._xAxisNameAttributes != null)) {
                                            this._xAxisNameAttributes.Clear();
                                            this._xAxisNameAttributes = null;
                                        }
                                        return;
                                    }
                                    if ((this._xAxisNameAttributes == null)) {
                                        // With no list yet, the x-axis-name list is built directly
                                        // from value with XmlTypeCode.String.
                                        this._xAxisNameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("x-axis-name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                        return;
                                    }
                                    global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._xAxisNameAttributes, value);
                                }
                            }
#endregion
#region x-index

                            /// <summary>
                            /// Integer attribute on the x side, typed Nullable&lt;int&gt; with
                            /// XmlTypeCode.Int. It is independent of YIndex, so setting XIndex to
                            /// null leaves YIndex's list and entries in place.
                            /// </summary>
                            [global::System.Xml.Serialization.XmlAttributeAttribute("x-index")]
                            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> XIndex
                            {
                                get {
                                    if ((this._xIndexAttributes == null)) {
                                        this._xIndexAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>(this, global::System.Xml.Linq.XName.Get("x-index", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                                    }
                                    return this._xIndexAttributes;
                                }
                                set {
                                    if ((value == null)) {
                                        if ((this._xIndexAttributes != null)) {
                                            this._xIndexAttributes.Clear();
                                            this._xIndexAttributes = null;
                                        }
                                        return;
                                    }
                                    if ((this._xIndexAttributes == null)) {
                                        this._xIndexAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>.Initialize(this, value, global::System.Xml.Linq.XName.Get("x-index", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                                        return;
                                    }
                                    // Existing list reused; its items become those of value while
                                    // the field keeps pointing at the same instance.
                                    global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<int>>>(this._xIndexAttributes, value);
                                }
                            }
#endregion
#region y-axis-name

                            /// <summary>
                            /// String attribute for the y axis, mirroring XAxisName with its own
                            /// backing field and name.
                            /// </summary>
                            [global::System.Xml.Serialization.XmlAttributeAttribute("y-axis-name")]
                            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> YAxisName
                            {
                                get {
                                    if ((this._yAxisNameAttributes == null)) {
                                        this._yAxisNameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("y-axis-name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    return this._yAxisNameAttributes;
                                }
                                set {
                                    if ((value == null)) {
                                        if ((this._yAxisNameAttributes != null)) {
                                            this._yAxisNameAttributes.Clear();
                                            this._yAxisNameAttributes = null;
                                        }
                                        return;
                                    }
                                    if ((this._yAxisNameAttributes == null)) {
                                        // Builds the y-axis-name list from value on the first
                                        // non-null assignment.
                                        this._yAxisNameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("y-axis-name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                        return;
                                    }
                                    global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._yAxisNameAttributes, value);
                                }
                            }
#endregion
#region y-index

                            /// <summary>
                            /// Integer attribute on the y side, the last of the twelve attribute
                            /// properties. It follows the same three-path setter as the rest.
                            /// </summary>
                            [global::System.Xml.Serialization.XmlAttributeAttribute("y-index")]
                            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> YIndex
                            {
                                get {
                                    if ((this._yIndexAttributes == null)) {
                                        this._yIndexAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>(this, global::System.Xml.Linq.XName.Get("y-index", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                                    }
                                    return this._yIndexAttributes;
                                }
                                set {
                                    if ((value == null)) {
                                        if ((this._yIndexAttributes != null)) {
                                            this._yIndexAttributes.Clear();
                                            this._yIndexAttributes = null;
                                        }
                                        return;
                                    }
                                    if ((this._yIndexAttributes == null)) {
                                        // Initialize receives the y-index name and Int code,
                                        // identical to the getter's constructor call.
                                        this._yIndexAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>.Initialize(this, value, global::System.Xml.Linq.XName.Get("y-index", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                                        return;
                                    }
                                    global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<int>>>(this._yIndexAttributes, value);
                                }
                            }
#endregion

                            #region IXMetaData Members

                            /// <summary>
                            /// Explicit interface members are reachable only through an IXMetaData
                            /// reference, and the debugger attribute hides them from variable
                            /// windows. This one hands out the static child map itself, not a copy,
                            /// so any change to it affects every pane.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                                get {
                                    return localElementDictionary;
                                }
                            }

                            /// <summary>
                            /// Reports pane as the element name this wrapper stands for.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                                get {
                                    return global::System.Xml.Linq.XName.Get("pane", "");
                                }
                            }

                            /// <summary>
                            /// Reports SchemaOrigin.Element for this wrapper, as ViewLocalType and
                            /// BreakdownLocalType also do.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                                get {
                                    return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                }
                            }

                            /// <summary>
                            /// Returns the same LinqToXsdTypeManager singleton that the nested
                            /// types return, so metadata lookups from a pane and from its children
                            /// go through one manager.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                                get {
                                    return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                                }
                            }

                            /// <summary>
                            /// Performs a deep (cloned) copy of this PaneLocalType instance.
                            /// </summary>
                            /// <returns>A deep copy of this PaneLocalType instance.</returns>
                            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                                // CloneXTypedElement is called with the fully nested PaneLocalType
                                // as its type argument, and the copy is returned as XTypedElement,
                                // so callers cast it back to use pane properties.
                                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType>(this);
                            }
                            #endregion

                            /// <summary>
                            /// Fills the static child map. Dictionary.Add throws on a repeated key,
                            /// so this must run only once per map, and each child name may appear
                            /// only once below.
                            /// </summary>
                            static void BuildElementDictionary() {
                                // Entries using the open IList<> type follow the same form as the
                                // breakdown entry in ViewLocalType, whose property is a list. Nine
                                // of the eleven entries here use that form.
                                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("view", ""), typeof(global::System.Collections.Generic.IList<>));
                                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("mark", ""), typeof(global::System.Collections.Generic.IList<>));
                                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("mark-sizing", ""), typeof(global::System.Collections.Generic.IList<>));
                                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("encodings", ""), typeof(global::System.Collections.Generic.IList<>));
                                // label-data maps to a concrete nested type instead of IList<>. It
                                // is one of two such entries; reference-line is the other.
                                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("label-data", ""), typeof(Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.LabelDataLocalType));
                                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("dropline", ""), typeof(global::System.Collections.Generic.IList<>));
                                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("trendline", ""), typeof(global::System.Collections.Generic.IList<>));
                                // reference-line likewise names its concrete nested type rather
                                // than the open list type.
                                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("reference-line", ""), typeof(Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.ReferenceLineLocalType));
                                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("customized-tooltip", ""), typeof(global::System.Collections.Generic.IList<>));
                                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("customized-label", ""), typeof(global::System.Collections.Generic.IList<>));
                                // style is the last of the eleven names. Adding a child means
                                // adding a line here with a name not already present, or Add will
                                // throw.
                                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("style", ""), typeof(global::System.Collections.Generic.IList<>));
                            }

                            /// <summary>
                            /// Returns the static content model, so every pane instance shares the
                            /// same object.
                            /// </summary>
                            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                                return contentModel;
                            }

                            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code++", "5.7968.24444")]
                            [global::System.SerializableAttribute()]
                            [global::System.Diagnostics.DebuggerStepThroughAttribute()]
                            [global::System.ComponentModel.DesignerCategoryAttribute("code")]
                            [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="view-9.3/view-9.3/pane/view", AnonymousType=true)]
                            [global::System.Xml.Serialization.XmlRootAttribute("view", Namespace="", IsNullable=false)]
                            public partial class ViewLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                            {

                                /// <summary>
                                /// Child map for ViewLocalType. It is created and filled once by
                                /// the static constructor, and IXMetaData hands it out for every
                                /// view.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;

                                /// <summary>
                                /// Content model for the view element. The static constructor sets
                                /// it only after the child map has been filled.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

                                /// <summary>
                                /// Wraps an existing XElement as a ViewLocalType through
                                /// ToXTypedElement and the shared type manager. Because the
                                /// operator is explicit, callers must write a cast, as in
                                /// (ViewLocalType)element.
                                /// </summary>
                                public static explicit operator ViewLocalType(global::System.Xml.Linq.XElement xe)
                                {
                                    // The type argument names the full nesting path, so the result
                                    // is typed as this exact view wrapper.
                                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.ViewLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                                }

#region breakdown

                                /// <summary>
                                /// Backing list for breakdown children. It stays null until
                                /// Breakdown is first read or assigned a non-null list, and it
                                /// returns to null when null is assigned.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.ViewLocalType.BreakdownLocalType> _breakdownElements;

                                /// <summary>
                                /// This property exposes child elements rather than an attribute.
                                /// Its list type is an element list, built with the type manager as
                                /// well as the owner and name.
                                /// </summary>
                                [global::System.Xml.Serialization.XmlElementAttribute("breakdown", IsNullable=false)]
                                public global::System.Collections.Generic.IList<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.ViewLocalType.BreakdownLocalType> Breakdown
                                {
                                    get {
                                        if ((this._breakdownElements == null)) {
                                            // A first read creates an empty element list tied to
                                            // this view and the breakdown name, and passes the
                                            // shared type manager into the list.
                                            this._breakdownElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.ViewLocalType.BreakdownLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("breakdown", ""));
                                        }
                                        return this._breakdownElements;
                                    }
                                    set {
                                        // Assigning null clears the existing list before dropping
                                        // it. For example, a view with three breakdowns ends with
                                        // that list cleared and the field null.
                                        if ((value == null)) {
                                            if ((this._breakdownElements != null)) {
                                                this._breakdownElements.Clear();
                                                this._breakdownElements = null;
                                            }
                                            return;
                                        }
                                        if ((this._breakdownElements == null)) {
                                            // This Initialize takes the type manager before value,
                                            // unlike the attribute lists' Initialize, which takes
                                            // no manager.
                                            this._breakdownElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.ViewLocalType.BreakdownLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("breakdown", ""));
                                            return;
                                        }
                                        // Replaces the items of the existing list with those from
                                        // value; the list instance held in the field stays the
                                        // same.
                                        global::Xml.Schema.Linq.XTypedServices.SetList<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.ViewLocalType.BreakdownLocalType>(this._breakdownElements, value);
                                    }
                                }
#endregion

                                /// <summary>
                                /// Runs once per type before first use. The assignment below must
                                /// come before BuildElementDictionary, which adds to
                                /// localElementDictionary and would hit a null field otherwise.
                                /// </summary>
                                static ViewLocalType()
                                {
                                    localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                                    // Running here, inside the static constructor, is what keeps
                                    // the Add calls from repeating and throwing on a duplicate
                                    // key.
                                    BuildElementDictionary();
                                    // The content model is an unordered sequence with a single
                                    // item, breakdown, which is constructed with false as its
                                    // second argument.
                                    contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                                                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("breakdown", ""), false)});
                                }

                                /// <summary>
                                /// Default constructor. Instantiate a new ViewLocalType instance.
                                /// </summary>
                                public ViewLocalType()
                                {
                                    // Each new view registers breakdown at position 0 in its child
                                    // order; breakdown is the only child this type registers.
                                    this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("breakdown", ""), 0);
                                }

                                #region IXMetaData Members

                                /// <summary>
                                /// Returns the static map filled by the static constructor, which
                                /// holds only the breakdown entry.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                                    get {
                                        return localElementDictionary;
                                    }
                                }

                                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                                    get {
                                        // Names this wrapper as the view element, matching the
                                        // name under which the pane's child map lists
                                        // ViewLocalType's element.
                                        return global::System.Xml.Linq.XName.Get("view", "");
                                    }
                                }

                                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                                    get {
                                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                    }
                                }

                                /// <summary>
                                /// Returns the shared type manager, the same instance used by the
                                /// breakdown list and the XElement cast.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                                    get {
                                        return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                                    }
                                }

                                /// <summary>
                                /// Performs a deep (cloned) copy of this ViewLocalType instance.
                                /// </summary>
                                /// <returns>A deep copy of this ViewLocalType instance.</returns>
                                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                                    // Copies the view through CloneXTypedElement typed to
                                    // ViewLocalType; the result comes back as XTypedElement.
                                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.ViewLocalType>(this);
                                }
                                #endregion

                                /// <summary>
                                /// Called only from the static constructor; a second call would
                                /// throw from Dictionary.Add on the repeated breakdown key.
                                /// </summary>
                                static void BuildElementDictionary() {
                                    // breakdown is mapped to the open IList<> type, matching the
                                    // list-typed Breakdown property above.
                                    localElementDictionary.Add(global::System.Xml.Linq.XName.Get("breakdown", ""), typeof(global::System.Collections.Generic.IList<>));
                                }

                                /// <summary>
                                /// Hands back the unordered-sequence model built in the static
                                /// constructor, shared by every view.
                                /// </summary>
                                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                                    return contentModel;
                                }

#region breakdown
                                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code++", "5.7968.24444")]
                                [global::System.SerializableAttribute()]
                                [global::System.Diagnostics.DebuggerStepThroughAttribute()]
                                [global::System.ComponentModel.DesignerCategoryAttribute("code")]
                                public partial class BreakdownLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                                {

                                    /// <summary>
                                    /// Explicit cast from XElement to BreakdownLocalType through
                                    /// ToXTypedElement and the shared type manager.
                                    /// </summary>
                                    public static explicit operator BreakdownLocalType(global::System.Xml.Linq.XElement xe)
                                    {
                                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.ViewLocalType.BreakdownLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                                    }
#region value
                                    /// <summary>
                                    /// Lazily created backing list for the value attribute; it is
                                    /// null until first read or until a non-null assignment.
                                    /// </summary>
                                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _valueAttributes;

                                    /// <summary>
                                    /// The only attribute on a breakdown, held as a list of strings
                                    /// paired with XmlTypeCode.String, with the same three-path
                                    /// setter as the pane attributes.
                                    /// </summary>
                                    [global::System.Xml.Serialization.XmlAttributeAttribute("value")]
                                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Value
                                    {
                                        get {
                                            if ((this._valueAttributes == null)) {
                                                // The first read builds an empty value list owned by
                                                // this breakdown, so Value never returns null.
                                                this._valueAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("value", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                            }
                                            return this._valueAttributes;
                                        }
                                        set {
                                            if ((value == null)) {
                                                if ((this._valueAttributes != null)) {
                                                    // Clears the breakdown's value entries before the
                                                    // field is reset; a later read starts over with an
                                                    // empty list.
                                                    this._valueAttributes.Clear();
                                                    this._valueAttributes = null;
                                                }
                                                return;
                                            }
                                            if ((this._valueAttributes == null)) {
                                                // Builds the list straight from value with the same
                                                // name and String code as the getter.
                                                this._valueAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("value", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                                return;
                                            }
                                            // Keeps the existing list instance and swaps in the
                                            // items of value.
                                            global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._valueAttributes, value);
                                        }
                                    }
#endregion

                                    /// <summary>
                                    /// The parameterless constructor registers no child order,
                                    /// unlike ViewLocalType, because this type declares no child
                                    /// elements.
                                    /// </summary>
                                    public BreakdownLocalType()
                                    {
                                    }

                                    #region IXMetaData Members

                                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                    global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                                        get {
                                            // Names this wrapper as the breakdown element,
                                            // matching the name used by the view's Breakdown list.
                                            return global::System.Xml.Linq.XName.Get("breakdown", "");
                                        }
                                    }

                                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                                        get {
                                            return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                        }
                                    }

                                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                                        get {
                                            // Same shared type manager as the enclosing types.
                                            return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                                        }
                                    }

                                    /// <summary>
                                    /// Performs a deep (cloned) copy of this BreakdownLocalType instance.
                                    /// </summary>
                                    /// <returns>A deep copy of this BreakdownLocalType instance.</returns>
                                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                                        // Copies the breakdown through CloneXTypedElement typed to
                                        // BreakdownLocalType.
                                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.ViewLocalType.BreakdownLocalType>(this);
                                    }
                                    #endregion

                                    /// <summary>
                                    /// Returns ContentModelEntity.Default rather than a static
                                    /// field, since this type builds no content model of its own.
                                    /// </summary>
                                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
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
}
