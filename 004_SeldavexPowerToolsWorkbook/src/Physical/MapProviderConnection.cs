#pragma warning disable 1591

namespace Seldavex.PowerTools.Workbook.Physical
{
    /// <summary>Represents the xml schema element 'connection'.</summary>
    public class MapProviderConnection : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
    {
        /// <summary>
        /// Each backing field stays null until its property is first read or assigned. The getter
        /// builds the list on demand, and assigning null resets the field to null.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> _apiVersionAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _classAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _indicatorServerAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _inlineAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _layerSeparatorAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal?> _maxStretchAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal?> _minShrinkAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _offlineAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> _portAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _serverAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _tilesetAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _urlAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _urlFormatAttributes;
        

        /// <summary>
        /// Wraps an existing element rather than copying it. The static type manager ties the
        /// element name to this class, so the same typed view comes back for the same XML.
        /// </summary>
        public static explicit operator MapProviderConnection(global::System.Xml.Linq.XElement xe)
        {
                // The shared type manager has to be passed here. It is the same instance that
                // IXMetaData.TypeManager reports, so conversion and metadata agree on the type
                // mapping.
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<MapProviderConnection>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
        }

        /// <summary>
        /// An empty instance holds no list fields. Every attribute list is created only when its
        /// property is first used.
        /// </summary>
        public MapProviderConnection() : 
                base()
        {
        }

