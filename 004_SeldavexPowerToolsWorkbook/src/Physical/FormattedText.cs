/*
 * Wraps a formatted-text XML element and its run children in typed objects, so callers read and
 * edit rich text through properties instead of navigating raw XElement nodes. FormattedText
 * exposes its run children as a list bound to the underlying element. Each RunLocalType holds one
 * run's string content plus twelve optional formatting attributes, such as bold, font size or
 * hyperlink. Every collection property uses the same pattern: the getter builds its list on first
 * use, assigning null clears and drops it, and assigning a non-null value either creates the list
 * from that value or copies the value into the existing list. Both types report their schema name,
 * origin, content model and shared type manager through IXMetaData, which the typed-XML services
 * use when converting and cloning.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using System.Xml.XPath;
    using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
    using global::Xml.Schema.Linq;

    /// <summary>
    /// Typed view of a formatted-text element whose only child element kind is run; all child
    /// access goes through the Run list rather than through this class directly.
    /// </summary>
    public class FormattedText : XTypedElement, IXMetaData
    {
        /// <summary>
        /// Backing list for Run; stays null until Run is first read or assigned with a non-null
        /// value, and is reset to null when Run is assigned null.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<RunLocalType> _runElements;
        /// <summary>
        /// Maps each permitted child element name to the wrapper type used for it; static, so every
        /// FormattedText instance shares the one map filled in the static constructor.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, System.Type> localElementDictionary;
        /// <summary>
        /// Content model shared by all instances and returned unchanged from GetContentModel.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;
    
        /// <summary>
        /// Converts an existing XElement into a FormattedText through the shared type manager, so
        /// an already parsed element can be cast directly to this wrapper.
        /// </summary>
        public static explicit operator FormattedText(XElement xe)
        {
            return XTypedServices.ToXTypedElement<FormattedText>(xe, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
        }
    
        /// <summary>
        /// Runs once per type before first use; the field order matters because
        /// BuildElementDictionary adds to localElementDictionary.
        /// </summary>
        static FormattedText()
        {
            // Must be created before BuildElementDictionary runs, otherwise its Add call would hit
            // a null field and the type initializer would fail.
            localElementDictionary = new Dictionary<XName, System.Type>();
            BuildElementDictionary();
            // Declares run as the single item of an unordered sequence; run has no namespace here,
            // matching the empty-namespace names used elsewhere in this class.
            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] { new UnorderedSequenceItemContentModelEntity((XName.Get("run", "")), true) });
        }
    
        /// <summary>
        /// Registers run at position 0 of the child order, since it is the only child element kind;
        /// a second child kind would need its own index here.
        /// </summary>
        public FormattedText()
        {
            this.RegisterChildElementOrder((XName.Get("run", "")), 0);
        }

        /// <summary>
        /// Live list of run children; edits to the returned list go through the bound element
        /// rather than a detached copy.
        /// </summary>
        public IList<RunLocalType> Run
        {
            get
            {
                // Lazy creation keeps the wrapper cheap until Run is used; repeated reads return
                // the same list instance.
                if (_runElements == null)
                {
                    _runElements = new XFeatureFlagTypedElementList<RunLocalType>(this, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("run", ""));
                }
                return _runElements;
            }
            set
            {
                // Assigning null with an existing list first empties it and then forgets it, so
                // the next read builds a new list; if no list exists yet, nothing is done.
                if (value == null)
                {
                    if (_runElements != null)
                    {
                        // Clear runs before the reference is dropped, so the list's contents are
                        // emptied through the list itself rather than only the wrapper being
                        // discarded.
                        _runElements.Clear();
                        _runElements = null;
                    }
                }
                else
                {
                    if (_runElements == null)
                    {
                        // First non-null assignment builds the bound list directly from the given
                        // items under the run name.
                        _runElements = XFeatureFlagTypedElementList<RunLocalType>.Initialize(this, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("run", ""));
                    }
                    else
                    {
                        // Later assignments reuse the existing list and replace its contents with
                        // the new value, so references to the old list handed out earlier keep
                        // seeing this element's runs.
                        XTypedServices.SetList(_runElements, value);
                    }
                }
            }
        }
    
        /// <summary>
        /// Exposes the static child-name map to the typed-XML services; because the map is shared,
        /// changing it would affect every instance.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary
        {
            get
            {
                return localElementDictionary;
            }
        }
    
        /// <summary>
        /// Element name this type stands for, formatted-text with an empty namespace; it must match
        /// the XML exactly for conversion to pick this type.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("formatted-text", "");
            }
        }
    
        /// <summary>
        /// Marks the type as coming from a schema fragment rather than a whole schema.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                return SchemaOrigin.Fragment;
            }
        }

        /// <summary>
        /// Returns the same singleton type manager used by the cast operator and the Run list, so
        /// all conversions for this type share one registry.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get
            {
                return Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
            }
        }
    
        /// <summary>
        /// Produces a separate typed copy through the typed-XML services, typed as FormattedText.
        /// </summary>
        public override XTypedElement Clone()
        {
            return XTypedServices.CloneXTypedElement<FormattedText>(this);
        }
    
        /// <summary>
        /// Fills the shared map; Dictionary.Add throws on a duplicate key, and a new child kind
        /// would also need entries in the content model and the constructor's order registration.
        /// </summary>
        private static void BuildElementDictionary()
        {
            localElementDictionary.Add(XName.Get("run", ""), typeof(RunLocalType));
        }
    
        /// <summary>
        /// Hands back the single static content model, so all instances report the same structure.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return contentModel;
        }

        /// <summary>
        /// Typed view of one run element: its text is read and written through TypedValue, and each
        /// formatting option is an attribute list keyed by a fixed attribute name and an XSD type
        /// code.
        /// </summary>
        public class RunLocalType : XTypedElement, IXMetaData
        {
            /// <summary>
            /// Each attribute field stays null until its property is first read or assigned with a
            /// non-null value; the nullable element types let a list hold a missing value as null.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<bool?> _autoUrlAttributes;
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<bool?> _boldAttributes;
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<int?> _fontAlignmentAttributes;
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<string> _fontColorAttributes;
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<string> _fontNameAttributes;
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<int?> _fontSizeAttributes;
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<string> _hyperlinkAttributes;
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<int?> _indentAttributes;
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<bool?> _italicAttributes;
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<int?> _lMarginAttributes;
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<int?> _rMarginAttributes;
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<bool?> _underlineAttributes;
        
            /// <summary>
            /// Converts an existing run XElement into a RunLocalType through the shared type
            /// manager.
            /// </summary>
            public static explicit operator RunLocalType(XElement xe)
            {
                return XTypedServices.ToXTypedElement<RunLocalType>(xe, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
            }
        
            /// <summary>
            /// Registers no child element order, since a run carries text and attributes but no
            /// child elements.
            /// </summary>
            public RunLocalType()
            {
            }
        
            /// <summary>
            /// Run text, converted through the XSD string datatype in both directions.
            /// </summary>
            public string TypedValue
            {
                get
                {
                    XElement element = this.Untyped;
                    // A wrapper with no underlying element yields null rather than an empty
                    // string.
                    if (element == null)
                    {
                        return null;
                    }
                    // Reads the element's text value and passes it through the built-in XSD string
                    // datatype before casting back to string.
                    return (string)XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(element.Value, typeof(string));
                }
                set
                {
                    // Writes the value through the same XSD string datatype that the getter reads
                    // with, so both directions use one conversion.
                    this.SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
                }
            }

            /// <summary>
            /// Boolean list for the hyphenated auto-url attribute; unlike this one, the other
            /// multi-word names here, such as fontalignment, have no hyphen, and each name must
            /// match the XML exactly.
            /// </summary>
            public XFeatureFlagTypedAttributeList<bool?> AutoUrl
            {
                get
                {
                    if (_autoUrlAttributes == null)
                    {
                        _autoUrlAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("auto-url", ""), XmlTypeCode.Boolean);
                    }
                    return _autoUrlAttributes;
                }
                set
                {
                    // Same null rule as Run: a null assignment clears and drops an existing list,
                    // and does nothing if none was created yet.
                    if (value == null)
                    {
                        if (_autoUrlAttributes != null)
                        {
                            _autoUrlAttributes.Clear();
                            _autoUrlAttributes = null;
                        }
                    }
                    else
                    {
                        if (_autoUrlAttributes == null)
                        {
                            // First non-null assignment builds the list from the value, tied to
                            // this element, the auto-url name and the XSD boolean type.
                            _autoUrlAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("auto-url", ""), XmlTypeCode.Boolean);
                        }
                        else
                        {
                            // Later assignments copy the new values into the existing list instead
                            // of replacing the instance.
                            XTypedServices.SetList(_autoUrlAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// Boolean list for the bold attribute, parsed and written as XSD boolean.
            /// </summary>
            public XFeatureFlagTypedAttributeList<bool?> Bold
            {
                get
                {
                    if (_boldAttributes == null)
                    {
                        _boldAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("bold", ""), XmlTypeCode.Boolean);
                    }
                    return _boldAttributes;
                }
                set
                {
                    // For example, reading Bold and then assigning null clears that list and
                    // resets the field, so the next read of Bold starts a new empty list.
                    if (value == null)
                    {
                        if (_boldAttributes != null)
                        {
                            _boldAttributes.Clear();
                            _boldAttributes = null;
                        }
                    }
                    else
                    {
                        if (_boldAttributes == null)
                        {
                            _boldAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("bold", ""), XmlTypeCode.Boolean);
                        }
                        else
                        {
                            XTypedServices.SetList(_boldAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// Integer list for the fontalignment attribute, typed as XSD int, so values are
            /// limited to the Int32 range.
            /// </summary>
            public XFeatureFlagTypedAttributeList<int?> FontAlignment
            {
                get
                {
                    if (_fontAlignmentAttributes == null)
                    {
                        _fontAlignmentAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("fontalignment", ""), XmlTypeCode.Int);
                    }
                    return _fontAlignmentAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (_fontAlignmentAttributes != null)
                        {
                            _fontAlignmentAttributes.Clear();
                            _fontAlignmentAttributes = null;
                        }
                    }
                    else
                    {
                        if (_fontAlignmentAttributes == null)
                        {
                            _fontAlignmentAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("fontalignment", ""), XmlTypeCode.Int);
                        }
                        else
                        {
                            XTypedServices.SetList(_fontAlignmentAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// String list for the fontcolor attribute; values are typed only as XSD string, and no
            /// color format is checked here.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> FontColor
            {
                get
                {
                    if (_fontColorAttributes == null)
                    {
                        _fontColorAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("fontcolor", ""), XmlTypeCode.String);
                    }
                    return _fontColorAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (_fontColorAttributes != null)
                        {
                            _fontColorAttributes.Clear();
                            _fontColorAttributes = null;
                        }
                    }
                    else
                    {
                        if (_fontColorAttributes == null)
                        {
                            _fontColorAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("fontcolor", ""), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList(_fontColorAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// String list for the fontname attribute, stored as plain XSD string.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> FontName
            {
                get
                {
                    if (_fontNameAttributes == null)
                    {
                        _fontNameAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("fontname", ""), XmlTypeCode.String);
                    }
                    return _fontNameAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (_fontNameAttributes != null)
                        {
                            _fontNameAttributes.Clear();
                            _fontNameAttributes = null;
                        }
                    }
                    else
                    {
                        if (_fontNameAttributes == null)
                        {
                            _fontNameAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("fontname", ""), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList(_fontNameAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// Integer list for the fontsize attribute, typed as XSD int; this code places no
            /// bounds on the size beyond the Int32 range.
            /// </summary>
            public XFeatureFlagTypedAttributeList<int?> FontSize
            {
                get
                {
                    if (_fontSizeAttributes == null)
                    {
                        _fontSizeAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("fontsize", ""), XmlTypeCode.Int);
                    }
                    return _fontSizeAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (_fontSizeAttributes != null)
                        {
                            _fontSizeAttributes.Clear();
                            _fontSizeAttributes = null;
                        }
                    }
                    else
                    {
                        if (_fontSizeAttributes == null)
                        {
                            _fontSizeAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("fontsize", ""), XmlTypeCode.Int);
                        }
                        else
                        {
                            XTypedServices.SetList(_fontSizeAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// String list for the hyperlink attribute; the target is kept as XSD string, with no
            /// URI parsing in this class.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> Hyperlink
            {
                get
                {
                    if (_hyperlinkAttributes == null)
                    {
                        _hyperlinkAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("hyperlink", ""), XmlTypeCode.String);
                    }
                    return _hyperlinkAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (_hyperlinkAttributes != null)
                        {
                            _hyperlinkAttributes.Clear();
                            _hyperlinkAttributes = null;
                        }
                    }
                    else
                    {
                        if (_hyperlinkAttributes == null)
                        {
                            _hyperlinkAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("hyperlink", ""), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList(_hyperlinkAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// Integer list for the indent attribute, typed as XSD int.
            /// </summary>
            public XFeatureFlagTypedAttributeList<int?> Indent
            {
                get
                {
                    if (_indentAttributes == null)
                    {
                        _indentAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("indent", ""), XmlTypeCode.Int);
                    }
                    return _indentAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (_indentAttributes != null)
                        {
                            _indentAttributes.Clear();
                            _indentAttributes = null;
                        }
                    }
                    else
                    {
                        if (_indentAttributes == null)
                        {
                            _indentAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("indent", ""), XmlTypeCode.Int);
                        }
                        else
                        {
                            XTypedServices.SetList(_indentAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// Boolean list for the italic attribute, typed as XSD boolean like bold and underline.
            /// </summary>
            public XFeatureFlagTypedAttributeList<bool?> Italic
            {
                get
                {
                    if (_italicAttributes == null)
                    {
                        _italicAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("italic", ""), XmlTypeCode.Boolean);
                    }
                    return _italicAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (_italicAttributes != null)
                        {
                            _italicAttributes.Clear();
                            _italicAttributes = null;
                        }
                    }
                    else
                    {
                        if (_italicAttributes == null)
                        {
                            _italicAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("italic", ""), XmlTypeCode.Boolean);
                        }
                        else
                        {
                            XTypedServices.SetList(_italicAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// Integer list for the lmargin attribute, typed as XSD int.
            /// </summary>
            public XFeatureFlagTypedAttributeList<int?> LMargin
            {
                get
                {
                    if (_lMarginAttributes == null)
                    {
                        _lMarginAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("lmargin", ""), XmlTypeCode.Int);
                    }
                    return _lMarginAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (_lMarginAttributes != null)
                        {
                            _lMarginAttributes.Clear();
                            _lMarginAttributes = null;
                        }
                    }
                    else
                    {
                        if (_lMarginAttributes == null)
                        {
                            _lMarginAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("lmargin", ""), XmlTypeCode.Int);
                        }
                        else
                        {
                            XTypedServices.SetList(_lMarginAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// Integer list for the rmargin attribute, typed as XSD int, and handled in the same
            /// way as LMargin.
            /// </summary>
            public XFeatureFlagTypedAttributeList<int?> RMargin
            {
                get
                {
                    if (_rMarginAttributes == null)
                    {
                        _rMarginAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("rmargin", ""), XmlTypeCode.Int);
                    }
                    return _rMarginAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (_rMarginAttributes != null)
                        {
                            _rMarginAttributes.Clear();
                            _rMarginAttributes = null;
                        }
                    }
                    else
                    {
                        if (_rMarginAttributes == null)
                        {
                            _rMarginAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("rmargin", ""), XmlTypeCode.Int);
                        }
                        else
                        {
                            XTypedServices.SetList(_rMarginAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// Boolean list for the underline attribute, typed as XSD boolean.
            /// </summary>
            public XFeatureFlagTypedAttributeList<bool?> Underline
            {
                get
                {
                    if (_underlineAttributes == null)
                    {
                        _underlineAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("underline", ""), XmlTypeCode.Boolean);
                    }
                    return _underlineAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (_underlineAttributes != null)
                        {
                            _underlineAttributes.Clear();
                            _underlineAttributes = null;
                        }
                    }
                    else
                    {
                        if (_underlineAttributes == null)
                        {
                            _underlineAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("underline", ""), XmlTypeCode.Boolean);
                        }
                        else
                        {
                            XTypedServices.SetList(_underlineAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// Element name this type stands for, run with an empty namespace, matching the key
            /// FormattedText registers for its children.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    return XName.Get("run", "");
                }
            }

            /// <summary>
            /// Like its parent, this type is marked as coming from a schema fragment.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
                    return SchemaOrigin.Fragment;
                }
            }

            /// <summary>
            /// Uses the same singleton type manager as FormattedText, so runs and their parent are
            /// converted through one registry.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager
            {
                get
                {
                    return Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                }
            }
        
            /// <summary>
            /// Produces a separate typed copy of this run through the typed-XML services.
            /// </summary>
            public override XTypedElement Clone()
            {
                return XTypedServices.CloneXTypedElement<RunLocalType>(this);
            }
    
            /// <summary>
            /// Returns the library's default content model, because a run has no child element
            /// structure of its own and its text is reached through TypedValue.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel()
            {
                return ContentModelEntity.Default;
            }
        }
    }
}
