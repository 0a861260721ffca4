/*
 * Wraps a "highlight" XML element as a typed object on the LinqToXsd XTypedElement base, so
 * callers read and write its children and attributes through lists instead of raw XElement calls.
 * The outer class holds two repeated child kinds, "color-one-way" and "bucket-selection", each
 * wrapped by a nested class, plus four repeated attributes: a boolean "color-one-way" and the
 * strings "field", "pattern" and "type". Each nested class repeats the same pattern one level down
 * and ends in leaf classes whose only content is a string. Each class fills a static name-to-type
 * map and content model once in its static constructor and registers child order in its instance
 * constructor. Its list wrappers are created lazily on first property access, and conversion and
 * cloning go through XTypedServices with the shared LinqToXsdTypeManager.Instance.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Diagnostics;
using global::Xml.Schema.Linq;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

#pragma warning disable 1591

namespace Seldavex.PowerTools.Workbook.Physical
{
    /// <summary>
    /// Wraps the element named "highlight", as IXMetaData.SchemaName below reports; children and
    /// attributes are reached only through the list properties, whose backing fields stay null
    /// until first use.
    /// </summary>
    public class HighlightSpecification : XTypedElement, IXMetaData
    {
        #region Local Element/Type Classes
        /// <summary>
        /// Typed view of one "bucket-selection" child, holding any number of "multibucket" children
        /// read as BucketList and "bucket" children read as BucketLocalType.
        /// </summary>
        public class BucketSelectionLocalType : XTypedElement, IXMetaData
        {
            /// <summary>
            /// Leaf for a "bucket" element whose content is one string; it declares no child
            /// elements or attributes, which is why GetContentModel returns the default model.
            /// </summary>
            public class BucketLocalType : XTypedElement, IXMetaData
            {
                /// <summary>
                /// DebuggerBrowsableState.Never keeps this explicit metadata member out of the
                /// debugger's variable views, as on the other metadata properties and backing
                /// fields here.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName
                {
                    // The empty namespace string makes the name unqualified, matching every other
                    // XName.Get call in this file.
                    get { return XName.Get("bucket", ""); }
                }

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin
                {
                    get { return SchemaOrigin.Fragment; }
                }

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager
                {
                    get { return LinqToXsdTypeManager.Instance; }
                }

                /// <summary>
                /// A cast such as (BucketLocalType)element goes through
                /// XTypedServices.ToXTypedElement with the same LinqToXsdTypeManager.Instance that
                /// TypeManager reports, so the cast and the metadata agree.
                /// </summary>
                public static explicit operator BucketLocalType(XElement xe)
                {
                    return XTypedServices.ToXTypedElement<BucketLocalType>(xe, LinqToXsdTypeManager.Instance);
                }

                /// <summary>
                /// The result is typed as XTypedElement, so callers cast it back to BucketLocalType
                /// to reach TypedValue.
                /// </summary>
                public override XTypedElement Clone()
                {
                    return XTypedServices.CloneXTypedElement<BucketLocalType>(this);
                }

                public BucketLocalType() : base() { }

                /// <summary>
                /// The getter returns null when the wrapper has no underlying element (Untyped is
                /// null); otherwise it passes the element's text through the built-in xs:string
                /// datatype, so an element with text "high" yields "high".
                /// </summary>
                public string TypedValue
                {
                    get {
                        XElement xe = this.Untyped;
                        if (xe == null) return null;
                        return (string)XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(xe.Value, typeof(string));
                    }
                    // The setter hands the value and that same xs:string datatype to the base
                    // SetValue, so reads and writes follow one conversion rule.
                    set { SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype); }
                }

                ContentModelEntity IXMetaData.GetContentModel()
                {
                    return ContentModelEntity.Default;
                }
            }

            #region Private Members
            /// <summary>
            /// Backing lists for the two repeated children; each stays null until the matching
            /// property getter or setter first creates it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<BucketList> _multibucketElements;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<BucketLocalType> _bucketElements;

            /// <summary>
            /// Shared by all instances of this class: built once by the static constructor and
            /// returned through IXMetaData.LocalElementsDictionary, pairing each child element name
            /// with the class used to wrap it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static Dictionary<XName, Type> localElementDictionary;
            /// <summary>
            /// Static model of the two allowed child names as an unordered sequence, returned by
            /// GetContentModel.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;
            #endregion

            /// <summary>
            /// The dictionary has to exist before BuildElementDictionary runs, since that method
            /// only adds to it; because the static constructor runs once per type, each Add sees a
            /// new key, and Dictionary.Add would throw on a repeated name.
            /// </summary>
            static BucketSelectionLocalType()
            {
                localElementDictionary = new Dictionary<XName, Type>();
                BuildElementDictionary();
                // Lists "multibucket" and "bucket" as an unordered sequence, each item built with
                // the flag true; the outer HighlightSpecification passes false for its own two
                // children.
                contentModel = new UnorderedSequenceContentModelEntity
                (
                    new UnorderedSequenceItemContentModelEntity(XName.Get("multibucket", ""), true),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("bucket", ""), true)
                );
            }

            /// <summary>
            /// Ranks "multibucket" as 0 and "bucket" as 1 for the base class's child ordering, in
            /// the same order as the content model entries above.
            /// </summary>
            public BucketSelectionLocalType() : base()
            {
                RegisterChildElementOrder(XName.Get("multibucket", ""), 0);
                RegisterChildElementOrder(XName.Get("bucket", ""), 1);
            }

            #region Public Properties
            /// <summary>
            /// On first access the getter creates an empty list bound to this element and the
            /// "multibucket" name, then returns that same object on every later call until the
            /// setter drops it.
            /// </summary>
            public IList<BucketList> Multibucket
            {
                get {
                    if (_multibucketElements == null)
                    {
                        _multibucketElements = new XFeatureFlagTypedElementList<BucketList>(this, LinqToXsdTypeManager.Instance, XName.Get("multibucket", ""));
                    }
                    return _multibucketElements;
                }
                set {
                    // Assigning null calls Clear on any cached list and drops it. Example: var m =
                    // sel.Multibucket; sel.Multibucket = null; now m has been cleared, and
                    // sel.Multibucket returns a different, new list.
                    if (value == null)
                    {
                        if (_multibucketElements != null)
                        {
                            _multibucketElements.Clear();
                            _multibucketElements = null;
                        }
                    }
                    else
                    {
                        // With no cached list, Initialize builds one from the supplied items; once
                        // a list exists, SetList receives that list and the new items, so the
                        // object returned by earlier gets stays the one the getter returns.
                        if (_multibucketElements == null)
                        {
                            _multibucketElements = XFeatureFlagTypedElementList<BucketList>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("multibucket", ""));
                        }
                        else
                        {
                            XTypedServices.SetList(_multibucketElements, value);
                        }
                    }
                }
            }
            /// <summary>
            /// Same lazy-creation and null-reset rules as Multibucket, applied to "bucket" children
            /// wrapped as BucketLocalType.
            /// </summary>
            public IList<BucketLocalType> Bucket
            {
                get {
                    if (_bucketElements == null)
                    {
                        _bucketElements = new XFeatureFlagTypedElementList<BucketLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("bucket", ""));
                    }
                    return _bucketElements;
                }
                set {
                    if (value == null)
                    {
                        if (_bucketElements != null)
                        {
                            _bucketElements.Clear();
                            _bucketElements = null;
                        }
                    }
                    else
                    {
                        if (_bucketElements == null)
                        {
                            _bucketElements = XFeatureFlagTypedElementList<BucketLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("bucket", ""));
                        }
                        else
                        {
                            XTypedServices.SetList(_bucketElements, value);
                        }
                    }
                }
            }
            #endregion

            #region IXMetaData Members
            /// <summary>
            /// Returns the static map itself, so every instance of this class reports the same
            /// dictionary object.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
            {
                get {
                    return localElementDictionary;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                // This name equals the key the outer class puts in its element dictionary for this
                // type, "bucket-selection".
                get { return XName.Get("bucket-selection", ""); }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get { return SchemaOrigin.Fragment; }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager
            {
                get { return LinqToXsdTypeManager.Instance; }
            }
            #endregion

            /// <summary>
            /// Converts an XElement to this wrapper through XTypedServices with the shared type
            /// manager, like the leaf cast above.
            /// </summary>
            public static explicit operator BucketSelectionLocalType(XElement xe)
            {
                return XTypedServices.ToXTypedElement<BucketSelectionLocalType>(xe, LinqToXsdTypeManager.Instance);
            }

            public override XTypedElement Clone()
            {
                return XTypedServices.CloneXTypedElement<BucketSelectionLocalType>(this);
            }

            /// <summary>
            /// Maps "multibucket" to BucketList and "bucket" to the nested leaf class; these are
            /// the element types of the two list fields, and each name is added once because
            /// Dictionary.Add rejects a repeated key.
            /// </summary>
            private static void BuildElementDictionary()
            {
                localElementDictionary.Add(XName.Get("multibucket", ""), typeof(BucketList));
                localElementDictionary.Add(XName.Get("bucket", ""), typeof(HighlightSpecification.BucketSelectionLocalType.BucketLocalType));
            }

            /// <summary>
            /// Returns the model built by the static constructor, so every instance shares one
            /// object.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel()
            {
                return contentModel;
            }
        }
        #endregion

        #region Local Element/Type Classes
        /// <summary>
        /// Typed view of one "color-one-way" child element, whose content is any number of "field"
        /// children, each a FieldLocalType holding a string.
        /// </summary>
        public class ColorOneWayLocalType : XTypedElement, IXMetaData
        {
            /// <summary>
            /// Leaf for a "field" child element with string content; it mirrors BucketLocalType and
            /// differs only in the schema name it reports.
            /// </summary>
            public class FieldLocalType : XTypedElement, IXMetaData
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName
                {
                    get { return XName.Get("field", ""); }
                }

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin
                {
                    get { return SchemaOrigin.Fragment; }
                }

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager
                {
                    get { return LinqToXsdTypeManager.Instance; }
                }

                public static explicit operator FieldLocalType(XElement xe)
                {
                    return XTypedServices.ToXTypedElement<FieldLocalType>(xe, LinqToXsdTypeManager.Instance);
                }

                public override XTypedElement Clone()
                {
                    return XTypedServices.CloneXTypedElement<FieldLocalType>(this);
                }

                public FieldLocalType() : base() { }

                /// <summary>
                /// Returns null when no element is attached, otherwise the element text converted
                /// through xs:string; the setter writes through the same datatype.
                /// </summary>
                public string TypedValue
                {
                    get {
                        XElement xe = this.Untyped;
                        if (xe == null) return null;
                        return (string)XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(xe.Value, typeof(string));
                    }
                    set { SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype); }
                }

                ContentModelEntity IXMetaData.GetContentModel()
                {
                    return ContentModelEntity.Default;
                }
            }

            #region Private Members
            /// <summary>
            /// Null until Field is first read or assigned; assigning null to Field sets it back to
            /// null.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<FieldLocalType> _fieldElements;

            /// <summary>
            /// Static fields belong to each class separately, so this map shares no entries with
            /// the outer class's field of the same name.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static Dictionary<XName, Type> localElementDictionary;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;
            #endregion

            /// <summary>
            /// Creates the dictionary before BuildElementDictionary fills it, then builds a
            /// one-item content model for "field".
            /// </summary>
            static ColorOneWayLocalType()
            {
                localElementDictionary = new Dictionary<XName, Type>();
                BuildElementDictionary();
                contentModel = new UnorderedSequenceContentModelEntity
                (
                    new UnorderedSequenceItemContentModelEntity(XName.Get("field", ""), true)
                );
            }

            /// <summary>
            /// This class has only one child kind, so "field" gets rank 0.
            /// </summary>
            public ColorOneWayLocalType() : base()
            {
                RegisterChildElementOrder(XName.Get("field", ""), 0);
            }

            #region Public Properties
            /// <summary>
            /// The getter creates and caches an empty list for "field" children on first use; the
            /// setter follows the same rules as the lists in BucketSelectionLocalType: null clears
            /// the list, the first value initializes it, and later values replace its contents.
            /// </summary>
            public IList<FieldLocalType> Field
            {
                get {
                    if (_fieldElements == null)
                    {
                        _fieldElements = new XFeatureFlagTypedElementList<FieldLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("field", ""));
                    }
                    return _fieldElements;
                }
                set {
                    if (value == null)
                    {
                        if (_fieldElements != null)
                        {
                            _fieldElements.Clear();
                            _fieldElements = null;
                        }
                    }
                    else
                    {
                        if (_fieldElements == null)
                        {
                            _fieldElements = XFeatureFlagTypedElementList<FieldLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("field", ""));
                        }
                        else
                        {
                            XTypedServices.SetList(_fieldElements, value);
                        }
                    }
                }
            }
            #endregion

            #region IXMetaData Members
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
            {
                get {
                    return localElementDictionary;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                // This element name also names a boolean attribute on the outer class; that
                // attribute is kept in a separate list, ColorOneWay1.
                get { return XName.Get("color-one-way", ""); }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get { return SchemaOrigin.Fragment; }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager
            {
                get { return LinqToXsdTypeManager.Instance; }
            }
            #endregion

            /// <summary>
            /// Casts an XElement into this wrapper via XTypedServices and the shared type manager.
            /// </summary>
            public static explicit operator ColorOneWayLocalType(XElement xe)
            {
                return XTypedServices.ToXTypedElement<ColorOneWayLocalType>(xe, LinqToXsdTypeManager.Instance);
            }

            /// <summary>
            /// The result is typed as XTypedElement; cast it to ColorOneWayLocalType to reach
            /// Field.
            /// </summary>
            public override XTypedElement Clone()
            {
                return XTypedServices.CloneXTypedElement<ColorOneWayLocalType>(this);
            }

            /// <summary>
            /// Registers the single child name; it depends on the static constructor having created
            /// the dictionary first, or Add would hit a null reference.
            /// </summary>
            private static void BuildElementDictionary()
            {
                localElementDictionary.Add(XName.Get("field", ""), typeof(HighlightSpecification.ColorOneWayLocalType.FieldLocalType));
            }

            /// <summary>
            /// Returns the shared static content model with its single "field" item.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel()
            {
                return contentModel;
            }
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Element lists of the outer class, created lazily by the ColorOneWay and BucketSelection
        /// properties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<ColorOneWayLocalType> _colorOneWayElements;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<BucketSelectionLocalType> _bucketSelectionElements;

        /// <summary>
        /// Attribute lists: "color-one-way" is read as a nullable bool via XmlTypeCode.Boolean, the
        /// other three as strings; the 1 suffix on its property keeps it apart from the ColorOneWay
        /// element list, which has the same XML name.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<Nullable< bool >> _colorOneWay1Attributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _fieldAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _patternAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _typeAttributes;

        /// <summary>
        /// The outer class's own name-to-type map, filled by its BuildElementDictionary in the
        /// static constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;
        #endregion

        /// <summary>
        /// Wraps a parsed "highlight" XElement: (HighlightSpecification)element goes through
        /// XTypedServices with the shared type manager.
        /// </summary>
        public static explicit operator HighlightSpecification(XElement xe)
        {
            return XTypedServices.ToXTypedElement<HighlightSpecification>(xe, LinqToXsdTypeManager.Instance);
        }

        /// <summary>
        /// Runs once, before the class is first used: creates the map, fills it, then builds the
        /// content model for the two child names.
        /// </summary>
        static HighlightSpecification()
        {
            localElementDictionary = new Dictionary<XName, Type>();
            BuildElementDictionary();
            // Both items pass false here, while the nested classes pass true for theirs.
            contentModel = new UnorderedSequenceContentModelEntity
            (
                new UnorderedSequenceItemContentModelEntity(XName.Get("color-one-way", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("bucket-selection", ""), false)
            );
        }

        /// <summary>
        /// Ranks "color-one-way" as 0 and "bucket-selection" as 1, in the same order as the content
        /// model built by the static constructor.
        /// </summary>
        public HighlightSpecification() : base()
        {
            RegisterChildElementOrder(XName.Get("color-one-way", ""), 0);
            RegisterChildElementOrder(XName.Get("bucket-selection", ""), 1);
        }

        #region Public Properties
        /// <summary>
        /// Same lazy get and null-reset set as the nested lists; its items are ColorOneWayLocalType
        /// wrappers of "color-one-way" children.
        /// </summary>
        public IList<ColorOneWayLocalType> ColorOneWay
        {
            get {
                if (_colorOneWayElements == null)
                {
                    _colorOneWayElements = new XFeatureFlagTypedElementList<ColorOneWayLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("color-one-way", ""));
                }
                return _colorOneWayElements;
            }
            set {
                if (value == null)
                {
                    if (_colorOneWayElements != null)
                    {
                        _colorOneWayElements.Clear();
                        _colorOneWayElements = null;
                    }
                }
                else
                {
                    if (_colorOneWayElements == null)
                    {
                        _colorOneWayElements = XFeatureFlagTypedElementList<ColorOneWayLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("color-one-way", ""));
                    }
                    else
                    {
                        XTypedServices.SetList(_colorOneWayElements, value);
                    }
                }
            }
        }
        /// <summary>
        /// Repeated "bucket-selection" children, each wrapped as BucketSelectionLocalType; the
        /// getter creates the list on first read, and the setter clears on null, initializes on the
        /// first value and replaces contents afterwards.
        /// </summary>
        public IList<BucketSelectionLocalType> BucketSelection
        {
            get {
                if (_bucketSelectionElements == null)
                {
                    _bucketSelectionElements = new XFeatureFlagTypedElementList<BucketSelectionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("bucket-selection", ""));
                }
                return _bucketSelectionElements;
            }
            set {
                if (value == null)
                {
                    if (_bucketSelectionElements != null)
                    {
                        _bucketSelectionElements.Clear();
                        _bucketSelectionElements = null;
                    }
                }
                else
                {
                    if (_bucketSelectionElements == null)
                    {
                        _bucketSelectionElements = XFeatureFlagTypedElementList<BucketSelectionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("bucket-selection", ""));
                    }
                    else
                    {
                        XTypedServices.SetList(_bucketSelectionElements, value);
                    }
                }
            }
        }
        /// <summary>
        /// List of "color-one-way" attributes typed as nullable bool; unlike the element lists, its
        /// constructor and Initialize take an XmlTypeCode instead of the type manager.
        /// </summary>
        public XFeatureFlagTypedAttributeList<Nullable< bool >> ColorOneWay1
        {
            get {
                if (_colorOneWay1Attributes == null)
                {
                    _colorOneWay1Attributes = new XFeatureFlagTypedAttributeList<Nullable< bool >>(this, XName.Get("color-one-way", ""), XmlTypeCode.Boolean);
                }
                return _colorOneWay1Attributes;
            }
            // A null assignment clears and drops the cached attribute list; a non-null one builds
            // the list with Initialize the first time and otherwise passes the existing list and
            // the new items to SetList.
            set {
                if (value == null)
                {
                    if (_colorOneWay1Attributes != null)
                    {
                        _colorOneWay1Attributes.Clear();
                        _colorOneWay1Attributes = null;
                    }
                }
                else
                {
                    if (_colorOneWay1Attributes == null)
                    {
                        _colorOneWay1Attributes = XFeatureFlagTypedAttributeList<Nullable< bool >>.Initialize(this, value, XName.Get("color-one-way", ""), XmlTypeCode.Boolean);
                    }
                    else
                    {
                        XTypedServices.SetList<XFeatureFlagTypedAttribute<Nullable< bool >>>(_colorOneWay1Attributes, value);
                    }
                }
            }
        }
        /// <summary>
        /// String-typed "field" attributes, kept apart from the "field" child elements inside
        /// ColorOneWayLocalType; same lazy and reset rules as ColorOneWay1.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Field
        {
            get {
                if (_fieldAttributes == null)
                {
                    _fieldAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("field", ""), XmlTypeCode.String);
                }
                return _fieldAttributes;
            }
            set {
                if (value == null)
                {
                    if (_fieldAttributes != null)
                    {
                        _fieldAttributes.Clear();
                        _fieldAttributes = null;
                    }
                }
                else
                {
                    if (_fieldAttributes == null)
                    {
                        _fieldAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("field", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_fieldAttributes, value);
                    }
                }
            }
        }
        /// <summary>
        /// String-typed "pattern" attributes, created with XmlTypeCode.String on first access and
        /// reset by assigning null.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Pattern
        {
            get {
                if (_patternAttributes == null)
                {
                    _patternAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("pattern", ""), XmlTypeCode.String);
                }
                return _patternAttributes;
            }
            set {
                if (value == null)
                {
                    if (_patternAttributes != null)
                    {
                        _patternAttributes.Clear();
                        _patternAttributes = null;
                    }
                }
                else
                {
                    if (_patternAttributes == null)
                    {
                        _patternAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("pattern", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_patternAttributes, value);
                    }
                }
            }
        }
        /// <summary>
        /// String-typed "type" attributes, with the same creation and reset rules as Pattern.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Type
        {
            get {
                if (_typeAttributes == null)
                {
                    _typeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("type", ""), XmlTypeCode.String);
                }
                return _typeAttributes;
            }
            set {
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
                        XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_typeAttributes, value);
                    }
                }
            }
        }
        #endregion

        #region IXMetaData Members
        /// <summary>
        /// Exposes the outer map from child names to the nested wrapper classes, as built by
        /// BuildElementDictionary.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary
        {
            get {
                return localElementDictionary;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName
        {
            // Name of the element this class wraps, "highlight", unqualified like every name in
            // this file.
            get { return XName.Get("highlight", ""); }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get { return SchemaOrigin.Fragment; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get { return LinqToXsdTypeManager.Instance; }
        }
        #endregion

        /// <summary>
        /// Cloning goes through XTypedServices for this exact type; the result is typed as
        /// XTypedElement and needs a cast back.
        /// </summary>
        public override XTypedElement Clone()
        {
            return XTypedServices.CloneXTypedElement<HighlightSpecification>(this);
        }

        /// <summary>
        /// Called only from the static constructor, after the dictionary exists.
        /// </summary>
        private static void BuildElementDictionary()
        {
            // The map sends each name to the element class that the ColorOneWay and
            // BucketSelection lists create.
            localElementDictionary.Add(XName.Get("color-one-way", ""), typeof(HighlightSpecification.ColorOneWayLocalType));
            localElementDictionary.Add(XName.Get("bucket-selection", ""), typeof(HighlightSpecification.BucketSelectionLocalType));
        }

        /// <summary>
        /// Returns the shared model that lists "color-one-way" and "bucket-selection" as an
        /// unordered sequence.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return contentModel;
        }
    }
}
#pragma warning restore 1591
