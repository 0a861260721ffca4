/*
 * Gives typed access to a container of anchoring rules with two repeatable child lists, first-rule
 * and second-rule, whose items are both FlexibleLayoutRootAnchoringRuleCT. The static constructor
 * builds the shared name-to-type dictionary and an unordered sequence content model once for all
 * instances. Each instance constructor then registers child positions 0 and 1 for the two names.
 * Both list properties are built lazily over this element and handle assignment with the same
 * null, initialize or copy cases.
 */
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.Schema;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical
{
    public class FlexibleLayoutRootDimensionAnchoringRulesCT : XTypedElement, IXMetaData
    {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<FlexibleLayoutRootAnchoringRuleCT> _firstRuleElements;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<FlexibleLayoutRootAnchoringRuleCT> _secondRuleElements;
        
        /// <summary>
        /// Shared by every instance and filled once in the static constructor, so changing it would
        /// affect all instances.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary;
        
        /// <summary>
        /// Built once in the static constructor and returned unchanged by GetContentModel.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;
        
        public static explicit operator FlexibleLayoutRootDimensionAnchoringRulesCT(XElement xe) {
            return XTypedServices.ToXTypedElement<FlexibleLayoutRootDimensionAnchoringRulesCT>(xe, LinqToXsdTypeManager.Instance);
        }
        
        static FlexibleLayoutRootDimensionAnchoringRulesCT() {
            // The dictionary must exist before BuildElementDictionary runs, because that method
            // adds to this field and would throw NullReferenceException on null.
            localElementDictionary = new Dictionary<XName, Type>();
            BuildElementDictionary();
            // Names the same two elements as the dictionary, and the two must stay in step when a
            // rule name is added or removed.
            contentModel = new UnorderedSequenceContentModelEntity(
                    new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("first-rule", ""), false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("second-rule", ""), false)});
        }
        
        public FlexibleLayoutRootDimensionAnchoringRulesCT() {
            // Each instance registers positions 0 and 1, which gives first-rule the lower position
            // of the two.
            this.RegisterChildElementOrder(XName.Get("first-rule", ""), 0);
            this.RegisterChildElementOrder(XName.Get("second-rule", ""), 1);
        }
        
        public IList<FlexibleLayoutRootAnchoringRuleCT> FirstRule {
            get {
                if ((this._firstRuleElements == null)) {
                    // Built on first read and bound to this element, the shared type manager and
                    // the name first-rule, so FirstRule never returns null.
                    this._firstRuleElements = new XFeatureFlagTypedElementList<FlexibleLayoutRootAnchoringRuleCT>(this, LinqToXsdTypeManager.Instance, XName.Get("first-rule", ""));
                }
                return this._firstRuleElements;
            }
            set {
                // Assigning null when no list exists does nothing, and otherwise clears and drops
                // the list. For example, assigning two rules before any read goes to Initialize,
                // and assigning again goes to SetList on the same list.
                if ((value == null)) {
                    if ((this._firstRuleElements != null)) {
                        this._firstRuleElements.Clear();
                        this._firstRuleElements = null;
                    }
                }
                else if ((this._firstRuleElements == null)) {
                    this._firstRuleElements = XFeatureFlagTypedElementList<FlexibleLayoutRootAnchoringRuleCT>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("first-rule", ""));
                }
                else {
                    XTypedServices.SetList(this._firstRuleElements, value);
                }
            }
        }
        
        public IList<FlexibleLayoutRootAnchoringRuleCT> SecondRule {
            get {
                if ((this._secondRuleElements == null)) {
                    // Built the same way as FirstRule, and the two lists differ only by element
                    // name.
                    this._secondRuleElements = new XFeatureFlagTypedElementList<FlexibleLayoutRootAnchoringRuleCT>(this, LinqToXsdTypeManager.Instance, XName.Get("second-rule", ""));
                }
                return this._secondRuleElements;
            }
            set {
                if ((value == null)) {
                    if ((this._secondRuleElements != null)) {
                        this._secondRuleElements.Clear();
                        this._secondRuleElements = null;
                    }
                }
                else if ((this._secondRuleElements == null)) {
                    this._secondRuleElements = XFeatureFlagTypedElementList<FlexibleLayoutRootAnchoringRuleCT>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("second-rule", ""));
                }
                else {
                    XTypedServices.SetList(this._secondRuleElements, value);
                }
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName {
            get {
                return XName.Get("horizontal-rules", "");
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin {
            get {
                return SchemaOrigin.Fragment;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        public override XTypedElement Clone() {
            // Clones through XTypedServices with this class as the type argument.
            return XTypedServices.CloneXTypedElement<FlexibleLayoutRootDimensionAnchoringRulesCT>(this);
        }
        
        /// <summary>
        /// Called only from the static constructor, so each Add runs once. Dictionary.Add throws
        /// ArgumentException on a repeated key, so a second call would fail.
        /// </summary>
        private static void BuildElementDictionary() {
            // Both names map to the rule type, and each rule can occur more than once.
            localElementDictionary.Add(XName.Get("first-rule", ""), typeof(FlexibleLayoutRootAnchoringRuleCT));
            localElementDictionary.Add(XName.Get("second-rule", ""), typeof(FlexibleLayoutRootAnchoringRuleCT));
        }
        
        ContentModelEntity IXMetaData.GetContentModel() {
            // Returns the shared model built in the static constructor, and every instance reports
            // the same object.
            return contentModel;
        }
    }
}
