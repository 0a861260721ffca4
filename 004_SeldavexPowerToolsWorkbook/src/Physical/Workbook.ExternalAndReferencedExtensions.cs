/*
 * Typed LINQ to XML wrappers for two parts of a workbook: a "shapes" container of repeated "shape"
 * elements, each with string text and a "name" attribute, and a "referenced-extensions" container
 * of "referenced-extension" entries, each holding "manifest" and "referenced-views" lists, where a
 * manifest has "dashboard-extension" and "resources" lists and a "manifest-version" attribute.
 * Every class derives from the LinqToXsd XTypedElement, and an XElement becomes one of them
 * through an explicit cast that calls XTypedServices.ToXTypedElement with the shared
 * LinqToXsdTypeManager.Instance. Child lists and attribute lists are created on first get, cached
 * in private fields, and replaced, rebuilt or dropped by their setters. The container classes
 * build their child-name-to-type dictionary once in a static constructor and keep one static
 * content model, and they report both through explicit IXMetaData members. Their instance
 * constructors register an order position for each child name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using global::Xml.Schema.Linq;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Physical
{
    public partial class Workbook : ISeldavexFileRootElement
    {


        public partial class ExternalLocalType : XTypedElement, IXMetaData
        {
            /// <summary>
            /// Typed view of a "shapes" element whose only registered child name is "shape"; the
            /// Shape list exposes those children as ShapeLocalType objects, and the static members
            /// below give the library the name-to-type map and content model it needs to build
            /// them.
            /// </summary>
            public class ShapesLocalType : XTypedElement, IXMetaData
            {
                /// <summary>
                /// Backing list for Shape: null until the getter first runs or a non-null list is
                /// assigned, and set back to null when null is assigned.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<ShapesLocalType.ShapeLocalType> _shapeElements;

                /// <summary>
                /// Maps each child element name to the CLR type built for it; being static, one
                /// dictionary is shared by every instance. The field initializer runs before the
                /// static constructor body, so the dictionary already exists when
                /// BuildElementDictionary adds to it.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();

                /// <summary>
                /// Content model returned by IXMetaData.GetContentModel: an unordered sequence with
                /// one item, the unqualified name "shape", created with the flag true; one static
                /// instance serves every ShapesLocalType.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::Xml.Schema.Linq.ContentModelEntity contentModel = 
                    new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("shape"), true)});

                /// <summary>
                /// Wraps an existing XElement as a ShapesLocalType through
                /// XTypedServices.ToXTypedElement and the shared type manager, so code holding a
                /// raw "shapes" element can write (ShapesLocalType)element.
                /// </summary>
                public static explicit operator ExternalLocalType.ShapesLocalType(System.Xml.Linq.XElement xe)
                {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Workbook.ExternalLocalType.ShapesLocalType>(xe, LinqToXsdTypeManager.Instance);
                }

                /// <summary>
                /// Runs once per type before first use, so every instance's LocalElementsDictionary
                /// already holds the "shape" entry; running BuildElementDictionary a second time
                /// would throw, because Dictionary.Add rejects an existing key.
                /// </summary>
                static ShapesLocalType()
                {
                    BuildElementDictionary();
                }

                /// <summary>
                /// Registers position 0 for the "shape" child name on each new instance; it is the
                /// only name this type registers.
                /// </summary>
                public ShapesLocalType()
                {
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("shape"), 0);
                }

                /// <summary>
                /// The getter builds the list on first access, bound to this element, the shared
                /// type manager and the name "shape", and caches it, so later gets return the same
                /// list object.
                /// </summary>
                public global::System.Collections.Generic.IList<Workbook.ExternalLocalType.ShapesLocalType.ShapeLocalType> Shape
                {
                    get
                    {
                        if ((this._shapeElements == null))
                        {
                            this._shapeElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.ExternalLocalType.ShapesLocalType.ShapeLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("shape"));
                        }
                        return this._shapeElements;
                    }
                    // Three cases: null clears the cached list and forgets it, so the next get
                    // builds a new one; a non-null value with nothing cached builds the list
                    // through Initialize seeded with that value; a non-null value with a cached
                    // list replaces its contents through XTypedServices.SetList.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._shapeElements != null))
                            {
                                // Clear has to run before the field is nulled, since afterwards
                                // the cached list can no longer be reached from here.
                                this._shapeElements.Clear();
                                this._shapeElements = null;
                            }
                        }
                        else
                        {
                            if ((this._shapeElements == null))
                            {
                                this._shapeElements = XFeatureFlagTypedElementList<ExternalLocalType.ShapesLocalType.ShapeLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("shape"));
                            }
                            else
                            {
                                // The cached list object is kept and only its contents change, so
                                // a reference obtained from an earlier get sees the newly assigned
                                // items.
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._shapeElements, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Hands out the shared static dictionary itself rather than a copy, so any change
                /// made through it affects every ShapesLocalType.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> IXMetaData.LocalElementsDictionary
                {
                    get
                    {
                        return localElementDictionary;
                    }
                }

                /// <summary>
                /// The name has no namespace, so it stands for "shapes" in the empty namespace
                /// only.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName IXMetaData.SchemaName
                {
                    get
                    {
                        return System.Xml.Linq.XName.Get("shapes");
                    }
                }

                /// <summary>
                /// Reports that this type comes from a schema element (SchemaOrigin.Element).
                /// </summary>
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin IXMetaData.TypeOrigin
                {
                    get
                    {
                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                    }
                }

                /// <summary>
                /// Returns the same singleton that the cast operator and the child lists are given,
                /// so metadata lookups and conversions go through one manager.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager IXMetaData.TypeManager
                {
                    get
                    {
                        return LinqToXsdTypeManager.Instance;
                    }
                }

                /// <summary>
                /// Copies this element through XTypedServices.CloneXTypedElement; the result is
                /// typed XTypedElement, so callers cast it back to ShapesLocalType.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone()
                {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Workbook.ExternalLocalType.ShapesLocalType>(this);
                }

                /// <summary>
                /// Called only from the static constructor; it adds the single "shape" entry, and
                /// when a child name is added here the contentModel item and the constructor's
                /// RegisterChildElementOrder call should be added alongside it.
                /// </summary>
                private static void BuildElementDictionary()
                {
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("shape"), typeof(ExternalLocalType.ShapesLocalType.ShapeLocalType));
                }

                /// <summary>
                /// Returns the shared static model, so all instances report the same single-item
                /// sequence.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity IXMetaData.GetContentModel()
                {
                    return contentModel;
                }

                /// <summary>
                /// Typed view of one "shape" element: its text is read and written as xs:string
                /// through TypedValue, and its "name" attribute through Name. It registers no child
                /// names or order positions and reports ContentModelEntity.Default as its content
                /// model.
                /// </summary>
                public class ShapeLocalType : XTypedElement, IXMetaData
                {
                    /// <summary>
                    /// Backing list for Name; null until the getter first runs or a non-null list
                    /// is assigned, and reset to null when null is assigned.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedAttributeList<string> _nameAttributes;

                    /// <summary>
                    /// Converts a raw "shape" XElement to this type through
                    /// XTypedServices.ToXTypedElement with the shared type manager.
                    /// </summary>
                    public static explicit operator ExternalLocalType.ShapesLocalType.ShapeLocalType(System.Xml.Linq.XElement xe)
                    {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Workbook.ExternalLocalType.ShapesLocalType.ShapeLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }

                    /// <summary>
                    /// Empty on purpose in effect: unlike the container types, a shape has no child
                    /// element names to register.
                    /// </summary>
                    public ShapeLocalType()
                    {
                    }

                    /// <summary>
                    /// The getter returns null when no underlying element is attached (Untyped is
                    /// null); otherwise it takes XElement.Value, the concatenated text of the
                    /// element, and passes it through the xs:string datatype's ChangeType. For
                    /// &lt;shape name="a"&gt;Circle&lt;/shape&gt; the result is "Circle".
                    /// </summary>
                    public string TypedValue
                    {
                        get
                        {
                            System.Xml.Linq.XElement untyped = this.Untyped;
                            if ((untyped == null))
                            {
                                return null;
                            }
                            return ((string)(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(untyped.Value, typeof(string))));
                        }
                        set
                        {
                            // Stores the value as element content through SetValue, using the same
                            // built-in xs:string datatype the getter reads with.
                            this.SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype);
                        }
                    }

                    /// <summary>
                    /// The getter creates the attribute list on first access, bound to this element
                    /// and the attribute name "name" with XmlTypeCode.String, and caches it.
                    /// </summary>
                    public XFeatureFlagTypedAttributeList<string> Name
                    {
                        get
                        {
                            if ((this._nameAttributes == null))
                            {
                                this._nameAttributes = new XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("name"), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._nameAttributes;
                        }
                        // Same three cases as the element-list setters: null clears and forgets
                        // the cached list, a first non-null value goes through Initialize, and
                        // later values replace the cached list's contents.
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._nameAttributes != null))
                                {
                                    this._nameAttributes.Clear();
                                    this._nameAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._nameAttributes == null))
                                {
                                    this._nameAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("name"), global::System.Xml.Schema.XmlTypeCode.String);
                                }
                                else
                                {
                                    // SetList is given the type argument
                                    // XFeatureFlagTypedAttribute<string> explicitly, whereas the
                                    // element-list setters let the compiler infer it.
                                    global::Xml.Schema.Linq.XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(this._nameAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Unqualified name "shape", matching the name the parent registers in its
                    /// dictionary and content model.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Xml.Linq.XName IXMetaData.SchemaName
                    {
                        get
                        {
                            return System.Xml.Linq.XName.Get("shape");
                        }
                    }

                    /// <summary>
                    /// Like its container, this type reports SchemaOrigin.Element.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin IXMetaData.TypeOrigin
                    {
                        get
                        {
                            return global::Xml.Schema.Linq.SchemaOrigin.Element;
                        }
                    }

                    /// <summary>
                    /// Same singleton manager as every other class here.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager IXMetaData.TypeManager
                    {
                        get
                        {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }

                    /// <summary>
                    /// Copies this shape through XTypedServices.CloneXTypedElement; cast the
                    /// XTypedElement result back to ShapeLocalType.
                    /// </summary>
                    public override global::Xml.Schema.Linq.XTypedElement Clone()
                    {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Workbook.ExternalLocalType.ShapesLocalType.ShapeLocalType>(this);
                    }

                    /// <summary>
                    /// Returns the library's default model instead of an unordered sequence, since
                    /// a shape declares no child elements here.
                    /// </summary>
                    global::Xml.Schema.Linq.ContentModelEntity IXMetaData.GetContentModel()
                    {
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                }
            }
        }

        public partial class ReferencedExtensionsLocalType : XTypedElement, IXMetaData
        {
            /// <summary>
            /// ReferencedExtensionsLocalType is the typed "referenced-extensions" container, built
            /// the same way as ShapesLocalType but for repeated "referenced-extension" children;
            /// this field backs ReferencedExtension with the same null and lazy-creation rules.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<ReferencedExtensionsLocalType.ReferencedExtensionLocalType> _referencedExtensionElements;

            /// <summary>
            /// Shared name-to-type map; the static constructor adds the single
            /// "referenced-extension" entry.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();

            /// <summary>
            /// One-item unordered sequence for "referenced-extension", created with the flag true,
            /// as for "shape" in the shapes container.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel = 
                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("referenced-extension"), true)});

            /// <summary>
            /// Converts a raw "referenced-extensions" XElement through
            /// XTypedServices.ToXTypedElement with the shared type manager.
            /// </summary>
            public static explicit operator ReferencedExtensionsLocalType(System.Xml.Linq.XElement xe)
            {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Workbook.ReferencedExtensionsLocalType>(xe, LinqToXsdTypeManager.Instance);
            }

            /// <summary>
            /// Fills the dictionary once per type; a repeat call to BuildElementDictionary would
            /// throw on the duplicate key.
            /// </summary>
            static ReferencedExtensionsLocalType()
            {
                BuildElementDictionary();
            }

            /// <summary>
            /// Registers position 0 for "referenced-extension", the only child name of this
            /// container.
            /// </summary>
            public ReferencedExtensionsLocalType()
            {
                this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("referenced-extension"), 0);
            }

            /// <summary>
            /// Creates the list on first get, bound to this element and the name
            /// "referenced-extension", and returns the cached list afterwards.
            /// </summary>
            public global::System.Collections.Generic.IList<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType> ReferencedExtension
            {
                get
                {
                    if ((this._referencedExtensionElements == null))
                    {
                        this._referencedExtensionElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("referenced-extension"));
                    }
                    return this._referencedExtensionElements;
                }
                // Null clears and forgets the cached list; a first non-null value is passed to
                // Initialize; a later non-null value replaces the cached list's contents through
                // SetList.
                set
                {
                    if ((value == null))
                    {
                        if ((this._referencedExtensionElements != null))
                        {
                            // Clear runs first, because once the field is null the cached list is
                            // out of reach.
                            this._referencedExtensionElements.Clear();
                            this._referencedExtensionElements = null;
                        }
                    }
                    else
                    {
                        if ((this._referencedExtensionElements == null))
                        {
                            this._referencedExtensionElements = XFeatureFlagTypedElementList<ReferencedExtensionsLocalType.ReferencedExtensionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("referenced-extension"));
                        }
                        else
                        {
                            // Keeps the existing list object, so earlier references to it see the
                            // replaced items.
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._referencedExtensionElements, value);
                        }
                    }
                }
            }

            /// <summary>
            /// Returns the static dictionary itself, shared by all instances.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> IXMetaData.LocalElementsDictionary
            {
                get
                {
                    return localElementDictionary;
                }
            }

            /// <summary>
            /// Unqualified name, so only "referenced-extensions" in the empty namespace.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Xml.Linq.XName IXMetaData.SchemaName
            {
                get
                {
                    return System.Xml.Linq.XName.Get("referenced-extensions");
                }
            }

            /// <summary>
            /// Reports SchemaOrigin.Element, as do the other classes here.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
                    return global::Xml.Schema.Linq.SchemaOrigin.Element;
                }
            }

            /// <summary>
            /// Same singleton passed to the cast operator and the child list.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager IXMetaData.TypeManager
            {
                get
                {
                    return LinqToXsdTypeManager.Instance;
                }
            }

            /// <summary>
            /// Copies the container through XTypedServices.CloneXTypedElement; cast the result back
            /// to ReferencedExtensionsLocalType.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone()
            {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Workbook.ReferencedExtensionsLocalType>(this);
            }

            /// <summary>
            /// The only caller is the static constructor; keep this entry, contentModel and the
            /// constructor's order registration in step when child names change.
            /// </summary>
            private static void BuildElementDictionary()
            {
                localElementDictionary.Add(System.Xml.Linq.XName.Get("referenced-extension"), typeof(ReferencedExtensionsLocalType.ReferencedExtensionLocalType));
            }

            /// <summary>
            /// Returns the shared single-item model.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity IXMetaData.GetContentModel()
            {
                return contentModel;
            }

            public partial class ReferencedExtensionLocalType : XTypedElement, IXMetaData
            {
                /// <summary>
                /// ReferencedExtensionLocalType is one "referenced-extension" entry with two child
                /// lists, "manifest" and "referenced-views"; this field backs Manifest.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType> _manifestElements;

                /// <summary>
                /// Backs ReferencedViews, following the same lazy-creation and null-reset rules as
                /// the manifest list.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ReferencedViewsLocalType> _referencedViewsElements;

                /// <summary>
                /// Shared map that the static constructor fills with two entries, one per child
                /// name.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();

                /// <summary>
                /// Two-item unordered sequence, "manifest" then "referenced-views", both created
                /// with the flag false, unlike the single items of the two outer containers, which
                /// pass true.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::Xml.Schema.Linq.ContentModelEntity contentModel = 
                    new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("manifest"), false),
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("referenced-views"), false)});

                /// <summary>
                /// Converts a raw "referenced-extension" XElement through
                /// XTypedServices.ToXTypedElement with the shared type manager.
                /// </summary>
                public static explicit operator ReferencedExtensionsLocalType.ReferencedExtensionLocalType(System.Xml.Linq.XElement xe)
                {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType>(xe, LinqToXsdTypeManager.Instance);
                }

                /// <summary>
                /// Fills both dictionary entries once per type; a second run would throw on the
                /// first duplicate key.
                /// </summary>
                static ReferencedExtensionLocalType()
                {
                    BuildElementDictionary();
                }

                /// <summary>
                /// Gives "manifest" position 0 and "referenced-views" position 1, the same order
                /// the names have in contentModel and in BuildElementDictionary.
                /// </summary>
                public ReferencedExtensionLocalType()
                {
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("manifest"), 0);
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("referenced-views"), 1);
                }

                /// <summary>
                /// Although the name is singular, this is a list: the getter builds it on first
                /// access, bound to the name "manifest", and caches it.
                /// </summary>
                public global::System.Collections.Generic.IList<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType> Manifest
                {
                    get
                    {
                        if ((this._manifestElements == null))
                        {
                            this._manifestElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("manifest"));
                        }
                        return this._manifestElements;
                    }
                    // Null clears and forgets the cached manifests; a first non-null value goes
                    // through Initialize; a later one replaces the cached list's contents, keeping
                    // the same list object.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._manifestElements != null))
                            {
                                // Clear comes before nulling the field, since the list cannot be
                                // reached afterwards.
                                this._manifestElements.Clear();
                                this._manifestElements = null;
                            }
                        }
                        else
                        {
                            if ((this._manifestElements == null))
                            {
                                this._manifestElements = XFeatureFlagTypedElementList<ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("manifest"));
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._manifestElements, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// List of "referenced-views" children, created on first get and cached like
                /// Manifest.
                /// </summary>
                public global::System.Collections.Generic.IList<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ReferencedViewsLocalType> ReferencedViews
                {
                    get
                    {
                        if ((this._referencedViewsElements == null))
                        {
                            this._referencedViewsElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ReferencedViewsLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("referenced-views"));
                        }
                        return this._referencedViewsElements;
                    }
                    // Same three cases as the Manifest setter, acting on the referenced-views
                    // list.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._referencedViewsElements != null))
                            {
                                // Clear first, then forget the list so the next get builds a fresh
                                // one.
                                this._referencedViewsElements.Clear();
                                this._referencedViewsElements = null;
                            }
                        }
                        else
                        {
                            if ((this._referencedViewsElements == null))
                            {
                                this._referencedViewsElements = XFeatureFlagTypedElementList<ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ReferencedViewsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("referenced-views"));
                            }
                            else
                            {
                                // Existing holders of the list see the replaced contents, since
                                // the list object itself is kept.
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._referencedViewsElements, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Returns the shared static dictionary with its two entries.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> IXMetaData.LocalElementsDictionary
                {
                    get
                    {
                        return localElementDictionary;
                    }
                }

                /// <summary>
                /// Unqualified "referenced-extension", the same name the parent container registers
                /// for this type.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName IXMetaData.SchemaName
                {
                    get
                    {
                        return System.Xml.Linq.XName.Get("referenced-extension");
                    }
                }

                /// <summary>
                /// Reports SchemaOrigin.Element.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin IXMetaData.TypeOrigin
                {
                    get
                    {
                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                    }
                }

                /// <summary>
                /// Same singleton manager as the rest of the file.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager IXMetaData.TypeManager
                {
                    get
                    {
                        return LinqToXsdTypeManager.Instance;
                    }
                }

                /// <summary>
                /// Copies the entry through XTypedServices.CloneXTypedElement; cast the result back
                /// to ReferencedExtensionLocalType.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone()
                {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType>(this);
                }

                /// <summary>
                /// Adds both child names; because Dictionary.Add throws on an existing key, this
                /// must run only from the static constructor.
                /// </summary>
                private static void BuildElementDictionary()
                {
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("manifest"), typeof(ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType));
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("referenced-views"), typeof(ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ReferencedViewsLocalType));
                }

                /// <summary>
                /// Returns the shared two-item model.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity IXMetaData.GetContentModel()
                {
                    return contentModel;
                }

                public partial class ManifestLocalType : XTypedElement, IXMetaData
                {
                    /// <summary>
                    /// ManifestLocalType is the typed "manifest" element with "dashboard-extension"
                    /// and "resources" child lists and a "manifest-version" attribute read as a
                    /// string; this field backs DashboardExtension.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedElementList<ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType> _dashboardExtensionElements;

                    /// <summary>
                    /// Backs Resources; null until first get or a non-null assignment, and reset to
                    /// null when null is assigned.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedElementList<ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.ResourcesLocalType> _resourcesElements;

                    /// <summary>
                    /// Backs ManifestVersion, the attribute list for "manifest-version".
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedAttributeList<string> _manifestVersionAttributes;

                    /// <summary>
                    /// Shared name-to-type map, filled by BuildElementDictionary from the static
                    /// constructor.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();

                    /// <summary>
                    /// Two-item unordered sequence, "dashboard-extension" then "resources", both
                    /// created with the flag false.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::Xml.Schema.Linq.ContentModelEntity contentModel = 
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                                    new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("dashboard-extension"), false),
                                    new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("resources"), false)});

                    /// <summary>
                    /// Converts a raw "manifest" XElement through XTypedServices.ToXTypedElement
                    /// with the shared type manager.
                    /// </summary>
                    public static explicit operator ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType(System.Xml.Linq.XElement xe)
                    {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }

                    /// <summary>
                    /// Runs BuildElementDictionary once per type, before the first instance is made
                    /// or a static member is used.
                    /// </summary>
                    static ManifestLocalType()
                    {
                        BuildElementDictionary();
                    }

                    /// <summary>
                    /// Gives "dashboard-extension" position 0 and "resources" position 1, matching
                    /// their order in contentModel.
                    /// </summary>
                    public ManifestLocalType()
                    {
                        this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("dashboard-extension"), 0);
                        this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("resources"), 1);
                    }

                    /// <summary>
                    /// Builds the list on first get, bound to this element and the name
                    /// "dashboard-extension", and returns the cached list afterwards.
                    /// </summary>
                    public global::System.Collections.Generic.IList<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType> DashboardExtension
                    {
                        get
                        {
                            if ((this._dashboardExtensionElements == null))
                            {
                                this._dashboardExtensionElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("dashboard-extension"));
                            }
                            return this._dashboardExtensionElements;
                        }
                        // Null clears and forgets the cached list; a first non-null value goes
                        // through Initialize; later values replace the cached list's contents
                        // through SetList.
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._dashboardExtensionElements != null))
                                {
                                    // Clear must come before the field is nulled, or the list
                                    // would be unreachable.
                                    this._dashboardExtensionElements.Clear();
                                    this._dashboardExtensionElements = null;
                                }
                            }
                            else
                            {
                                if ((this._dashboardExtensionElements == null))
                                {
                                    this._dashboardExtensionElements = XFeatureFlagTypedElementList<ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("dashboard-extension"));
                                }
                                else
                                {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._dashboardExtensionElements, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// List of "resources" children, created on first get and cached like
                    /// DashboardExtension.
                    /// </summary>
                    public global::System.Collections.Generic.IList<Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.ResourcesLocalType> Resources
                    {
                        get
                        {
                            if ((this._resourcesElements == null))
                            {
                                this._resourcesElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.ResourcesLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("resources"));
                            }
                            return this._resourcesElements;
                        }
                        // Same three cases as the DashboardExtension setter, acting on the
                        // resources list.
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._resourcesElements != null))
                                {
                                    // Clear first, then forget the list so the next get starts a
                                    // new one.
                                    this._resourcesElements.Clear();
                                    this._resourcesElements = null;
                                }
                            }
                            else
                            {
                                if ((this._resourcesElements == null))
                                {
                                    this._resourcesElements = XFeatureFlagTypedElementList<ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.ResourcesLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("resources"));
                                }
                                else
                                {
                                    // Keeps the cached list object and replaces only its contents.
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._resourcesElements, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Attribute list for "manifest-version" typed with XmlTypeCode.String, so the
                    /// value stays text rather than being parsed into a number or version type.
                    /// </summary>
                    public XFeatureFlagTypedAttributeList<string> ManifestVersion
                    {
                        get
                        {
                            if ((this._manifestVersionAttributes == null))
                            {
                                this._manifestVersionAttributes = new XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("manifest-version"), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._manifestVersionAttributes;
                        }
                        // Null clears and forgets the attribute list; a first non-null value goes
                        // through Initialize; later values replace the cached list's contents with
                        // SetList.
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._manifestVersionAttributes != null))
                                {
                                    // Clear runs while the list is still referenced; the field is
                                    // then nulled so the next get builds a new list.
                                    this._manifestVersionAttributes.Clear();
                                    this._manifestVersionAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._manifestVersionAttributes == null))
                                {
                                    this._manifestVersionAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("manifest-version"), global::System.Xml.Schema.XmlTypeCode.String);
                                }
                                else
                                {
                                    global::Xml.Schema.Linq.XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(this._manifestVersionAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Returns the shared static dictionary, the same object for every
                    /// ManifestLocalType.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> IXMetaData.LocalElementsDictionary
                    {
                        get
                        {
                            return localElementDictionary;
                        }
                    }

                    /// <summary>
                    /// Unqualified "manifest", the same name ReferencedExtensionLocalType maps to
                    /// this type.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Xml.Linq.XName IXMetaData.SchemaName
                    {
                        get
                        {
                            return System.Xml.Linq.XName.Get("manifest");
                        }
                    }

                    /// <summary>
                    /// Reports SchemaOrigin.Element, like the other classes here.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin IXMetaData.TypeOrigin
                    {
                        get
                        {
                            return global::Xml.Schema.Linq.SchemaOrigin.Element;
                        }
                    }

                    /// <summary>
                    /// Same singleton LinqToXsdTypeManager.Instance used by the cast operator and
                    /// the child lists.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager IXMetaData.TypeManager
                    {
                        get
                        {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                }
            }
        }
    }
}
