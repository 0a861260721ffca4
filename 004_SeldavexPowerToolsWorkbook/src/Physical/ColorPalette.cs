/*
 * Wraps a color-palette XML element as a typed LinqToXsd object, exposing its repeated color child
 * elements and seven attributes as lists bound to this element. The static constructor builds a
 * map from the color element name to the nested ColorLocalType, and an unordered content model
 * naming that one child. Both are static, so every instance shares them, and both are handed out
 * through the IXMetaData members. Each property creates its list wrapper on the first get and
 * keeps it in a private field, so later gets return the same wrapper. A set either builds, refills
 * or clears and drops that wrapper. ColorLocalType wraps a single color child whose text is read
 * and written as an xs:string.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using global::Xml.Schema.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Physical
{
    /// <summary>
    /// The typed view of an element named color-palette with no namespace, per
    /// IXMetaData.SchemaName. The instance fields stay null until their property is first read or
    /// given a non-null value.
    /// </summary>
    public class ColorPalette : XTypedElement, IXMetaData
    {
        /// <summary>
        /// Backs Color and holds ColorLocalType items for the color children. It is null until
        /// first use, and set back to null when Color is assigned null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<ColorLocalType> _colorElements;
        /// <summary>
        /// Each attribute field below backs the property of the same name. It follows the same
        /// lifecycle as _colorElements: null until needed, then one wrapper reused until a null
        /// assignment drops it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<bool?> _customAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _nameAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<bool?> _notCategoricalAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<bool?> _notFilledAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<bool?> _notQuantitativeAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<bool?> _notReferenceBandAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _typeAttributes;

        /// <summary>
        /// Maps child element names to the typed class used for them. It is filled once by
        /// BuildElementDictionary and exposed as IXMetaData.LocalElementsDictionary.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary;
        /// <summary>
        /// The single content model shared by every ColorPalette, returned by
        /// IXMetaData.GetContentModel.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;

        /// <summary>
        /// Lets an untyped XElement be cast to ColorPalette. XTypedServices builds the typed view
        /// with the shared type manager.
        /// </summary>
        public static explicit operator ColorPalette(XElement xe)
        {
            return XTypedServices.ToXTypedElement<ColorPalette>(xe, LinqToXsdTypeManager.Instance);
        }

        /// <summary>
        /// Runs once before first use of the type and fills both static fields. The order matters:
        /// the dictionary must exist before BuildElementDictionary adds to it, or the Add call
        /// would hit a null field.
        /// </summary>
        static ColorPalette()
        {
            localElementDictionary = new Dictionary<XName, Type>();
            BuildElementDictionary();
            // An unordered sequence with one item, the color element. Color children are therefore
            // described without a required position relative to other content.
            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] { new UnorderedSequenceItemContentModelEntity(XName.Get("color", ""), true) });
        }

        public ColorPalette():base()
        {
            // Registers color as child-order slot 0. It is the only child name this class
            // registers.
            RegisterChildElementOrder(XName.Get("color", ""), 0);
        }

        /// <summary>
        /// Lists the color children as ColorLocalType items. The getter never returns null; it
        /// builds an empty-bound wrapper the first time it is read.
        /// </summary>
        public IList<ColorLocalType> Color
        {
            get
            {
                if (_colorElements == null)
                {
                    _colorElements = new XFeatureFlagTypedElementList<ColorLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("color", ""));
                }
                return (IList<ColorLocalType>)_colorElements;
            }
            set
            {
                // Assigning null clears any existing wrapper and forgets it. The next get then
                // creates a fresh wrapper instead of returning null.
                if (value == null)
                {
                    if (_colorElements != null)
                    {
                        _colorElements.Clear();
                        _colorElements = null;
                    }
                }
                else
                {
                    if (_colorElements == null)
                    {
                        // With no wrapper yet, Initialize builds one from this element, the type
                        // manager, the supplied items and the color name.
                        _colorElements = XFeatureFlagTypedElementList<ColorLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("color", ""));
                    }
                    else
                    {
                        // An existing wrapper is kept and its contents are replaced with the
                        // supplied items through XTypedServices.SetList.
                        XTypedServices.SetList(_colorElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the custom attribute as bool?, using the xs:boolean type code. The
        /// getter and setter follow the same create, refill or clear pattern as Color, but take no
        /// type manager.
        /// </summary>
        public XFeatureFlagTypedAttributeList<bool?> Custom
        {
            get
            {
                if (_customAttributes == null)
                {
                    _customAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("custom", ""), XmlTypeCode.Boolean);
                }
                return _customAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_customAttributes != null)
                    {
                        _customAttributes.Clear();
                        _customAttributes = null;
                    }
                }
                else
                {
                    if (_customAttributes == null)
                    {
                        _customAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("custom", ""), XmlTypeCode.Boolean);
                    }
                    else
                    {
                        XTypedServices.SetList(_customAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// The name attribute, typed as string through xs:string. It uses the same lazy wrapper and
        /// setter rules as Custom.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Name
        {
            get
            {
                if (_nameAttributes == null)
                {
                    _nameAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), XmlTypeCode.String);
                }
                return _nameAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_nameAttributes != null)
                    {
                        _nameAttributes.Clear();
                        _nameAttributes = null;
                    }
                }
                else
                {
                    if (_nameAttributes == null)
                    {
                        _nameAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(_nameAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// The not-categorical attribute as bool? via xs:boolean. Note the hyphenated XML name
        /// behind the property name.
        /// </summary>
        public XFeatureFlagTypedAttributeList<bool?> NotCategorical
        {
            get
            {
                if (_notCategoricalAttributes == null)
                {
                    _notCategoricalAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("not-categorical", ""), XmlTypeCode.Boolean);
                }
                return _notCategoricalAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_notCategoricalAttributes != null)
                    {
                        _notCategoricalAttributes.Clear();
                        _notCategoricalAttributes = null;
                    }
                }
                else
                {
                    if (_notCategoricalAttributes == null)
                    {
                        _notCategoricalAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("not-categorical", ""), XmlTypeCode.Boolean);
                    }
                    else
                    {
                        XTypedServices.SetList(_notCategoricalAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// The not-filled attribute as bool? via xs:boolean, with the same wrapper lifecycle.
        /// </summary>
        public XFeatureFlagTypedAttributeList<bool?> NotFilled
        {
            get
            {
                if (_notFilledAttributes == null)
                {
                    _notFilledAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("not-filled", ""), XmlTypeCode.Boolean);
                }
                return _notFilledAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_notFilledAttributes != null)
                    {
                        _notFilledAttributes.Clear();
                        _notFilledAttributes = null;
                    }
                }
                else
                {
                    if (_notFilledAttributes == null)
                    {
                        _notFilledAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("not-filled", ""), XmlTypeCode.Boolean);
                    }
                    else
                    {
                        XTypedServices.SetList(_notFilledAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// The not-quantitative attribute as bool? via xs:boolean, with the same wrapper lifecycle.
        /// </summary>
        public XFeatureFlagTypedAttributeList<bool?> NotQuantitative
        {
            get
            {
                if (_notQuantitativeAttributes == null)
                {
                    _notQuantitativeAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("not-quantitative", ""), XmlTypeCode.Boolean);
                }
                return _notQuantitativeAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_notQuantitativeAttributes != null)
                    {
                        _notQuantitativeAttributes.Clear();
                        _notQuantitativeAttributes = null;
                    }
                }
                else
                {
                    if (_notQuantitativeAttributes == null)
                    {
                        _notQuantitativeAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("not-quantitative", ""), XmlTypeCode.Boolean);
                    }
                    else
                    {
                        XTypedServices.SetList(_notQuantitativeAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// The not-reference-band attribute as bool? via xs:boolean, with the same wrapper
        /// lifecycle.
        /// </summary>
        public XFeatureFlagTypedAttributeList<bool?> NotReferenceBand
        {
            get
            {
                if (_notReferenceBandAttributes == null)
                {
                    _notReferenceBandAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("not-reference-band", ""), XmlTypeCode.Boolean);
                }
                return _notReferenceBandAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_notReferenceBandAttributes != null)
                    {
                        _notReferenceBandAttributes.Clear();
                        _notReferenceBandAttributes = null;
                    }
                }
                else
                {
                    if (_notReferenceBandAttributes == null)
                    {
                        _notReferenceBandAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("not-reference-band", ""), XmlTypeCode.Boolean);
                    }
                    else
                    {
                        XTypedServices.SetList(_notReferenceBandAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// The type attribute as string via xs:string, with the same wrapper lifecycle.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Type
        {
            get
            {
                if (_typeAttributes == null)
                {
                    _typeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("type", ""), XmlTypeCode.String);
                }
                return _typeAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_typeAttributes != null)
                    {
                        _typeAttributes.Clear();
                        _typeAttributes = null;
                    }
                }
                else
                {
                    if (_typeAttributes == null)
                    {
                        _typeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("type", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(_typeAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// The IXMetaData members are implemented explicitly, so they are reachable only through an
        /// IXMetaData reference. This one returns the static map built in the static constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary => localElementDictionary;

        /// <summary>
        /// The element name this class stands for: color-palette in the empty namespace.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName => XName.Get("color-palette", "");

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin => SchemaOrigin.Fragment;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager => LinqToXsdTypeManager.Instance;

        /// <summary>
        /// Delegates copying to XTypedServices.CloneXTypedElement, typed as ColorPalette.
        /// </summary>
        public override XTypedElement Clone()
        {
            return XTypedServices.CloneXTypedElement<ColorPalette>(this);
        }

        /// <summary>
        /// Called only from the static constructor. It adds exactly one entry, so calling it again
        /// would throw on the duplicate color key.
        /// </summary>
        private static void BuildElementDictionary()
        {
            localElementDictionary.Add(XName.Get("color", ""), typeof(ColorLocalType));
        }

        /// <summary>
        /// Returns the shared unordered model built in the static constructor, not a per-instance
        /// object.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return contentModel;
        }

        /// <summary>
        /// Typed view of one color child element. It has no attributes or child elements of its
        /// own, only text, and each item in ColorPalette.Color is one of these.
        /// </summary>
        public class ColorLocalType : XTypedElement, IXMetaData
        {

            public static explicit operator ColorLocalType(XElement xe)
            {
                return XTypedServices.ToXTypedElement<ColorLocalType>(xe, LinqToXsdTypeManager.Instance);
            }

            public ColorLocalType():base(){}

            /// <summary>
            /// The element's text as a string. For example, a child holding abc reads back as
            /// "abc".
            /// </summary>
            public string TypedValue
            {
                get
                {
                    XElement xElement = Untyped;
                    // Returns null when there is no underlying element. Otherwise the text goes
                    // through the built-in xs:string datatype's ChangeType to string.
                    return xElement == null ? null : (string)System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(xElement.Value, typeof(string));
                }
                set
                {
                    // Writes the value through SetValue, using the same built-in xs:string
                    // datatype that the getter reads with.
                    SetValue(value, System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype);
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName => XName.Get("color", "");

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin => SchemaOrigin.Fragment;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager => LinqToXsdTypeManager.Instance;

            public override XTypedElement Clone()
            {
                return XTypedServices.CloneXTypedElement<ColorLocalType>(this);
            }

            /// <summary>
            /// Returns the default content model, since this type holds only text.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel()
            {
                return ContentModelEntity.Default;
            }
        }
    }
}
