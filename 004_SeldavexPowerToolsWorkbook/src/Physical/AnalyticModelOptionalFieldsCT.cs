/*
 * Wraps an "analysis-fields" XML element as a typed object. Its repeatable "field" children are
 * exposed as a list of nested FieldLocalType wrappers, each carrying a "name" attribute list.
 * Static metadata, built once per type, tells the LinqToXsd type manager which child name maps to
 * which class and which content model applies. Each instance registers the child order in its
 * constructor. The Field and Name properties create their list wrappers lazily and cache them, so
 * every read and write shares one list object until null is assigned.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using global::Xml.Schema.Linq;
using System.Diagnostics;
using System.Xml.Schema;

namespace Seldavex.PowerTools.Workbook.Physical
{
    public class AnalyticModelOptionalFieldsCT : XTypedElement, IXMetaData
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<FieldLocalType> _fieldElements;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;

        public static explicit operator AnalyticModelOptionalFieldsCT(XElement xe) {
            return xe.ToXTypedElement<AnalyticModelOptionalFieldsCT>(LinqToXsdTypeManager.Instance);
        }

        static AnalyticModelOptionalFieldsCT() {
            localElementDictionary = new Dictionary<XName, Type>
            {
                {
                    XName.Get("field", ""),
                    typeof(FieldLocalType)
                }
            };
            // The unordered sequence lists only one item, "field", so no other child name is part
            // of this content model.
            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                        new UnorderedSequenceItemContentModelEntity(XName.Get("field", ""), true)});
        }

        public AnalyticModelOptionalFieldsCT() {
            // Gives "field" position 0 in the child order; it is the only child name registered.
            this.RegisterChildElementOrder(XName.Get("field", ""), 0);
        }

        public IList<FieldLocalType> Field {
            get {
                // The first read builds a wrapper bound to this element and the name "field";
                // later reads return that same object.
                if ((this._fieldElements == null)) {
                    this._fieldElements = new FeatureFlag.XFeatureFlagTypedElementList<FieldLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("field", ""));
                }
                return this._fieldElements;
            }
            set {
                // Assigning null clears the current list and drops the wrapper, so the next read
                // builds a new wrapper. If no wrapper exists yet, assigning null does nothing.
                if ((value == null)) {
                    if ((this._fieldElements != null)) {
                        this._fieldElements.Clear();
                        this._fieldElements = null;
                    }
                }
                else {
                    // With no wrapper yet, Initialize builds one from the supplied items.
                    // Otherwise the existing wrapper is kept and its contents are replaced through
                    // XTypedServices.SetList, so references taken earlier from the getter still
                    // point at the updated list.
                    if ((this._fieldElements == null)) {
                        this._fieldElements = FeatureFlag.XFeatureFlagTypedElementList<FieldLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("field", ""));
                    }
                    else {
                        XTypedServices.SetList<FieldLocalType>(this._fieldElements, value);
                    }
                }
            }
        }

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
            get {
                // The element name reported to the type manager is "analysis-fields" in no
                // namespace, which differs from the class name.
                return XName.Get("analysis-fields", "");
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get {
                return SchemaOrigin.Fragment;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }

        public override XTypedElement Clone() {
            return this.CloneXTypedElement();
        }

        ContentModelEntity IXMetaData.GetContentModel() {
            return contentModel;
        }

        /// <summary>
        /// Typed wrapper for one "field" child. It declares no child elements, so its content model
        /// is the default one, and its only data is the "name" attribute list.
        /// </summary>
        public class FieldLocalType : XTypedElement, IXMetaData
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;

            public static explicit operator FieldLocalType(XElement xe) {
                return xe.ToXTypedElement<FieldLocalType>(LinqToXsdTypeManager.Instance);
            }

            public FieldLocalType() {
            }

            public FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
                get {
                    // Uses the same lazy pattern as Field: the list is built on the first read for
                    // the attribute "name" with the string schema type, then reused.
                    if ((this._nameAttributes == null)) {
                        this._nameAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), XmlTypeCode.String);
                    }
                    return this._nameAttributes;
                }
                set {
                    // Null clears and discards the attribute list. A non-null value either
                    // initialises a new list or is copied into the existing one through SetList.
                    if ((value == null)) {
                        if ((this._nameAttributes != null)) {
                            this._nameAttributes.Clear();
                            this._nameAttributes = null;
                        }
                    }
                    else {
                        if ((this._nameAttributes == null)) {
                            this._nameAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), XmlTypeCode.String);
                        }
                        else {
                            XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._nameAttributes, value);
                        }
                    }
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get {
                    return XName.Get("field", "");
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get {
                    return SchemaOrigin.Fragment;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager
            {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }

            public override XTypedElement Clone() {
                return this.CloneXTypedElement();
            }

            ContentModelEntity IXMetaData.GetContentModel() {
                return ContentModelEntity.Default;
            }
        }
    }
}
