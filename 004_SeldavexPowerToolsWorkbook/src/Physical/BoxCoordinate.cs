/*
 * Wraps an element that carries only two string attribute lists, "x" and "y", and no child
 * elements. Each list is created on first read of its property and bound to this element. Setting
 * a property to null clears and drops its list, while a non-null value either initializes a new
 * list or is copied into the existing one. Metadata reports the element name "label-position", a
 * fragment origin, the shared type manager and the library's default content model.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    
    
    /// <summary>
    /// The class name and the reported schema name differ: lookups through IXMetaData see
    /// "label-position", not a name derived from BoxCoordinate.
    /// </summary>
    public class BoxCoordinate : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        
        /// <summary>
        /// Backing lists for X and Y; each is null until first read or after a null assignment.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _xAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _yAttributes;
        
        /// <summary>
        /// Wraps an existing XElement as BoxCoordinate through XTypedServices and the shared type
        /// manager.
        /// </summary>
        public static explicit operator BoxCoordinate(global::System.Xml.Linq.XElement xe) {
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<BoxCoordinate>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Registers no child order because the type has only attributes.
        /// </summary>
        public BoxCoordinate() {
        }
        
        /// <summary>
        /// The getter never returns null. For example, setting X to null and then reading X yields
        /// a new empty list, not the one that was cleared. A non-null assignment keeps the existing
        /// list object when there is one, so earlier references stay live.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> X {
            get {
                if ((this._xAttributes == null)) {
                    this._xAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("x", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._xAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._xAttributes != null)) {
                        this._xAttributes.Clear();
                        this._xAttributes = null;
                    }
                }
                else {
                    if ((this._xAttributes == null)) {
                        this._xAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("x", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._xAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Independent of X: assigning or clearing Y never touches _xAttributes.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Y {
            get {
                if ((this._yAttributes == null)) {
                    this._yAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("y", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._yAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._yAttributes != null)) {
                        this._yAttributes.Clear();
                        this._yAttributes = null;
                    }
                }
                else {
                    if ((this._yAttributes == null)) {
                        this._yAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("y", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._yAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Reports "label-position" with no namespace as this type's element name.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                return global::System.Xml.Linq.XName.Get("label-position", "");
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
            get {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
            get {
                return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Copies through XTypedServices with BoxCoordinate as the type argument, so the result is
        /// typed as this class.
        /// </summary>
        public override global::Xml.Schema.Linq.XTypedElement Clone() {
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<BoxCoordinate>(this);
        }
        
        /// <summary>
        /// The type has only attributes, so it returns the library default content model rather
        /// than one built for it.
        /// </summary>
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            return global::Xml.Schema.Linq.ContentModelEntity.Default;
        }
    }
}
