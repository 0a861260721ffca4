#pragma warning disable 1591

namespace Seldavex.PowerTools.Workbook.Physical
{
    /// <summary>Represents the xml schema element 'layer'.</summary>
    public class Layer : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
    {
        /// <summary>
        /// Each backing field stays null until its property is first read or assigned. Assigning
        /// null resets the field to null.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _displayNameAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _showUiAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _typeAttributes;
        

        /// <summary>
        /// Wraps an existing 'layer' element through the shared type manager rather than copying
        /// it.
        /// </summary>
        public static explicit operator Layer(global::System.Xml.Linq.XElement xe)
        {
                // This uses the same type manager instance that IXMetaData.TypeManager reports.
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Layer>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
        }

        /// <summary>
        /// A new instance starts with no attribute lists. Each list is created on first use.
        /// </summary>
        public Layer() : 
                base()
        {
        }

        /// <summary>Represents the xml schema attribute 'layer.display-name'.</summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> DisplayName
        {
                        get
                        {
                    // Lazy creation bound to 'display-name'. The hyphenated XML name must match
                    // the setter's literal.
                    if ((this._displayNameAttributes == null))
                    {
                        this._displayNameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("display-name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._displayNameAttributes;
                        }
                set
                {
                    if ((value == null))
                    {
                        if ((this._displayNameAttributes != null))
                        {
                            // The list is emptied before the field is reset, so other holders do
                            // not see stale display names.
                            this._displayNameAttributes.Clear();
                            this._displayNameAttributes = null;
                        }

                        return;
                    }
                    // If we've never initialized the list, we need to 
                    // be directly initialized from the value parameter passed in
                    if ((this._displayNameAttributes == null))
                    {
                        // First assignment adopts the caller's values under the same name and type
                        // code the getter uses.
                        this._displayNameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("display-name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        // Without this return, SetList would copy the newly adopted list onto
                        // itself.
                        return;
                    }
                    // Otherwise, just copy the values from value into our
                    // already-initialized property.  We need to go through some pains
                    // to ensure the latest value of our attributes are represented.
                    global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._displayNameAttributes, value);
                }
        }

        /// <summary>Represents the xml schema attribute 'layer.name'.</summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name
        {
                        get
                        {
                    // Lazy creation bound to the unprefixed 'name' attribute. Uniqueness across
                    // layers is not checked here.
                    if ((this._nameAttributes == null))
                    {
                        this._nameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._nameAttributes;
                        }
                set
                {
                    if ((value == null))
                    {
                        if ((this._nameAttributes != null))
                        {
                            // Clears the 'name' list before dropping the reference.
                            this._nameAttributes.Clear();
                            this._nameAttributes = null;
                        }

                        return;
                    }
                    // If we've never initialized the list, we need to 
                    // be directly initialized from the value parameter passed in
                    if ((this._nameAttributes == null))
                    {
                        // Keeps the name and type code identical to the getter, so either path
                        // yields the same list.
                        this._nameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        return;
                    }
                    // Otherwise, just copy the values from value into our
                    // already-initialized property.  We need to go through some pains
                    // to ensure the latest value of our attributes are represented.
                    global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._nameAttributes, value);
                }
        }

        /// <summary>Represents the xml schema attribute 'layer.show-ui'.</summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ShowUi
        {
                        get
                        {
                    // Lazy creation bound to 'show-ui' with the Boolean type code, matching bool?.
                    // A missing attribute gives an empty list.
                    if ((this._showUiAttributes == null))
                    {
                        this._showUiAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, global::System.Xml.Linq.XName.Get("show-ui", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    return this._showUiAttributes;
                        }
                set
                {
                    if ((value == null))
                    {
                        if ((this._showUiAttributes != null))
                        {
                            // Emptied first so shared references stop reporting old visibility
                            // values.
                            this._showUiAttributes.Clear();
                            this._showUiAttributes = null;
                        }

                        return;
                    }
                    // If we've never initialized the list, we need to 
                    // be directly initialized from the value parameter passed in
                    if ((this._showUiAttributes == null))
                    {
                        // The type is written bool? here and Nullable<bool> in the getter. Both
                        // are the same type.
                        this._showUiAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, global::System.Xml.Linq.XName.Get("show-ui", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                        return;
                    }
                    // Otherwise, just copy the values from value into our
                    // already-initialized property.  We need to go through some pains
                    // to ensure the latest value of our attributes are represented.
                    global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<bool>>>(this._showUiAttributes, value);
                }
        }

        /// <summary>Represents the xml schema attribute 'layer.type'.</summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Type
        {
                        get
                        {
                    // Lazy creation bound to 'type', kept as a string with no fixed set of allowed
                    // values at this level.
                    if ((this._typeAttributes == null))
                    {
                        this._typeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("type", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._typeAttributes;
                        }
                set
                {
                    if ((value == null))
                    {
                        if ((this._typeAttributes != null))
                        {
                            // Clears the 'type' list before the field is reset.
                            this._typeAttributes.Clear();
                            this._typeAttributes = null;
                        }

                        return;
                    }
                    // If we've never initialized the list, we need to 
                    // be directly initialized from the value parameter passed in
                    if ((this._typeAttributes == null))
                    {
                        // Binds the incoming values to 'type' on first assignment.
                        this._typeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("type", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        return;
                    }
                    // Otherwise, just copy the values from value into our
                    // already-initialized property.  We need to go through some pains
                    // to ensure the latest value of our attributes are represented.
                    global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._typeAttributes, value);
                }
        }
        
        /// <summary>
        /// The element name is 'layer' in no namespace. Only unqualified layer elements map to this
        /// class.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
        {
            get
            {
                return global::System.Xml.Linq.XName.Get("layer", "");
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
        {
            get
            {
                // Fragment origin: this type belongs to a larger schema, not a standalone root.
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
        {
            get
            {
                // Must agree with the manager used in the explicit conversion.
                return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
            }
        }

        /// <summary>
        /// Clones through the helper so the copy stays typed as Layer.
        /// </summary>
        public override global::Xml.Schema.Linq.XTypedElement Clone()
        {
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Layer>(this);
        }

        /// <summary>
        /// The default content model is used because a layer is described only by its attributes.
        /// </summary>
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            return global::Xml.Schema.Linq.ContentModelEntity.Default;
        }
    }
}

#pragma warning restore 1591
