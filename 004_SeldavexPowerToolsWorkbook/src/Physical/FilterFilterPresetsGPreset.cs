/*
 * Wraps a "preset" XML element as a typed object with two attributes, each exposed as an attribute
 * list: "applied", read as a nullable boolean, and "type", read as a string. Both properties
 * follow the same pattern. The list wrapper is built on first read and cached in a private field;
 * assigning null clears and discards it; assigning a non-null value either initialises a wrapper
 * or copies the items into the existing one. The element declares nothing beyond the default
 * content model.
 */
using System;
using System.Xml.Linq;
using System.Diagnostics;
using System.Xml.Schema;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical
{
    public class FilterFilterPresetsGPreset : XTypedElement, IXMetaData
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<bool>> _appliedAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _typeAttributes;

        /// <summary>
        /// Converts an XElement through the shared type manager into this typed wrapper.
        /// </summary>
        public static explicit operator FilterFilterPresetsGPreset(XElement xe)
        {
            return xe.ToXTypedElement<FilterFilterPresetsGPreset>(LinqToXsdTypeManager.Instance);
        }

        public FilterFilterPresetsGPreset()
        {
        }

        public FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<bool>> Applied
        {
            get
            {
                if ((this._appliedAttributes == null))
                {
                    // Binds the list to the attribute "applied" and gives it XmlTypeCode.Boolean
                    // as its schema type.
                    this._appliedAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<bool>>(this, XName.Get("applied", ""), XmlTypeCode.Boolean);
                }
                return this._appliedAttributes;
            }
            set
            {
                // Null clears the existing list and sets the field to null, so the next read of
                // Applied builds a new wrapper. With no wrapper yet, null is ignored.
                if ((value == null))
                {
                    if ((this._appliedAttributes != null))
                    {
                        this._appliedAttributes.Clear();
                        this._appliedAttributes = null;
                    }
                }
                else
                {
                    if ((this._appliedAttributes == null))
                    {
                        this._appliedAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<Nullable<bool>>.Initialize(this, value, XName.Get("applied", ""), XmlTypeCode.Boolean);
                    }
                    else
                    {
                        // Keeps the current wrapper object and lets XTypedServices.SetList replace
                        // its items with the supplied ones.
                        XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<Nullable<bool>>>(this._appliedAttributes, value);
                    }
                }
            }
        }

        public FeatureFlag.XFeatureFlagTypedAttributeList<string> Type
        {
            get
            {
                if ((this._typeAttributes == null))
                {
                    // Same lazy construction as Applied, here for the attribute "type" with the
                    // string schema type.
                    this._typeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("type", ""), XmlTypeCode.String);
                }
                return this._typeAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._typeAttributes != null))
                    {
                        this._typeAttributes.Clear();
                        this._typeAttributes = null;
                    }
                }
                else
                {
                    if ((this._typeAttributes == null))
                    {
                        this._typeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("type", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._typeAttributes, value);
                    }
                }
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName
        {
            get
            {
                // Name reported to the type manager: "preset" in no namespace.
                return XName.Get("preset", "");
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                return SchemaOrigin.Fragment;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }

        public override XTypedElement Clone()
        {
            return this.CloneXTypedElement();
        }

        ContentModelEntity IXMetaData.GetContentModel()
        {
            return ContentModelEntity.Default;
        }
    }
}
