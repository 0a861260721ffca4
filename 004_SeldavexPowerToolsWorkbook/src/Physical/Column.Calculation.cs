/*
 * Wraps parts of a column's XML as typed objects: the caption element under server captions, the
 * calculation element with its table-calc and bin children and its attributes, and the bin element
 * with its value children. Each wrapper answers the IXMetaData questions (schema name, origin,
 * type manager, content model) that the XTypedServices helpers rely on when converting, cloning or
 * validating. Child elements and attributes are exposed as lists that are created on first read
 * and bound to the owning wrapper. Static constructors fill each type's element dictionary and
 * content model before any instance exists. Instance constructors then register the order in which
 * child element names are placed.
 */
using System;
using System.Xml.Xsl;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Linq;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using global::Xml.Schema.Linq;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Physical
{
    public partial class Column : XTypedElement, IXMetaData
    {
        public partial class ServerCaptionsLocalType : XTypedElement, IXMetaData
        {
            /// <summary>
            /// Hands back the content model kept in the server-captions type's static field, so
            /// every instance shares one description rather than building its own.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel()
            {
                return contentModel;
            }
            
            /// <summary>
            /// Typed view of one caption element, carrying string text and a locale attribute list.
            /// </summary>
            public class CaptionLocalType : XTypedElement, IXMetaData
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName
                {
                    get
                    {
                        // The empty namespace means the element is matched by its local name
                        // "caption" alone.
                        return XName.Get("caption", "");
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin
                {
                    get
                    {
                        // Marks the type as a fragment rather than a top-level schema type, which
                        // the type manager takes into account when resolving it.
                        return SchemaOrigin.Fragment;
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager
                {
                    get
                    {
                        // All wrappers in this file share the single LinqToXsdTypeManager
                        // instance, so type lookups stay consistent across conversions.
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Lets callers write (CaptionLocalType)element, which wraps an existing XElement
                /// instead of copying it into a new one.
                /// </summary>
                public static explicit operator CaptionLocalType(XElement xe)
                {
                    return XTypedServices.ToXTypedElement<CaptionLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// Stays null until Locale is first read or set, so a caption that never touches
                /// its locale carries no list object.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _localeAttributes;
                
                /// <summary>
                /// Registers no child order because a caption holds only text and an attribute,
                /// with no child elements.
                /// </summary>
                public CaptionLocalType()
                {}
                
                /// <summary>
                /// Gets/sets the typed value of this element.
                /// </summary>
                public string TypedValue
                {
                    get
                    {
                        // Untyped is the underlying XElement; when it is null the getter returns
                        // null rather than throwing.
                        XElement thisElement = Untyped;
                        // Passes the raw text through the xs:string datatype converter, so
                        // <caption>Sales</caption> yields "Sales" with no trimming or parsing.
                        return (thisElement == null) ? null : (string)XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(thisElement.Value, typeof(string));
                    }
                    set
                    {
                        // Writes through SetValue with the same xs:string datatype, so reading and
                        // writing use one conversion and a value round-trips unchanged.
                        SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
                    }
                }
                
                /// <summary>
                /// Exposes the locale attribute as a typed list; the getter never returns null,
                /// because it builds an empty list bound to this element when none exists.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Locale
                {
                    get
                    {
                        // Lazy creation here means that reading Locale on a fresh caption produces
                        // an empty list instead of null.
                        if (_localeAttributes == null)
                        {
                            _localeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("locale", ""), XmlTypeCode.String);
                        }
                        return _localeAttributes;
                    }
                    set
                    {
                        // Assigning null is the way to remove locale values: the cached list is
                        // emptied and then dropped, and the next read builds a fresh one.
                        if (value == null)
                        {
                            if (_localeAttributes != null)
                            {
                                // Clearing comes before the field is nulled so the old list ends
                                // up empty and is not left holding items after it is detached.
                                _localeAttributes.Clear();
                                _localeAttributes = null;
                            }
                        }
                        else
                        {
                            // With no cached list yet, Initialize builds one from the supplied
                            // values and binds it to this element and the locale name in one step.
                            if (_localeAttributes == null)
                            {
                                _localeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("locale", ""), XmlTypeCode.String);
                            }
                            else
                            {
                                // When a list already exists, SetList replaces its contents in
                                // place, so references handed out earlier keep pointing at the
                                // live list.
                                XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_localeAttributes, value);
                            }
                        }
                    }
                }
            
                /// <summary>
                /// CloneXTypedElement produces a new CaptionLocalType; the caller gets back the
                /// base XTypedElement type and must cast it.
                /// </summary>
                public override XTypedElement Clone()
                {
                    return XTypedServices.CloneXTypedElement<CaptionLocalType>(this);
                }
                
                /// <summary>
                /// Returns the library's Default model, since a caption declares no child elements
                /// for the ordering machinery to track.
                /// </summary>
                ContentModelEntity IXMetaData.GetContentModel()
                {
                    return ContentModelEntity.Default;
                }
            }
        }
        
        public partial class CalculationLocalType : XTypedElement, IXMetaData
        {
            /// <summary>
            /// Typed view of the calculation element under a column. It tracks table-calc and bin
            /// children plus a set of string, int and bool attributes.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // The name is local only ("calculation"), matching the empty-namespace names
                    // used for every child and attribute of this type.
                    return XName.Get("calculation", "");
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
            
            /// <summary>
            /// Holds the table-calc children, stays null until first use, and is discarded again
            /// when TableCalc is set to null.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<TableCalc> _tableCalcElements;
            
            /// <summary>
            /// Holds the bin children, typed as the nested BinLocalType so each bin exposes its own
            /// value children.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<CalculationLocalType.BinLocalType> _binElements;
            
            /// <summary>
            /// Each attribute field below follows one rule: null until the matching property is
            /// read or assigned, then bound to this element and a fixed attribute name.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<string> _classAttributes;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<string> _columnAttributes;
            
            /// <summary>
            /// Bound to xs:int, so decimals values surface as int? rather than as text.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<int?> _decimalsAttributes;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<string> _defaultAttributes;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<string> _formulaAttributes;
            
            /// <summary>
            /// Bound to xs:boolean, like scope-isolation, so both surface as bool?.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<bool?> _newBinAttributes;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<string> _pegAttributes;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<bool?> _scopeIsolationAttributes;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<string> _sizeAttributes;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<string> _sizeParameterAttributes;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<string> _solveOrderAttributes;
            
            /// <summary>
            /// Maps the child element names table-calc and bin to their wrapper types. It is filled
            /// once by the static constructor and shared by every instance.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            static Dictionary<XName, System.Type> localElementDictionary;
            
            /// <summary>
            /// Shared by all instances and built in the static constructor after the dictionary is
            /// filled.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            static ContentModelEntity contentModel;
            
            /// <summary>
            /// Gives the type manager the static name-to-type map, which is how it knows to wrap a
            /// table-calc child as TableCalc and a bin child as BinLocalType.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary
            {
                get
                {
                    return localElementDictionary;
                } 
            }
            
            /// <summary>
            /// Only the static constructor calls this. Calling it a second time would fail, because
            /// Dictionary.Add throws on a duplicate key.
            /// </summary>
            static void BuildElementDictionary()
            {
                // Keys use the empty namespace so they match the names passed to
                // RegisterChildElementOrder and the content model.
                localElementDictionary.Add(XName.Get("table-calc", ""), typeof(TableCalc));
                localElementDictionary.Add(XName.Get("bin", ""), typeof(CalculationLocalType.BinLocalType));
            }
            
            /// <summary>
            /// Wraps an existing calculation XElement in place, through the shared type manager.
            /// </summary>
            public static explicit operator CalculationLocalType(XElement xe)
            {
                return XTypedServices.ToXTypedElement<CalculationLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Runs once before first use of the type. It creates the dictionary before
            /// BuildElementDictionary adds to it, because adding to a null field would throw.
            /// </summary>
            static CalculationLocalType()
            {
                // Must run before BuildElementDictionary, which calls Add on this field directly.
                localElementDictionary = new Dictionary<XName, System.Type>();
                BuildElementDictionary();
                // An unordered sequence model lists table-calc and bin as allowed children without
                // requiring a fixed order in the input; the two items carry different flags, false
                // and true.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                        new UnorderedSequenceItemContentModelEntity(XName.Get("table-calc", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("bin", ""), true)});
            }
            
            /// <summary>
            /// Each new instance records the positions of its two child names, which the base class
            /// uses when child elements are added.
            /// </summary>
            public CalculationLocalType()
            {
                // Position 0 for table-calc and position 1 for bin means that table-calc elements
                // are placed ahead of bin elements.
                RegisterChildElementOrder(XName.Get("table-calc", ""), 0);
                RegisterChildElementOrder(XName.Get("bin", ""), 1);
            }
            
            /// <summary>
            /// Returns a live list of the table-calc children; reading it on an element with none
            /// gives an empty list, not null.
            /// </summary>
            public IList<TableCalc> TableCalc
            {
                get
                {
                    if (_tableCalcElements == null)
                    {
                        _tableCalcElements = new XFeatureFlagTypedElementList<TableCalc>(this, LinqToXsdTypeManager.Instance, XName.Get("table-calc", ""));
                    }
                    return _tableCalcElements;
                }
                set
                {
                    // Setting null empties and drops the cached list, as the attribute properties
                    // do, instead of storing null.
                    if (value == null)
                    {
                        if (_tableCalcElements != null)
                        {
                            // The list is emptied before the reference is dropped, so it does not
                            // keep its old children after it is detached.
                            _tableCalcElements.Clear();
                            _tableCalcElements = null;
                        }
                    }
                    else
                    {
                        // The first assignment goes through Initialize, which builds the list from
                        // the given items and ties it to this element and the table-calc name.
                        if (_tableCalcElements == null)
                        {
                            _tableCalcElements = XFeatureFlagTypedElementList<TableCalc>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("table-calc", ""));
                        }
                        else
                        {
                            // Later assignments replace the contents of the existing list, so
                            // earlier readers of TableCalc see the new items.
                            XTypedServices.SetList<TableCalc>(_tableCalcElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Same lazy-list pattern as TableCalc, for bin children, which take position 1 after
            /// table-calc.
            /// </summary>
            public IList<CalculationLocalType.BinLocalType> Bin
            {
                get
                {
                    if (_binElements == null)
                    {
                        _binElements = new XFeatureFlagTypedElementList<CalculationLocalType.BinLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("bin", ""));
                    }
                    return _binElements;
                }
                set
                {
                    // Null removes every bin through Clear and resets the cache, and the next read
                    // builds a new empty list.
                    if (value == null)
                    {
                        if (_binElements != null)
                        {
                            _binElements.Clear();
                            _binElements = null;
                        }
                    }
                    else
                    {
                        if (_binElements == null)
                        {
                            _binElements = XFeatureFlagTypedElementList<CalculationLocalType.BinLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("bin", ""));
                        }
                        else
                        {
                            XTypedServices.SetList<CalculationLocalType.BinLocalType>(_binElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Typed list for the class attribute. It follows the lazy get and null-clearing set
            /// pattern used by every attribute property on this type.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> Class
            {
                get
                {
                    if (_classAttributes == null)
                    {
                        _classAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("class", ""), XmlTypeCode.String);
                    }
                    return _classAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (_classAttributes != null)
                        {
                            _classAttributes.Clear();
                            _classAttributes = null;
                        }
                    }
                    else
                    {
                        if (_classAttributes == null)
                        {
                            _classAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("class", ""), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_classAttributes, value);
                        }
                    }
                }
            }
        
            /// <summary>
            /// Typed list for the column attribute, kept as plain xs:string text.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> Column
            {
                get
                {
                    if (_columnAttributes == null)
                    {
                        _columnAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("column", ""), XmlTypeCode.String);
                    }
                    return _columnAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (_columnAttributes != null)
                        {
                            _columnAttributes.Clear();
                            _columnAttributes = null;
                        }
                    }
                    else
                    {
                        if (_columnAttributes == null)
                        {
                            _columnAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("column", ""), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_columnAttributes, value);
                        }
                    }
                }
            }
        
            /// <summary>
            /// Typed list for the decimals attribute. The xs:int type code governs how attribute
            /// text maps to the int? values in the list.
            /// </summary>
            public XFeatureFlagTypedAttributeList<int?> Decimals
            {
                get
                {
                    if (_decimalsAttributes == null)
                    {
                        // XmlTypeCode.Int here must agree with the int? element type of the list;
                        // a mismatch would make conversions between text and values fail.
                        _decimalsAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("decimals", ""), XmlTypeCode.Int);
                    }
                    return _decimalsAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (_decimalsAttributes != null)
                        {
                            _decimalsAttributes.Clear();
                            _decimalsAttributes = null;
                        }
                    }
                    else
                    {
                        if (_decimalsAttributes == null)
                        {
                            _decimalsAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("decimals", ""), XmlTypeCode.Int);
                        }
                        else
                        {
                            XTypedServices.SetList<XFeatureFlagTypedAttribute<int?>>(_decimalsAttributes, value);
                        }
                    }
                }
            }
        
            /// <summary>
            /// Typed list for the default attribute. It is the Default property of the calculation
            /// wrapper and is separate from ContentModelEntity.Default.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> Default
            {
                get
                {
                    if (_defaultAttributes == null)
                    {
                        _defaultAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("default", ""), XmlTypeCode.String);
                    }
                    return _defaultAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (_defaultAttributes != null)
                        {
                            _defaultAttributes.Clear();
                            _defaultAttributes = null;
                        }
                    }
                    else
                    {
                        if (_defaultAttributes == null)
                        {
                            _defaultAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("default", ""), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_defaultAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Typed list for the formula attribute. The text is carried as an xs:string and is not
            /// parsed or evaluated here.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> Formula
            {
                get
                {
                    if (_formulaAttributes == null)
                    {
                        _formulaAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("formula", ""), XmlTypeCode.String);
                    }
                    return _formulaAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (_formulaAttributes != null)
                        {
                            _formulaAttributes.Clear();
                            _formulaAttributes = null;
                        }
                    }
                    else
                    {
                        if (_formulaAttributes == null)
                        {
                            _formulaAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("formula", ""), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_formulaAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Typed list for the new-bin attribute, converted through xs:boolean into bool?
            /// values.
            /// </summary>
            public XFeatureFlagTypedAttributeList<bool?> NewBin
            {
                get
                {
                    if (_newBinAttributes == null)
                    {
                        // XmlTypeCode.Boolean pairs with bool?, so the text goes through the
                        // xs:boolean datatype, the same as for scope-isolation.
                        _newBinAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("new-bin", ""), XmlTypeCode.Boolean);
                    }
                    return _newBinAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (_newBinAttributes != null)
                        {
                            _newBinAttributes.Clear();
                            _newBinAttributes = null;
                        }
                    }
                    else
                    {
                        if (_newBinAttributes == null)
                        {
                            _newBinAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("new-bin", ""), XmlTypeCode.Boolean);
                        }
                        else
                        {
                            XTypedServices.SetList<XFeatureFlagTypedAttribute<bool?>>(_newBinAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Typed list for the peg attribute, kept as a string.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> Peg
            {
                get
                {
                    if (_pegAttributes == null)
                    {
                        _pegAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("peg", ""), XmlTypeCode.String);
                    }
                    return _pegAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (_pegAttributes != null)
                        {
                            _pegAttributes.Clear();
                            _pegAttributes = null;
                        }
                    }
                    else
                    {
                        if (_pegAttributes == null)
                        {
                            _pegAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("peg", ""), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_pegAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Typed list for the scope-isolation attribute, stored as bool? like NewBin.
            /// </summary>
            public XFeatureFlagTypedAttributeList<bool?> ScopeIsolation
            {
                get
                {
                    if (_scopeIsolationAttributes == null)
                    {
                        _scopeIsolationAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("scope-isolation", ""), XmlTypeCode.Boolean);
                    }
                    return _scopeIsolationAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (_scopeIsolationAttributes != null)
                        {
                            _scopeIsolationAttributes.Clear();
                            _scopeIsolationAttributes = null;
                        }
                    }
                    else
                    {
                        if (_scopeIsolationAttributes == null)
                        {
                            _scopeIsolationAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("scope-isolation", ""), XmlTypeCode.Boolean);
                        }
                        else
                        {
                            XTypedServices.SetList<XFeatureFlagTypedAttribute<bool?>>(_scopeIsolationAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Typed list for the size attribute. It is held as a string, so it is not checked as a
            /// number at this level.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> Size
            {
                get
                {
                    if (_sizeAttributes == null)
                    {
                        _sizeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("size", ""), XmlTypeCode.String);
                    }
                    return _sizeAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (_sizeAttributes != null)
                        {
                            _sizeAttributes.Clear();
                            _sizeAttributes = null;
                        }
                    }
                    else
                    {
                        if (_sizeAttributes == null)
                        {
                            _sizeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("size", ""), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_sizeAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Typed list for the size-parameter attribute. It uses the hyphenated XML name but
            /// otherwise follows the pattern of Size.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> SizeParameter
            {
                get
                {
                    if (_sizeParameterAttributes == null)
                    {
                        _sizeParameterAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("size-parameter", ""), XmlTypeCode.String);
                    }
                    return _sizeParameterAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (_sizeParameterAttributes != null)
                        {
                            _sizeParameterAttributes.Clear();
                            _sizeParameterAttributes = null;
                        }
                    }
                    else
                    {
                        if (_sizeParameterAttributes == null)
                        {
                            _sizeParameterAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("size-parameter", ""), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_sizeParameterAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Typed list for the solve-order attribute. It is held as a string, although the name
            /// suggests an ordering value.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> SolveOrder
            {
                get
                {
                    if (_solveOrderAttributes == null)
                    {
                        _solveOrderAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("solve-order", ""), XmlTypeCode.String);
                    }
                    return _solveOrderAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (_solveOrderAttributes != null)
                        {
                            _solveOrderAttributes.Clear();
                            _solveOrderAttributes = null;
                        }
                    }
                    else
                    {
                        if (_solveOrderAttributes == null)
                        {
                            _solveOrderAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("solve-order", ""), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_solveOrderAttributes, value);
                        }
                    }
                }
            }
        
            /// <summary>
            /// Clones the whole calculation wrapper through XTypedServices; the result comes back
            /// as XTypedElement and needs a cast to CalculationLocalType.
            /// </summary>
            public override XTypedElement Clone()
            {
                return XTypedServices.CloneXTypedElement<CalculationLocalType>(this);
            }
            
            /// <summary>
            /// Returns the static unordered model built in the static constructor, so it is never
            /// null once any instance exists.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel()
            {
                return contentModel;
            }
            
            public partial class BinLocalType : XTypedElement, IXMetaData
            {
                /// <summary>
                /// Holds the value children of a bin. It is lazily created like the list fields of
                /// CalculationLocalType.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<CalculationLocalType.BinLocalType.ValueLocalType> _valueElements;
                
                /// <summary>
                /// Bool attribute list bound to the xs:boolean conversion.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<bool?> _defaultNameAttributes;
                
                /// <summary>
                /// String attribute list, kept separate from the value child elements held in
                /// _valueElements.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _value1Attributes;
                
                /// <summary>
                /// This static dictionary belongs to BinLocalType and is separate from the field of
                /// the same name in CalculationLocalType.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                static Dictionary<XName, System.Type> localElementDictionary;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                static ContentModelEntity contentModel;
                
                /// <summary>
                /// Wraps an existing bin XElement through the shared type manager.
                /// </summary>
                public static explicit operator BinLocalType(XElement xe)
                {
                    return XTypedServices.ToXTypedElement<BinLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// Prepares BinLocalType's static dictionary and content model once, before the
                /// first bin wrapper is created.
                /// </summary>
                static BinLocalType()
                {
                    localElementDictionary = new Dictionary<XName, System.Type>();
                    BuildElementDictionary();
                    // The model lists a single allowed child, value, so a bin is expected to
                    // contain only value elements.
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {new UnorderedSequenceItemContentModelEntity(XName.Get("value", ""), true)});
                }
                
                /// <summary>
                /// Gives value position 0; as the only registered child name, its elements are the
                /// ones a bin orders.
                /// </summary>
                public BinLocalType()
                {
                    RegisterChildElementOrder(XName.Get("value", ""), 0);
                }
            }
        }
    }
}
