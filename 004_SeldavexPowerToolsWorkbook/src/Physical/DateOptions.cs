/*
 * Wraps an element named "date-options" as a typed LINQ to XSD object. It exposes two list-valued
 * string attributes, "fiscal-year-start" and "start-of-week", and no child elements. Each
 * attribute list is built on first read, and its setter can seed, replace or discard it. Unlike
 * the classes with child elements, it keeps no name-to-type map and reports the library's default
 * content model.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    
    
    /// <summary>
    ///XML Schema complex type declaration.
    ///</summary>
    [global::Xml.Schema.Linq.SchemaTypeAttribute(NamingMethod=global::Xml.Schema.Linq.NamingMethod.PascalCase, 
        Namespace="")]
    public class DateOptions : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
    {
        /// <summary>
        /// Null until FiscalYearStart is first read or set, and set back to null when null is
        /// assigned.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _fiscalYearStartAttributes;
        
        /// <summary>
        /// Same lifecycle as the field above, but for StartOfWeek.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _startOfWeekAttributes;
        
        /// <summary>
        ///XTypedElement explicit type cast
        ///</summary>
        public static explicit operator DateOptions(System.Xml.Linq.XElement xe)
        {
            // Explicit cast from a raw XElement, resolved through the project's type manager.
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DateOptions>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        ///Default constructor.
        ///</summary>
        public DateOptions()
        {
        }

        /// <summary>
        ///xs:attribute xs:fiscal-year-start
        ///</summary>
        public Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> FiscalYearStart
        {
            get
            {
                // Because the list is created lazily, a read on a fresh object returns an empty
                // list bound to the "fiscal-year-start" name rather than null.
                if ((this._fiscalYearStartAttributes == null))
                {
                    this._fiscalYearStartAttributes = new Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("fiscal-year-start", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._fiscalYearStartAttributes;
            }
            set
            {
                // Null clears any existing list and forgets it. For example, setting null and then
                // reading gives a new empty list, not the old values.
                if ((value == null))
                {
                    if ((this._fiscalYearStartAttributes != null))
                    {
                        this._fiscalYearStartAttributes.Clear();
                        this._fiscalYearStartAttributes = null;
                    }
                }
                else
                {
                    if ((this._fiscalYearStartAttributes == null))
                    {
                        // With no list yet, one is built bound to this element and the attribute
                        // name, seeded from value and typed as XML Schema string.
                        this._fiscalYearStartAttributes = Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("fiscal-year-start", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else
                    {
                        // With a list already in place, its contents are replaced from value, so
                        // only one list ever tracks this attribute.
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._fiscalYearStartAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        ///xs:attribute xs:start-of-week
        ///</summary>
        public Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> StartOfWeek
        {
            get
            {
                // Same pattern as FiscalYearStart, but bound to "start-of-week".
                if ((this._startOfWeekAttributes == null))
                {
                    this._startOfWeekAttributes = new Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("start-of-week", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._startOfWeekAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._startOfWeekAttributes != null))
                    {
                        this._startOfWeekAttributes.Clear();
                        this._startOfWeekAttributes = null;
                    }
                }
                else
                {
                    if ((this._startOfWeekAttributes == null))
                    {
                        this._startOfWeekAttributes = Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("start-of-week", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._startOfWeekAttributes, value);
                    }
                }
            }
        }
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
        {
            get
            {
                // The name reported for this type; like the attribute names above, it uses the
                // empty namespace.
                return System.Xml.Linq.XName.Get("date-options", "");
            }
        }
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
        {
            get
            {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        public override global::Xml.Schema.Linq.XTypedElement Clone()
        {
            // Copies through the library's clone service; callers cast the base-typed result back
            // to DateOptions.
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
        }

        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            // No child elements are declared, so the library's default content model is returned
            // instead of a built one.
            return global::Xml.Schema.Linq.ContentModelEntity.Default;
        }
    }
}