        /// <summary>Represents the xml schema attribute 'connection.map.api-version'.</summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> ApiVersion
        {
                        get
                        {
                    // The list is built lazily. A caller that only reads gets a list bound to this
                    // element and the unprefixed 'api-version' name, and later reads return the
                    // same instance.
                    if ((this._apiVersionAttributes == null))
                    {
                        // XmlTypeCode.Int must match the int? element type. If the two disagree,
                        // values read from or written to the attribute would be converted with the
                        // wrong schema type.
                        this._apiVersionAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>(this, global::System.Xml.Linq.XName.Get("api-version", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                    }
                    return this._apiVersionAttributes;
                        }
                set
                {
                    // Assigning null means "drop this attribute list", not "store a null list".
                    // The getter will build a fresh list on the next read.
                    if ((value == null))
                    {
                        if ((this._apiVersionAttributes != null))
                        {
                            // The list is emptied before the reference is released. Anything else
                            // still holding the old list then sees it empty rather than stale.
                            this._apiVersionAttributes.Clear();
                            this._apiVersionAttributes = null;
                        }

                        // Returning here skips the initialise and copy paths, which would
                        // otherwise be handed a null value.
                        return;
                    }
                    // If we've never initialized the list, we need to 
                    // be directly initialized from the value parameter passed in
                    if ((this._apiVersionAttributes == null))
                    {
                        // The first assignment adopts the incoming values through Initialize. It
                        // binds them to this element under the same name and type code the getter
                        // uses, so a later get returns this list.
                        this._apiVersionAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>.Initialize(this, value, global::System.Xml.Linq.XName.Get("api-version", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                        // Without this return, the values just adopted would be copied onto
                        // themselves by SetList below.
                        return;
                    }
                    // Otherwise, just copy the values from value into our
                    // already-initialized property.  We need to go through some pains
                    // to ensure the latest value of our attributes are represented.
                    global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<int>>>(this._apiVersionAttributes, value);
                }
        }

        /// <summary>Represents the xml schema attribute 'connection.map.class'.</summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Class
        {
                        get
                        {
                    // Same lazy pattern as ApiVersion, keyed on the unprefixed 'class' attribute
                    // name.
                    if ((this._classAttributes == null))
                    {
                        // String type code, so values pass through as text with no numeric or
                        // boolean conversion.
                        this._classAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("class", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._classAttributes;
                        }
                set
                {
                    // Null clears and forgets the cached list, as with every other attribute
                    // property here.
                    if ((value == null))
                    {
                        if ((this._classAttributes != null))
                        {
                            this._classAttributes.Clear();
                            this._classAttributes = null;
                        }

                        return;
                    }
                    // If we've never initialized the list, we need to 
                    // be directly initialized from the value parameter passed in
                    if ((this._classAttributes == null))
                    {
                        // The attribute name and type code must stay identical to the getter's.
                        // Otherwise a list created by assignment would address a different
                        // attribute than one created by reading.
                        this._classAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("class", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        return;
                    }
                    // Otherwise, just copy the values from value into our
                    // already-initialized property.  We need to go through some pains
                    // to ensure the latest value of our attributes are represented.
                    global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._classAttributes, value);
                }
        }

        /// <summary>Represents the xml schema attribute 'connection.map.indicator-server'.</summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> IndicatorServer
        {
                        get
                        {
                    // Built on first read and bound to 'indicator-server'. The hyphenated XML name
                    // differs from the property name, so both literals below have to change
                    // together.
                    if ((this._indicatorServerAttributes == null))
                    {
                        this._indicatorServerAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("indicator-server", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._indicatorServerAttributes;
                        }
                set
                {
                    if ((value == null))
                    {
                        // Only a list that already exists needs emptying. If none was created,
                        // null assignment does nothing.
                        if ((this._indicatorServerAttributes != null))
                        {
                            this._indicatorServerAttributes.Clear();
                            this._indicatorServerAttributes = null;
                        }

                        return;
                    }
                    // If we've never initialized the list, we need to 
                    // be directly initialized from the value parameter passed in
                    if ((this._indicatorServerAttributes == null))
                    {
                        // The 'indicator-server' literal is repeated here and in the getter. A
                        // rename must update both places.
                        this._indicatorServerAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("indicator-server", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        return;
                    }
                    // Otherwise, just copy the values from value into our
                    // already-initialized property.  We need to go through some pains
                    // to ensure the latest value of our attributes are represented.
                    global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._indicatorServerAttributes, value);
                }
        }

        /// <summary>Represents the xml schema attribute 'connection.map.inline'.</summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> Inline
        {
                        get
                        {
                    // Lazy creation bound to 'inline' with the Boolean type code, matching the
                    // bool? element type.
                    if ((this._inlineAttributes == null))
                    {
                        // The Boolean type code governs how attribute text maps to bool?. An
                        // element with no 'inline' attribute gives an empty list rather than a
                        // false value.
                        this._inlineAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, global::System.Xml.Linq.XName.Get("inline", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    return this._inlineAttributes;
                        }
                set
                {
                    if ((value == null))
                    {
                        if ((this._inlineAttributes != null))
                        {
                            // Emptied first so shared references to this list do not keep
                            // reporting old 'inline' values.
                            this._inlineAttributes.Clear();
                            this._inlineAttributes = null;
                        }

                        return;
                    }
                    // If we've never initialized the list, we need to 
                    // be directly initialized from the value parameter passed in
                    if ((this._inlineAttributes == null))
                    {
                        // The type argument is written bool? here and Nullable<bool> in the
                        // getter. Both are the same type, so either path produces the same list
                        // type.
                        this._inlineAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, global::System.Xml.Linq.XName.Get("inline", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                        return;
                    }
                    // Otherwise, just copy the values from value into our
                    // already-initialized property.  We need to go through some pains
                    // to ensure the latest value of our attributes are represented.
                    global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<bool>>>(this._inlineAttributes, value);
                }
        }

        /// <summary>Represents the xml schema attribute 'connection.map.layer-separator'.</summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> LayerSeparator
        {
                        get
                        {
                    // Lazy creation bound to 'layer-separator'. The value is kept as a string with
                    // no splitting or validation at this level.
                    if ((this._layerSeparatorAttributes == null))
                    {
                        this._layerSeparatorAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("layer-separator", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._layerSeparatorAttributes;
                        }
                set
                {
                    if ((value == null))
                    {
                        if ((this._layerSeparatorAttributes != null))
                        {
                            // Clearing before nulling keeps other holders of this list consistent
                            // with the element.
                            this._layerSeparatorAttributes.Clear();
                            this._layerSeparatorAttributes = null;
                        }

                        return;
                    }
                    // If we've never initialized the list, we need to 
                    // be directly initialized from the value parameter passed in
                    if ((this._layerSeparatorAttributes == null))
                    {
                        // The same name and type code as the getter, so read-created and
                        // assign-created lists are interchangeable.
                        this._layerSeparatorAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("layer-separator", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        return;
                    }
                    // Otherwise, just copy the values from value into our
                    // already-initialized property.  We need to go through some pains
                    // to ensure the latest value of our attributes are represented.
                    global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._layerSeparatorAttributes, value);
                }
        }

        /// <summary>Represents the xml schema attribute 'connection.map.max-stretch'.</summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal?> MaxStretch
        {
                        get
                        {
                    // Lazy creation bound to 'max-stretch' with the Decimal type code. Values such
                    // as 1.5 stay exact instead of being rounded as a double would be.
                    if ((this._maxStretchAttributes == null))
                    {
                        // Decimal must pair with decimal?. Changing one without the other breaks
                        // the conversion between XML text and typed values.
                        this._maxStretchAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<decimal>>(this, global::System.Xml.Linq.XName.Get("max-stretch", ""), global::System.Xml.Schema.XmlTypeCode.Decimal);
                    }
                    return this._maxStretchAttributes;
                        }
                set
                {
                    if ((value == null))
                    {
                        if ((this._maxStretchAttributes != null))
                        {
                            // Empties the existing 'max-stretch' list so that stale values do not
                            // outlive the reset.
                            this._maxStretchAttributes.Clear();
                            this._maxStretchAttributes = null;
                        }

                        return;
                    }
                    // If we've never initialized the list, we need to 
                    // be directly initialized from the value parameter passed in
                    if ((this._maxStretchAttributes == null))
                    {
                        // First assignment adopts the caller's values directly. Only later
                        // assignments go through SetList.
                        this._maxStretchAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal?>.Initialize(this, value, global::System.Xml.Linq.XName.Get("max-stretch", ""), global::System.Xml.Schema.XmlTypeCode.Decimal);
                        return;
                    }
                    // Otherwise, just copy the values from value into our
                    // already-initialized property.  We need to go through some pains
                    // to ensure the latest value of our attributes are represented.
                    global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<decimal?>>(this._maxStretchAttributes, value);
                }
        }

        /// <summary>Represents the xml schema attribute 'connection.map.min-shrink'.</summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal?> MinShrink
        {
                        get
                        {
                    // Lazy creation bound to 'min-shrink', typed as decimal like max-stretch.
                    // Nothing here checks that min-shrink is at most max-stretch.
                    if ((this._minShrinkAttributes == null))
                    {
                        this._minShrinkAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<decimal>>(this, global::System.Xml.Linq.XName.Get("min-shrink", ""), global::System.Xml.Schema.XmlTypeCode.Decimal);
                    }
                    return this._minShrinkAttributes;
                        }
                set
                {
                    if ((value == null))
                    {
                        if ((this._minShrinkAttributes != null))
                        {
                            // Emptied before the reference is dropped, as for the other
                            // properties.
                            this._minShrinkAttributes.Clear();
                            this._minShrinkAttributes = null;
                        }

                        return;
                    }
                    // If we've never initialized the list, we need to 
                    // be directly initialized from the value parameter passed in
                    if ((this._minShrinkAttributes == null))
                    {
                        // Keeps the name and type code in step with the getter for 'min-shrink'.
                        this._minShrinkAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal?>.Initialize(this, value, global::System.Xml.Linq.XName.Get("min-shrink", ""), global::System.Xml.Schema.XmlTypeCode.Decimal);
                        return;
                    }
                    // Otherwise, just copy the values from value into our
                    // already-initialized property.  We need to go through some pains
                    // to ensure the latest value of our attributes are represented.
                    global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<decimal?>>(this._minShrinkAttributes, value);
                }
        }

        /// <summary>Represents the xml schema attribute 'connection.map.offline'.</summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Offline
        {
                        get
                        {
                    // 'offline' is kept as a string, not a bool. Its text is returned exactly as
                    // stored in the XML.
                    if ((this._offlineAttributes == null))
                    {
                        this._offlineAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("offline", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._offlineAttributes;
                        }
                set
                {
                    if ((value == null))
                    {
                        if ((this._offlineAttributes != null))
                        {
                            // Clears the existing list so earlier 'offline' values do not persist
                            // for other holders.
                            this._offlineAttributes.Clear();
                            this._offlineAttributes = null;
                        }

                        return;
                    }
                    // If we've never initialized the list, we need to 
                    // be directly initialized from the value parameter passed in
                    if ((this._offlineAttributes == null))
                    {
                        // Binds the caller's list to 'offline' on first assignment.
                        this._offlineAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("offline", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        return;
                    }
                    // Otherwise, just copy the values from value into our
                    // already-initialized property.  We need to go through some pains
                    // to ensure the latest value of our attributes are represented.
                    global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._offlineAttributes, value);
                }
        }

        /// <summary>Represents the xml schema attribute 'connection.map.port'.</summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> Port
        {
                        get
                        {
                    // Lazy creation bound to 'port' with the Int type code. No range check is made
                    // here, so values outside 0–65535 pass through unchanged.
                    if ((this._portAttributes == null))
                    {
                        // The Int type code must match int?. A port written as text that is not an
                        // integer cannot be represented in this typed list.
                        this._portAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>(this, global::System.Xml.Linq.XName.Get("port", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                    }
                    return this._portAttributes;
                        }
                set
                {
                    if ((value == null))
                    {
                        if ((this._portAttributes != null))
                        {
                            // Empties the 'port' list before the field is reset to null.
                            this._portAttributes.Clear();
                            this._portAttributes = null;
                        }

                        return;
                    }
                    // If we've never initialized the list, we need to 
                    // be directly initialized from the value parameter passed in
                    if ((this._portAttributes == null))
                    {
                        // Adopts the caller's values as the 'port' list, using the same name and
                        // type code as the getter.
                        this._portAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>.Initialize(this, value, global::System.Xml.Linq.XName.Get("port", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                        return;
                    }
                    // Otherwise, just copy the values from value into our
                    // already-initialized property.  We need to go through some pains
                    // to ensure the latest value of our attributes are represented.
                    global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<int>>>(this._portAttributes, value);
                }
        }

        /// <summary>Represents the xml schema attribute 'connection.map.server'.</summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Server
        {
                        get
                        {
                    // Lazy creation bound to 'server'. The host text is stored as given, with no
                    // parsing.
                    if ((this._serverAttributes == null))
                    {
                        this._serverAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("server", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._serverAttributes;
                        }
                set
                {
                    if ((value == null))
                    {
                        if ((this._serverAttributes != null))
                        {
                            // Clears the 'server' list before the reference is released.
                            this._serverAttributes.Clear();
                            this._serverAttributes = null;
                        }

                        return;
                    }
                    // If we've never initialized the list, we need to 
                    // be directly initialized from the value parameter passed in
                    if ((this._serverAttributes == null))
                    {
                        // First assignment binds the incoming list to 'server'.
                        this._serverAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("server", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        return;
                    }
                    // Otherwise, just copy the values from value into our
                    // already-initialized property.  We need to go through some pains
                    // to ensure the latest value of our attributes are represented.
                    global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._serverAttributes, value);
                }
        }

        /// <summary>Represents the xml schema attribute 'connection.map.tileset'.</summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Tileset
        {
                        get
                        {
                    // Lazy creation bound to 'tileset' as a plain string.
                    if ((this._tilesetAttributes == null))
                    {
                        this._tilesetAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("tileset", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._tilesetAttributes;
                        }
                set
                {
                    if ((value == null))
                    {
                        if ((this._tilesetAttributes != null))
                        {
                            // Empties the 'tileset' list before the reset.
                            this._tilesetAttributes.Clear();
                            this._tilesetAttributes = null;
                        }

                        return;
                    }
                    // If we've never initialized the list, we need to 
                    // be directly initialized from the value parameter passed in
                    if ((this._tilesetAttributes == null))
                    {
                        // Adopts the caller's values as the 'tileset' list.
                        this._tilesetAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("tileset", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        return;
                    }
                    // Otherwise, just copy the values from value into our
                    // already-initialized property.  We need to go through some pains
                    // to ensure the latest value of our attributes are represented.
                    global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._tilesetAttributes, value);
                }
        }

        /// <summary>Represents the xml schema attribute 'connection.map.url'.</summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Url
        {
                        get
                        {
                    // Lazy creation bound to 'url'. The value is a plain string and is not checked
                    // as a URI.
                    if ((this._urlAttributes == null))
                    {
                        this._urlAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("url", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._urlAttributes;
                        }
                set
                {
                    if ((value == null))
                    {
                        if ((this._urlAttributes != null))
                        {
                            // Clears the 'url' list before the field is reset.
                            this._urlAttributes.Clear();
                            this._urlAttributes = null;
                        }

                        return;
                    }
                    // If we've never initialized the list, we need to 
                    // be directly initialized from the value parameter passed in
                    if ((this._urlAttributes == null))
                    {
                        // Binds the incoming list to 'url' on first assignment.
                        this._urlAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("url", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        return;
                    }
                    // Otherwise, just copy the values from value into our
                    // already-initialized property.  We need to go through some pains
                    // to ensure the latest value of our attributes are represented.
                    global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._urlAttributes, value);
                }
        }

        /// <summary>Represents the xml schema attribute 'connection.map.url-format'.</summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> UrlFormat
        {
                        get
                        {
                    // Lazy creation bound to 'url-format', stored as an unparsed string and
                    // separate from 'url'.
                    if ((this._urlFormatAttributes == null))
                    {
                        this._urlFormatAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("url-format", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._urlFormatAttributes;
                        }
                set
                {
                    if ((value == null))
                    {
                        if ((this._urlFormatAttributes != null))
                        {
                            // Empties the 'url-format' list before the reset.
                            this._urlFormatAttributes.Clear();
                            this._urlFormatAttributes = null;
                        }

                        return;
                    }
                    // If we've never initialized the list, we need to 
                    // be directly initialized from the value parameter passed in
                    if ((this._urlFormatAttributes == null))
                    {
                        // The 'url-format' literal appears here and in the getter. Both must
                        // change together.
                        this._urlFormatAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("url-format", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        return;
                    }
                    // Otherwise, just copy the values from value into our
                    // already-initialized property.  We need to go through some pains
                    // to ensure the latest value of our attributes are represented.
                    global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._urlFormatAttributes, value);
                }
        }
        
        /// <summary>
        /// The element name is 'connection' with no namespace. This is what ties this class to
        /// unqualified connection elements.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
        {
            get
            {
                // Empty namespace. A connection element in any namespace would not match this
                // name.
                return global::System.Xml.Linq.XName.Get("connection", "");
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
        {
            get
            {
                // Fragment origin marks this as a type defined inside a larger schema rather than
                // a standalone document root.
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
        {
            get
            {
                // Must return the same manager that the explicit conversion uses, or typed lookups
                // would diverge.
                return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
            }
        }

        /// <summary>
        /// Clone goes through the library helper so the copy is typed as MapProviderConnection, not
        /// a bare XTypedElement.
        /// </summary>
        public override global::Xml.Schema.Linq.XTypedElement Clone()
        {
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<MapProviderConnection>(this);
        }

        /// <summary>
        /// The default content model is used because this element's data lives entirely in
        /// attributes.
        /// </summary>
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            return global::Xml.Schema.Linq.ContentModelEntity.Default;
        }
    }
}

#pragma warning restore 1591
