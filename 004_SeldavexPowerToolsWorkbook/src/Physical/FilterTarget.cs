/*
 * Wraps a "target" XML element whose single attribute, "field", is exposed as a string attribute
 * list that is built lazily on first read and then cached. Assigning null clears and discards that
 * list, while a non-null value initialises a new list or copies into the existing one. The element
 * has only the default content model.
 */
using System;
using System.Xml.Linq;
using System.Diagnostics;
using System.Xml.Schema;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical
{
    public class FilterTarget : XTypedElement, IXMetaData
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _fieldAttributes;

        public static explicit operator FilterTarget(XElement xe)
        {
            return xe.ToXTypedElement<FilterTarget>(LinqToXsdTypeManager.Instance);
        }

        public FilterTarget()
        {
        }

        public FeatureFlag.XFeatureFlagTypedAttributeList<string> Field
        {
            get
            {
                if ((this._fieldAttributes == null))
                {
                    // The attribute name is "field" in no namespace, and its values use the string
                    // schema type.
                    this._fieldAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("field", ""), XmlTypeCode.String);
                }
                return this._fieldAttributes;
            }
            set
            {
                // If no wrapper exists yet, assigning null changes nothing.
                if ((value == null))
                {
                    if ((this._fieldAttributes != null))
                    {
                        this._fieldAttributes.Clear();
                        this._fieldAttributes = null;
                    }
                }
                else
                {
                    if ((this._fieldAttributes == null))
                    {
                        this._fieldAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("field", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        // Reuses the cached list, so earlier references from the getter keep
                        // pointing at the object that receives the new items.
                        XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._fieldAttributes, value);
                    }
                }
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("target", "");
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
