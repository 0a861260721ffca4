/*
 * Wraps three children of a pane, the mark, mark-sizing and encodings elements, as typed LINQ to
 * XSD objects over an XElement. Each type exposes unqualified attributes or child elements as
 * feature-flag lists that are created on first read, bound to the wrapper, and then reused. Every
 * setter follows one pattern: null empties and drops the list, the first non-null value builds a
 * list with Initialize, and later values refill the existing list through XTypedServices.SetList.
 * Each type reports its schema name, its element origin and the shared
 * LinqToXsdTypeManager.Instance through IXMetaData, and clones through XTypedServices.
 * EncodingsLocalType also builds an element map and an unordered content model once per type, and
 * each of its instances registers child positions 0 to 11.
 */
using System;
using System.Diagnostics;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Collections;
using System.Collections.Generic;
using global::Xml.Schema.Linq;

using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Physical
{
    /// <summary>
    /// This class is generated from schema component
    /// {http://www.w3.org/2001/XMLSchema}complexType
    /// </summary>
    public partial class Workbook : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, IDisposable, IStyleLocalTypeContainer<StylesheetStyle>, ISeldavexFileRootElement
    {
        /// <summary>
        /// This class is generated from schema component
        /// {http://www.w3.org/2001/XMLSchema}complexType
        /// </summary>
        public partial class WorksheetsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            /// <summary>
            /// This class is generated from schema component
            /// {http://www.w3.org/2001/XMLSchema}complexType
            /// </summary>
            public partial class WorksheetLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                /// <summary>
                /// This class is generated from schema component
                /// {http://www.w3.org/2001/XMLSchema}complexType
                /// </summary>
                public partial class TableLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, IStyleLocalTypeContainer<StylesheetStyle>
                {
                    /// <summary>
                    /// This class is generated from schema component
                    /// {http://www.w3.org/2001/XMLSchema}complexType
                    /// </summary>
                    public partial class PanesLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                    {
                        /// <summary>
                        /// This class is generated from schema component
                        /// {http://www.w3.org/2001/XMLSchema}complexType
                        /// </summary>
                        public partial class PaneLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, IStyleLocalTypeContainer<StylesheetStyle>
                        {
                            /// <summary>
                            /// This class is generated from schema component
                            /// {http://www.w3.org/2001/XMLSchema}complexType
                            /// </summary>
                            public class MarkLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                            {
                                /// <summary>
                                /// Backing list for the 'class' attribute. It stays null until
                                /// Class is first read or given a non-null value, and goes back to
                                /// null when Class is set to null. A null field therefore says only
                                /// that no list has been bound here yet, and says nothing about
                                /// whether the XML carries the attribute.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                private XFeatureFlagTypedAttributeList<string> _classAttributes;

                                /// <summary>
                                /// Backing list for 'orientation', with the same lifetime as the
                                /// class list. The getter creates it, the first non-null assignment
                                /// builds it through Initialize, and a null assignment drops it.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                private XFeatureFlagTypedAttributeList<string> _orientationAttributes;

                                /// <summary>
                                /// Provides conversions from XElement to this type.
                                /// </summary>
                                public static explicit operator MarkLocalType(XElement xe)
                                {
                                    // Wraps an existing XElement through the shared type manager,
                                    // so the attribute lists of the result read and write that
                                    // element's attributes rather than those of a new element.
                                    return XTypedServices.ToXTypedElement<MarkLocalType>(xe, LinqToXsdTypeManager.Instance);
                                }

                                /// <summary>
                                /// This constructor is used during deserialization
                                /// of XML content by XmlSerializer.This constructor 
                                /// is present only on the top level element.
                                /// </summary>
                                public MarkLocalType()
                                {
                                }

                                /// <summary>
                                /// Class Property
                                /// 
                                /// Represents XML attribute 'class'
                                /// of type xsd:string
                                /// used by element 
                                /// /Workbook/Worksheets/Worksheet/Table/Panes/Pane/Mark
                                /// </summary>
                                public XFeatureFlagTypedAttributeList<string> Class
                                {
                                    // The getter never returns null. The first read builds a list
                                    // bound to this element and to the 'class' name, and each
                                    // later read returns that same instance, so changes made
                                    // through one reference show through every other.
                                    get
                                    {
                                        // A null field is the only signal that no list exists yet.
                                        // The null setter branch resets it, so a read after Class
                                        // = null builds a fresh list.
                                        if (this._classAttributes == null)
                                        {
                                            // The empty namespace in XName.Get matches an
                                            // unqualified attribute. XmlTypeCode.String types the
                                            // values as xsd:string.
                                            this._classAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("class", ""), System.Xml.Schema.XmlTypeCode.String);
                                        }
                                        return this._classAttributes;
                                    }
                                    set
                                    {
                                        // Null acts as a request to discard the list. If a list
                                        // was never made there is nothing to clear, and the setter
                                        // returns without creating one.
                                        if (value == null)
                                        {
                                            // This guard keeps Clear from being called on a null
                                            // field when Class was never read or assigned.
                                            if (this._classAttributes != null)
                                            {
                                                // Clear runs on the bound list before the field is
                                                // nulled. Reversing these two lines would drop the
                                                // only reference here through which the list could
                                                // be emptied.
                                                this._classAttributes.Clear();
                                                // With the field back at null, the next read of
                                                // Class builds a new list instead of returning the
                                                // emptied one.
                                                this._classAttributes = null;
                                            }
                                            return;
                                        }
                                        // First non-null assignment: no list is bound yet, so
                                        // Initialize builds one for this element from value.
                                        if (this._classAttributes == null)
                                        {
                                            // The early return after Initialize keeps SetList from
                                            // running again on the list that was just filled.
                                            this._classAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("class", ""), System.Xml.Schema.XmlTypeCode.String);
                                            return;
                                        }
                                        // A list already exists, so SetList refills it from value
                                        // and keeps the same instance. Example: read Class and
                                        // keep the reference, then assign a list of two strings;
                                        // the kept reference now holds those two items.
                                        global::Xml.Schema.Linq.XTypedServices.SetList(this._classAttributes, value);
                                    }
                                }
                                /// <summary>
                                /// Class Property
                                /// 
                                /// Represents XML attribute 'orientation'
                                /// of type xsd:string
                                /// used by element 
                                /// /Workbook/Worksheets/Worksheet/Table/Panes/Pane/Mark
                                /// </summary>
                                public XFeatureFlagTypedAttributeList<string> Orientation
                                {
                                    // Same lazy, never-null getter as Class, keyed on the
                                    // unqualified 'orientation' attribute and typed as xsd:string.
                                    get
                                    {
                                        if (this._orientationAttributes == null)
                                        {
                                            this._orientationAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("orientation", ""), System.Xml.Schema.XmlTypeCode.String);
                                        }
                                        return this._orientationAttributes;
                                    }
                                    set
                                    {
                                        // Null empties and drops an existing orientation list. If
                                        // none exists, the assignment has no effect.
                                        if (value == null)
                                        {
                                            if (this._orientationAttributes != null)
                                            {
                                                this._orientationAttributes.Clear();
                                                this._orientationAttributes = null;
                                            }
                                            return;
                                        }
                                        if (this._orientationAttributes == null)
                                        {
                                            // First non-null assignment builds the list from
                                            // value. The return that follows skips SetList.
                                            this._orientationAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("orientation", ""), System.Xml.Schema.XmlTypeCode.String);
                                            return;
                                        }
                                        // Later assignments reuse the bound list, so references
                                        // taken earlier from the getter stay live.
                                        global::Xml.Schema.Linq.XTypedServices.SetList(this._orientationAttributes, value);
                                    }
                                }

                                /// <summary>
                                /// The IXMetaData members are implemented explicitly, so they are
                                /// reachable only through an IXMetaData reference, and they are
                                /// hidden from the debugger view.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                XName IXMetaData.SchemaName
                                {
                                    get
                                    {
                                        // Names the element 'mark' with no namespace. The name is
                                        // lower case, unlike the path in the property summaries.
                                        return XName.Get("mark", "");
                                    }
                                }

                                /// <summary>
                                /// SchemaOrigin.Element marks this type as built from an element
                                /// declaration.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.SchemaOrigin IXMetaData.TypeOrigin
                                {
                                    get
                                    {
                                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                    }
                                }

                                /// <summary>
                                /// Returns the same LinqToXsdTypeManager.Instance that the explicit
                                /// cast uses, so all typed conversions for this element go through
                                /// one manager.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.ILinqToXsdTypeManager IXMetaData.TypeManager
                                {
                                    get
                                    {
                                        return LinqToXsdTypeManager.Instance;
                                    }
                                }

                                /// <summary>
                                /// Passing this type as the generic argument makes the copy a
                                /// MarkLocalType rather than a plain XTypedElement.
                                /// </summary>
                                public override global::Xml.Schema.Linq.XTypedElement Clone()
                                {
                                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<MarkLocalType>(this);
                                }

                                /// <summary>
                                /// Returns the default content model because this type exposes only
                                /// attributes and no child elements.
                                /// </summary>
                                global::Xml.Schema.Linq.ContentModelEntity IXMetaData.GetContentModel()
                                {
                                    return ContentModelEntity.Default;
                                }

                            }
                            /// <summary>
                            /// This class is generated from schema component
                            /// {http://www.w3.org/2001/XMLSchema}complexType
                            /// </summary>
                            public class MarkSizingLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                            {
                                /// <summary>
                                /// Backing list for 'custom-mark-size-in-axis-units'. Like the
                                /// other three lists in this class, it is null until first read or
                                /// non-null assignment and returns to null when its property is set
                                /// to null.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                private XFeatureFlagTypedAttributeList<string> _customMarkSizeInAxisUnitsAttributes;

                                /// <summary>
                                /// Backing list for 'mark-alignment', typed as string.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                private XFeatureFlagTypedAttributeList<string> _markAlignmentAttributes;

                                /// <summary>
                                /// Backing list for 'mark-sizing-setting', typed as string.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                private XFeatureFlagTypedAttributeList<string> _markSizingSettingAttributes;

                                /// <summary>
                                /// The only attribute list in this file whose items are bool?
                                /// rather than string. It is paired with XmlTypeCode.Boolean
                                /// wherever it is built.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                private XFeatureFlagTypedAttributeList<bool?> _useCustomMarkSizeAttributes;

                                /// <summary>
                                /// Provides conversions from XElement to this type.
                                /// </summary>
                                public static explicit operator MarkSizingLocalType(XElement xe)
                                {
                                    // Wraps an XElement as MarkSizingLocalType through the shared
                                    // type manager, in the same way as the mark cast.
                                    return XTypedServices.ToXTypedElement<MarkSizingLocalType>(xe, LinqToXsdTypeManager.Instance);
                                }

                                /// <summary>
                                /// This constructor is used during deserialization
                                /// of XML content by XmlSerializer.This constructor 
                                /// is present only on the top level element.
                                /// </summary>
                                public MarkSizingLocalType()
                                {
                                }

                                /// <summary>
                                /// Class Property
                                /// 
                                /// Represents XML attribute 'custom-mark-size-in-axis-units'
                                /// of type xsd:string
                                /// used by element 
                                /// /Workbook/Worksheets/Worksheet/Table/Panes/Pane/Mark-Sizing
                                /// </summary>
                                public XFeatureFlagTypedAttributeList<string> CustomMarkSizeInAxisUnits
                                {
                                    get
                                    {
                                        // Lazy creation on first read. The attribute name must
                                        // match the XML exactly, hyphens included, because XName
                                        // comparison is exact and case-sensitive.
                                        if (this._customMarkSizeInAxisUnitsAttributes == null)
                                        {
                                            this._customMarkSizeInAxisUnitsAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("custom-mark-size-in-axis-units", ""), System.Xml.Schema.XmlTypeCode.String);
                                        }
                                        return this._customMarkSizeInAxisUnitsAttributes;
                                    }
                                    set
                                    {
                                        // Null empties and drops the list. If the property was
                                        // never touched, the assignment does nothing.
                                        if (value == null)
                                        {
                                            if (this._customMarkSizeInAxisUnitsAttributes != null)
                                            {
                                                this._customMarkSizeInAxisUnitsAttributes.Clear();
                                                this._customMarkSizeInAxisUnitsAttributes = null;
                                            }
                                            return;
                                        }
                                        if (this._customMarkSizeInAxisUnitsAttributes == null)
                                        {
                                            // First non-null assignment builds the list from
                                            // value, and the return keeps SetList from running.
                                            this._customMarkSizeInAxisUnitsAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("custom-mark-size-in-axis-units", ""), System.Xml.Schema.XmlTypeCode.String);
                                            return;
                                        }
                                        // Later assignments refill the existing list in place.
                                        global::Xml.Schema.Linq.XTypedServices.SetList(this._customMarkSizeInAxisUnitsAttributes, value);
                                    }
                                }
                                /// <summary>
                                /// Class Property
                                /// 
                                /// Represents XML attribute 'mark-alignment'
                                /// of type xsd:string
                                /// used by element 
                                /// /Workbook/Worksheets/Worksheet/Table/Panes/Pane/Mark-Sizing
                                /// </summary>
                                public XFeatureFlagTypedAttributeList<string> MarkAlignment
                                {
                                    get
                                    {
                                        // The first read binds a list to 'mark-alignment', and
                                        // every later read returns that instance.
                                        if (this._markAlignmentAttributes == null)
                                        {
                                            this._markAlignmentAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("mark-alignment", ""), System.Xml.Schema.XmlTypeCode.String);
                                        }
                                        return this._markAlignmentAttributes;
                                    }
                                    set
                                    {
                                        // Same three-way setter as the other properties: null
                                        // discards the list, the first value builds it, and later
                                        // values refill it.
                                        if (value == null)
                                        {
                                            if (this._markAlignmentAttributes != null)
                                            {
                                                this._markAlignmentAttributes.Clear();
                                                this._markAlignmentAttributes = null;
                                            }
                                            return;
                                        }
                                        if (this._markAlignmentAttributes == null)
                                        {
                                            // Example: assigning a one-item list before ever
                                            // reading MarkAlignment takes this branch. Assigning
                                            // again afterwards goes to SetList below.
                                            this._markAlignmentAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("mark-alignment", ""), System.Xml.Schema.XmlTypeCode.String);
                                            return;
                                        }
                                        global::Xml.Schema.Linq.XTypedServices.SetList(this._markAlignmentAttributes, value);
                                    }
                                }
                                /// <summary>
                                /// Class Property
                                /// 
                                /// Represents XML attribute 'mark-sizing-setting'
                                /// of type xsd:string
                                /// used by element 
                                /// /Workbook/Worksheets/Worksheet/Table/Panes/Pane/Mark-Sizing
                                /// </summary>
                                public XFeatureFlagTypedAttributeList<string> MarkSizingSetting
                                {
                                    get
                                    {
                                        // Lazily binds the 'mark-sizing-setting' list with the
                                        // same never-null getter contract as the other properties.
                                        if (this._markSizingSettingAttributes == null)
                                        {
                                            this._markSizingSettingAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("mark-sizing-setting", ""), System.Xml.Schema.XmlTypeCode.String);
                                        }
                                        return this._markSizingSettingAttributes;
                                    }
                                    set
                                    {
                                        // Clearing before nulling matters here as elsewhere: the
                                        // list is emptied through its own reference before that
                                        // reference is dropped.
                                        if (value == null)
                                        {
                                            if (this._markSizingSettingAttributes != null)
                                            {
                                                this._markSizingSettingAttributes.Clear();
                                                this._markSizingSettingAttributes = null;
                                            }
                                            return;
                                        }
                                        if (this._markSizingSettingAttributes == null)
                                        {
                                            // First assignment for mark-sizing-setting builds the
                                            // list directly from value.
                                            this._markSizingSettingAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("mark-sizing-setting", ""), System.Xml.Schema.XmlTypeCode.String);
                                            return;
                                        }
                                        global::Xml.Schema.Linq.XTypedServices.SetList(this._markSizingSettingAttributes, value);
                                    }
                                }
                                /// <summary>
                                /// Class Property
                                /// 
                                /// Represents XML attribute 'use-custom-mark-size'
                                /// of type xsd:boolean
                                /// used by element 
                                /// /Workbook/Worksheets/Worksheet/Table/Panes/Pane/Mark-Sizing
                                /// </summary>
                                public XFeatureFlagTypedAttributeList<bool?> UseCustomMarkSize
                                {
                                    // Getter for the boolean attribute list. It never returns
                                    // null.
                                    get
                                    {
                                        if (this._useCustomMarkSizeAttributes == null)
                                        {
                                            // XmlTypeCode.Boolean must agree with the bool? type
                                            // argument. The string lists pair string with
                                            // XmlTypeCode.String instead.
                                            this._useCustomMarkSizeAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("use-custom-mark-size", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                        }
                                        return this._useCustomMarkSizeAttributes;
                                    }
                                    set
                                    {
                                        // Null discards the boolean list after clearing it, the
                                        // same as the string lists.
                                        if (value == null)
                                        {
                                            if (this._useCustomMarkSizeAttributes != null)
                                            {
                                                this._useCustomMarkSizeAttributes.Clear();
                                                this._useCustomMarkSizeAttributes = null;
                                            }
                                            return;
                                        }
                                        if (this._useCustomMarkSizeAttributes == null)
                                        {
                                            // Initialize receives the same XmlTypeCode.Boolean as
                                            // the getter, so a list built by assignment types its
                                            // values the same way as one built by reading.
                                            this._useCustomMarkSizeAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("use-custom-mark-size", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                            return;
                                        }
                                        // Later assignments copy the bool? items from value into
                                        // the existing list.
                                        global::Xml.Schema.Linq.XTypedServices.SetList(this._useCustomMarkSizeAttributes, value);
                                    }
                                }

                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                XName IXMetaData.SchemaName
                                {
                                    get
                                    {
                                        // Names the element 'mark-sizing' in the empty namespace.
                                        return XName.Get("mark-sizing", "");
                                    }
                                }

                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.SchemaOrigin IXMetaData.TypeOrigin
                                {
                                    get
                                    {
                                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                    }
                                }

                                /// <summary>
                                /// Returns the same shared type manager used by every type in this
                                /// file.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.ILinqToXsdTypeManager IXMetaData.TypeManager
                                {
                                    get
                                    {
                                        return LinqToXsdTypeManager.Instance;
                                    }
                                }

                                /// <summary>
                                /// Clones as MarkSizingLocalType through XTypedServices.
                                /// </summary>
                                public override global::Xml.Schema.Linq.XTypedElement Clone()
                                {
                                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<MarkSizingLocalType>(this);
                                }

                                /// <summary>
                                /// Returns the default content model because this type exposes only
                                /// attributes.
                                /// </summary>
                                global::Xml.Schema.Linq.ContentModelEntity IXMetaData.GetContentModel()
                                {
                                    return ContentModelEntity.Default;
                                }

                            }
                            /// <summary>
                            /// This class is generated from schema component
                            /// {http://www.w3.org/2001/XMLSchema}complexType
                            /// </summary>
                            public partial class EncodingsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                            {
                                /// <summary>
                                /// Every element list in this class holds
                                /// PaneSpecificationMarkEncoding items and backs one unqualified
                                /// child name. This one backs 'color', which has position 0 in the
                                /// constructor's order.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                private XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding> _colorElements;

                                /// <summary>
                                /// Backs 'size' children, position 1.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                private XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding> _sizeElements;

                                /// <summary>
                                /// Backs 'text' children, position 2.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                private XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding> _textElements;

                                /// <summary>
                                /// Backs 'shape' children, position 3.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                private XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding> _shapeElements;

                                /// <summary>
                                /// Backs 'wedge-size' children, position 4.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                private XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding> _wedgeSizeElements;

                                /// <summary>
                                /// Backs 'lod' children, position 5.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                private XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding> _lodElements;

                                /// <summary>
                                /// Backs 'geometry' children, position 6.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                private XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding> _geometryElements;

                                /// <summary>
                                /// Backs 'image' children, position 7.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                private XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding> _imageElements;

                                /// <summary>
                                /// Backs 'tooltip' children, position 8.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                private XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding> _tooltipElements;

                                /// <summary>
                                /// Backs 'path' children, position 9.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                private XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding> _pathElements;

                                /// <summary>
                                /// Backs 'level' children, position 10.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                private XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding> _levelElements;

                                /// <summary>
                                /// Backs 'edge' children, position 11, the last registered
                                /// position.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                private XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding> _edgeElements;

                                /// <summary>
                                /// Provides conversions from XElement to this type.
                                /// </summary>
                                public static explicit operator EncodingsLocalType(XElement xe)
                                {
                                    // Wraps an XElement as EncodingsLocalType, so the element
                                    // lists read the children of that element.
                                    return XTypedServices.ToXTypedElement<EncodingsLocalType>(xe, LinqToXsdTypeManager.Instance);
                                }

                                /// <summary>
                                /// Static, so one map is shared by every instance. It is created in
                                /// the static constructor before BuildElementDictionary is called.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                private static Dictionary<XName, System.Type> localElementDictionary;

                                /// <summary>
                                /// Static content model shared by all instances and built once in
                                /// the static constructor.
                                /// </summary>
                                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

                                /// <summary>
                                /// The runtime runs this static constructor once, before the type
                                /// is first used, so the map and model exist before any instance or
                                /// cast needs them.
                                /// </summary>
                                static EncodingsLocalType()
                                {
                                    localElementDictionary = new Dictionary<XName, System.Type>();
                                    // The dictionary is assigned on the line above before this
                                    // call, so BuildElementDictionary finds the field already set.
                                    BuildElementDictionary();
                                    // An unordered-sequence model whose twelve entries each pair
                                    // an unqualified child name with the same true flag. They list
                                    // the same names in the same order that the instance
                                    // constructor registers.
                                    contentModel =
                                        new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                            new UnorderedSequenceItemContentModelEntity(XName.Get("color", ""), true),
                                            new UnorderedSequenceItemContentModelEntity(XName.Get("size", ""), true),
                                            new UnorderedSequenceItemContentModelEntity(XName.Get("text", ""), true),
                                            new UnorderedSequenceItemContentModelEntity(XName.Get("shape", ""), true),
                                            new UnorderedSequenceItemContentModelEntity(XName.Get("wedge-size", ""), true),
                                            new UnorderedSequenceItemContentModelEntity(XName.Get("lod", ""), true),
                                            new UnorderedSequenceItemContentModelEntity(XName.Get("geometry", ""), true),
                                            new UnorderedSequenceItemContentModelEntity(XName.Get("image", ""), true),
                                            new UnorderedSequenceItemContentModelEntity(XName.Get("tooltip", ""), true),
                                            new UnorderedSequenceItemContentModelEntity(XName.Get("path", ""), true),
                                            new UnorderedSequenceItemContentModelEntity(XName.Get("level", ""), true),
                                            new UnorderedSequenceItemContentModelEntity(XName.Get("edge", ""), true)
                                        });
                                }

                                /// <summary>
                                /// This constructor is used during deserialization
                                /// of XML content by XmlSerializer.This constructor 
                                /// is present only on the top level element.
                                /// </summary>
                                public EncodingsLocalType()
                                {
                                    // Each instance records a position for each child name, from 0
                                    // for color to 11 for edge, in the order of the static content
                                    // model.
                                    this.RegisterChildElementOrder(XName.Get("color", ""), 0);
                                    this.RegisterChildElementOrder(XName.Get("size", ""), 1);
                                    this.RegisterChildElementOrder(XName.Get("text", ""), 2);
                                    this.RegisterChildElementOrder(XName.Get("shape", ""), 3);
                                    this.RegisterChildElementOrder(XName.Get("wedge-size", ""), 4);
                                    this.RegisterChildElementOrder(XName.Get("lod", ""), 5);
                                    this.RegisterChildElementOrder(XName.Get("geometry", ""), 6);
                                    this.RegisterChildElementOrder(XName.Get("image", ""), 7);
                                    this.RegisterChildElementOrder(XName.Get("tooltip", ""), 8);
                                    this.RegisterChildElementOrder(XName.Get("path", ""), 9);
                                    this.RegisterChildElementOrder(XName.Get("level", ""), 10);
                                    // 'edge' takes the last position, 11. Example: by these
                                    // positions a shape child (3) sits after a text child (2) and
                                    // before a lod child (5).
                                    this.RegisterChildElementOrder(XName.Get("edge", ""), 11);
                                }

                                /// <summary>
                                /// ComplexType Property
                                /// 
                                /// Represents XML Child Element(s) 
                                /// 'color'
                                /// of type 'PaneSpecificationMarkEncoding'
                                /// in class PaneSpecificationMarkEncoding
                                /// 
                                /// as an element list
                                /// </summary>
                                public IList<PaneSpecificationMarkEncoding> Color
                                {
                                    // Getter for color children. It is created on the first read,
                                    // reused afterwards, and never null.
                                    get
                                    {
                                        if (this._colorElements == null)
                                        {
                                            // The list is bound to this element, the shared type
                                            // manager and the exact name 'color', so it covers
                                            // only children with that name.
                                            this._colorElements = new XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding>(this, LinqToXsdTypeManager.Instance, XName.Get("color", ""));
                                        }
                                        return this._colorElements;
                                    }
                                    set
                                    {
                                        // Null is a removal request: an existing list is emptied
                                        // and dropped, and with no list nothing happens. The
                                        // if/else form gives the same outcome as the early returns
                                        // in the attribute setters.
                                        if (value == null)
                                        {
                                            if (this._colorElements != null)
                                            {
                                                // The bound list is emptied before the reference is
                                                // lost.
                                                this._colorElements.Clear();
                                                this._colorElements = null;
                                            }
                                        }
                                        else
                                        {
                                            // First non-null assignment: Initialize builds the
                                            // list from value with the shared type manager.
                                            if (this._colorElements == null)
                                            {
                                                this._colorElements = XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("color", ""));
                                            }
                                            else
                                            {
                                                // Later assignments reuse the bound list, so an
                                                // earlier reference to Color shows the new items.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._colorElements, value);
                                            }
                                        }
                                    }
                                }

                                /// <summary>
                                /// Mirrors Color exactly, bound to 'size' children.
                                /// </summary>
                                public IList<PaneSpecificationMarkEncoding> Size
                                {
                                    get
                                    {
                                        // Lazy creation, as for Color; the name passed must be
                                        // exactly 'size'.
                                        if (this._sizeElements == null)
                                        {
                                            this._sizeElements = new XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding>(this, LinqToXsdTypeManager.Instance, XName.Get("size", ""));
                                        }
                                        return this._sizeElements;
                                    }
                                    set
                                    {
                                        // Null empties and drops an existing size list, and
                                        // otherwise does nothing.
                                        if (value == null)
                                        {
                                            if (this._sizeElements != null)
                                            {
                                                this._sizeElements.Clear();
                                                this._sizeElements = null;
                                            }
                                        }
                                        else
                                        {
                                            if (this._sizeElements == null)
                                            {
                                                // First non-null assignment builds the size list
                                                // from value; later ones go to SetList.
                                                this._sizeElements = XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("size", ""));
                                            }
                                            else
                                            {
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._sizeElements, value);
                                            }
                                        }
                                    }
                                }

                                /// <summary>
                                /// Mirrors Color, bound to 'text' children.
                                /// </summary>
                                public IList<PaneSpecificationMarkEncoding> Text
                                {
                                    get
                                    {
                                        if (this._textElements == null)
                                        {
                                            this._textElements = new XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding>(this, LinqToXsdTypeManager.Instance, XName.Get("text", ""));
                                        }
                                        return this._textElements;
                                    }
                                    // Same three cases as the other setters: null discards, the
                                    // first value builds, later values refill the same instance.
                                    set
                                    {
                                        if (value == null)
                                        {
                                            if (this._textElements != null)
                                            {
                                                this._textElements.Clear();
                                                this._textElements = null;
                                            }
                                        }
                                        else
                                        {
                                            if (this._textElements == null)
                                            {
                                                // Initialize is reached only while the text field is
                                                // still null.
                                                this._textElements = XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("text", ""));
                                            }
                                            else
                                            {
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._textElements, value);
                                            }
                                        }
                                    }
                                }

                                /// <summary>
                                /// Mirrors Color, bound to 'shape' children.
                                /// </summary>
                                public IList<PaneSpecificationMarkEncoding> Shape
                                {
                                    get
                                    {
                                        if (this._shapeElements == null)
                                        {
                                            this._shapeElements = new XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding>(this, LinqToXsdTypeManager.Instance, XName.Get("shape", ""));
                                        }
                                        return this._shapeElements;
                                    }
                                    set
                                    {
                                        if (value == null)
                                        {
                                            if (this._shapeElements != null)
                                            {
                                                this._shapeElements.Clear();
                                                this._shapeElements = null;
                                            }
                                        }
                                        else
                                        {
                                            // A null field here means shape was never read, or was
                                            // last set to null, so a new list is built.
                                            if (this._shapeElements == null)
                                            {
                                                this._shapeElements = XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("shape", ""));
                                            }
                                            else
                                            {
                                                // Existing shape list: its items are replaced in
                                                // place.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._shapeElements, value);
                                            }
                                        }
                                    }
                                }

                                /// <summary>
                                /// The property name drops the hyphen, but the child name it binds
                                /// is 'wedge-size' exactly.
                                /// </summary>
                                public IList<PaneSpecificationMarkEncoding> WedgeSize
                                {
                                    get
                                    {
                                        if (this._wedgeSizeElements == null)
                                        {
                                            // Binding uses the hyphenated XML name, matching
                                            // position 4 in the constructor.
                                            this._wedgeSizeElements = new XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding>(this, LinqToXsdTypeManager.Instance, XName.Get("wedge-size", ""));
                                        }
                                        return this._wedgeSizeElements;
                                    }
                                    set
                                    {
                                        if (value == null)
                                        {
                                            if (this._wedgeSizeElements != null)
                                            {
                                                // Clear runs before the wedge-size field is nulled,
                                                // for the same reason as in Color.
                                                this._wedgeSizeElements.Clear();
                                                this._wedgeSizeElements = null;
                                            }
                                        }
                                        else
                                        {
                                            if (this._wedgeSizeElements == null)
                                            {
                                                this._wedgeSizeElements = XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("wedge-size", ""));
                                            }
                                            else
                                            {
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._wedgeSizeElements, value);
                                            }
                                        }
                                    }
                                }

                                /// <summary>
                                /// Mirrors Color, bound to 'lod' children, position 5.
                                /// </summary>
                                public IList<PaneSpecificationMarkEncoding> Lod
                                {
                                    get
                                    {
                                        if (this._lodElements == null)
                                        {
                                            this._lodElements = new XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding>(this, LinqToXsdTypeManager.Instance, XName.Get("lod", ""));
                                        }
                                        return this._lodElements;
                                    }
                                    set
                                    {
                                        // Null assignment for lod: empty and drop if present,
                                        // otherwise no effect.
                                        if (value == null)
                                        {
                                            if (this._lodElements != null)
                                            {
                                                this._lodElements.Clear();
                                                this._lodElements = null;
                                            }
                                        }
                                        else
                                        {
                                            if (this._lodElements == null)
                                            {
                                                // First non-null assignment builds the lod list from
                                                // value.
                                                this._lodElements = XFeatureFlagTypedElementList<PaneSpecificationMarkEncoding>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("lod", ""));
                                            }
                                            else
                                            {
                                                // Later assignments copy the items from value into
                                                // the existing lod list, keeping its identity.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(this._lodElements, value);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
