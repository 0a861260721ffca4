/*
 * Maps a pane's trendline element, its excluded-factors child and that child's column entries onto
 * typed wrappers over System.Xml.Linq elements, built on the LinqToXsd runtime. Each trendline
 * attribute and the excluded-factors child is exposed through a list wrapper that is created on
 * the first get and bound to the owning element and an XML name. Setters drop, create or refill
 * that wrapper. ExcludedFactorsLocalType registers its column child order per instance, and fills
 * a name-to-type dictionary and a content model once per type; its IXMetaData members return
 * these. Typing and XElement conversion go through LinqToXsdTypeManager.Instance, and the
 * documentation warning is disabled from here to the end.
 */
#pragma warning disable 1591

namespace Seldavex.PowerTools.Workbook.Physical
{
    
    
    /// <summary>
    ///Schema fragment(tableau-2020-4-workbook.xsd:225)
    /// </summary>
    public partial class Workbook : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, global::System.IDisposable , Seldavex.PowerTools.Workbook.Physical.IStyleLocalTypeContainer<Seldavex.PowerTools.Workbook.Physical.StylesheetStyle>, ISeldavexFileRootElement
    {
        
        /// <summary>
        ///Element: workbook.worksheets_local_type with Anonymous:tableauworkbookworksheets_local_type children (tableau-2020-4-workbook.xsd:603)
        /// </summary>
        public partial class WorksheetsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            
            /// <summary>
            ///Element: workbook.worksheets_local_type.worksheet_local_type with Anonymous:tableauworkbookworksheets_local_typeworksheet_local_type children (tableau-2020-4-workbook.xsd:610)
            /// </summary>
            public new partial class WorksheetLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                
                /// <summary>
                ///Element: workbook.worksheets_local_type.worksheet_local_type.table_local_type with Anonymous:tableauworkbookworksheets_local_typeworksheet_local_typetable_local_type children (tableau-2020-4-workbook.xsd:617)
                /// </summary>
                public new partial class TableLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, Seldavex.PowerTools.Workbook.Physical.IStyleLocalTypeContainer<Seldavex.PowerTools.Workbook.Physical.StylesheetStyle>
                {
                    /// <summary>
                    ///Schema fragment(tableau-2020-4-workbook.xsd:228)
                    /// </summary>
                    public new partial class PanesLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                    {
                        
                        /// <summary>
                        ///Element: workbook.worksheets_local_type.worksheet_local_type.table_local_type.panes_local_type.pane_local_type with Anonymous:tableauworkbookworksheets_local_typeworksheet_local_typetable_local_typepanes_local_typepane_local_type children (tableau-2020-4-workbook.xsd:229)
                        /// </summary>
                        public new partial class PaneLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, Seldavex.PowerTools.Workbook.Physical.IStyleLocalTypeContainer<Seldavex.PowerTools.Workbook.Physical.StylesheetStyle>
                        {
                            
                            /// <summary>
                            ///Element: workbook.worksheets_local_type.worksheet_local_type.table_local_type.panes_local_type.pane_local_type.trendline_local_type with Anonymous:tableauworkbookworksheets_local_typeworksheet_local_typetable_local_typepanes_local_typepane_local_typetrendline_local_type children (tableau-2020-4-workbook.xsd:491)
                            /// </summary>
                            public partial class TrendlineLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                            {
                                /// <summary>
                                ///Property representing schema element: excluded-factors
                                ///  /schema/xs:complexType [@name='tableauworkbookworksheets_local_typeworksheet_local_typetable_local_typepanes_local_typepane_local_typetrendline_local_type']/xs:choice[1]/xs:element [@ref='excluded-factors']
                                ///</summary>
                                /// <remarks>User-provided item comments:
                                ///Child element describing the factors that will be excluded from the trendline calculation.</remarks>
                                [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1508:AvoidDeadConditionalCode", Justification = "Generated code.")]
                                public global::System.Collections.Generic.IList<Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.TrendlineLocalType.ExcludedFactorsLocalType> ExcludedFactors
                                {
                                    // Lazy getter: a caller never receives null here, because a
                                    // missing backing list is built on demand. The returned object
                                    // is the same instance on every later get, until the setter is
                                    // given null.
                                    get
                                    {
                                        // The field stays null until the first get or a non-null
                                        // set, so a trendline that is never touched allocates no
                                        // wrapper for excluded-factors.
                                        if ((this._excludedFactorsElements == null))
                                        {
                                            // Binds a new element list to this trendline, the
                                            // shared type manager and the unqualified name
                                            // excluded-factors, so reads and writes through the
                                            // list target the children with that name.
                                            this._excludedFactorsElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.TrendlineLocalType.ExcludedFactorsLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("excluded-factors", ""));
                                        }
                                        return this._excludedFactorsElements;
                                    }
                                    // Setter with three cases: null clears and forgets the
                                    // wrapper; a first non-null value builds a wrapper from it; a
                                    // later non-null value refills the existing wrapper in place.
                                    set
                                    {
                                        // Assigning null is the way to remove the excluded-factors
                                        // content. It is not the same as assigning an empty list,
                                        // which would still leave a wrapper behind.
                                        if ((value == null))
                                        {
                                            if ((this._excludedFactorsElements != null))
                                            {
                                                // Clear runs before the reference is dropped, so the
                                                // wrapper's contents are emptied rather than left in
                                                // place. The next get then builds a fresh, empty
                                                // wrapper.
                                                this._excludedFactorsElements.Clear();
                                                this._excludedFactorsElements = null;
                                            }
                                        }
                                        else
                                        {
                                            // No wrapper exists yet, because neither a get nor an
                                            // earlier non-null set has happened, so one is built
                                            // directly from the supplied items.
                                            if ((this._excludedFactorsElements == null))
                                            {
                                                // Initialize builds the wrapper and seeds it with
                                                // the caller's items in one step, using the same
                                                // owner, type manager and name as the getter. Both
                                                // paths therefore end with equivalent bindings.
                                                this._excludedFactorsElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.TrendlineLocalType.ExcludedFactorsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("excluded-factors", ""));
                                            }
                                            else
                                            {
                                                // When a wrapper already exists it is kept and only
                                                // its contents are replaced. A list obtained earlier
                                                // from the getter therefore still refers to the live
                                                // excluded-factors data after this set.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._excludedFactorsElements, value);
                                            }
                                        }
                                    }
                                }
                                
                                /// <summary>
                                ///Property representing schema attribute: degree
                                ///  /schema/xs:complexType [@name='tableauworkbookworksheets_local_typeworksheet_local_typetable_local_typepanes_local_typepane_local_typetrendline_local_type']/xs:attribute [@ref='degree']
                                ///</summary>
                                /// <remarks>User-provided item comments:
                                ///applicable to 'type="poly"', the maximum supported value for this attribute is 20 and the minimum is 1</remarks>
                                [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1508:AvoidDeadConditionalCode", Justification = "Generated code.")]
                                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> Degree
                                {
                                    // Same lazy pattern as ExcludedFactors, but for the degree
                                    // attribute. The values are typed int? and are converted with
                                    // the XML Schema int type code.
                                    get
                                    {
                                        if ((this._degreeAttributes == null))
                                        {
                                            // The wrapper carries the attribute name degree and
                                            // XmlTypeCode.Int. For example, an attribute text of 3
                                            // is read back through this list as the integer 3.
                                            this._degreeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, "degree", global::System.Xml.Schema.XmlTypeCode.Int);
                                        }
                                        return this._degreeAttributes;
                                    }
                                    // Null clears and forgets the degree wrapper, a first value
                                    // builds one through Initialize, and later values go through
                                    // SetList, which keeps the existing wrapper object.
                                    set
                                    {
                                        if ((value == null))
                                        {
                                            if ((this._degreeAttributes != null))
                                            {
                                                // Clearing first empties whatever degree values the
                                                // wrapper held. Resetting the field then makes the
                                                // next get start from a new wrapper.
                                                this._degreeAttributes.Clear();
                                                this._degreeAttributes = null;
                                            }
                                        }
                                        else
                                        {
                                            if ((this._degreeAttributes == null))
                                            {
                                                // Initialize receives the same attribute name and
                                                // type code as the getter's constructor call. A
                                                // wrapper made by either path therefore reads and
                                                // writes degree in the same way.
                                                this._degreeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, "degree", global::System.Xml.Schema.XmlTypeCode.Int);
                                            }
                                            else
                                            {
                                                // The existing degree wrapper is refilled rather
                                                // than replaced, so references handed out by the
                                                // getter stay attached to this element.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._degreeAttributes, value);
                                            }
                                        }
                                    }
                                }
                                
                                /// <summary>
                                ///Property representing schema attribute: enable-confidence-bands
                                ///  /schema/xs:complexType [@name='tableauworkbookworksheets_local_typeworksheet_local_typetable_local_typepanes_local_typepane_local_typetrendline_local_type']/xs:attribute [@ref='enable-confidence-bands']
                                ///</summary>
                                [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1508:AvoidDeadConditionalCode", Justification = "Generated code.")]
                                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool> EnableConfidenceBands
                                {
                                    // Lazy getter for enable-confidence-bands, typed as
                                    // non-nullable bool. Unlike EnableInstantAnalytics and
                                    // EnableTooltips, it cannot hold a null entry.
                                    get
                                    {
                                        if ((this._enableConfidenceBandsAttributes == null))
                                        {
                                            // Values are converted with XmlTypeCode.Boolean, so
                                            // the attribute text follows the XML Schema boolean
                                            // lexical forms, such as true, false, 1 or 0.
                                            this._enableConfidenceBandsAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool>(this, "enable-confidence-bands", global::System.Xml.Schema.XmlTypeCode.Boolean);
                                        }
                                        return this._enableConfidenceBandsAttributes;
                                    }
                                    // This setter follows the same three-way rule as the other
                                    // attribute properties: null drops the wrapper, the first
                                    // value initializes it, and later values refill it.
                                    set
                                    {
                                        if ((value == null))
                                        {
                                            if ((this._enableConfidenceBandsAttributes != null))
                                            {
                                                // The wrapper is emptied before the field is nulled,
                                                // so a later get creates an empty list and nothing
                                                // earlier carries over.
                                                this._enableConfidenceBandsAttributes.Clear();
                                                this._enableConfidenceBandsAttributes = null;
                                            }
                                        }
                                        else
                                        {
                                            if ((this._enableConfidenceBandsAttributes == null))
                                            {
                                                // A first non-null assignment creates the wrapper
                                                // already holding the given values, bound to
                                                // enable-confidence-bands with the boolean type
                                                // code.
                                                this._enableConfidenceBandsAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool>.Initialize(this, value, "enable-confidence-bands", global::System.Xml.Schema.XmlTypeCode.Boolean);
                                            }
                                            else
                                            {
                                                // An existing wrapper is reused and only its
                                                // contents change, which keeps the object returned
                                                // by earlier gets valid.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._enableConfidenceBandsAttributes, value);
                                            }
                                        }
                                    }
                                }
                                
                                /// <summary>
                                ///Property representing schema attribute: enable-instant-analytics
                                ///  /schema/xs:complexType [@name='tableauworkbookworksheets_local_typeworksheet_local_typetable_local_typepanes_local_typepane_local_typetrendline_local_type']/xs:attribute [@ref='enable-instant-analytics']
                                ///</summary>
                                /// <remarks>Default User-provided item comments:
                                ///Default value of 'enable-instant-analytics' if no enable-instant-analytics is found</remarks>
                                [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1508:AvoidDeadConditionalCode", Justification = "Generated code.")]
                                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> EnableInstantAnalytics
                                {
                                    // Lazy getter for enable-instant-analytics. It is typed bool?,
                                    // so entries may be null, unlike the bool-typed Enabled and
                                    // ExcludeColor.
                                    get
                                    {
                                        if ((this._enableInstantAnalyticsAttributes == null))
                                        {
                                            // The wrapper is bound to the name
                                            // enable-instant-analytics with the boolean type code.
                                            // It is created only when first read, so untouched
                                            // trendlines carry no wrapper.
                                            this._enableInstantAnalyticsAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, "enable-instant-analytics", global::System.Xml.Schema.XmlTypeCode.Boolean);
                                        }
                                        return this._enableInstantAnalyticsAttributes;
                                    }
                                    // Null removes the wrapper after clearing it; otherwise the
                                    // value either seeds a new wrapper or replaces the contents of
                                    // the current one.
                                    set
                                    {
                                        if ((value == null))
                                        {
                                            if ((this._enableInstantAnalyticsAttributes != null))
                                            {
                                                // Clear then null: the next read of
                                                // EnableInstantAnalytics starts from a newly
                                                // constructed, empty wrapper.
                                                this._enableInstantAnalyticsAttributes.Clear();
                                                this._enableInstantAnalyticsAttributes = null;
                                            }
                                        }
                                        else
                                        {
                                            if ((this._enableInstantAnalyticsAttributes == null))
                                            {
                                                // Initialize uses the same name and type code as the
                                                // lazy constructor, so both creation paths produce
                                                // equivalent bindings.
                                                this._enableInstantAnalyticsAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, "enable-instant-analytics", global::System.Xml.Schema.XmlTypeCode.Boolean);
                                            }
                                            else
                                            {
                                                // The current wrapper is refilled with the new
                                                // values, keeping its identity for callers that
                                                // already hold it.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._enableInstantAnalyticsAttributes, value);
                                            }
                                        }
                                    }
                                }
                                
                                /// <summary>
                                ///Property representing schema attribute: enable-tooltips
                                ///  /schema/xs:complexType [@name='tableauworkbookworksheets_local_typeworksheet_local_typetable_local_typepanes_local_typepane_local_typetrendline_local_type']/xs:attribute [@ref='enable-tooltips']
                                ///</summary>
                                [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1508:AvoidDeadConditionalCode", Justification = "Generated code.")]
                                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> EnableTooltips
                                {
                                    // Lazy getter for enable-tooltips. Its nullable bool element
                                    // type matches EnableInstantAnalytics rather than the
                                    // non-nullable flags.
                                    get
                                    {
                                        if ((this._enableTooltipsAttributes == null))
                                        {
                                            // The wrapper is created on first access and tied to
                                            // this element and the name enable-tooltips, with XML
                                            // Schema boolean conversion.
                                            this._enableTooltipsAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, "enable-tooltips", global::System.Xml.Schema.XmlTypeCode.Boolean);
                                        }
                                        return this._enableTooltipsAttributes;
                                    }
                                    // The setter keeps the shared rule: null clears and forgets,
                                    // no wrapper means Initialize, and an existing wrapper means
                                    // SetList.
                                    set
                                    {
                                        if ((value == null))
                                        {
                                            if ((this._enableTooltipsAttributes != null))
                                            {
                                                // The wrapper is emptied before it is dropped. The
                                                // following get therefore rebuilds an empty wrapper
                                                // instead of returning stale values.
                                                this._enableTooltipsAttributes.Clear();
                                                this._enableTooltipsAttributes = null;
                                            }
                                        }
                                        else
                                        {
                                            if ((this._enableTooltipsAttributes == null))
                                            {
                                                // A fresh wrapper is built around the supplied
                                                // values, using the same attribute name and boolean
                                                // type code as the getter.
                                                this._enableTooltipsAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, "enable-tooltips", global::System.Xml.Schema.XmlTypeCode.Boolean);
                                            }
                                            else
                                            {
                                                // Only the contents of the existing wrapper are
                                                // replaced, so its reference stays stable across
                                                // assignments.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._enableTooltipsAttributes, value);
                                            }
                                        }
                                    }
                                }
                                
                                /// <summary>
                                ///Property representing schema attribute: enabled
                                ///  /schema/xs:complexType [@name='tableauworkbookworksheets_local_typeworksheet_local_typetable_local_typepanes_local_typepane_local_typetrendline_local_type']/xs:attribute [@ref='enabled']
                                ///</summary>
                                [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1508:AvoidDeadConditionalCode", Justification = "Generated code.")]
                                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool> Enabled
                                {
                                    // Lazy getter for the enabled attribute, typed as non-nullable
                                    // bool and converted with XmlTypeCode.Boolean.
                                    get
                                    {
                                        if ((this._enabledAttributes == null))
                                        {
                                            // The first read constructs the wrapper bound to
                                            // enabled. Later reads return that same object until
                                            // null is assigned.
                                            this._enabledAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool>(this, "enabled", global::System.Xml.Schema.XmlTypeCode.Boolean);
                                        }
                                        return this._enabledAttributes;
                                    }
                                    // Assigning null here is the only path that discards the
                                    // enabled wrapper; non-null assignments either create it or
                                    // refill it.
                                    set
                                    {
                                        if ((value == null))
                                        {
                                            if ((this._enabledAttributes != null))
                                            {
                                                // Clearing before nulling leaves nothing behind in
                                                // the old wrapper, and the next get starts again
                                                // from an empty one.
                                                this._enabledAttributes.Clear();
                                                this._enabledAttributes = null;
                                            }
                                        }
                                        else
                                        {
                                            if ((this._enabledAttributes == null))
                                            {
                                                // With no wrapper yet, Initialize creates one seeded
                                                // with the caller's values, bound to enabled with
                                                // the boolean type code.
                                                this._enabledAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool>.Initialize(this, value, "enabled", global::System.Xml.Schema.XmlTypeCode.Boolean);
                                            }
                                            else
                                            {
                                                // The existing wrapper is refilled in place, so
                                                // earlier references to Enabled keep tracking this
                                                // element.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._enabledAttributes, value);
                                            }
                                        }
                                    }
                                }
                                
                                /// <summary>
                                ///Property representing schema attribute: exclude-color
                                ///  /schema/xs:complexType [@name='tableauworkbookworksheets_local_typeworksheet_local_typetable_local_typepanes_local_typepane_local_typetrendline_local_type']/xs:attribute [@ref='exclude-color']
                                ///</summary>
                                /// <remarks>Default User-provided item comments:
                                ///Default value of 'exclude_color' if no exclude-color is found</remarks>
                                [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1508:AvoidDeadConditionalCode", Justification = "Generated code.")]
                                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool> ExcludeColor
                                {
                                    // Lazy getter for exclude-color, a non-nullable bool list. The
                                    // value is converted with the XML Schema boolean type.
                                    get
                                    {
                                        if ((this._excludeColorAttributes == null))
                                        {
                                            // Constructed on first access and bound to the
                                            // attribute name exclude-color. Until then, the field
                                            // stays null.
                                            this._excludeColorAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool>(this, "exclude-color", global::System.Xml.Schema.XmlTypeCode.Boolean);
                                        }
                                        return this._excludeColorAttributes;
                                    }
                                    // Same setter contract as the other attributes: null drops the
                                    // wrapper, a first value initializes it, and a later value
                                    // replaces its contents.
                                    set
                                    {
                                        if ((value == null))
                                        {
                                            if ((this._excludeColorAttributes != null))
                                            {
                                                // The wrapper is cleared before the field is reset,
                                                // so a subsequent get yields a new empty list.
                                                this._excludeColorAttributes.Clear();
                                                this._excludeColorAttributes = null;
                                            }
                                        }
                                        else
                                        {
                                            if ((this._excludeColorAttributes == null))
                                            {
                                                // Initialize builds the exclude-color wrapper and
                                                // seeds it with the given values, using the same
                                                // name and type code as the getter.
                                                this._excludeColorAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool>.Initialize(this, value, "exclude-color", global::System.Xml.Schema.XmlTypeCode.Boolean);
                                            }
                                            else
                                            {
                                                // The existing wrapper object is kept and refilled,
                                                // so it stays the one returned by the getter.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._excludeColorAttributes, value);
                                            }
                                        }
                                    }
                                }
                                
                                /// <summary>
                                ///Property representing schema attribute: exclude-intercept
                                ///  /schema/xs:complexType [@name='tableauworkbookworksheets_local_typeworksheet_local_typetable_local_typepanes_local_typepane_local_typetrendline_local_type']/xs:attribute [@ref='exclude-intercept']
                                ///</summary>
                                /// <remarks>Default User-provided item comments:
                                ///Default value of 'exclude_intercept' if no exclude-intercept</remarks>
                                [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1508:AvoidDeadConditionalCode", Justification = "Generated code.")]
                                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool> ExcludeIntercept
                                {
                                    // Lazy getter for exclude-intercept, typed as non-nullable
                                    // bool and converted with XmlTypeCode.Boolean.
                                    get
                                    {
                                        if ((this._excludeInterceptAttributes == null))
                                        {
                                            // The first get creates the wrapper for
                                            // exclude-intercept; repeated gets return that
                                            // instance until null is assigned.
                                            this._excludeInterceptAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool>(this, "exclude-intercept", global::System.Xml.Schema.XmlTypeCode.Boolean);
                                        }
                                        return this._excludeInterceptAttributes;
                                    }
                                    // Null clears and forgets the wrapper; non-null values create
                                    // it through Initialize or refill it through SetList.
                                    set
                                    {
                                        if ((value == null))
                                        {
                                            if ((this._excludeInterceptAttributes != null))
                                            {
                                                // The wrapper is emptied, then the reference is
                                                // dropped, so no old values survive into the wrapper
                                                // the next get builds.
                                                this._excludeInterceptAttributes.Clear();
                                                this._excludeInterceptAttributes = null;
                                            }
                                        }
                                        else
                                        {
                                            if ((this._excludeInterceptAttributes == null))
                                            {
                                                // The wrapper is created with the caller's values
                                                // already in it, matching the getter's name and
                                                // boolean type code.
                                                this._excludeInterceptAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool>.Initialize(this, value, "exclude-intercept", global::System.Xml.Schema.XmlTypeCode.Boolean);
                                            }
                                            else
                                            {
                                                // An existing wrapper is refilled rather than
                                                // replaced, keeping earlier references consistent
                                                // with the element.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._excludeInterceptAttributes, value);
                                            }
                                        }
                                    }
                                }
                                
                                /// <summary>
                                ///Property representing schema attribute: fit
                                ///  /schema/xs:complexType [@name='tableauworkbookworksheets_local_typeworksheet_local_typetable_local_typepanes_local_typepane_local_typetrendline_local_type']/xs:attribute [@ref='fit']
                                ///</summary>
                                [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1508:AvoidDeadConditionalCode", Justification = "Generated code.")]
                                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Fit
                                {
                                    // Lazy getter for fit. It is the only attribute here typed as
                                    // string, converted with XmlTypeCode.String, so its text
                                    // passes through as written.
                                    get
                                    {
                                        if ((this._fitAttributes == null))
                                        {
                                            // The wrapper is bound to the name fit on first read.
                                            // For example, an attribute fit equal to linear would
                                            // be read back as the string linear.
                                            this._fitAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, "fit", global::System.Xml.Schema.XmlTypeCode.String);
                                        }
                                        return this._fitAttributes;
                                    }
                                    // The setter keeps the same rule as the other attributes: null
                                    // drops the wrapper, the first value creates it, and later
                                    // values refill it.
                                    set
                                    {
                                        if ((value == null))
                                        {
                                            if ((this._fitAttributes != null))
                                            {
                                                // Clearing first means the dropped wrapper holds no
                                                // values. The next get builds an empty wrapper.
                                                this._fitAttributes.Clear();
                                                this._fitAttributes = null;
                                            }
                                        }
                                        else
                                        {
                                            if ((this._fitAttributes == null))
                                            {
                                                // Initialize seeds a new fit wrapper with the
                                                // supplied strings, bound with the same name and
                                                // type code as the getter.
                                                this._fitAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, "fit", global::System.Xml.Schema.XmlTypeCode.String);
                                            }
                                            else
                                            {
                                                // The current fit wrapper is reused, and only its
                                                // contents are replaced by the new values.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._fitAttributes, value);
                                            }
                                        }
                                    }
                                }
                                
                                /// <summary>
                                /// Explicit IXMetaData member hidden from the debugger. It returns
                                /// the type's static name-to-type dictionary, which
                                /// BuildElementDictionary fills with the excluded-factors entry.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                                {
                                    get
                                    {
                                        return localElementDictionary;
                                    }
                                }
                                
                                /// <summary>
                                /// Reports that this wrapper stands for an element named trendline
                                /// in no namespace. The explicit implementation keeps this out of
                                /// the public surface.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                                {
                                    get
                                    {
                                        return global::System.Xml.Linq.XName.Get("trendline", "");
                                    }
                                }
                                
                                /// <summary>
                                /// Marks the schema origin as an element rather than a type,
                                /// matching the SchemaName above.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                                {
                                    get
                                    {
                                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                    }
                                }
                                
