/*
 * Wraps three XML children of a column element as typed objects: a desc element holding
 * formatted-text, a members element holding repeated member elements with alias and value
 * attributes, and a range element with granularity, max, min, period-type and period-type-v2
 * attributes. Each wrapper reports its element name, its type manager and a content model through
 * IXMetaData, and clones or converts itself through XTypedServices. Every list property here
 * caches a list object on first read, refills it on a non-null set, and empties and drops it on a
 * null set. The static element table and content model of MembersLocalType are built once in its
 * static constructor, table first.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    using s = global::System;
    using sc = global::System.Collections;
    using scg = global::System.Collections.Generic;
    using sl = global::System.Linq;
    using st = global::System.Text;
    using sx = global::System.Xml;
    using sxl = global::System.Xml.Linq;
    
    
    public partial class Column : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        
        /// <summary>
        /// Callback shape that takes a Physical.Column and returns a bool; what the bool signals is
        /// set by whoever supplies and calls it.
        /// </summary>
        internal delegate bool ColumnModifier(Physical.Column column);
        
        public partial class DescLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            /// Every instance returns the one shared LinqToXsdTypeManager.Instance, so desc content
            /// is typed through the same manager as the other wrappers in this file.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }

            /// <summary>
            /// Copies through the generic XTypedServices helper with DescLocalType as the type
            /// argument, so the copy is built as this nested type even though the declared return
            /// type is the base XTypedElement.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Column.DescLocalType>(this);
            }
            
            /// <summary>
            /// Maps the "formatted-text" element name to its element class, FormattedText, in the
            /// local element table.
            /// </summary>
            private static void BuildElementDictionary() {
                // The name has an empty namespace, so only an unqualified formatted-text child
                // matches this entry; Dictionary.Add throws on a key that is already present, so
                // this must run only once against the static table.
                localElementDictionary.Add(sxl::XName.Get("formatted-text", ""), typeof(FormattedText));
            }
            
            /// <summary>
            /// Hands back the static content model shared by all DescLocalType instances, not a
            /// per-instance object.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }
        }

        /// <summary>
        /// There are no comments for MembersLocalType in the schema.
        /// </summary>
        public partial class MembersLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            /// Cache for the Member list: null until Member is first read or set, and put back to
            /// null when Member is assigned null.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Physical.Column.MembersLocalType.MemberLocalType> _memberElements;
            
            /// <summary>
            /// One table per type, shared by all instances, mapping each allowed child element name
            /// to the wrapper type used for it; filled once in the static constructor.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static scg::Dictionary<sxl::XName, s::Type> localElementDictionary;
            
            /// <summary>
            /// Shared description of the allowed children, built in the static constructor after
            /// the element table.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

            /// <summary>
            /// The XML element as an XTypedElement.
            /// </summary>
            public static explicit operator Column.MembersLocalType(sxl::XElement xe) {
                // Wraps xe using the shared type manager so the result can be read through the
                // typed Member property.
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Column.MembersLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Order matters: the dictionary must exist before BuildElementDictionary calls Add on
            /// it, or that call would hit a null field and throw.
            /// </summary>
            static MembersLocalType() {
                localElementDictionary = new scg::Dictionary<sxl::XName, s::Type>();
                BuildElementDictionary();
                // The model holds a single item, the unqualified member element, inside an
                // unordered sequence; the true argument is passed unchanged to the item entity.
                contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(sxl::XName.Get("member", ""), true)});
            }
            
            /// <summary>
            /// Registers member as the child at order position 0, the only child position this type
            /// records.
            /// </summary>
            public MembersLocalType() {
                RegisterChildElementOrder(sxl::XName.Get("member", ""), 0);
            }
            
            /// <summary>
            /// Reading never yields null: the first read creates an empty typed list bound to this
            /// element and the name member, and later reads return that same cached object.
            /// </summary>
            public scg::IList<Physical.Column.MembersLocalType.MemberLocalType> Member {
                get {
                    if ((this._memberElements == null)) {
                        this._memberElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Physical.Column.MembersLocalType.MemberLocalType>(this, LinqToXsdTypeManager.Instance, sxl::XName.Get("member", ""));
                    }
                    return this._memberElements;
                }
                set {
                    // Assigning null calls Clear on the cached list and then drops it; if nothing
                    // was cached, nothing happens. The next read builds a fresh empty list.
                    if ((value == null)) {
                        if ((this._memberElements != null)) {
                            this._memberElements.Clear();
                            this._memberElements = null;
                        }
                    }
                    else {
                        // With no cache, Initialize builds the list from value; with a cache,
                        // SetList refills the existing object, so references taken earlier from
                        // the getter stay the same list. Example: assigning a 2-item list and then
                        // a 3-item list goes through Initialize first and SetList second, on one
                        // object.
                        if ((this._memberElements == null)) {
                            this._memberElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Physical.Column.MembersLocalType.MemberLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, sxl::XName.Get("member", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._memberElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Exposes the static name-to-type table; it is the same dictionary object for every
            /// instance, so changing it affects all of them.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            scg::Dictionary<sxl::XName, s::Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }

            /// <summary>
            /// The element this type maps to is members with no namespace.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            sxl::XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return sxl::XName.Get("members", "");
                }
            }
            
            /// <summary>
            /// Reports Fragment as the origin, as each of the other nested types in this file does
            /// too.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }

            /// <summary>
            /// Copies through XTypedServices with MembersLocalType as the type argument; the return
            /// type stays the base XTypedElement.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Column.MembersLocalType>(this);
            }
            
            /// <summary>
            /// Maps the unqualified member name to MemberLocalType; called once from the static
            /// constructor, and a second call on the same table would throw on the repeated key.
            /// </summary>
            private static void BuildElementDictionary() {
                localElementDictionary.Add(sxl::XName.Get("member", ""), typeof(Column.MembersLocalType.MemberLocalType));
            }
            
            /// <summary>
            /// Returns the static content model built in the static constructor, shared across
            /// instances.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }

            /// <summary>
            /// There are no comments for MemberLocalType in the schema.
            /// </summary>
            public partial class MemberLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                /// <summary>
                /// Cache for the alias attribute list; null until Alias is read or set, and reset
                /// to null when Alias is assigned null.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _aliasAttributes;
                
                /// <summary>
                /// Cache for the value attribute list; same lifecycle as the alias cache, driven by
                /// the Value property.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _valueAttributes;

                /// <summary>
                /// The XML element as an XTypedElement.
                /// </summary>
                public static explicit operator Column.MembersLocalType.MemberLocalType(sxl::XElement xe) {
                    // Wraps xe through the shared type manager so alias and value can be read
                    // through the typed properties.
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Column.MembersLocalType.MemberLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// Registers no child element order; this type exposes only the alias and value
                /// attributes.
                /// </summary>
                public MemberLocalType() {
                }
                
                /// <summary>
                /// The first read creates a list bound to this element and the unqualified
                /// attribute name alias, typed as XmlTypeCode.String, so values are handled as
                /// text.
                /// </summary>
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Alias {
                    get {
                        if ((this._aliasAttributes == null)) {
                            this._aliasAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, sxl::XName.Get("alias", ""), sx::Schema.XmlTypeCode.String);
                        }
                        return this._aliasAttributes;
                    }
                    set {
                        // Null clears and drops the cache so the next read starts empty; otherwise
                        // a missing cache is built by Initialize from value, and an existing one
                        // is refilled by SetList.
                        if ((value == null)) {
                            if ((this._aliasAttributes != null)) {
                                this._aliasAttributes.Clear();
                                this._aliasAttributes = null;
                            }
                        }
                        else {
                            if ((this._aliasAttributes == null)) {
                                this._aliasAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, sxl::XName.Get("alias", ""), sx::Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._aliasAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Same lazy pattern for the value attribute, also typed as XmlTypeCode.String.
                /// </summary>
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Value {
                    get {
                        if ((this._valueAttributes == null)) {
                            this._valueAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, sxl::XName.Get("value", ""), sx::Schema.XmlTypeCode.String);
                        }
                        return this._valueAttributes;
                    }
                    set {
                        // Inside this setter, value is the incoming list passed by the caller, not
                        // the Value property itself; the null test checks that incoming list.
                        if ((value == null)) {
                            if ((this._valueAttributes != null)) {
                                this._valueAttributes.Clear();
                                this._valueAttributes = null;
                            }
                        }
                        else {
                            // Example: the first non-null assignment goes through Initialize; any
                            // later one while the cache exists goes through SetList on the same
                            // object.
                            if ((this._valueAttributes == null)) {
                                this._valueAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, sxl::XName.Get("value", ""), sx::Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._valueAttributes, value);
                            }
                        }
                    }
                }

                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                sxl::XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        // The element this type maps to is member with no namespace, matching the
                        // entry in MembersLocalType's element table.
                        return sxl::XName.Get("member", "");
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }

                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }

                /// <summary>
                /// Copies through XTypedServices with MemberLocalType as the type argument.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Column.MembersLocalType.MemberLocalType>(this);
                }

                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    // Returns the library's Default entity; this type keeps no element table or
                    // child order of its own.
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
        }

        /// <summary>
        /// There are no comments for RangeLocalType in the schema.
        /// </summary>
        public partial class RangeLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            /// Cache for the granularity attribute list; null until Granularity is read or set, and
            /// reset by assigning null.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _granularityAttributes;
            
            /// <summary>
            /// Cache for the max attribute list, following the same lifecycle.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _maxAttributes;
            
            /// <summary>
            /// Cache for the min attribute list, following the same lifecycle.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _minAttributes;
            
            /// <summary>
            /// Cache for the period-type attribute list, separate from the period-type-v2 cache.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _periodTypeAttributes;
            
            /// <summary>
            /// Cache for the period-type-v2 attribute list, managed only through PeriodTypeV2.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _periodTypeV2Attributes;

            /// <summary>
            /// The XML element as an XTypedElement.
            /// </summary>
            public static explicit operator Column.RangeLocalType(sxl::XElement xe) {
                // Wraps xe through the shared type manager so its range attributes can be read
                // through the typed properties.
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Column.RangeLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Registers no child element order; this type exposes only attributes.
            /// </summary>
            public RangeLocalType() {
            }
            
            /// <summary>
            /// The first read creates a list bound to the unqualified attribute granularity, typed
            /// as XmlTypeCode.String, and caches it for later reads.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Granularity {
                get {
                    if ((this._granularityAttributes == null)) {
                        this._granularityAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, sxl::XName.Get("granularity", ""), sx::Schema.XmlTypeCode.String);
                    }
                    return this._granularityAttributes;
                }
                set {
                    // Null clears and drops the cached list; the next read then builds a fresh
                    // empty one bound to the same attribute name.
                    if ((value == null)) {
                        if ((this._granularityAttributes != null)) {
                            this._granularityAttributes.Clear();
                            this._granularityAttributes = null;
                        }
                    }
                    else {
                        // With no cache, Initialize builds from value; with a cache, SetList
                        // refills the existing list so earlier references stay valid.
                        if ((this._granularityAttributes == null)) {
                            this._granularityAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, sxl::XName.Get("granularity", ""), sx::Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._granularityAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Values are typed as XmlTypeCode.String, so this class does not parse max as a number
            /// or compare it with min.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Max {
                get {
                    if ((this._maxAttributes == null)) {
                        this._maxAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, sxl::XName.Get("max", ""), sx::Schema.XmlTypeCode.String);
                    }
                    return this._maxAttributes;
                }
                set {
                    // Same null rule as Granularity: clear, then drop, so the next read creates an
                    // empty list.
                    if ((value == null)) {
                        if ((this._maxAttributes != null)) {
                            this._maxAttributes.Clear();
                            this._maxAttributes = null;
                        }
                    }
                    else {
                        if ((this._maxAttributes == null)) {
                            this._maxAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, sxl::XName.Get("max", ""), sx::Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._maxAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Also typed as string; a min value is kept as text, with no numeric check against max
            /// here.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Min {
                get {
                    if ((this._minAttributes == null)) {
                        this._minAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, sxl::XName.Get("min", ""), sx::Schema.XmlTypeCode.String);
                    }
                    return this._minAttributes;
                }
                set {
                    // Example: after Min is set and then assigned null, reading Min again returns
                    // a new, empty list object, not the earlier one.
                    if ((value == null)) {
                        if ((this._minAttributes != null)) {
                            this._minAttributes.Clear();
                            this._minAttributes = null;
                        }
                    }
                    else {
                        if ((this._minAttributes == null)) {
                            this._minAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, sxl::XName.Get("min", ""), sx::Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._minAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Bound to the attribute name period-type; it shares no cache with PeriodTypeV2, so
            /// setting one leaves the other unchanged.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> PeriodType {
                get {
                    if ((this._periodTypeAttributes == null)) {
                        this._periodTypeAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, sxl::XName.Get("period-type", ""), sx::Schema.XmlTypeCode.String);
                    }
                    return this._periodTypeAttributes;
                }
                set {
                    // Null clears and drops only the period-type cache.
                    if ((value == null)) {
                        if ((this._periodTypeAttributes != null)) {
                            this._periodTypeAttributes.Clear();
                            this._periodTypeAttributes = null;
                        }
                    }
                    else {
                        if ((this._periodTypeAttributes == null)) {
                            this._periodTypeAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, sxl::XName.Get("period-type", ""), sx::Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._periodTypeAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Bound to the separate attribute name period-type-v2, with its own cache and the same
            /// string typing.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> PeriodTypeV2 {
                get {
                    if ((this._periodTypeV2Attributes == null)) {
                        this._periodTypeV2Attributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, sxl::XName.Get("period-type-v2", ""), sx::Schema.XmlTypeCode.String);
                    }
                    return this._periodTypeV2Attributes;
                }
                set {
                    // Null clears and drops only the period-type-v2 cache, leaving PeriodType
                    // untouched.
                    if ((value == null)) {
                        if ((this._periodTypeV2Attributes != null)) {
                            this._periodTypeV2Attributes.Clear();
                            this._periodTypeV2Attributes = null;
                        }
                    }
                    else {
                        if ((this._periodTypeV2Attributes == null)) {
                            this._periodTypeV2Attributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, sxl::XName.Get("period-type-v2", ""), sx::Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._periodTypeV2Attributes, value);
                        }
                    }
                }
            }

            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            sxl::XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    // The element this type maps to is range with no namespace.
                    return sxl::XName.Get("range", "");
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }

            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                // Copies through XTypedServices with RangeLocalType as the type argument.
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Column.RangeLocalType>(this);
            }

            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                // Returns the library's Default entity; like MemberLocalType, this type keeps no
                // element table or child order.
                return global::Xml.Schema.Linq.ContentModelEntity.Default;
            }
        }
    }
}
