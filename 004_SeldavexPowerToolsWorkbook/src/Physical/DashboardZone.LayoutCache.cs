/*
 * Maps the attributes of a dashboard zone element, and of its nested layout-cache element, onto
 * typed attribute lists that are created on demand. It also supplies the schema metadata that the
 * LinqToXsd runtime (Xml.Schema.Linq) reads for the zone element. Each list property has the same
 * cycle: the first read builds an empty list bound to this element, one attribute name and one
 * XmlTypeCode. A non-null assignment either initializes a list from the value or hands the value
 * to the list already held, and a null assignment clears the held list and forgets it. The
 * IXMetaData members report the element name zone, the shared type manager, the child-element map
 * filled by BuildElementDictionary, and the content model. Cloning and the explicit XElement
 * conversion both go through XTypedServices.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml.Schema;
    using System.Xml.Linq;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;

    using global::Xml.Schema.Linq;

    using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;



    public partial class DashboardZone : XTypedElement, IXMetaData
    {

        public partial class LayoutCacheLocalType : XTypedElement, IXMetaData
        {
            /// <summary>
            /// Backing list for the cell-count-h attribute. It, like each sibling list field below,
            /// stays null until its property is first read or assigned, and the debugger attribute
            /// hides these raw fields so that only the properties show when inspecting an instance.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<int?> _cellCountHAttributes;
            /// <summary>
            /// Backing list for cell-count-w, the width counterpart of cell-count-h. The two lists
            /// are read and written separately, so nothing here keeps them in step.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<int?> _cellCountWAttributes;
            /// <summary>
            /// Backing list for fixed-size-h. It is created by the first read or the first non-null
            /// write of FixedSizeH.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<int?> _fixedSizeHAttributes;
            /// <summary>
            /// Backing list for fixed-size-w. It is created by the first read or the first non-null
            /// write of FixedSizeW.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<int?> _fixedSizeWAttributes;
            /// <summary>
            /// Backing list for has-max-size-h. It holds bool? rather than int?, so its property
            /// binds it with XmlTypeCode.Boolean instead of Int.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<bool?> _hasMaxSizeHAttributes;
            /// <summary>
            /// Backing list for has-max-size-w, the Boolean counterpart of has-max-size-h.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<bool?> _hasMaxSizeWAttributes;
            /// <summary>
            /// Backing list for the maxheight attribute. The XML name has no hyphen, unlike the
            /// cell-count and fixed-size names, and the exact spelling is what ties the list to the
            /// attribute.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<int?> _maxHeightAttributes;
            /// <summary>
            /// Backing list for the maxwidth attribute, spelled without a hyphen like maxheight.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<int?> _maxWidthAttributes;
            /// <summary>
            /// Backing list for the minheight attribute.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<int?> _minHeightAttributes;
            /// <summary>
            /// Backing list for the minwidth attribute. Nothing in this type compares it with the
            /// maxwidth list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<int?> _minWidthAttributes;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<int?> _nonCellSizeHAttributes;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<int?> _nonCellSizeWAttributes;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<string> _typeHAttributes;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<string> _typeWAttributes;


            /// <summary>
            /// Lets callers write (DashboardZone.LayoutCacheLocalType)element to view an XElement
            /// through this typed wrapper. The work is done by XTypedServices with the shared
            /// LinqToXsdTypeManager instance, the same manager that the zone's metadata reports.
            /// </summary>
            public static explicit operator LayoutCacheLocalType(XElement xe)
            {
                return XTypedServices.ToXTypedElement<LayoutCacheLocalType>(xe, LinqToXsdTypeManager.Instance);
            }

            /// <summary>
            /// Adds no state of its own: every backing list stays null until its property is first
            /// read or assigned.
            /// </summary>
            public LayoutCacheLocalType()
            {
            }

            /// <summary>
            /// Exposes cell-count-h as a list of int? bound to this element. The getter never
            /// returns null, and the setter treats null as a request to drop the list. Every list
            /// property below has the same get and set shape and differs only in attribute name,
            /// element type and XmlTypeCode.
            /// </summary>
            public XFeatureFlagTypedAttributeList<int?> CellCountH
            {
                get
                {
                    // The first read builds an empty list tied to this element, the attribute name
                    // and XmlTypeCode.Int, and caches it. Later reads return that same instance,
                    // so changes made through one reference are seen through every other.
                    if (_cellCountHAttributes == null)
                    {
                        this._cellCountHAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("cell-count-h", ""), XmlTypeCode.Int);
                    }
                    return this._cellCountHAttributes;
                }
                set
                {
                    // A null value drops the current list. If no list was ever created, nothing
                    // happens, so no list is built only to be emptied.
                    if (value == null)
                    {
                        if (this._cellCountHAttributes != null)
                        {
                            // Clear runs on the old instance before the field is reset. Callers
                            // that still hold that instance therefore see it cleared, rather than
                            // merely detached from this wrapper.
                            this._cellCountHAttributes.Clear();
                            // With the field back to null, the next read of CellCountH builds a
                            // fresh empty list. So setting null and then reading yields an empty
                            // list, never null.
                            this._cellCountHAttributes = null;
                        }
                    }
                    else
                    {
                        // First non-null assignment: no list exists yet, so one is built straight
                        // from value. No empty list is created first.
                        if (this._cellCountHAttributes == null)
                        {
                            // Initialize receives the same attribute name and type code that the
                            // getter uses. The two calls must keep identical arguments, or reads
                            // and writes would address different attributes or type the values
                            // differently.
                            this._cellCountHAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("cell-count-h", ""), XmlTypeCode.Int);
                        }
                        else
                        {
                            // A list already exists, so value goes to XTypedServices.SetList and
                            // the field keeps the same instance. References obtained from earlier
                            // reads stay the list in use after the assignment.
                            XTypedServices.SetList(this._cellCountHAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// CellCountW repeats the CellCountH cycle for cell-count-w. For example, assigning a
            /// list holding 3 and then assigning null clears and drops that list, and the next read
            /// returns a new empty list.
            /// </summary>
            public XFeatureFlagTypedAttributeList<int?> CellCountW
            {
                get
                {
                    if (_cellCountWAttributes == null)
                    {
                        // The name cell-count-w here must match the one passed to Initialize in
                        // the setter.
                        this._cellCountWAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("cell-count-w", ""), XmlTypeCode.Int);
                    }
                    return this._cellCountWAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (this._cellCountWAttributes != null)
                        {
                            this._cellCountWAttributes.Clear();
                            this._cellCountWAttributes = null;
                        }
                    }
                    else
                    {
                        if (this._cellCountWAttributes == null)
                        {
                            this._cellCountWAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("cell-count-w", ""), XmlTypeCode.Int);
                        }
                        else
                        {
                            // This assignment reuses the cached instance, so a list read from
                            // CellCountW before the assignment is still the one this wrapper uses.
                            XTypedServices.SetList(this._cellCountWAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// FixedSizeH maps fixed-size-h as xs:int and follows the same read-creates, null-drops
            /// cycle as CellCountH.
            /// </summary>
            public XFeatureFlagTypedAttributeList<int?> FixedSizeH
            {
                get
                {
                    if (_fixedSizeHAttributes == null)
                    {
                        this._fixedSizeHAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("fixed-size-h", ""), XmlTypeCode.Int);
                    }
                    return this._fixedSizeHAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (this._fixedSizeHAttributes != null)
                        {
                            this._fixedSizeHAttributes.Clear();
                            this._fixedSizeHAttributes = null;
                        }
                    }
                    else
                    {
                        if (this._fixedSizeHAttributes == null)
                        {
                            // On the first non-null write, Initialize builds the list directly
                            // from value, so the getter's empty list is never made on this path.
                            this._fixedSizeHAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("fixed-size-h", ""), XmlTypeCode.Int);
                        }
                        else
                        {
                            XTypedServices.SetList(this._fixedSizeHAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// FixedSizeW maps fixed-size-w as xs:int. Its list is independent of FixedSizeH, so
            /// dropping one leaves the other in place.
            /// </summary>
            public XFeatureFlagTypedAttributeList<int?> FixedSizeW
            {
                get
                {
                    if (_fixedSizeWAttributes == null)
                    {
                        this._fixedSizeWAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("fixed-size-w", ""), XmlTypeCode.Int);
                    }
                    return this._fixedSizeWAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (this._fixedSizeWAttributes != null)
                        {
                            this._fixedSizeWAttributes.Clear();
                            this._fixedSizeWAttributes = null;
                        }
                    }
                    else
                    {
                        if (this._fixedSizeWAttributes == null)
                        {
                            this._fixedSizeWAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("fixed-size-w", ""), XmlTypeCode.Int);
                        }
                        else
                        {
                            XTypedServices.SetList(this._fixedSizeWAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// HasMaxSizeH maps has-max-size-h as bool? with XmlTypeCode.Boolean. Assigning null to
            /// the property drops the whole list; it does not store false.
            /// </summary>
            public XFeatureFlagTypedAttributeList<bool?> HasMaxSizeH
            {
                get
                {
                    if (_hasMaxSizeHAttributes == null)
                    {
                        // The Boolean type code here and in Initialize below must agree. Otherwise
                        // values would be typed differently depending on whether the list was
                        // first read or first written.
                        this._hasMaxSizeHAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("has-max-size-h", ""), XmlTypeCode.Boolean);
                    }
                    return this._hasMaxSizeHAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (this._hasMaxSizeHAttributes != null)
                        {
                            this._hasMaxSizeHAttributes.Clear();
                            this._hasMaxSizeHAttributes = null;
                        }
                    }
                    else
                    {
                        if (this._hasMaxSizeHAttributes == null)
                        {
                            this._hasMaxSizeHAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("has-max-size-h", ""), XmlTypeCode.Boolean);
                        }
                        else
                        {
                            XTypedServices.SetList(this._hasMaxSizeHAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// HasMaxSizeW maps has-max-size-w as bool?, with the same rules as HasMaxSizeH.
            /// </summary>
            public XFeatureFlagTypedAttributeList<bool?> HasMaxSizeW
            {
                get
                {
                    if (_hasMaxSizeWAttributes == null)
                    {
                        this._hasMaxSizeWAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("has-max-size-w", ""), XmlTypeCode.Boolean);
                    }
                    return this._hasMaxSizeWAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (this._hasMaxSizeWAttributes != null)
                        {
                            this._hasMaxSizeWAttributes.Clear();
                            this._hasMaxSizeWAttributes = null;
                        }
                    }
                    else
                    {
                        if (this._hasMaxSizeWAttributes == null)
                        {
                            this._hasMaxSizeWAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("has-max-size-w", ""), XmlTypeCode.Boolean);
                        }
                        else
                        {
                            XTypedServices.SetList(this._hasMaxSizeWAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// MaxHeight maps maxheight as xs:int. These setters do not check it against MinHeight
            /// or HasMaxSizeH, so any relation between those values is for callers to keep.
            /// </summary>
            public XFeatureFlagTypedAttributeList<int?> MaxHeight
            {
                get
                {
                    if (_maxHeightAttributes == null)
                    {
                        this._maxHeightAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("maxheight", ""), XmlTypeCode.Int);
                    }
                    return this._maxHeightAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (this._maxHeightAttributes != null)
                        {
                            this._maxHeightAttributes.Clear();
                            this._maxHeightAttributes = null;
                        }
                    }
                    else
                    {
                        if (this._maxHeightAttributes == null)
                        {
                            // The first write builds the list from value under the name maxheight,
                            // the same name the getter uses.
                            this._maxHeightAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("maxheight", ""), XmlTypeCode.Int);
                        }
                        else
                        {
                            XTypedServices.SetList(this._maxHeightAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// MaxWidth maps maxwidth as xs:int, with the same cycle and no check against MinWidth.
            /// </summary>
            public XFeatureFlagTypedAttributeList<int?> MaxWidth
            {
                get
                {
                    if (_maxWidthAttributes == null)
                    {
                        this._maxWidthAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("maxwidth", ""), XmlTypeCode.Int);
                    }
                    return this._maxWidthAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (this._maxWidthAttributes != null)
                        {
                            this._maxWidthAttributes.Clear();
                            this._maxWidthAttributes = null;
                        }
                    }
                    else
                    {
                        if (this._maxWidthAttributes == null)
                        {
                            this._maxWidthAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("maxwidth", ""), XmlTypeCode.Int);
                        }
                        else
                        {
                            XTypedServices.SetList(this._maxWidthAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// MinHeight maps minheight as xs:int. The setter accepts whatever list it is given,
            /// without comparing it with MaxHeight.
            /// </summary>
            public XFeatureFlagTypedAttributeList<int?> MinHeight
            {
                get
                {
                    if (_minHeightAttributes == null)
                    {
                        this._minHeightAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("minheight", ""), XmlTypeCode.Int);
                    }
                    return this._minHeightAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (this._minHeightAttributes != null)
                        {
                            this._minHeightAttributes.Clear();
                            this._minHeightAttributes = null;
                        }
                    }
                    else
                    {
                        if (this._minHeightAttributes == null)
                        {
                            this._minHeightAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("minheight", ""), XmlTypeCode.Int);
                        }
                        else
                        {
                            XTypedServices.SetList(this._minHeightAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// MinWidth maps minwidth as xs:int and is the last list property of the layout-cache
            /// type; it follows the same lazy get and null-drops set.
            /// </summary>
            public XFeatureFlagTypedAttributeList<int?> MinWidth
            {
                get
                {
                    if (_minWidthAttributes == null)
                    {
                        this._minWidthAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("minwidth", ""), XmlTypeCode.Int);
                    }
                    return this._minWidthAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (this._minWidthAttributes != null)
                        {
                            this._minWidthAttributes.Clear();
                            this._minWidthAttributes = null;
                        }
                    }
                    else
                    {
                        if (this._minWidthAttributes == null)
                        {
                            this._minWidthAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("minwidth", ""), XmlTypeCode.Int);
                        }
                        else
                        {
                            XTypedServices.SetList(this._minWidthAttributes, value);
                        }
                    }
                }
            }

        }



        /// <summary>
        /// Type belongs to DashboardZone itself, not to the nested type. It maps the type attribute
        /// as xs:string with the same read-creates, null-drops cycle.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Type
        {
            get
            {
                if (_typeAttributes == null)
                {
                    // XmlTypeCode.String means the values are kept as text, not converted to a
                    // numeric or Boolean type.
                    this._typeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("type", ""), XmlTypeCode.String);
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
                }
                else
                {
                    if (this._typeAttributes == null)
                    {
                        this._typeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("type", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(this._typeAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// TypeV2 maps type-v2 through its own backing list, separate from type, so writing or
        /// dropping one leaves the other's list untouched.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> TypeV2
        {
            get
            {
                if (_typeV2Attributes == null)
                {
                    this._typeV2Attributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("type-v2", ""), XmlTypeCode.String);
                }
                return this._typeV2Attributes;
            }
            set
            {
                if (value == null)
                {
                    if (this._typeV2Attributes != null)
                    {
                        this._typeV2Attributes.Clear();
                        this._typeV2Attributes = null;
                    }
                }
                else
                {
                    if (this._typeV2Attributes == null)
                    {
                        this._typeV2Attributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("type-v2", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(this._typeV2Attributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Url is typed as plain xs:string (XmlTypeCode.String), not as a URI type, so this
        /// property applies no URI typing to the text.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Url
        {
            get
            {
                if (_urlAttributes == null)
                {
                    this._urlAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("url", ""), XmlTypeCode.String);
                }
                return this._urlAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (this._urlAttributes != null)
                    {
                        this._urlAttributes.Clear();
                        this._urlAttributes = null;
                    }
                }
                else
                {
                    if (this._urlAttributes == null)
                    {
                        this._urlAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("url", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(this._urlAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Values maps the values attribute as a list of strings. Assigning null drops the list,
        /// and the next read yields an empty one.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Values
        {
            get
            {
                if (_valuesAttributes == null)
                {
                    this._valuesAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("values", ""), XmlTypeCode.String);
                }
                return this._valuesAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (this._valuesAttributes != null)
                    {
                        this._valuesAttributes.Clear();
                        this._valuesAttributes = null;
                    }
                }
                else
                {
                    if (this._valuesAttributes == null)
                    {
                        this._valuesAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("values", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(this._valuesAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// W maps the w attribute as xs:int. W, X and Y each have their own backing list, so
        /// setting one to null leaves the other two as they are.
        /// </summary>
        public XFeatureFlagTypedAttributeList<int?> W
        {
            get
            {
                if (_wAttributes == null)
                {
                    this._wAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("w", ""), XmlTypeCode.Int);
                }
                return this._wAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (this._wAttributes != null)
                    {
                        this._wAttributes.Clear();
                        this._wAttributes = null;
                    }
                }
                else
                {
                    if (this._wAttributes == null)
                    {
                        this._wAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("w", ""), XmlTypeCode.Int);
                    }
                    else
                    {
                        XTypedServices.SetList(this._wAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// X maps the x attribute as xs:int, with the same lazy get and null-drops set as W.
        /// </summary>
        public XFeatureFlagTypedAttributeList<int?> X
        {
            get
            {
                if (_xAttributes == null)
                {
                    this._xAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("x", ""), XmlTypeCode.Int);
                }
                return this._xAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (this._xAttributes != null)
                    {
                        this._xAttributes.Clear();
                        this._xAttributes = null;
                    }
                }
                else
                {
                    if (this._xAttributes == null)
                    {
                        this._xAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("x", ""), XmlTypeCode.Int);
                    }
                    else
                    {
                        XTypedServices.SetList(this._xAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Y maps the y attribute as xs:int and is the last list property of the zone; it follows
        /// the same cycle as X and W.
        /// </summary>
        public XFeatureFlagTypedAttributeList<int?> Y
        {
            get
            {
                if (_yAttributes == null)
                {
                    this._yAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("y", ""), XmlTypeCode.Int);
                }
                return this._yAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (this._yAttributes != null)
                    {
                        this._yAttributes.Clear();
                        this._yAttributes = null;
                    }
                }
                else
                {
                    if (this._yAttributes == null)
                    {
                        this._yAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("y", ""), XmlTypeCode.Int);
                    }
                    else
                    {
                        XTypedServices.SetList(this._yAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Gives the LinqToXsd runtime the map from child element names to the CLR types used for
        /// them. The map is filled by BuildElementDictionary.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
        {
            get
            {
                return localElementDictionary;
            }
        }

        /// <summary>
        /// Reports zone as the XML name that this typed class stands for.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("zone", "");
            }
        }

        /// <summary>
        /// Reports SchemaOrigin.Fragment to the runtime as this type's origin.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                return SchemaOrigin.Fragment;
            }
        }

        /// <summary>
        /// Returns the same shared LinqToXsdTypeManager instance that the nested type's explicit
        /// conversion uses, so both resolve types through one manager.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }

        /// <summary>
        /// The clone comes back typed as the base XTypedElement, so callers cast it to
        /// DashboardZone to reach the zone properties.
        /// </summary>
        public override XTypedElement Clone()
        {
            return XTypedServices.CloneXTypedElement(this);
        }


        /// <summary>
        /// Fills the child-element map. Dictionary.Add throws ArgumentException on a duplicate key,
        /// so each name may appear once, and running this twice against the same dictionary fails
        /// on its first entry.
        /// </summary>
        static private void BuildElementDictionary()
        {
            // formatted-text children map to IList<XElement>, so they stay as raw XElements with
            // no typed wrapper.
            localElementDictionary.Add(XName.Get("formatted-text", ""), typeof(IList<XElement>));



            // layout-cache children map to a list of the nested LayoutCacheLocalType. This is what
            // links the layout-cache attribute properties above to a parent zone.
            localElementDictionary.Add(XName.Get("layout-cache", ""), typeof(IList<DashboardZone.LayoutCacheLocalType>));



            // A zone child maps to a single DashboardZone. The flipboard, button and add-in
            // entries below map to lists of that same type, so those children are read as zones
            // too.
            localElementDictionary.Add(XName.Get("zone", ""), typeof(DashboardZone));




            localElementDictionary.Add(XName.Get("flipboard", ""), typeof(IList<DashboardZone>));




            localElementDictionary.Add(XName.Get("button", ""), typeof(IList<DashboardZone>));




            localElementDictionary.Add(XName.Get("add-in", ""), typeof(IList<DashboardZone>));




            // stack-layout, grid-layout and group-layout each map to a list of their own nested
            // local type rather than to DashboardZone.
            localElementDictionary.Add(XName.Get("stack-layout", ""), typeof(IList<StackLayoutLocalType>));

            localElementDictionary.Add(XName.Get("grid-layout", ""), typeof(IList<GridLayoutLocalType>));


            localElementDictionary.Add(XName.Get("group-layout", ""), typeof(IList<GroupLayoutLocalType>));
            // zone-style children map to a list of ZoneStyleLocalType; this is the last entry
            // added.
            localElementDictionary.Add(XName.Get("zone-style", ""), typeof(IList<ZoneStyleLocalType>));
        }


        /// <summary>
        /// Hands the runtime the content model held in contentModel, the metadata counterpart to
        /// the element map above.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return contentModel;
        }




    }
}