                                /// <summary>
                                /// Every member of this type that needs type resolution uses the
                                /// same singleton type manager, including the element lists created
                                /// in the getters.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                                {
                                    get
                                    {
                                        return LinqToXsdTypeManager.Instance;
                                    }
                                }
                                
                                /// <summary>
                                ///Create a copy of this element that is independent from the original.
                                ///</summary>
                                public override global::Xml.Schema.Linq.XTypedElement Clone()
                                {
                                    // Delegates to the LinqToXsd clone service with this instance,
                                    // and returns the resulting element as the base XTypedElement
                                    // type.
                                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                                }
                                
                                /// <summary>
                                /// Build the collection of known local elements.
                                /// </summary>
                                [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
                                [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
                                [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "Generated code.")]
                                private static void BuildElementDictionary()
                                {
                                    // Registers excluded-factors with the list type of its
                                    // wrapper, so the name-to-type lookup returned by
                                    // LocalElementsDictionary can resolve this child. Adding the
                                    // same name twice to a Dictionary throws, so this must run
                                    // only once per type.
                                    localElementDictionary.Add(global::System.Xml.Linq.XName.Get("excluded-factors", ""), typeof(global::System.Collections.Generic.IList<Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.TrendlineLocalType.ExcludedFactorsLocalType>));
                                }
                                
                                /// <summary>
                                /// Returns the static contentModel held for this type, exposed only
                                /// through the IXMetaData interface.
                                /// </summary>
                                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                                {
                                    return contentModel;
                                }
                                
                                /// <summary>
                                ///Element: workbook.worksheets_local_type.worksheet_local_type.table_local_type.panes_local_type.pane_local_type.trendline_local_type.excluded-factors_local_type with Anonymous:tableauworkbookworksheets_local_typeworksheet_local_typetable_local_typepanes_local_typepane_local_typetrendline_local_typeexcludedfactors_local_type children (tableau-2020-4-workbook.xsd:513)
                                /// </summary>
                                [System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
                                public partial class ExcludedFactorsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                                {
                                    /// <summary>
                                    ///Element: workbook.worksheets_local_type.worksheet_local_type.table_local_type.panes_local_type.pane_local_type.trendline_local_type.excluded-factors_local_type.column_local_type with Anonymous:tableauworkbookworksheets_local_typeworksheet_local_typetable_local_typepanes_local_typepane_local_typetrendline_local_typeexcludedfactors_local_typecolumn_local_type children (tableau-2020-4-workbook.xsd:514)
                                    /// </summary>
                                    [System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
                                    public new partial class ColumnLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                                    {
                                        
                                        /// <summary>
                                        /// Explicit cast from a raw XElement to this wrapper. The
                                        /// conversion goes through ToXTypedElement with the shared
                                        /// type manager, so the same manager resolves types here as
                                        /// elsewhere.
                                        /// </summary>
                                        public static explicit operator ColumnLocalType(global::System.Xml.Linq.XElement xe)
                                        {
                                            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ColumnLocalType>(xe, LinqToXsdTypeManager.Instance);
                                        }
                                        
                                        /// <summary>
                                        /// Parameterless constructor with no body; unlike
                                        /// ExcludedFactorsLocalType, it registers no child order,
                                        /// since this element holds only text.
                                        /// </summary>
                                        public ColumnLocalType()
                                        {
                                        }
                                        
                                        /// <summary>
                                        /// Exposes the element's text as a string, passed through
                                        /// the XML Schema string datatype in both directions.
                                        /// </summary>
                                        public string TypedValue
                                        {
                                            get
                                            {
                                                // Untyped is the underlying XElement. When there is
                                                // none, the getter returns null instead of
                                                // attempting a conversion.
                                                global::System.Xml.Linq.XElement e = this.Untyped;
                                                if ((e == null))
                                                {
                                                    return null;
                                                }
                                                // ChangeType with the built-in string datatype
                                                // converts the element's Value to a string. For
                                                // example, an element column holding the text Region
                                                // yields the string Region.
                                                return ((string)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(e.Value, typeof(string))));
                                            }
                                            set
                                            {
                                                // Writes the value back through SetValue with the
                                                // same string datatype used by the getter, so a
                                                // round trip keeps the text unchanged.
                                                this.SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype);
                                            }
                                        }
                                        /// <summary>
                                        /// Identifies this wrapper with an element named column in
                                        /// no namespace, the same name ExcludedFactorsLocalType
                                        /// registers for its child.
                                        /// </summary>
                                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                                        {
                                            get
                                            {
                                                return global::System.Xml.Linq.XName.Get("column", "");
                                            }
                                        }
                                        
                                        /// <summary>
                                        /// The schema origin is an element, matching the other
                                        /// wrappers in this nesting.
                                        /// </summary>
                                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                                        {
                                            get
                                            {
                                                return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                            }
                                        }
                                        /// <summary>
                                        /// Returns the singleton type manager, which is the same
                                        /// one the explicit cast above uses.
                                        /// </summary>
                                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                                        {
                                            get
                                            {
                                                return LinqToXsdTypeManager.Instance;
                                            }
                                        }
                                        
                                        /// <summary>
                                        ///Create a copy of this element that is independent from the original.
                                        ///</summary>
                                        public override global::Xml.Schema.Linq.XTypedElement Clone()
                                        {
                                            // Cloning goes through the same LinqToXsd service as
                                            // the enclosing types and returns a new XTypedElement.
                                            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                                        }
                                        
                                        /// <summary>
                                        /// Column has no child-element model of its own, so it
                                        /// returns the library's default content model instead of a
                                        /// static field.
                                        /// </summary>
                                        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                                        {
                                            return global::Xml.Schema.Linq.ContentModelEntity.Default;
                                        }
                                    }
                                    /// <summary>
                                    /// Backing field for Column; it stays null until the first get
                                    /// or a non-null set, and is hidden from the debugger.
                                    /// </summary>
                                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.TrendlineLocalType.ExcludedFactorsLocalType.ColumnLocalType> _columnElements;
                                    
                                    /// <summary>
                                    /// Each instance records the child order at construction,
                                    /// before any column child is added through the Column list.
                                    /// </summary>
                                    public ExcludedFactorsLocalType()
                                                : 
                                            base()
                                    {
                                        // Unqualified name for the column child, matching the
                                        // names used in the Column getter and in
                                        // BuildElementDictionary.
                                        global::System.Xml.Linq.XName item = global::System.Xml.Linq.XName.Get("column", "");
                                        // Registers column at position 0; it is the only child
                                        // name given an order on this element.
                                        this.RegisterChildElementOrder(item, 0);
                                    }
                                    
                                    /// <summary>
                                    ///Property representing schema element: column
                                    ///  /schema/xs:complexType [@name='tableauworkbookworksheets_local_typeworksheet_local_typetable_local_typepanes_local_typepane_local_typetrendline_local_typeexcludedfactors_local_type']/xs:choice[1]/xs:element [@ref='column']
                                    ///</summary>
                                    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1508:AvoidDeadConditionalCode", Justification = "Generated code.")]
                                    public global::System.Collections.Generic.IList<Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.TrendlineLocalType.ExcludedFactorsLocalType.ColumnLocalType> Column
                                    {
                                        // Lazy getter: the list of column children is built on
                                        // first access and then reused until the setter receives
                                        // null.
                                        get
                                        {
                                            if ((this._columnElements == null))
                                            {
                                                // Binds a new element list to this excluded-factors
                                                // element, the shared type manager and the name
                                                // column.
                                                this._columnElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.TrendlineLocalType.ExcludedFactorsLocalType.ColumnLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("column", ""));
                                            }
                                            return this._columnElements;
                                        }
                                        set
                                        {
                                            // Null clears the column list and forgets it; a
                                            // non-null value either seeds a new list or refills
                                            // the current one.
                                            if ((value == null))
                                            {
                                                if ((this._columnElements != null))
                                                {
                                                    // Clearing before dropping empties the list, so the
                                                    // next get starts from a fresh, empty column list.
                                                    this._columnElements.Clear();
                                                    this._columnElements = null;
                                                }
                                            }
                                            else
                                            {
                                                if ((this._columnElements == null))
                                                {
                                                    // Initialize creates the column list already holding
                                                    // the caller's items, with the same owner, manager
                                                    // and name as the getter.
                                                    this._columnElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.TrendlineLocalType.ExcludedFactorsLocalType.ColumnLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("column", ""));
                                                }
                                                else
                                                {
                                                    // An existing list is refilled in place, so
                                                    // references obtained from earlier gets stay
                                                    // attached to this element.
                                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._columnElements, value);
                                                }
                                            }
                                        }
                                    }
                                    /// <summary>
                                    /// Per-type map from child XML name to wrapper type. The static
                                    /// constructor creates it before BuildElementDictionary fills
                                    /// it.
                                    /// </summary>
                                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                    private static System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                                    /// <summary>
                                    /// Converts a raw XElement into this wrapper through
                                    /// ToXTypedElement with the shared type manager, mirroring the
                                    /// column cast.
                                    /// </summary>
                                    public static explicit operator ExcludedFactorsLocalType(global::System.Xml.Linq.XElement xe)
                                    {
                                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ExcludedFactorsLocalType>(xe, LinqToXsdTypeManager.Instance);
                                    }
                                    
                                    /// <summary>
                                    /// Returns the static dictionary through IXMetaData. It holds a
                                    /// single entry, mapping column to ColumnLocalType.
                                    /// </summary>
                                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                    global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                                    {
                                        get
                                        {
                                            return localElementDictionary;
                                        }
                                    }
                                    
                                    /// <summary>
                                    /// Reports the element name excluded-factors in no namespace,
                                    /// the same name the trendline getter and setter use for this
                                    /// child.
                                    /// </summary>
                                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                    global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                                    {
                                        get
                                        {
                                            return global::System.Xml.Linq.XName.Get("excluded-factors", "");
                                        }
                                    }
                                    
                                    /// <summary>
                                    /// The schema origin is an element, consistent with the other
                                    /// wrappers here.
                                    /// </summary>
                                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                                    {
                                        get
                                        {
                                            return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                        }
                                    }
                                    /// <summary>
                                    /// Static content model shared by all instances, assigned once
                                    /// in the static constructor and returned by GetContentModel.
                                    /// </summary>
                                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Generated code.")]
                                    private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                                    
                                    /// <summary>
                                    /// Returns the singleton type manager, the same one used by the
                                    /// Column list and the explicit cast.
                                    /// </summary>
                                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                                    {
                                        get
                                        {
                                            return LinqToXsdTypeManager.Instance;
                                        }
                                    }
                                    
                                    /// <summary>
                                    ///Create a copy of this element that is independent from the original.
                                    ///</summary>
                                    public override global::Xml.Schema.Linq.XTypedElement Clone()
                                    {
                                        // Copies this element through the LinqToXsd clone service,
                                        // as the trendline and column wrappers do.
                                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                                    }
                                    
                                    /// <summary>
                                    /// Build the collection of known local elements.
                                    /// </summary>
                                    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
                                    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
                                    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "Generated code.")]
                                    private static void BuildElementDictionary()
                                    {
                                        // Maps column to the single ColumnLocalType, not to a list
                                        // type as the trendline's excluded-factors entry does.
                                        // Running this twice would throw on the duplicate key.
                                        localElementDictionary.Add(global::System.Xml.Linq.XName.Get("column", ""), typeof(Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType.TableLocalType.PanesLocalType.PaneLocalType.TrendlineLocalType.ExcludedFactorsLocalType.ColumnLocalType));
                                    }
                                    
                                    /// <summary>
                                    /// Returns the static unordered content model built in the
                                    /// static constructor.
                                    /// </summary>
                                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                                    {
                                        return contentModel;
                                    }
                                    /// <summary>
                                    /// Runs once per type before first use, so the dictionary and
                                    /// content model are ready before any instance or IXMetaData
                                    /// call reads them.
                                    /// </summary>
                                    static ExcludedFactorsLocalType()
                                    {
                                        // The dictionary must exist before BuildElementDictionary
                                        // runs; calling that method with a null field would throw
                                        // a NullReferenceException on Add.
                                        localElementDictionary = new System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                                        // Fills the dictionary exactly once, which avoids the
                                        // duplicate-key exception a second Add of column would
                                        // raise.
                                        BuildElementDictionary();
                                        // Builds an unordered sequence whose single item is
                                        // column, with the flag true. GetContentModel returns this
                                        // object for every instance.
                                        contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                                                    new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("column", ""), true)});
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

#pragma warning restore 1591
