/*
 * Maps a "zone-style" XML element and its "format" child elements onto typed objects through the
 * LinqToXsd typed-element framework. The outer type builds a static table from element name to
 * type, plus an unordered content model, once in its static constructor. It exposes the format
 * children as a list bound to the underlying element and created on first read. Each format child
 * exposes its "attr" and "value" attributes as feature-flag attribute lists of strings, also
 * created on first read. Both types convert from an XElement and clone through XTypedServices,
 * using the shared LinqToXsdTypeManager instance.
 */
using System.Xml.Linq;
using System.Xml;
using System.Diagnostics;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using global::Xml.Schema.Linq;
using System;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Physical
{
    public partial class DashboardZone
    {
        public partial class ZoneStyleLocalType :
            XTypedElement,
            IXMetaData
        {
            #region Constructors
            /// <summary>
            /// Runs once per type, before first use, so every instance shares one element table and
            /// one content model instead of rebuilding them.
            /// </summary>
            [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Generated code.")]
            static ZoneStyleLocalType()
            {
                // The dictionary must exist before BuildElementDictionary runs, because that
                // method adds to it directly and would hit a null reference if the order were
                // swapped.
                localElementDictionary = new System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                // Fills the table exposed through IXMetaData.LocalElementsDictionary, which maps
                // the child name "format" to FormatLocalType.
                BuildElementDictionary();
                // The content model declares a single item, "format" in the empty namespace,
                // inside an unordered sequence, and GetContentModel returns it for every instance.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("format", ""), true)});
            }

            /// <summary>
            /// Each new instance registers "format" at position 0 in its child element order; with
            /// only one child kind, that is the sole slot.
            /// </summary>
            public ZoneStyleLocalType()
            {
                // The name here must match the one used in the static content model and the
                // element table; if they differ, children would be registered under one name and
                // looked up under another.
                RegisterChildElementOrder(XName.Get("format", ""), 0);
            }
            #endregion

            #region Format
            /// <remarks>min=1 max=unbounded items=1</remarks>
            public System.Collections.Generic.IList<DashboardZone.ZoneStyleLocalType.FormatLocalType> Format
            {
                // The list is created on the first read and cached, so repeated reads return the
                // same object and edits to it act on this element.
                get
                {
                    // A null cache means there has been no read yet, or the setter was last given
                    // null; either way a fresh list is built here.
                    if (_formatElements == null)
                    {
                        // This is a normal element list
                        _formatElements = new XFeatureFlagTypedElementList<DashboardZone.ZoneStyleLocalType.FormatLocalType>(
                            this,
                            LinqToXsdTypeManager.Instance,
                            XName.Get("format", "")
                        );
                    }
                    // Callers get the live list rather than a copy, so Add or Remove on it goes
                    // through the list bound to this element and the name "format".
                    return _formatElements;
                }
                // Setting works in three ways: null discards the list, a first assignment builds a
                // list from the value, and any later assignment replaces the contents of the
                // existing list in place.
                set
                {
                    // Null is treated as "remove all format children", not as an error.
                    if (value == null)
                    {
                        // If no list was ever created there is nothing to clear, so a null
                        // assignment on a fresh instance does nothing.
                        if (_formatElements != null)
                        {
                            // The list is cleared before the reference is dropped, so the clear
                            // goes through the list while it is still held; the next read then
                            // builds an empty list.
                            _formatElements.Clear();
                            _formatElements = null;
                        }
                    }
                    else
                    {
                        // With no cached list yet, Initialize builds one that is bound to this
                        // element and loaded from the given sequence.
                        if (_formatElements == null)
                        {
                            // Initialize gets the same owner, type manager and name as the getter,
                            // so lists made either way behave alike.
                            _formatElements = XFeatureFlagTypedElementList<DashboardZone.ZoneStyleLocalType.FormatLocalType>.Initialize(
                                this,
                                LinqToXsdTypeManager.Instance,
                                value,
                                XName.Get("format", "")
                            );
                        }
                        else
                        {
                            // Reusing the existing list keeps any reference a caller already holds
                            // from an earlier read; SetList replaces its items with the new ones.
                            XTypedServices.SetList(_formatElements, value);
                        }
                    }
                }
            }
            #endregion

            #region Public implementation
            #region Explicit conversion operators
            /// <summary>
            /// Converts the <see cref="T:System.Xml.Linq.XElement" /> to <see cref="T:Seldavex.PowerTools.Workbook.Physical.DashboardZone.ZoneStyleLocalType" />.
            /// </summary>
            /// <param name="xe">An <see cref="T:System.Xml.Linq.XElement" />.</param>
            /// <remarks>No sequence counter was specified with the method.</remarks>
            public static explicit operator global::Seldavex.PowerTools.Workbook.Physical.DashboardZone.ZoneStyleLocalType(global::System.Xml.Linq.XElement xe)
            {
                // Wraps an existing XElement as this typed class; the type manager given here is
                // the one the metadata members below return.
                return
                    XTypedServices.ToXTypedElement<
                        global::Seldavex.PowerTools.Workbook.Physical.DashboardZone.ZoneStyleLocalType>(
                        xe,
                        LinqToXsdTypeManager.Instance
                    );
            }
            #endregion

            #region Clone
            /// <summary>
            /// Returns a new typed element made by XTypedServices from this one, typed as the base
            /// XTypedElement, so callers cast back to ZoneStyleLocalType.
            /// </summary>
            public override XTypedElement Clone()
            {
                return XTypedServices.CloneXTypedElement(this);
            }
            #endregion
            #endregion

            /// <summary>
            /// Called only from the static constructor, after the dictionary is created; a second
            /// call would fail on the duplicate "format" key.
            /// </summary>
            private static void BuildElementDictionary()
            {
                localElementDictionary.Add(XName.Get("format", ""), typeof(DashboardZone.ZoneStyleLocalType.FormatLocalType));
            }

            #region IXMetaData Members
            /// <summary>
            /// Gets dictionary for the local element dictionary.
            /// </summary>
            [DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<
                global::System.Xml.Linq.XName,
                global::System.Type> IXMetaData.LocalElementsDictionary
            {
                // Every instance returns the one static table filled by BuildElementDictionary.
                get { return localElementDictionary; }
            }

            /// <summary>
            /// Get the name in the associated schema.
            /// </summary>
            [DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                // The schema name is "zone-style" with no namespace, while the list property works
                // with "format" children beneath it.
                get { return XName.Get("zone-style", ""); }
            }

            /// <summary>
            /// Identifies the origin of the schema that defined the corresponding component.
            /// </summary>
            [DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                // Both this type and FormatLocalType report SchemaOrigin.Fragment.
                get { return SchemaOrigin.Fragment; }
            }

            /// <summary>
            /// Gets the type manager.
            /// </summary>
            [DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager
            {
                // The same singleton type manager is used here, in the conversion operator and in
                // the Format list.
                get { return LinqToXsdTypeManager.Instance; }
            }

            /// <summary>
            /// Returns the run-time content model entity.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Returns the unordered-sequence model built once in the static constructor.
                return contentModel;
            }
            #endregion

            /// <summary>
            /// Each instance stands for one "format" child; it has no child elements of its own and
            /// carries only the "attr" and "value" attributes, both as lists of strings.
            /// </summary>
            public class FormatLocalType :
                global::Xml.Schema.Linq.XTypedElement,
                global::Xml.Schema.Linq.IXMetaData
            {
                #region Constructors
                /// <summary>
                /// Registers no child order, since its content model is the default one, unlike the
                /// outer type's constructor.
                /// </summary>
                public FormatLocalType()
                {
                }
                #endregion

                #region Attributes
                /// <summary>
                /// Cache for the "attr" attribute list; it stays null until the first read of Attr
                /// or until a non-null value is assigned.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<
                    global::System.String> _attrAttributes
                ;

                /// <summary>
                /// Gets or sets the value of the "attr" attribute.
                /// </summary>
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<
                    global::System.String> Attr
                {
                    // The first read builds a list bound to this element for the attribute named
                    // "attr", typed as XmlTypeCode.String.
                    get
                    {
                        if (_attrAttributes == null)
                        {
                            _attrAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<
                                global::System.String>(
                                this,
                                "attr",
                                global::System.Xml.Schema.XmlTypeCode.String
                            );
                        }
                        // Returns the cached list itself, so changes made through it apply to this
                        // element's "attr" attribute list.
                        return _attrAttributes;
                    }
                    // Follows the same three-way pattern as the Format setter on the outer type:
                    // null clears and drops, first set initializes, later sets replace in place.
                    set
                    {
                        if (value == null)
                        {
                            if (_attrAttributes != null)
                            {
                                // Clearing first and then dropping the reference means a later
                                // read starts from an empty list.
                                _attrAttributes.Clear();
                                _attrAttributes = null;
                            }
                        }
                        else
                        {
                            if (_attrAttributes == null)
                            {
                                // Initialize receives the value before the name and type code, a
                                // different argument order from the constructor used in the
                                // getter.
                                _attrAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<
                                    global::System.String>.Initialize(
                                    this,
                                    value,
                                    "attr",
                                    global::System.Xml.Schema.XmlTypeCode.String
                                );
                            }
                            else
                            {
                                // SetList is given the element type XFeatureFlagTypedAttribute of
                                // string explicitly, matching the items the list holds.
                                global::Xml.Schema.Linq.XTypedServices.SetList<
                                    global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<
                                        global::System.String>>(
                                    _attrAttributes,
                                    value
                                );
                            }
                        }
                    }
                }

                /// <summary>
                /// Cache for the "value" attribute list, with the same lazy rules as the "attr"
                /// cache above.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<
                    global::System.String> _valueAttributes
                ;

                /// <summary>
                /// Gets or sets the value of the "value" attribute.
                /// </summary>
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<
                    global::System.String> Value
                {
                    // Creates the "value" attribute list on first read, bound to this element and
                    // typed as XmlTypeCode.String.
                    get
                    {
                        if (_valueAttributes == null)
                        {
                            _valueAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<
                                global::System.String>(
                                this,
                                "value",
                                global::System.Xml.Schema.XmlTypeCode.String
                            );
                        }
                        // Returns the cached list instance, so repeated reads share one object.
                        return _valueAttributes;
                    }
                    // Inside this setter, the word value is the assigned argument, not the Value
                    // property, so the null check below tests what the caller passed.
                    set
                    {
                        // Assigning null to Value drops every "value" attribute entry held in the
                        // list.
                        if (value == null)
                        {
                            if (_valueAttributes != null)
                            {
                                // Clears the list before releasing the cached reference, as the
                                // Attr setter does.
                                _valueAttributes.Clear();
                                _valueAttributes = null;
                            }
                        }
                        else
                        {
                            // Builds the list from the given value only when nothing is cached
                            // yet.
                            if (_valueAttributes == null)
                            {
                                _valueAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<
                                    global::System.String>.Initialize(
                                    this,
                                    value,
                                    "value",
                                    global::System.Xml.Schema.XmlTypeCode.String
                                );
                            }
                            else
                            {
                                // Replaces the items of the existing list, keeping the list object
                                // that earlier readers may still hold.
                                global::Xml.Schema.Linq.XTypedServices.SetList<
                                    global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<
                                        global::System.String>>(
                                    _valueAttributes,
                                    value
                                );
                            }
                        }
                    }
                }
                #endregion

                #region Explicit conversion operators
                /// <summary>
                /// Converts the <see cref="T:global::System.Xml.Linq.XElement" /> to <see cref="T:Seldavex.PowerTools.Workbook.Physical.DashboardZone.ZoneStyleLocalType.FormatLocalType" />.
                /// </summary>
                /// <param name="xe">An <see cref="T:global::System.Xml.Linq.XElement" />.</param>
                /// <remarks>No sequence counter was specified with the method.</remarks>
                public static explicit operator global::Seldavex.PowerTools.Workbook.Physical.DashboardZone.ZoneStyleLocalType.FormatLocalType(global::System.Xml.Linq.XElement xe)
                {
                    // Wraps an XElement as a FormatLocalType through the shared type manager, like
                    // the outer type's conversion operator.
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<
                        global::Seldavex.PowerTools.Workbook.Physical.DashboardZone.ZoneStyleLocalType.FormatLocalType>(
                            xe,
                            LinqToXsdTypeManager.Instance
                    );
                }
                #endregion

                #region IXMetaData Members
                /// <summary>
                /// Get the name in the associated schema.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                {
                    // The schema name is "format" in the empty namespace, the same name used as
                    // the outer type's element table key and list name.
                    get { return global::System.Xml.Linq.XName.Get("format", ""); }
                }

                /// <summary>
                /// Identifies the origin of the schema that defined the corresponding component.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                {
                    // Marks this type as coming from a schema fragment, like its parent.
                    get { return global::Xml.Schema.Linq.SchemaOrigin.Fragment; }
                }

                /// <summary>
                /// Gets the type manager.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                {
                    // Returns the same singleton type manager as the outer type.
                    get { return LinqToXsdTypeManager.Instance; }
                }

                /// <summary>
                /// Returns the run-time content model entity.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                {
                    // ContentModelEntity.Default is returned because this element has no modelled
                    // child elements.
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
                #endregion

                #region Clone
                /// <summary>
                /// Clones through XTypedServices and returns the base XTypedElement type, so
                /// callers cast back to FormatLocalType.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone()
                {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                }
                #endregion
            }
        }
    }
}
