/*
 * Wraps an activation element as a typed object whose auto-clear and type attributes are read and
 * written through list wrappers bound to this element and built on demand. A caller either
 * constructs an empty instance or converts an existing XElement with the explicit cast, which goes
 * through the shared LinqToXsdTypeManager instance. The IXMetaData members report the element
 * name, a fragment origin, that same manager and the default content model, since no child
 * elements are declared. Each property keeps its wrapper in a private field, so reads after the
 * first reuse one object and assigning null resets it.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    public class ActionListActionActivationGActivation : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
    {
        #region Constructors and Destructors

        public ActionListActionActivationGActivation() { }

        #endregion

        #region Interfaces

        #region IXMetaData

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
        {
            get { return System.Xml.Linq.XName.Get("activation", ""); }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
        {
            get { return global::Xml.Schema.Linq.SchemaOrigin.Fragment; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
        {
            get { return LinqToXsdTypeManager.Instance; }
        }

        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            // No child elements are modelled for this element, so the library default is returned
            // rather than a static content model built in a static constructor.
            return global::Xml.Schema.Linq.ContentModelEntity.Default;
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Cache for the auto-clear wrapper; it is null until the first read or a non-null
        /// assignment, and is set back to null when null is assigned.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _autoClearAttributes;
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> AutoClear
        {
            get
            {
                if (this._autoClearAttributes == null)
                {
                    // The first read builds the wrapper around this element with the attribute
                    // name and the xs:boolean type code, which is why values surface as nullable
                    // bool; later reads return this same object.
                    this._autoClearAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, System.Xml.Linq.XName.Get("auto-clear", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._autoClearAttributes;
            }
            set
            {
                // Assigning null calls Clear on an existing wrapper and then drops it, so the next
                // read builds a new one; if no wrapper was ever built there is nothing to do.
                if (value == null)
                {
                    if (this._autoClearAttributes != null)
                    {
                        this._autoClearAttributes.Clear();
                        this._autoClearAttributes = null;
                    }
                    return;
                }
                if (this._autoClearAttributes == null)
                {
                    // With no wrapper yet, Initialize creates one from the given values in one
                    // step instead of building an empty wrapper and then copying.
                    this._autoClearAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, System.Xml.Linq.XName.Get("auto-clear", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                    return;
                }
                // A wrapper already exists, so SetList copies the new values into it and the field
                // keeps pointing at the same object that earlier reads returned.
                global::Xml.Schema.Linq.XTypedServices.SetList(this._autoClearAttributes, value);
            }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _typeAttributes;
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Type
        {
            get
            {
                if (this._typeAttributes == null)
                {
                    // Same build-on-first-read pattern as AutoClear, but with the xs:string type
                    // code, so values pass through as strings.
                    this._typeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("type", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._typeAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (this._typeAttributes != null)
                    {
                        this._typeAttributes.Clear();
                        this._typeAttributes = null;
                    }
                    return;
                }
                if (this._typeAttributes == null)
                {
                    this._typeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("type", ""), System.Xml.Schema.XmlTypeCode.String);
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList(this._typeAttributes, value);
            }
        }

        #endregion

        #region Methods

        public static explicit operator ActionListActionActivationGActivation(System.Xml.Linq.XElement xe)
        {
            // Turns an existing XElement into this class through the shared type manager instance.
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ActionListActionActivationGActivation>(xe, LinqToXsdTypeManager.Instance);
        }

        public override global::Xml.Schema.Linq.XTypedElement Clone()
        {
            // Cloning is handed to the library helper, which returns the base XTypedElement type,
            // so callers cast the result back.
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
        }

        #endregion
    }
}
