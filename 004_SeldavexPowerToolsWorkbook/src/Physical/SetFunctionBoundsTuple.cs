/*
 * Maps an XML fragment with repeated "tuple" children onto a list of Tuple objects and exposes its
 * "indep-dim" attribute as a string attribute list, following the same LINQ to XSD pattern as
 * Dimensionality. The static constructor fills one shared name-to-type map and one
 * unordered-sequence content model, which the IXMetaData members return to the library together
 * with LinqToXsdTypeManager.Instance. Tuple and IndepDim create their backing lists on first use,
 * keep them across later non-null sets, and discard them only when assigned null.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    /// <summary>
    /// Reports "start" to the library as its schema name; its only child element is "tuple", and it
    /// carries one attribute list, "indep-dim".
    /// </summary>
    public class SetFunctionBoundsTuple: global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Tuple> _tupleElements;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _indepDimAttributes;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

        public static explicit operator SetFunctionBoundsTuple(System.Xml.Linq.XElement xe) {
            // Wraps the given XElement through the shared type manager rather than building a new
            // element.
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<SetFunctionBoundsTuple>(xe, LinqToXsdTypeManager.Instance);
        }

        static SetFunctionBoundsTuple() {
            // Creating the dictionary first is required because BuildElementDictionary adds to it
            // right after.
            localElementDictionary =
                new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
            SetFunctionBoundsTuple.BuildElementDictionary();
            // Unordered sequence holding only "tuple", with the flag set to true, like the
            // repeating "hierarchy" item in Dimensionality.
            contentModel =
                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(
                    new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(
                                System.Xml.Linq.XName.Get("tuple", ""), true)});
        }

        public SetFunctionBoundsTuple(): 
                base() {
            // Registers "tuple" at position 0, the only child position this element defines.
            this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("tuple", ""), 0);
        }


        public System.Collections.Generic.IList<Tuple> Tuple {
            get {
                // First read creates an empty list bound to this element and the name "tuple", so
                // a new instance never returns null here.
                if ((this._tupleElements == null)) {
                    this._tupleElements =
                        new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Tuple>(this,
                                                                                                LinqToXsdTypeManager.
                                                                                                    Instance,
                                                                                                System.Xml.Linq.XName.
                                                                                                    Get("tuple", ""));
                }
                return this._tupleElements;
            }
            set {
                // Null clears the children through the wrapper and then drops it; a later get
                // starts with a new empty list.
                if ((value == null)) {
                    if ((this._tupleElements != null)) {
                        this._tupleElements.Clear();
                        this._tupleElements = null;
                    }
                }
                else {
                    // With no wrapper yet, Initialize creates one filled from value in a single
                    // step.
                    if ((this._tupleElements == null)) {
                        this._tupleElements =
                            Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Tuple>.Initialize(this, LinqToXsdTypeManager.
                                                                                                   Instance, value,
                                                                                               System.Xml.Linq.XName.
                                                                                                   Get("tuple", ""));
                    }
                    else {
                        // Otherwise the current wrapper keeps its identity and SetList swaps its
                        // contents for value.
                        global::Xml.Schema.Linq.XTypedServices.SetList<Tuple>(this._tupleElements,
                                                                   value);
                    }
                }
            }
        }

        /// <summary>
        /// Returned as the concrete attribute-list type rather than IList, so callers get the
        /// wrapper's own members.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> IndepDim {
            get {
                if ((this._indepDimAttributes == null)) {
                    this._indepDimAttributes =
                        new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("indep-dim", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._indepDimAttributes;
            }
            set {
                // Same branches as Tuple: null clears and drops, a first non-null value
                // initializes, and later values replace the contents.
                if ((value == null)) {
                    if ((this._indepDimAttributes != null)) {
                        this._indepDimAttributes.Clear();
                        this._indepDimAttributes = null;
                    }
                }
                else {
                    if ((this._indepDimAttributes == null)) {
                        this._indepDimAttributes =
                            Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("indep-dim", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        // SetList is typed on the attribute wrapper class, not on string, matching
                        // how the list stores its entries.
                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._indepDimAttributes, value);
                    }
                }
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                // The name reported here is "start", not the name of any child element.
                return System.Xml.Linq.XName.Get("start", "");
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
            get {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }

        /// <summary>
        /// Creates a deep copy of the current System.Object.
        /// </summary>
        /// <returns>
        /// A deep copy of this instance.
        /// </returns>
        public override global::Xml.Schema.Linq.XTypedElement Clone() {
            // The copy is typed as the base XTypedElement, so it has to be cast back to
            // SetFunctionBoundsTuple.
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
        }


        private static void BuildElementDictionary() {
            // Dictionary.Add throws if "tuple" is already present, so this must run only once,
            // from the static constructor.
            SetFunctionBoundsTuple.localElementDictionary.Add(System.Xml.Linq.XName.Get("tuple", ""), typeof(Tuple));
        }

        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            // Returns the single shared model built in the static constructor.
            return contentModel;
        }
    }
}
