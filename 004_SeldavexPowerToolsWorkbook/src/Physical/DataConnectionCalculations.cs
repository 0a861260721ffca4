/*
 * Maps an XML element named "calculations" to typed objects, with its repeated "calculation"
 * children exposed as a lazily built list. The static constructor sets up the shared child-name
 * map and an unordered content model, and the IXMetaData members hand them to LINQ to XSD. Each
 * CalculationLocalType wraps one "calculation" element and exposes its "column" and "formula"
 * attributes as lists of string-typed values. Every list is created only when first read or
 * assigned, and assigning null clears it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Linq;
using global::Xml.Schema.Linq;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Physical {
    /// <summary>
    /// Typed wrapper for the "calculations" element. Its IXMetaData members report the schema name,
    /// the child map and the content model.
    /// </summary>
    public class DataConnectionCalculations : XTypedElement, IXMetaData {

        /// <summary>
        /// Backing list for Calculation; it stays null until first accessed.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<CalculationLocalType> _calculationElements;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;
        
        public static explicit operator DataConnectionCalculations(XElement xe)
        {
            return XTypedServices.ToXTypedElement<DataConnectionCalculations>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Builds the name-to-type map and an unordered content model holding the single
        /// "calculation" item. This runs once per type.
        /// </summary>
        static DataConnectionCalculations()
        {
            BuildElementDictionary();
            contentModel = new UnorderedSequenceContentModelEntity(
                new UnorderedSequenceItemContentModelEntity(XName.Get("calculation", ""), true));
        }
        
        /// <summary>
        /// Unlike BucketList, the constructor registers no child element order.
        /// </summary>
        public DataConnectionCalculations() {
        }
        
        /// <summary>
        /// On first read the getter creates a list bound to this element under the name
        /// "calculation"; later reads return that same instance.
        /// </summary>
        public IList<CalculationLocalType> Calculation {
            get {
                if ((_calculationElements == null)) {
                    _calculationElements = new XFeatureFlagTypedElementList<CalculationLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("calculation", ""));
                }
                return _calculationElements;
            }
            // Assigning null clears and drops the list. A non-null value either builds a new list
            // from it or, when one exists, replaces its contents via SetList.
            set {
                if ((value == null)) {
                    if ((this.Calculation != null)) {
                        _calculationElements.Clear();
                        _calculationElements = null;
                    }
                }
                else {
                    // Example: after setting a two-item list on a fresh instance, Initialize
                    // builds the list from those two items. Setting a three-item list afterwards
                    // goes through SetList on the existing list instead.
                    if ((_calculationElements == null)) {
                        _calculationElements = XFeatureFlagTypedElementList<CalculationLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("calculation", ""));
                    }
                    else {
                        XTypedServices.SetList<CalculationLocalType>(_calculationElements, value);
                    }
                }
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }
        
        /// <summary>
        /// Reports "calculations" as the schema name, which differs from the class name.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName {
            get {
                return XName.Get("calculations", "");
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin {
            get {
                return SchemaOrigin.Fragment;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        public override XTypedElement Clone()
        {
            return XTypedServices.CloneXTypedElement<DataConnectionCalculations>(this);
        }

        /// <summary>
        /// Registers "calculation" as wrapped by CalculationLocalType so typed lookups of that
        /// child name resolve to the nested class.
        /// </summary>
        private static void BuildElementDictionary()
        {
            localElementDictionary.Add(XName.Get("calculation", ""), typeof(DataConnectionCalculations.CalculationLocalType));
        }
        
        ContentModelEntity IXMetaData.GetContentModel() {
            return contentModel;
        }

        /// <summary>
        /// Wraps one "calculation" element whose data sits in its "column" and "formula"
        /// attributes, not in child elements.
        /// </summary>
        public class CalculationLocalType : XTypedElement, IXMetaData {

            /// <summary>
            /// Each attribute list stays null until its property is first read or assigned.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<string> _columnAttributes;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<string> _formulaAttributes;
            public static explicit operator CalculationLocalType(XElement xe)
            {
                return XTypedServices.ToXTypedElement<CalculationLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            public CalculationLocalType() {
            }
            
            /// <summary>
            /// The getter creates, on first use, a list bound to this element's "column" attribute
            /// with values typed as XML Schema strings.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> Column {
                get {
                    if ((_columnAttributes == null)) {
                        _columnAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("column", ""), XmlTypeCode.String);
                    }
                    return _columnAttributes;
                }
                // A null value clears and discards the list. Otherwise a new list is initialized
                // from the value, or the existing one has its contents replaced through SetList.
                set {
                    if ((value == null)) {
                        if ((_columnAttributes != null)) {
                            _columnAttributes.Clear();
                            _columnAttributes = null;
                        }
                    }
                    else {
                        if ((_columnAttributes == null)) {
                            _columnAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("column", ""), XmlTypeCode.String);
                        }
                        else {
                            XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_columnAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Follows the same lazy pattern as Column, but for the "formula" attribute, also typed
            /// as an XML Schema string.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> Formula {
                get {
                    if ((_formulaAttributes == null)) {
                        _formulaAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("formula", ""), XmlTypeCode.String);
                    }
                    return _formulaAttributes;
                }
                // The rules match Column's setter: null clears and drops, and non-null initializes
                // or replaces.
                set {
                    if ((value == null)) {
                        if ((_formulaAttributes != null)) {
                            _formulaAttributes.Clear();
                            _formulaAttributes = null;
                        }
                    }
                    else {
                        if ((_formulaAttributes == null)) {
                            _formulaAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("formula", ""), XmlTypeCode.String);
                        }
                        else {
                            XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_formulaAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Reports "calculation", the same name the parent maps to this type in its child
            /// dictionary.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                get {
                    return XName.Get("calculation", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin {
                get {
                    return SchemaOrigin.Fragment;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }

            /// <summary>
            /// Clones through XTypedServices typed as CalculationLocalType, so the copy keeps this
            /// wrapper type.
            /// </summary>
            public override XTypedElement Clone()
            {
                return XTypedServices.CloneXTypedElement<CalculationLocalType>(this);
            }

            /// <summary>
            /// Returns the default content model because this element declares no typed child
            /// elements, only attributes.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel() {
                return ContentModelEntity.Default;
            }
        }
    }
}
