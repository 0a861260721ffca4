/*
 * Wraps the XML "relationship" element of a data source's object graph in typed objects. A
 * relationship holds lists of "expression", "first-end-point" and "second-end-point" children, and
 * each end point exposes five attributes as typed lists. Every list property builds its list on
 * first read, binds it to the owning element and an XML name, and keeps it in a field so later
 * reads return the same object. Setters do one of three things: seed a new list from the given
 * one, refill the cached list, or, on null, clear and drop it. Static setup fills a
 * child-name-to-type dictionary and a content model, and the IXMetaData members hand these back to
 * the type manager.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics;
    using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using System.Xml.XPath;
    using global::Xml.Schema.Linq;

    public partial class WorkbookDataSources : XTypedElement, IXMetaData {
        
        public partial class DataSourceLocalType : XTypedElement, ISeldavexFileRootElement, IXMetaData {

            public partial class ObjectGraphLocalType : XTypedElement, IXMetaData {
                    
                public partial class RelationshipsLocalType : XTypedElement, IXMetaData {
                        
                    public partial class RelationshipLocalType : XTypedElement, IXMetaData {

                            #region Constructors and Destructors
                            /// <summary>
                            /// Runs once for the type, before any instance or static member is
                            /// used. It fills the shared name-to-type dictionary and then builds a
                            /// content model of three children in an unordered sequence. Both are
                            /// static, so every RelationshipLocalType instance reads the same
                            /// dictionary and the same model. If anything here throws, for example
                            /// a repeated key in the dictionary, the exception surfaces as a
                            /// TypeInitializationException and the type stays unusable for the rest
                            /// of the process.
                            /// </summary>
                            static RelationshipLocalType()
                            {
                                // Dictionary.Add rejects a key it already holds, so this fill may
                                // run only once. The static constructor is its only caller here,
                                // which guarantees that.
                                BuildElementDictionary();
                                // All three names are built with an empty namespace string, as
                                // everywhere else in this file. The XML must therefore carry these
                                // children unqualified; a child in some namespace has a different
                                // XName and would not match.
                                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[]
                                {
                                    new UnorderedSequenceItemContentModelEntity(XName.Get("expression", ""), false),
                                    new UnorderedSequenceItemContentModelEntity(XName.Get("first-end-point", ""), false),
                                    new UnorderedSequenceItemContentModelEntity(XName.Get("second-end-point", ""), false)
                                });
                            }
                            
                            /// <summary>
                            /// Runs for each new instance and gives each child an order index:
                            /// expression 0, first-end-point 1, second-end-point 2. The indexes
                            /// follow the order of the items in the static content model. All three
                            /// are registered before any list property can be touched, because they
                            /// run in the constructor.
                            /// </summary>
                            public RelationshipLocalType()
                            {
                                // Index 0 places expression first among the three registered
                                // children, ahead of both end points.
                                RegisterChildElementOrder(XName.Get("expression", ""), 0);
                                RegisterChildElementOrder(XName.Get("first-end-point", ""), 1);
                                RegisterChildElementOrder(XName.Get("second-end-point", ""), 2);
                            }
                            #endregion

                            #region Public Properties

                            /// <summary>
                            /// Exposes the expression children as a list of
                            /// SQLExpressionGExpression. Reading never returns null: the first read
                            /// creates the list and later reads return the cached one. Code that
                            /// holds the list therefore sees the same object until a null set drops
                            /// it.
                            /// </summary>
                            public IList<SQLExpressionGExpression>
                                Expression
                            {
                                get
                                {
                                    // The field is null in two cases: before the first read, and
                                    // after the setter was given null. In both cases a new list is
                                    // built here.
                                    if (this._expressionElements == null)
                                    {
                                            // The new list is bound to this element, the shared
                                            // type manager and the unqualified name expression.
                                            // That ties it to this element's expression children
                                            // instead of to some other node.
                                            this._expressionElements = new FeatureFlag.XFeatureFlagTypedElementList<
                                            SQLExpressionGExpression>(
                                                (XTypedElement) this,
                                                LinqToXsdTypeManager.Instance,
                                                XName.Get("expression", ""));

                                    }

                                    return this._expressionElements;
                                }
                                // Handles three cases. A null value clears and forgets the cached
                                // list. A non-null value with no cached list builds one through
                                // Initialize, seeded from the value. A non-null value with a
                                // cached list goes through SetList, so the field keeps its object.
                                // Example: after a read has created the list, setting a two-item
                                // list takes the SetList path, and a reference taken earlier from
                                // the getter still points at the list that was handed to SetList.
                                set
                                {
                                    // Setting null on a property that was never read does nothing,
                                    // because the field is still null and there is nothing to
                                    // clear.
                                    if (value == null)
                                    {
                                        if (this._expressionElements != null)
                                        {
                                            // The list is cleared through itself before the
                                            // reference is dropped, so clearing is not skipped by
                                            // simply forgetting the list. The next read then
                                            // builds a new list over this element.
                                            this._expressionElements.Clear();
                                            this._expressionElements = null;
                                        }
                                    }
                                    else
                                    {
                                        // Initialize takes the value as a seed. The getter's
                                        // constructor, by contrast, starts from the element and
                                        // name alone.
                                        if (this._expressionElements == null)
                                        {
                                            // Initialize takes its arguments in this order:
                                            // element, type manager, then value, then name. The
                                            // attribute lists further down pass them in a
                                            // different order.
                                            this._expressionElements = FeatureFlag.XFeatureFlagTypedElementList<
                                                SQLExpressionGExpression>
                                                .Initialize(
                                                    (XTypedElement) this,
                                                    LinqToXsdTypeManager.Instance,
                                                    value,
                                                    XName.Get("expression", ""));
                                        }
                                        else
                                        {
                                            // Reusing the cached list keeps any reference a caller
                                            // got from the getter pointing at the list this
                                            // element uses.
                                            XTypedServices.SetList(this._expressionElements, value);
                                        }

                                    }
                                }
                            }
                            /// <summary>
                            /// Follows the same lazy, cached pattern as Expression, applied to the
                            /// first-end-point children, each typed as the nested
                            /// FirstEndPointLocalType.
                            /// </summary>
                            public IList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.
                                RelationshipsLocalType.RelationshipLocalType.FirstEndPointLocalType>
                                FirstEndPoint
                            {
                                get
                                {
                                    // Built only on the first read, or on the first read after a
                                    // null set.
                                    if (this._firstEndPointElements == null)
                                    {
                                        // Bound to the name first-end-point, which is the second
                                        // item of the content model and has order index 1.
                                        this._firstEndPointElements = new FeatureFlag.XFeatureFlagTypedElementList<
                                            Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.
                                            RelationshipsLocalType.RelationshipLocalType.FirstEndPointLocalType>(
                                                (XTypedElement) this,
                                                LinqToXsdTypeManager.Instance,
                                                XName.Get("first-end-point", ""));

                                    }

                                    return this._firstEndPointElements;
                                }
                                // Uses the same three-way setter as Expression: null clears and
                                // drops the list, the first non-null value seeds through
                                // Initialize, and a later value refills the cached list.
                                set
                                {
                                    if (value == null)
                                    {
                                        if (this._firstEndPointElements != null)
                                        {
                                            // As with Expression, the cached list is cleared
                                            // before its field is set to null.
                                            this._firstEndPointElements.Clear();
                                            this._firstEndPointElements = null;
                                        }
                                    }
                                    else
                                    {
                                        if (this._firstEndPointElements == null)
                                        {
                                            // Seeds a new first-end-point list from the value
                                            // because no list has been cached yet.
                                            this._firstEndPointElements = FeatureFlag.XFeatureFlagTypedElementList<
                                                Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.
                                                RelationshipsLocalType.RelationshipLocalType.FirstEndPointLocalType>
                                                .Initialize(
                                                    (XTypedElement) this,
                                                    LinqToXsdTypeManager.Instance,
                                                    value,
                                                    XName.Get("first-end-point", ""));
                                        }
                                        else
                                        {
                                            // Keeps the same list object in the field, so earlier
                                            // references to FirstEndPoint stay current.
                                            XTypedServices.SetList(this._firstEndPointElements, value);
                                        }

                                    }
                                }
                            }

                            /// <summary>
                            /// Follows the same lazy, cached pattern again, for the
                            /// second-end-point children typed as SecondEndPointLocalType.
                            /// </summary>
                            public IList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.
                                RelationshipsLocalType.RelationshipLocalType.SecondEndPointLocalType>
                                SecondEndPoint
                            {
                                get
                                {
                                    // Null before the first read and after a null set, exactly as
                                    // for the other two lists.
                                    if (this._secondEndPointElements == null)
                                    {
                                        // Bound to the name second-end-point, which is the third
                                        // content-model item and has order index 2.
                                        this._secondEndPointElements = new FeatureFlag.XFeatureFlagTypedElementList<
                                            Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.
                                            RelationshipsLocalType.RelationshipLocalType.SecondEndPointLocalType>(
                                                (XTypedElement) this,
                                                LinqToXsdTypeManager.Instance,
                                                XName.Get("second-end-point", ""));

                                    }

                                    return this._secondEndPointElements;
                                }
                                // Uses the same three-way setter as the other two child lists.
                                set
                                {
                                    if (value == null)
                                    {
                                        if (this._secondEndPointElements != null)
                                        {
                                            // The list is cleared before the reference is dropped.
                                            // The next read builds a new list bound to this
                                            // element.
                                            this._secondEndPointElements.Clear();
                                            this._secondEndPointElements = null;
                                        }
                                    }
                                    else
                                    {
                                        if (this._secondEndPointElements == null)
                                        {
                                            // Initialize seeds a new list from the value because
                                            // the field was still null.
                                            this._secondEndPointElements = FeatureFlag.XFeatureFlagTypedElementList<
                                                Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.
                                                RelationshipsLocalType.RelationshipLocalType.SecondEndPointLocalType>
                                                .Initialize(
                                                    (XTypedElement) this,
                                                    LinqToXsdTypeManager.Instance,
                                                    value,
                                                    XName.Get("second-end-point", ""));
                                        }
                                        else
                                        {
                                            // Refills the existing list through SetList, leaving
                                            // the field pointing at the same object.
                                            XTypedServices.SetList(this._secondEndPointElements, value);
                                        }

                                    }
                                }
                            }
                            #endregion

                #region Private Methods
                /// <summary>
                /// Maps each child name to the element type of its items, although all three are
                /// exposed as lists. The names must match those registered in the constructor and
                /// content model.
                /// </summary>
                private static void BuildElementDictionary()
                {
                    // Keys are unqualified names. A second call to this method would throw on the
                    // first repeated key.
                    localElementDictionary.Add(XName.Get("expression", ""), typeof(SQLExpressionGExpression));
                    localElementDictionary.Add(XName.Get("first-end-point", ""), typeof(FirstEndPointLocalType));
                    localElementDictionary.Add(XName.Get("second-end-point", ""), typeof(SecondEndPointLocalType));
                }
                #endregion

                #region IXMetaData Members
                /// <summary>
                /// Returns the static dictionary, so every instance hands back one shared object. A
                /// change made through this property would affect all relationships.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
                {
                    get { return localElementDictionary; }
                }

                /// <summary>
                /// Reports the unqualified name relationship, the element this type wraps. It is in
                /// no namespace, like its child names.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName
                {
                    get { return XName.Get("relationship", ""); }
                }

                /// <summary>
                /// Reports SchemaOrigin.Fragment, the same value that both end-point types in this
                /// file report.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin
                {
                    get { return SchemaOrigin.Fragment; }
                }

                /// <summary>
                /// Returns the same singleton that every list in this file is built with, so
                /// metadata lookups and list binding use one manager.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager
                {
                    get { return LinqToXsdTypeManager.Instance; }
                }
                #endregion

                #region ICloneable Methods
                /// <summary>
                /// Passes the concrete type to CloneXTypedElement, so the clone is created as a
                /// RelationshipLocalType. The return type stays XTypedElement because this
                /// overrides the base method, so callers must cast to reach Expression and the
                /// end-point lists.
                /// </summary>
                public override XTypedElement Clone()
                {
                    return XTypedServices.CloneXTypedElement<RelationshipLocalType>(this);
                }
                #endregion

                /// <summary>
                /// Returns the static model built in the static constructor, which all instances
                /// share.
                /// </summary>
                ContentModelEntity IXMetaData.GetContentModel()
                {
                    return contentModel;
                }
            
                        public partial class FirstEndPointLocalType : XTypedElement, IXMetaData {
                            #region Explicit conversion operators
                            /// <summary>
                            /// Defines explicit conversion of XElement to FirstEndPointLocalType
                            /// </summary>
                            public static explicit operator
                                Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.
                                RelationshipsLocalType.RelationshipLocalType.FirstEndPointLocalType
                                (XElement xe)
                            { 
                                // Wraps an existing XElement as FirstEndPointLocalType through the
                                // shared type manager. The operator is explicit, so a cast such as
                                // (FirstEndPointLocalType)xe has to be written out.
                                return
                                    XTypedServices.ToXTypedElement<
                                    Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.
                                    RelationshipsLocalType.RelationshipLocalType.FirstEndPointLocalType>
                                    (xe, LinqToXsdTypeManager.Instance);
                            }
                            #endregion explicit conversion operators

                            #region Constructors and Destructors
                            
                            /// <summary>
                            /// Unlike RelationshipLocalType, this constructor registers no child
                            /// order. The type exposes only attribute lists, and its content model
                            /// is the default one.
                            /// </summary>
                            public FirstEndPointLocalType()
                            {
                            }
                            #endregion
                            #region Public Properties
                            /// <summary>
                            /// Exposes the guaranteed-value attribute as a list of strings, not as
                            /// a single value. The list is created on first read and tagged
                            /// XmlTypeCode.String, matching its item type.
                            /// </summary>
                            public FeatureFlag.XFeatureFlagTypedAttributeList<string>
                                GuaranteedValue
                            {
                                get
                                {
                                    // Null before the first read and after a null set. In either
                                    // case the getter builds a new list bound to this element.
                                    if (this._guaranteedValueAttributes == null)
                                    {
                                        this._guaranteedValueAttributes = 
                                            new FeatureFlag.XFeatureFlagTypedAttributeList<string>(
                                                this, XName.Get("guaranteed-value", ""), XmlTypeCode.String);
                                    }

                                    return this._guaranteedValueAttributes;
                                }
                                // Uses the same three-way setter as the relationship's child
                                // lists. Note that attribute-list Initialize takes the value
                                // before the name and the type code, and gets no type manager.
                                set
                                {
                                    if (value == null)
                                    {
                                        if (this._guaranteedValueAttributes != null)
                                        {
                                            // Clears through the list before dropping it, so the
                                            // next read starts from a newly built list.
                                            this._guaranteedValueAttributes.Clear();
                                            this._guaranteedValueAttributes = null;
                                        }
                                    }
                                    else
                                    {
                                        if (this._guaranteedValueAttributes == null)
                                        {
                                            // Seeds a new attribute list from the value, with the
                                            // same name and type code the getter would use.
                                            this._guaranteedValueAttributes = 
                                                FeatureFlag.XFeatureFlagTypedAttributeList<string>
                                                    .Initialize(this, value, XName.Get("guaranteed-value", ""),
                                                        XmlTypeCode.String);
                                        }
                                        else
                                        {
                                            // Keeps the cached object in the field, so a reference
                                            // from an earlier read stays in use.
                                            XTypedServices.SetList(this._guaranteedValueAttributes, value);
                                        }
                                    }
                                }
                            }

                            /// <summary>
                            /// Exposes is-db-set-guaranteed-value as a list of bool? tagged
                            /// XmlTypeCode.Boolean. The nullable item type lets an entry hold no
                            /// value at all.
                            /// </summary>
                            public FeatureFlag.XFeatureFlagTypedAttributeList<bool?>
                                IsDbSetGuaranteedValue
                            {
                                get
                                {
                                    // Built on first read, with the Boolean type code that matches
                                    // the bool? item type.
                                    if (this._isDbSetGuaranteedValueAttributes == null)
                                    {
                                        this._isDbSetGuaranteedValueAttributes = 
                                            new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(
                                                this, XName.Get("is-db-set-guaranteed-value", ""), XmlTypeCode.Boolean);
                                    }

                                    return this._isDbSetGuaranteedValueAttributes;
                                }
                                // Follows the same rules as GuaranteedValue: null clears and
                                // drops, the first value seeds, and later values refill.
                                set
                                {
                                    if (value == null)
                                    {
                                        if (this._isDbSetGuaranteedValueAttributes != null)
                                        {
                                            // Clears before dropping, as in every setter in this
                                            // file.
                                            this._isDbSetGuaranteedValueAttributes.Clear();
                                            this._isDbSetGuaranteedValueAttributes = null;
                                        }
                                    }
                                    else
                                    {
                                        if (this._isDbSetGuaranteedValueAttributes == null)
                                        {
                                            // The value comes before the name here, following the
                                            // attribute-list argument order.
                                            this._isDbSetGuaranteedValueAttributes = 
                                                FeatureFlag.XFeatureFlagTypedAttributeList<bool?>
                                                    .Initialize(this, value, XName.Get("is-db-set-guaranteed-value", ""),
                                                        XmlTypeCode.Boolean);
                                        }
                                        else
                                        {
                                            // Reuses the cached bool? list instead of replacing
                                            // it.
                                            XTypedServices.SetList(this._isDbSetGuaranteedValueAttributes, value);
                                        }
                                    }
                                }
                            }

                            /// <summary>
                            /// Exposes is-db-set-unique-key as a bool? list with the Boolean type
                            /// code, built and cached like the other attribute lists.
                            /// </summary>
                            public FeatureFlag.XFeatureFlagTypedAttributeList<bool?>
                                IsDbSetUniqueKey
                            {
                                get
                                {
                                    // Built on first read or after a null set.
                                    if (this._isDbSetUniqueKeyAttributes == null)
                                    {
                                        this._isDbSetUniqueKeyAttributes = 
                                            new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(
                                                this, XName.Get("is-db-set-unique-key", ""), XmlTypeCode.Boolean);
                                    }

                                    return this._isDbSetUniqueKeyAttributes;
                                }
                                // Uses the same three-way setter. A null value on a list that was
                                // never read changes nothing.
                                set
                                {
                                    if (value == null)
                                    {
                                        if (this._isDbSetUniqueKeyAttributes != null)
                                        {
                                            // The cached list is cleared before the field returns
                                            // to null.
                                            this._isDbSetUniqueKeyAttributes.Clear();
                                            this._isDbSetUniqueKeyAttributes = null;
                                        }
                                    }
                                    else
                                    {
                                        if (this._isDbSetUniqueKeyAttributes == null)
                                        {
                                            // Seeds from the value, using the attribute name
                                            // is-db-set-unique-key and the Boolean type code.
                                            this._isDbSetUniqueKeyAttributes = 
                                                FeatureFlag.XFeatureFlagTypedAttributeList<bool?>
                                                    .Initialize(this, value, XName.Get("is-db-set-unique-key", ""),
                                                        XmlTypeCode.Boolean);
                                        }
                                        else
                                        {
                                            // Refills the cached list, so its identity does not
                                            // change.
                                            XTypedServices.SetList(this._isDbSetUniqueKeyAttributes, value);
                                        }
                                    }
                                }
                            }

                            /// <summary>
                            /// Exposes the object-id attribute as a string list tagged
                            /// XmlTypeCode.String, built on first read.
                            /// </summary>
                            public FeatureFlag.XFeatureFlagTypedAttributeList<string>
                                ObjectId
                            {
                                get
                                {
                                    // Built on first read or after a null set.
                                    if (this._objectIdAttributes == null)
                                    {
                                        this._objectIdAttributes = 
                                            new FeatureFlag.XFeatureFlagTypedAttributeList<string>(
                                                this, XName.Get("object-id", ""), XmlTypeCode.String);
                                    }

                                    return this._objectIdAttributes;
                                }
                                // Uses the same three-way setter as the other attribute lists.
                                set
                                {
                                    if (value == null)
                                    {
                                        if (this._objectIdAttributes != null)
                                        {
                                            // Clears before dropping the reference.
                                            this._objectIdAttributes.Clear();
                                            this._objectIdAttributes = null;
                                        }
                                    }
                                    else
                                    {
                                        if (this._objectIdAttributes == null)
                                        {
                                            // Seeds a new object-id list from the value.
                                            this._objectIdAttributes = 
                                                FeatureFlag.XFeatureFlagTypedAttributeList<string>
                                                    .Initialize(this, value, XName.Get("object-id", ""),
                                                        XmlTypeCode.String);
                                        }
                                        else
                                        {
                                            // Keeps the existing list and hands it to SetList with
                                            // the value.
                                            XTypedServices.SetList(this._objectIdAttributes, value);
                                        }
                                    }
                                }
                            }

                            /// <summary>
                            /// Exposes the unique-key attribute as a string list, built and cached
                            /// the same way.
                            /// </summary>
                            public FeatureFlag.XFeatureFlagTypedAttributeList<string>
                                UniqueKey
                            {
                                get
                                {
                                    // Built on first read or after a null set.
                                    if (this._uniqueKeyAttributes == null)
                                    {
                                        this._uniqueKeyAttributes = 
                                            new FeatureFlag.XFeatureFlagTypedAttributeList<string>(
                                                this, XName.Get("unique-key", ""), XmlTypeCode.String);
                                    }

                                    return this._uniqueKeyAttributes;
                                }
                                // Uses the same three-way setter.
                                set
                                {
                                    if (value == null)
                                    {
                                        if (this._uniqueKeyAttributes != null)
                                        {
                                            // Clears before dropping the reference.
                                            this._uniqueKeyAttributes.Clear();
                                            this._uniqueKeyAttributes = null;
                                        }
                                    }
                                    else
                                    {
                                        if (this._uniqueKeyAttributes == null)
                                        {
                                            // Seeds a new unique-key list from the value.
                                            this._uniqueKeyAttributes = 
                                                FeatureFlag.XFeatureFlagTypedAttributeList<string>
                                                    .Initialize(this, value, XName.Get("unique-key", ""),
                                                        XmlTypeCode.String);
                                        }
                                        else
                                        {
                                            // Refills the cached list in place.
                                            XTypedServices.SetList(this._uniqueKeyAttributes, value);
                                        }
                                    }
                                }
                            }
                            #endregion

                            #region Private Fields
                            /// <summary>
                            /// Each backing field stays null until its property is read or set to a
                            /// non-null list, and returns to null on a null set. The attribute
                            /// hides these fields from the debugger. Reading the matching property
                            /// in a watch window instead creates the list as a side effect.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            private FeatureFlag.XFeatureFlagTypedAttributeList<string>
                            _guaranteedValueAttributes;
                            /// <summary>
                            /// Backs IsDbSetGuaranteedValue and follows the same null-until-used
                            /// rule.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            private FeatureFlag.XFeatureFlagTypedAttributeList<bool?>
                            _isDbSetGuaranteedValueAttributes;
                            /// <summary>
                            /// Backs IsDbSetUniqueKey.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            private FeatureFlag.XFeatureFlagTypedAttributeList<bool?>
                            _isDbSetUniqueKeyAttributes;
                            /// <summary>
                            /// Backs ObjectId.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            private FeatureFlag.XFeatureFlagTypedAttributeList<string>
                            _objectIdAttributes;
                            /// <summary>
                            /// Backs UniqueKey.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            private FeatureFlag.XFeatureFlagTypedAttributeList<string>
                            _uniqueKeyAttributes;
                            #endregion

                            #region IXMetaData Members
                            /// <summary>
                            /// Reports the unqualified name first-end-point, the same name the
                            /// relationship uses for this child's list.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            XName IXMetaData.SchemaName
                            {
                                get { return XName.Get("first-end-point", ""); }
                            }

                            /// <summary>
                            /// Reports SchemaOrigin.Fragment, the same value the relationship type
                            /// reports.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            SchemaOrigin IXMetaData.TypeOrigin
                            {
                                get { return SchemaOrigin.Fragment; }
                            }

                            /// <summary>
                            /// Returns the shared singleton, the same one the explicit conversion
                            /// operator uses.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            ILinqToXsdTypeManager IXMetaData.TypeManager
                            {
                                get { return LinqToXsdTypeManager.Instance; }
                            }
                            #endregion

                            #region ICloneable Methods
                            /// <summary>
                            /// Passes the concrete type so the clone is built as
                            /// FirstEndPointLocalType. Callers cast the XTypedElement result back
                            /// to reach the attribute lists.
                            /// </summary>
                            public override XTypedElement Clone()
                            {
                                return XTypedServices.CloneXTypedElement<FirstEndPointLocalType>(this);
                            }
                            #endregion

                        /// <summary>
                        /// Returns the library's default model, since this type declares no child
                        /// elements and carries its data only in attributes.
                        /// </summary>
                        ContentModelEntity IXMetaData.GetContentModel()
                        {
                            return global::Xml.Schema.Linq.ContentModelEntity.Default;
                        }
                        }
            
                        public partial class SecondEndPointLocalType : XTypedElement, IXMetaData {
                            #region Explicit conversion operators
                            /// <summary>
                            /// Defines explicit conversion of XElement to SecondEndPointLocalType
                            /// </summary>
                            public static explicit operator 
                                Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.
                                RelationshipsLocalType.RelationshipLocalType.SecondEndPointLocalType
                                (XElement xe)
                            { 
                                // Wraps an XElement as SecondEndPointLocalType through the shared
                                // type manager, in the same way as the first end point's explicit
                                // conversion.
                                return
                                    XTypedServices.ToXTypedElement<
                                    Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.
                                    RelationshipsLocalType.RelationshipLocalType.SecondEndPointLocalType>
                                    (xe, LinqToXsdTypeManager.Instance);
                            }
                            #endregion explicit conversion operators

                            #region Constructors and Destructors
                            
                            /// <summary>
                            /// Empty for the same reason as FirstEndPointLocalType: the type has no
                            /// children to order, only attributes.
                            /// </summary>
                            public SecondEndPointLocalType()
                            {
                            }
                            #endregion
                            #region Public Properties
                            /// <summary>
                            /// Exposes the same guaranteed-value string attribute as the first end
                            /// point, lazily built and cached.
                            /// </summary>
                            public FeatureFlag.XFeatureFlagTypedAttributeList<string>
                                GuaranteedValue
                            {
                                get
                                {
                                    // Built on first read or after a null set.
                                    if (this._guaranteedValueAttributes == null)
                                    {
                                        this._guaranteedValueAttributes = 
                                            new FeatureFlag.XFeatureFlagTypedAttributeList<string>(
                                                this, XName.Get("guaranteed-value", ""), XmlTypeCode.String);
                                    }

                                    return this._guaranteedValueAttributes;
                                }
                                // Uses the same three-way setter. The field on this type is
                                // separate from the one on FirstEndPointLocalType, so the two end
                                // points never share a list.
                                set
                                {
                                    if (value == null)
                                    {
                                        if (this._guaranteedValueAttributes != null)
                                        {
                                            // Clears before dropping the reference.
                                            this._guaranteedValueAttributes.Clear();
                                            this._guaranteedValueAttributes = null;
                                        }
                                    }
                                    else
                                    {
                                        if (this._guaranteedValueAttributes == null)
                                        {
                                            // Seeds a new list, value first and then name and type
                                            // code.
                                            this._guaranteedValueAttributes = 
                                                FeatureFlag.XFeatureFlagTypedAttributeList<string>
                                                    .Initialize(this, value, XName.Get("guaranteed-value", ""),
                                                        XmlTypeCode.String);
                                        }
                                        else
                                        {
                                            // Refills the cached list in place.
                                            XTypedServices.SetList(this._guaranteedValueAttributes, value);
                                        }
                                    }
                                }
                            }

                            /// <summary>
                            /// Exposes is-db-set-guaranteed-value as a bool? list with the Boolean
                            /// type code.
                            /// </summary>
                            public FeatureFlag.XFeatureFlagTypedAttributeList<bool?>
                                IsDbSetGuaranteedValue
                            {
                                get
                                {
                                    // Built on first read or after a null set.
                                    if (this._isDbSetGuaranteedValueAttributes == null)
                                    {
                                        this._isDbSetGuaranteedValueAttributes = 
                                            new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(
                                                this, XName.Get("is-db-set-guaranteed-value", ""), XmlTypeCode.Boolean);
                                    }

                                    return this._isDbSetGuaranteedValueAttributes;
                                }
                                // Uses the same three-way setter.
                                set
                                {
                                    if (value == null)
                                    {
                                        if (this._isDbSetGuaranteedValueAttributes != null)
                                        {
                                            // Clears before dropping the reference.
                                            this._isDbSetGuaranteedValueAttributes.Clear();
                                            this._isDbSetGuaranteedValueAttributes = null;
                                        }
                                    }
                                    else
                                    {
                                        if (this._isDbSetGuaranteedValueAttributes == null)
                                        {
                                            // Seeds from the value with the Boolean type code.
                                            this._isDbSetGuaranteedValueAttributes = 
                                                FeatureFlag.XFeatureFlagTypedAttributeList<bool?>
                                                    .Initialize(this, value, XName.Get("is-db-set-guaranteed-value", ""),
                                                        XmlTypeCode.Boolean);
                                        }
                                        else
                                        {
                                            // Keeps the same list object.
                                            XTypedServices.SetList(this._isDbSetGuaranteedValueAttributes, value);
                                        }
                                    }
                                }
                            }

                            /// <summary>
                            /// Exposes is-db-set-unique-key as a bool? list with the Boolean type
                            /// code.
                            /// </summary>
                            public FeatureFlag.XFeatureFlagTypedAttributeList<bool?>
                                IsDbSetUniqueKey
                            {
                                get
                                {
                                    // Built on first read or after a null set.
                                    if (this._isDbSetUniqueKeyAttributes == null)
                                    {
                                        this._isDbSetUniqueKeyAttributes = 
                                            new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(
                                                this, XName.Get("is-db-set-unique-key", ""), XmlTypeCode.Boolean);
                                    }

                                    return this._isDbSetUniqueKeyAttributes;
                                }
                                // Uses the same three-way setter.
                                set
                                {
                                    if (value == null)
                                    {
                                        if (this._isDbSetUniqueKeyAttributes != null)
                                        {
                                            // Clears before dropping the reference.
                                            this._isDbSetUniqueKeyAttributes.Clear();
                                            this._isDbSetUniqueKeyAttributes = null;
                                        }
                                    }
                                    else
                                    {
                                        if (this._isDbSetUniqueKeyAttributes == null)
                                        {
                                            // Seeds a new list from the value.
                                            this._isDbSetUniqueKeyAttributes = 
                                                FeatureFlag.XFeatureFlagTypedAttributeList<bool?>
                                                    .Initialize(this, value, XName.Get("is-db-set-unique-key", ""),
                                                        XmlTypeCode.Boolean);
                                        }
                                        else
                                        {
                                            // Refills the cached list in place.
                                            XTypedServices.SetList(this._isDbSetUniqueKeyAttributes, value);
                                        }
                                    }
                                }
                            }

                            /// <summary>
                            /// Exposes object-id as a string list, built on first read.
                            /// </summary>
                            public FeatureFlag.XFeatureFlagTypedAttributeList<string>
                                ObjectId
                            {
                                get
                                {
                                    // Built on first read or after a null set.
                                    if (this._objectIdAttributes == null)
                                    {
                                        this._objectIdAttributes = 
                                            new FeatureFlag.XFeatureFlagTypedAttributeList<string>(
                                                this, XName.Get("object-id", ""), XmlTypeCode.String);
                                    }

                                    return this._objectIdAttributes;
                                }
                                // Uses the same three-way setter.
                                set
                                {
                                    if (value == null)
                                    {
                                        if (this._objectIdAttributes != null)
                                        {
                                            // Clears before dropping the reference.
                                            this._objectIdAttributes.Clear();
                                            this._objectIdAttributes = null;
                                        }
                                    }
                                    else
                                    {
                                        if (this._objectIdAttributes == null)
                                        {
                                            // Seeds a new object-id list from the value.
                                            this._objectIdAttributes = 
                                                FeatureFlag.XFeatureFlagTypedAttributeList<string>
                                                    .Initialize(this, value, XName.Get("object-id", ""),
                                                        XmlTypeCode.String);
                                        }
                                        else
                                        {
                                            // Keeps the cached list and passes it to SetList with
                                            // the value.
                                            XTypedServices.SetList(this._objectIdAttributes, value);
                                        }
                                    }
                                }
                            }

                            /// <summary>
                            /// Exposes unique-key as a string list, built on first read.
                            /// </summary>
                            public FeatureFlag.XFeatureFlagTypedAttributeList<string>
                                UniqueKey
                            {
                                get
                                {
                                    // Built on first read or after a null set.
                                    if (this._uniqueKeyAttributes == null)
                                    {
                                        this._uniqueKeyAttributes = 
                                            new FeatureFlag.XFeatureFlagTypedAttributeList<string>(
                                                this, XName.Get("unique-key", ""), XmlTypeCode.String);
                                    }

                                    return this._uniqueKeyAttributes;
                                }
                                // Uses the same three-way setter.
                                set
                                {
                                    if (value == null)
                                    {
                                        if (this._uniqueKeyAttributes != null)
                                        {
                                            // Clears before dropping the reference.
                                            this._uniqueKeyAttributes.Clear();
                                            this._uniqueKeyAttributes = null;
                                        }
                                    }
                                    else
                                    {
                                        if (this._uniqueKeyAttributes == null)
                                        {
                                            // Seeds a new unique-key list from the value.
                                            this._uniqueKeyAttributes = 
                                                FeatureFlag.XFeatureFlagTypedAttributeList<string>
                                                    .Initialize(this, value, XName.Get("unique-key", ""),
                                                        XmlTypeCode.String);
                                        }
                                        else
                                        {
                                            // Refills the cached list in place.
                                            XTypedServices.SetList(this._uniqueKeyAttributes, value);
                                        }
                                    }
                                }
                            }
                            #endregion

                            #region Private Fields
                            /// <summary>
                            /// These backing fields mirror those of FirstEndPointLocalType: each is
                            /// null until used, returns to null on a null set, and is hidden from
                            /// the debugger.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            private FeatureFlag.XFeatureFlagTypedAttributeList<string>
                            _guaranteedValueAttributes;
                            /// <summary>
                            /// Backs IsDbSetGuaranteedValue.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            private FeatureFlag.XFeatureFlagTypedAttributeList<bool?>
                            _isDbSetGuaranteedValueAttributes;
                            /// <summary>
                            /// Backs IsDbSetUniqueKey.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            private FeatureFlag.XFeatureFlagTypedAttributeList<bool?>
                            _isDbSetUniqueKeyAttributes;
                            /// <summary>
                            /// Backs ObjectId.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            private FeatureFlag.XFeatureFlagTypedAttributeList<string>
                            _objectIdAttributes;
                            /// <summary>
                            /// Backs UniqueKey.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            private FeatureFlag.XFeatureFlagTypedAttributeList<string>
                            _uniqueKeyAttributes;
                            #endregion

                            #region IXMetaData Members
                            /// <summary>
                            /// Reports the unqualified name second-end-point, the third child name
                            /// of the relationship.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            XName IXMetaData.SchemaName
                            {
                                get { return XName.Get("second-end-point", ""); }
                            }

                            /// <summary>
                            /// Reports SchemaOrigin.Fragment, like the other two types in this
                            /// file.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            SchemaOrigin IXMetaData.TypeOrigin
                            {
                                get { return SchemaOrigin.Fragment; }
                            }

                            /// <summary>
                            /// Returns the same singleton that the conversion operator and the
                            /// lists use.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            ILinqToXsdTypeManager IXMetaData.TypeManager
                            {
                                get { return LinqToXsdTypeManager.Instance; }
                            }
                            #endregion

                            #region ICloneable Methods
                            /// <summary>
                            /// Builds the clone as SecondEndPointLocalType. Callers cast the result
                            /// to reach the attribute lists.
                            /// </summary>
                            public override XTypedElement Clone()
                            {
                                return XTypedServices.CloneXTypedElement<SecondEndPointLocalType>(this);
                            }
                            #endregion

                        /// <summary>
                        /// Returns the default model, because this type, like the first end point,
                        /// holds only attributes and no child elements.
                        /// </summary>
                        ContentModelEntity IXMetaData.GetContentModel()
                        {
                            return global::Xml.Schema.Linq.ContentModelEntity.Default;
                        }
                        }
                    }
                }
            }
        }
    }
}
