/*
 * Wraps the mapping, image-options, drill-paths and drill-path XML elements of a datasource in
 * typed objects built on the Xml.Schema.Linq XTypedElement base, so callers read and write
 * attributes and child elements through properties instead of raw XElement calls. Each attribute
 * or child-element property keeps a private list field that its getter creates on first read. That
 * list is bound to this element, an unqualified XML name and, for attributes, an XmlTypeCode; the
 * setter either clears and drops it on null or fills it from the given values. Drill-paths and
 * drill-path build a static name-to-type dictionary and content model once per type and register
 * child order per instance, while mapping and image-options expose only attributes and report the
 * library's default content model. Explicit XElement conversions, Clone and the metadata members
 * all go through XTypedServices with the single LinqToXsdTypeManager.Instance.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    #pragma warning disable 1591

    /// <summary>
    /// Class representing the &lt;datasources&gt; element.
    ///  The root element for datasource definitions.
    /// </summary>
    public partial class WorkbookDataSources : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
    {
        /// <summary>
        /// Class representing the &lt;datasource&gt; element.
        ///  A data source. Data sources represent the values that come
        ///  either from a database (via a connection) or an extract.
        /// </summary>
        public partial class DataSourceLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, ISeldavexFileRootElement
        {
            /// <summary>
            /// Class representing the &lt;mapped-images&gt; element.
            ///  A container that stores information for mapping
            ///  regions of an image for different points in a
            ///  set. For instance, for an image of the United
            ///  States with a mapped images container with 50
            ///  children, each state could be a different
            ///  region on the image.
            /// </summary>
            public partial class MappedImagesLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                /// <summary>
                /// Class representing the &lt;mapped-image&gt; element.
                ///  A single mapped image that exists within the container.
                /// </summary>
                public partial class MappedImageLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                {
                    /// <summary>
                    /// Class representing the &lt;mapping&gt; element.
                    ///  An area of the image that maps to an item in the set.
                    /// </summary>
                    public partial class MappingLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                    {
                        /// <summary>
                        /// IXMetaData.SchemaName for mapping, implemented explicitly, so it is
                        /// reachable only through an IXMetaData reference; DebuggerBrowsable Never
                        /// keeps it out of debugger views, as on the other metadata members here.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                        {
                            get
                            {
                                // XName.Get with an empty namespace string gives a name in no
                                // namespace, and XName equality includes the namespace, so this
                                // matches only a bare mapping tag with no xmlns in scope, like
                                // every other name built in this file.
                                return System.Xml.Linq.XName.Get("mapping", "");
                            }
                        }
#pragma warning restore 1591

                        /// <summary>
                        /// Backing list for the bottom attribute; it stays null until Bottom is
                        /// first read or assigned, and goes back to null whenever Bottom is
                        /// assigned null.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _bottomAttributes;
                        /// <summary>
                        /// Returns a strongly typed attribute (XFeatureFlagTypedAttribute&lt;System.String&gt;) access by instance for the &lt;bottom&gt; attribute. 
                        ///  The bottom coordinate of a rectangular mapping.
                        /// </summary>
                        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Bottom
                        {
                            // The getter never returns null: on first read it builds a list and
                            // caches it in the field, so later reads return that same instance
                            // until the setter replaces or drops it.
                            get
                            {
                                if (_bottomAttributes == null)
                                {
                                    // The list is tied to this element, the unqualified name
                                    // bottom and XmlTypeCode.String, so the coordinate is carried
                                    // as a string and nothing here parses it as a number; a value
                                    // written as 120 is handled as the text 120.
                                    _bottomAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, ((System.Xml.Linq.XName)(System.Xml.Linq.XName.Get("bottom", ""))), System.Xml.Schema.XmlTypeCode.String);
                                }
                                return _bottomAttributes;
                            }
                            // The setter has three cases: null clears and forgets any existing
                            // list, a value with no list yet goes through the static Initialize,
                            // and a value with a list already cached goes through
                            // XTypedServices.SetList on that same instance.
                            set
                            {
                                // Assigning null when no list was ever created changes nothing,
                                // since there is no cached list to clear.
                                if ((value == null))
                                {
                                    if ((_bottomAttributes != null))
                                    {
                                        // Clear runs on the old list before the field is nulled,
                                        // so the cached list is emptied rather than just abandoned
                                        // while callers may still hold it.
                                        _bottomAttributes.Clear();
                                        // With the field null again the getter's lazy branch runs
                                        // on the next read; for example Bottom = null followed by
                                        // reading Bottom returns a newly constructed list, not the
                                        // cleared one.
                                        _bottomAttributes = null;
                                    }
                                }
                                else
                                {
                                    // First assignment with no cached list: Initialize receives
                                    // the same element, name and type code the getter would use,
                                    // plus the incoming values.
                                    if ((_bottomAttributes == null))
                                    {
                                        // Initialize is static and returns the new list, which
                                        // becomes the cached instance later reads hand out.
                                        _bottomAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, ((System.Xml.Linq.XName)(System.Xml.Linq.XName.Get("bottom", ""))), System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    else
                                    {
                                        // When a list is already cached the instance is kept and
                                        // SetList is given the new values, so a reference obtained
                                        // from an earlier read of Bottom is still the one the
                                        // property returns afterwards.
                                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(_bottomAttributes, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Backing list for the left attribute, following the same lazy create,
                        /// clear-on-null and replace-in-place rules as the bottom field above.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _leftAttributes;
                        /// <summary>
                        /// Returns a strongly typed attribute (XFeatureFlagTypedAttribute&lt;System.String&gt;) access by instance for the &lt;left&gt; attribute. 
                        ///  The left coordinate of a rectangular mapping.
                        /// </summary>
                        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Left
                        {
                            get
                            {
                                if (_leftAttributes == null)
                                {
                                    // Bound to the name left with XmlTypeCode.String; the
                                    // coordinate is text, like the other five coordinate
                                    // attributes of mapping.
                                    _leftAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, ((System.Xml.Linq.XName)(System.Xml.Linq.XName.Get("left", ""))), System.Xml.Schema.XmlTypeCode.String);
                                }
                                return _leftAttributes;
                            }
                            set
                            {
                                // Null handling mirrors Bottom: with a cached list it is cleared
                                // and dropped, without one nothing happens.
                                if ((value == null))
                                {
                                    if ((_leftAttributes != null))
                                    {
                                        // Emptying the list before the field is reset keeps the
                                        // cleared state on the old object rather than leaving its
                                        // contents behind.
                                        _leftAttributes.Clear();
                                        _leftAttributes = null;
                                    }
                                }
                                else
                                {
                                    if ((_leftAttributes == null))
                                    {
                                        // Trace of two assignments: Left = first with no cached
                                        // list lands here in Initialize; a later Left = second
                                        // finds the list and takes the SetList branch below on
                                        // that same object.
                                        _leftAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, ((System.Xml.Linq.XName)(System.Xml.Linq.XName.Get("left", ""))), System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    else
                                    {
                                        // Replacing through SetList keeps the list identity stable
                                        // across assignments, so references handed out by earlier
                                        // reads of Left stay the current ones.
                                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(_leftAttributes, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Backing list for the right attribute; null until first use of Right.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _rightAttributes;
                        /// <summary>
                        /// Returns a strongly typed attribute (XFeatureFlagTypedAttribute&lt;System.String&gt;) access by instance for the &lt;right&gt; attribute. 
                        ///  The right coordinate of a rectangular mapping.
                        /// </summary>
                        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Right
                        {
                            get
                            {
                                if (_rightAttributes == null)
                                {
                                    // Created on first read for the name right with
                                    // XmlTypeCode.String, so reading Right on a mapping with no
                                    // right attribute still returns a list object rather than
                                    // null.
                                    _rightAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, ((System.Xml.Linq.XName)(System.Xml.Linq.XName.Get("right", ""))), System.Xml.Schema.XmlTypeCode.String);
                                }
                                return _rightAttributes;
                            }
                            set
                            {
                                // Assigning null to Right is the way to discard the list; the next
                                // read starts a new one.
                                if ((value == null))
                                {
                                    if ((_rightAttributes != null))
                                    {
                                        // Clear precedes nulling so the old list does not keep its
                                        // entries once Right has been reset.
                                        _rightAttributes.Clear();
                                        _rightAttributes = null;
                                    }
                                }
                                else
                                {
                                    if ((_rightAttributes == null))
                                    {
                                        // Only reached when Right has never been read or was last
                                        // set to null, since any read creates the list and takes
                                        // the SetList path instead.
                                        _rightAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, ((System.Xml.Linq.XName)(System.Xml.Linq.XName.Get("right", ""))), System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    else
                                    {
                                        // Existing list kept; its contents are replaced from value
                                        // through XTypedServices.SetList.
                                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(_rightAttributes, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Backing list for the top attribute, completing the four rectangle
                        /// coordinates alongside bottom, left and right.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _topAttributes;
                        /// <summary>
                        /// Returns a strongly typed attribute (XFeatureFlagTypedAttribute&lt;System.String&gt;) access by instance for the &lt;top&gt; attribute. 
                        ///  The top coordinate of a rectangular mapping.
                        /// </summary>
                        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Top
                        {
                            get
                            {
                                if (_topAttributes == null)
                                {
                                    // Same binding pattern with the name top and
                                    // XmlTypeCode.String.
                                    _topAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, ((System.Xml.Linq.XName)(System.Xml.Linq.XName.Get("top", ""))), System.Xml.Schema.XmlTypeCode.String);
                                }
                                return _topAttributes;
                            }
                            set
                            {
                                // On null the cached list, if any, is cleared and released; with
                                // none cached the assignment is a no-op.
                                if ((value == null))
                                {
                                    if ((_topAttributes != null))
                                    {
                                        _topAttributes.Clear();
                                        _topAttributes = null;
                                    }
                                }
                                else
                                {
                                    if ((_topAttributes == null))
                                    {
                                        // First non-null assignment creates the list through
                                        // Initialize with the incoming values.
                                        _topAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, ((System.Xml.Linq.XName)(System.Xml.Linq.XName.Get("top", ""))), System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    else
                                    {
                                        // Later non-null assignments reuse the cached list and
                                        // pass the values to SetList.
                                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(_topAttributes, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Backing list for the x attribute, one of the two point coordinates next
                        /// to the four rectangle ones; nothing in this class requires either set to
                        /// be present or excludes the other.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _xAttributes;
                        /// <summary>
                        /// Returns a strongly typed attribute (XFeatureFlagTypedAttribute&lt;System.String&gt;) access by instance for the &lt;x&gt; attribute. 
                        ///  The x coordinate of an individual plotted point.
                        /// </summary>
                        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> X
                        {
                            get
                            {
                                if (_xAttributes == null)
                                {
                                    // Bound to the name x with XmlTypeCode.String, so the point
                                    // coordinate is also kept as text.
                                    _xAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, ((System.Xml.Linq.XName)(System.Xml.Linq.XName.Get("x", ""))), System.Xml.Schema.XmlTypeCode.String);
                                }
                                return _xAttributes;
                            }
                            set
                            {
                                // Null assignment releases the cached x list after clearing it; a
                                // later read of X rebuilds it.
                                if ((value == null))
                                {
                                    if ((_xAttributes != null))
                                    {
                                        _xAttributes.Clear();
                                        _xAttributes = null;
                                    }
                                }
                                else
                                {
                                    if ((_xAttributes == null))
                                    {
                                        // Initialize path for X, taken only while no list is
                                        // cached.
                                        _xAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, ((System.Xml.Linq.XName)(System.Xml.Linq.XName.Get("x", ""))), System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    else
                                    {
                                        // SetList path for X, keeping the cached list instance.
                                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(_xAttributes, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Backing list for the y attribute, the partner of x for a plotted point.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _yAttributes;
                        /// <summary>
                        /// Returns a strongly typed attribute (XFeatureFlagTypedAttribute&lt;System.String&gt;) access by instance for the &lt;y&gt; attribute. 
                        ///  The y coordinate of an individual plotted point.
                        /// </summary>
                        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Y
                        {
                            get
                            {
                                if (_yAttributes == null)
                                {
                                    // Bound to the name y with XmlTypeCode.String; the list is
                                    // created once and cached in the field.
                                    _yAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, ((System.Xml.Linq.XName)(System.Xml.Linq.XName.Get("y", ""))), System.Xml.Schema.XmlTypeCode.String);
                                }
                                return _yAttributes;
                            }
                            set
                            {
                                // Same null rule as the other coordinates: clear then drop if
                                // cached, otherwise do nothing.
                                if ((value == null))
                                {
                                    if ((_yAttributes != null))
                                    {
                                        _yAttributes.Clear();
                                        _yAttributes = null;
                                    }
                                }
                                else
                                {
                                    if ((_yAttributes == null))
                                    {
                                        // Creates the y list from the assigned values when none is
                                        // cached yet.
                                        _yAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, ((System.Xml.Linq.XName)(System.Xml.Linq.XName.Get("y", ""))), System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    else
                                    {
                                        // Reuses the cached y list and replaces its contents
                                        // through SetList.
                                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(_yAttributes, value);
                                    }
                                }
                            }
                        }
                        
        /// <summary>
        /// Parameterless constructor does no work; unlike the drill-path types it registers no
        /// child element order, because mapping exposes only attributes.
        /// </summary>
        public MappingLocalType()
        {
        }
        
        /// <summary>
        /// Reports SchemaOrigin.Fragment, the same value image-options and drill-paths return.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
        {
            get
            {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        /// <summary>
        /// Returns the shared LinqToXsdTypeManager.Instance, the same manager the explicit XElement
        /// conversion passes to ToXTypedElement.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Clone goes through XTypedServices.CloneXTypedElement with the concrete type argument,
        /// though the declared return type is the XTypedElement base, so callers need a cast back
        /// to MappingLocalType to reach Bottom, Left and the rest.
        /// </summary>
        public override global::Xml.Schema.Linq.XTypedElement Clone()
        {
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<MappingLocalType>(this);
        }
        
        /// <summary>
        /// Converts an untyped XElement into this wrapper through ToXTypedElement with the shared
        /// type manager; a cast such as (MappingLocalType)element is how a loaded mapping element
        /// is viewed through these properties.
        /// </summary>
        public static explicit operator MappingLocalType(System.Xml.Linq.XElement xe)
        {
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<MappingLocalType>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Mapping declares no child elements here, so it hands back ContentModelEntity.Default
        /// instead of keeping a static content model as drill-paths does.
        /// </summary>
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            return global::Xml.Schema.Linq.ContentModelEntity.Default;
        }
                    }
                    
                    /// <summary>
                    /// Class representing the &lt;image-options&gt; element.
                    ///  The options used when drawing the image.
                    /// </summary>
                    public partial class ImageOptionsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                    {
                        /// <summary>
                        /// Backing list for desaturate-image, typed as nullable bool and bound with
                        /// XmlTypeCode.Boolean, so its value is handled as an XML boolean rather
                        /// than as text.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _desaturateImageAttributes;
                        /// <summary>
                        /// Returns a strongly typed attribute (XFeatureFlagTypedAttribute&lt;System.Nullable&gt;) access by instance for the &lt;desaturate-image&gt; attribute. 
                        /// </summary>
                        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> DesaturateImage
                        {
                            get
                            {
                                if (_desaturateImageAttributes == null)
                                {
                                    // Created on first read for the name desaturate-image;
                                    // nullable bool is the element type of the list, separate from
                                    // whether the list itself exists.
                                    _desaturateImageAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, ((System.Xml.Linq.XName)(System.Xml.Linq.XName.Get("desaturate-image", ""))), System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                return _desaturateImageAttributes;
                            }
                            set
                            {
                                // Null on the property drops the whole list, which is different
                                // from a list holding a null bool value.
                                if ((value == null))
                                {
                                    if ((_desaturateImageAttributes != null))
                                    {
                                        // Clears the cached list before releasing it, as the
                                        // coordinate properties do.
                                        _desaturateImageAttributes.Clear();
                                        _desaturateImageAttributes = null;
                                    }
                                }
                                else
                                {
                                    if ((_desaturateImageAttributes == null))
                                    {
                                        // Initialize receives XmlTypeCode.Boolean here, matching
                                        // the type code the getter uses for the same name.
                                        _desaturateImageAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, ((System.Xml.Linq.XName)(System.Xml.Linq.XName.Get("desaturate-image", ""))), System.Xml.Schema.XmlTypeCode.Boolean);
                                    }
                                    else
                                    {
                                        // SetList is given the nullable-bool attribute type
                                        // explicitly as its type argument.
                                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<bool>>>(_desaturateImageAttributes, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Backing list for desaturate-pct; unlike its boolean neighbour it is
                        /// bound with XmlTypeCode.String, so its value is kept as text and not
                        /// checked as a number here.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _desaturatePctAttributes;
                        /// <summary>
                        /// Returns a strongly typed attribute (XFeatureFlagTypedAttribute&lt;System.String&gt;) access by instance for the &lt;desaturate-pct&gt; attribute. 
                        /// </summary>
                        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> DesaturatePct
                        {
                            get
                            {
                                if (_desaturatePctAttributes == null)
                                {
                                    // Lazily built for the name desaturate-pct and cached for
                                    // later reads.
                                    _desaturatePctAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, ((System.Xml.Linq.XName)(System.Xml.Linq.XName.Get("desaturate-pct", ""))), System.Xml.Schema.XmlTypeCode.String);
                                }
                                return _desaturatePctAttributes;
                            }
                            set
                            {
                                // Null assignment clears and forgets the cached list; without one
                                // it is ignored.
                                if ((value == null))
                                {
                                    if ((_desaturatePctAttributes != null))
                                    {
                                        _desaturatePctAttributes.Clear();
                                        _desaturatePctAttributes = null;
                                    }
                                }
                                else
                                {
                                    if ((_desaturatePctAttributes == null))
                                    {
                                        // First assignment creates the list from the given values.
                                        _desaturatePctAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, ((System.Xml.Linq.XName)(System.Xml.Linq.XName.Get("desaturate-pct", ""))), System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    else
                                    {
                                        // Later assignments keep the list and replace its
                                        // contents.
                                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(_desaturatePctAttributes, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Backing list for lock-aspect-ratio, a nullable bool attribute bound with
                        /// XmlTypeCode.Boolean.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _lockAspectRatioAttributes;
                        /// <summary>
                        /// Returns a strongly typed attribute (XFeatureFlagTypedAttribute&lt;System.Nullable&gt;) access by instance for the &lt;lock-aspect-ratio&gt; attribute. 
                        ///  If true, the image is locked to its aspect ratio.
                        /// </summary>
                        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> LockAspectRatio
                        {
                            get
                            {
                                if (_lockAspectRatioAttributes == null)
                                {
                                    // Created on first read and cached, so reading LockAspectRatio
                                    // never yields null.
                                    _lockAspectRatioAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, ((System.Xml.Linq.XName)(System.Xml.Linq.XName.Get("lock-aspect-ratio", ""))), System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                return _lockAspectRatioAttributes;
                            }
                            set
                            {
                                // Setting LockAspectRatio to null clears and drops the cached
                                // list; the next read builds a fresh one for the same name.
                                if ((value == null))
                                {
                                    if ((_lockAspectRatioAttributes != null))
                                    {
                                        _lockAspectRatioAttributes.Clear();
                                        _lockAspectRatioAttributes = null;
                                    }
                                }
                                else
                                {
                                    if ((_lockAspectRatioAttributes == null))
                                    {
                                        // Initialize path, used only when nothing is cached yet.
                                        _lockAspectRatioAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, ((System.Xml.Linq.XName)(System.Xml.Linq.XName.Get("lock-aspect-ratio", ""))), System.Xml.Schema.XmlTypeCode.Boolean);
                                    }
                                    else
                                    {
                                        // SetList path on the cached list, preserving its
                                        // identity.
                                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<bool>>>(_lockAspectRatioAttributes, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Backing list for show-entire-image, another nullable bool attribute
                        /// bound with XmlTypeCode.Boolean.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _showEntireImageAttributes;
                        /// <summary>
                        /// Returns a strongly typed attribute (XFeatureFlagTypedAttribute&lt;System.Nullable&gt;) access by instance for the &lt;show-entire-image&gt; attribute. 
                        ///  If true, the entire image is shown.
                        /// </summary>
                        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> ShowEntireImage
                        {
                            get
                            {
                                if (_showEntireImageAttributes == null)
                                {
                                    // Created for the name show-entire-image on first read.
                                    _showEntireImageAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, ((System.Xml.Linq.XName)(System.Xml.Linq.XName.Get("show-entire-image", ""))), System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                return _showEntireImageAttributes;
                            }
                            set
                            {
                                // Null assignment clears then releases any cached list.
                                if ((value == null))
                                {
                                    if ((_showEntireImageAttributes != null))
                                    {
                                        _showEntireImageAttributes.Clear();
                                        _showEntireImageAttributes = null;
                                    }
                                }
                                else
                                {
                                    if ((_showEntireImageAttributes == null))
                                    {
                                        // First non-null assignment builds the list through
                                        // Initialize.
                                        _showEntireImageAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, ((System.Xml.Linq.XName)(System.Xml.Linq.XName.Get("show-entire-image", ""))), System.Xml.Schema.XmlTypeCode.Boolean);
                                    }
                                    else
                                    {
                                        // Subsequent assignments reuse the list through SetList.
                                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<bool>>>(_showEntireImageAttributes, value);
                                    }
                                }
                            }
                        }
                        
        /// <summary>
        /// Empty constructor: image-options, like mapping, has only attributes and so registers no
        /// child order.
        /// </summary>
        public ImageOptionsLocalType()
        {
        }
        
#pragma warning disable 1591
                        /// <summary>
                        /// SchemaName for image-options, unqualified like every name in this file.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                        {
                            get
                            {
                                return System.Xml.Linq.XName.Get("image-options", "");
                            }
                        }
                        
                        /// <summary>
                        /// Fragment origin, the same value mapping returns.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                        {
                            get
                            {
                                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                            }
                        }
                        
                        /// <summary>
                        /// Same shared type manager instance used by the conversion operator below.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                        {
                            get
                            {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }
#pragma warning restore 1591

        /// <summary>
        /// Clone copies through CloneXTypedElement typed as ImageOptionsLocalType and returns it as
        /// the XTypedElement base.
        /// </summary>
        public override global::Xml.Schema.Linq.XTypedElement Clone()
        {
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<ImageOptionsLocalType>(this);
        }
        
        /// <summary>
        /// Explicit cast from an XElement read from a document into the typed image-options
        /// wrapper.
        /// </summary>
        public static explicit operator ImageOptionsLocalType(System.Xml.Linq.XElement xe)
        {
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ImageOptionsLocalType>(xe, LinqToXsdTypeManager.Instance);
        }
        
#pragma warning disable 1591
        /// <summary>
        /// No child elements are declared, so the default content model is returned.
        /// </summary>
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            return global::Xml.Schema.Linq.ContentModelEntity.Default;
        }
#pragma warning restore 1591

                    }

                }
            }
            
            /// <summary>
            /// Class representing the &lt;drill-paths&gt; element.
            ///  Provides a way to group elements together and
            ///  name the path of drilling.
            /// </summary>
            public partial class DrillPathsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                /// <summary>
                /// Backing list of typed drill-path children; created lazily by the DrillPath
                /// getter and bound to the drill-path name.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType.DrillPathLocalType> _drillPathElements;

                /// <summary>
                /// Static, so one dictionary is shared by every DrillPathsLocalType instance; it
                /// maps the child name drill-path to DrillPathLocalType and is returned from
                /// IXMetaData.LocalElementsDictionary.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;

                /// <summary>
                /// Static content model describing the allowed children, built once in the static
                /// constructor and handed back by GetContentModel.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

                /// <summary>
                /// Converts an XElement into this wrapper through ToXTypedElement and the shared
                /// type manager, so drill-path children then become reachable through DrillPath.
                /// </summary>
                public static explicit operator DrillPathsLocalType(System.Xml.Linq.XElement xe)
                {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DrillPathsLocalType>(xe, LinqToXsdTypeManager.Instance);
                }

                /// <summary>
                /// Runs once per type before first use; the dictionary must be assigned before
                /// BuildElementDictionary, because that method calls Add on it and would throw
                /// NullReferenceException on a null field.
                /// </summary>
                static DrillPathsLocalType()
                {
                    localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                    BuildElementDictionary();
                    // The content model is an unordered sequence with a single item, drill-path,
                    // built with the flag true, the same flag field receives in the drill-path
                    // model below.
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] { new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("drill-path", ""), true) });
                }

                /// <summary>
                /// Each instance registers drill-path at order position 0, the only child slot this
                /// element has.
                /// </summary>
                public DrillPathsLocalType()
                {
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("drill-path", ""), 0);
                }

                /// <summary>
                /// Returns a strongly typed element (list) access by instance for the &lt;drill-path&gt; element. 
                /// </summary>
                public System.Collections.Generic.IList<WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType.DrillPathLocalType> DrillPath
                {
                    // Getter never returns null; the element list is built on first read and
                    // cached.
                    get
                    {
                        if ((this._drillPathElements == null))
                        {
                            // Element lists take this element, the type manager and the child
                            // name, rather than the XmlTypeCode the attribute lists take, since
                            // each item is a typed child element.
                            this._drillPathElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType.DrillPathLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("drill-path", ""));
                        }

                        return this._drillPathElements;
                    }

                    // Same three-case setter as the attribute properties, but over child elements:
                    // null clears and drops, first value initializes, later values replace in
                    // place.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._drillPathElements != null))
                            {
                                // The cached element list is cleared before its reference is
                                // dropped, so it does not keep its drill-path entries once
                                // DrillPath is set to null.
                                this._drillPathElements.Clear();
                                this._drillPathElements = null;
                            }
                        }
                        else
                        {
                            if ((this._drillPathElements == null))
                            {
                                // Initialize for element lists takes the type manager as well as
                                // the values and name; DrillPathLocalType here is the same nested
                                // type spelled in full in the field's declaration.
                                this._drillPathElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DrillPathLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("drill-path", ""));
                            }
                            else
                            {
                                // The type argument of SetList is inferred here, unlike the
                                // attribute setters, which spell it out.
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._drillPathElements, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Returns the shared static dictionary itself, so any change made through this
                /// property affects every DrillPathsLocalType instance.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                {
                    get
                    {
                        return localElementDictionary;
                    }
                }

                /// <summary>
                /// SchemaName for drill-paths, with no namespace.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                {
                    get
                    {
                        return System.Xml.Linq.XName.Get("drill-paths", "");
                    }
                }

                /// <summary>
                /// Fragment origin, matching the other types in this file that report one.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                {
                    get
                    {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }

                /// <summary>
                /// Shared type manager, the same one passed when the DrillPath list is created.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                {
                    get
                    {
                        return LinqToXsdTypeManager.Instance;
                    }
                }

                /// <summary>
                /// Clone copies through CloneXTypedElement typed as DrillPathsLocalType.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone()
                {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<DrillPathsLocalType>(this);
                }

                /// <summary>
                /// Registers the single known child type; Dictionary.Add throws on a duplicate key,
                /// so this must run only once, which calling it solely from the static constructor
                /// ensures.
                /// </summary>
                private static void BuildElementDictionary()
                {
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("drill-path", ""), typeof(WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType.DrillPathLocalType));
                }

                /// <summary>
                /// Returns the static unordered-sequence model built once for the type, not a
                /// per-instance object.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                {
                    return contentModel;
                }

                /// <summary>
                /// Class representing the &lt;drill-path&gt; element.
                ///  The datasource drill path is a group of fields, broken
                ///  by an optional annotation, that users can quickly navigate within Seldavex.
                /// </summary>
                public partial class DrillPathLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                {

                    /// <summary>
                    /// Backing list for field children, the first child slot registered in the
                    /// constructor.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType.DrillPathLocalType.FieldLocalType> _fieldElements;

                    /// <summary>
                    /// Backing list for desc children, the name registered at order position 1 and
                    /// entered in the content model with the flag false.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType.DrillPathLocalType.DescLocalType> _descElements;

                    /// <summary>
                    /// Backing list for the layered attribute, typed as nullable bool; like the
                    /// other list fields it starts null.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _layeredAttributes;

                    /// <summary>
                    /// Backing list for the name attribute, typed as string.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;

                    /// <summary>
                    /// Backing list for the server-id attribute, typed as string, kept as
                    /// _serverIdAttributes.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _serverIdAttributes;

                    /// <summary>
                    /// Static dictionary shared by all DrillPathLocalType instances, separate from
                    /// the drill-paths dictionary of the same name in the enclosing type.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;

                    /// <summary>
                    /// Static content model for drill-path, built once in the static constructor.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

                    /// <summary>
                    /// Casts an XElement into this typed wrapper through ToXTypedElement and the
                    /// shared type manager.
                    /// </summary>
                    public static explicit operator DrillPathLocalType(System.Xml.Linq.XElement xe)
                    {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DrillPathLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }

                    /// <summary>
                    /// Same ordering constraint as drill-paths: create the dictionary, then fill
                    /// it, then build the content model.
                    /// </summary>
                    static DrillPathLocalType()
                    {
                        localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                        BuildElementDictionary();
                        // Two unordered items: field built with the flag true and desc built with
                        // the flag false.
                        contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] { new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("field", ""), true), new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("desc", ""), false) });
                    }

                    /// <summary>
                    /// Instance constructor ranks field at position 0 and desc at position 1, so
                    /// field sorts ahead of desc in this element's registered child order.
                    /// </summary>
                    public DrillPathLocalType()
                    {
                        this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("field", ""), 0);
                        this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("desc", ""), 1);
                    }

                    /// <summary>
                    /// Returns a strongly typed element (list) access by instance for the &lt;field&gt; element. 
                    ///  Specifies the fully qualified name of a column in the drill path.
                    /// </summary>
                    public System.Collections.Generic.IList<WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType.DrillPathLocalType.FieldLocalType> Field
                    {
                        // The getter never returns null: the first read builds and caches a list
                        // bound to the field name.
                        get
                        {
                            if ((this._fieldElements == null))
                            {
                                // Bound to this element, the shared type manager and the
                                // unqualified name field.
                                this._fieldElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType.DrillPathLocalType.FieldLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("field", ""));
                            }

                            return this._fieldElements;
                        }

                        // Null drops the field list after clearing it; a non-null value
                        // initializes or replaces it.
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._fieldElements != null))
                                {
                                    // Clearing first means the old list does not keep its field
                                    // entries once the property is reset.
                                    this._fieldElements.Clear();
                                    this._fieldElements = null;
                                }
                            }
                            else
                            {
                                if ((this._fieldElements == null))
                                {
                                    // Initialize is called on the list type spelled
                                    // DrillPathLocalType.FieldLocalType, the same nested type as
                                    // in the field's declaration.
                                    this._fieldElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DrillPathLocalType.FieldLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("field", ""));
                                }
                                else
                                {
                                    // With a list already cached, SetList replaces its contents
                                    // and keeps the same instance for later reads of Field.
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._fieldElements, value);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    #pragma warning restore 1591
}
