/*
 * Maps an XML fragment with repeated "hierarchy" children onto typed LINQ to XSD objects.
 * Dimensionality exposes those children as a list of HierarchyLocalType, and each
 * HierarchyLocalType exposes its "level-flags" and "name" attributes as string attribute lists. A
 * static constructor builds one name-to-type dictionary and one unordered-sequence content model
 * that every instance shares. The IXMetaData members hand these to the library together with
 * LinqToXsdTypeManager.Instance, so conversion, cloning and child ordering all resolve types
 * through the same manager. Collection properties create their backing list lazily and keep
 * reusing it until a setter assigns null.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    /// <summary>
    /// Reports "projection" to the library as its schema name, while its only declared child
    /// element is "hierarchy"; both names sit in the empty namespace.
    /// </summary>
    public class Dimensionality: global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Dimensionality.HierarchyLocalType> _hierarchyElements;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

        public static explicit operator Dimensionality(System.Xml.Linq.XElement xe) {
            // Wraps an existing XElement instead of copying it into a new one, resolving the typed
            // class through the shared type manager.
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Dimensionality>(xe, LinqToXsdTypeManager.Instance);
        }

        static Dimensionality() {
            // The dictionary has to exist before BuildElementDictionary runs, because that method
            // adds to it; swapping these two steps would fail with a null reference while the type
            // initializes.
            localElementDictionary =
                new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
            Dimensionality.BuildElementDictionary();
            contentModel =
                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(
                    new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(
                                System.Xml.Linq.XName.Get("hierarchy", ""), true)});
        }

        public Dimensionality(): 
                base() {
            // Gives "hierarchy" position 0 in this element's child order, its only registered
            // child, so the library has a place to insert new hierarchy children.
            this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("hierarchy", ""), 0);
        }


        public System.Collections.Generic.IList<Dimensionality.HierarchyLocalType> Hierarchy {
            get {
                // Created on first read, so a fresh Dimensionality returns an empty, live list
                // instead of null, and later reads return the same list object.
                if ((this._hierarchyElements == null)) {
                    this._hierarchyElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Dimensionality.HierarchyLocalType>(
                        this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("hierarchy", ""));
                }
                return this._hierarchyElements;
            }
            set {
                // Assigning null clears the list and drops the wrapper; the next get then starts
                // again with a new empty list.
                if ((value == null)) {
                    if ((this._hierarchyElements != null)) {
                        this._hierarchyElements.Clear();
                        this._hierarchyElements = null;
                    }
                }
                else {
                    // With no wrapper yet, Initialize builds one already filled from value;
                    // otherwise the existing wrapper is kept and SetList replaces its contents, so
                    // references obtained earlier stay valid.
                    if ((this._hierarchyElements == null)) {
                        this._hierarchyElements =
                            Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Dimensionality.HierarchyLocalType>.Initialize(
                                this, LinqToXsdTypeManager.Instance, value,
                                System.Xml.Linq.XName.Get("hierarchy", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<Dimensionality.HierarchyLocalType>(
                            this._hierarchyElements, value);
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
                // The name reported here is "projection", not the name of any child element.
                return System.Xml.Linq.XName.Get("projection", "");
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
                // Returns the same singleton that the conversion operator and the list wrappers
                // use.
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
            // The copy comes back typed as the base XTypedElement, so callers must cast it to
            // Dimensionality.
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
        }


        private static void BuildElementDictionary() {
            // Dictionary.Add throws on a duplicate key, so this runs only once, from the static
            // constructor.
            Dimensionality.localElementDictionary.Add(System.Xml.Linq.XName.Get("hierarchy", ""), typeof(Dimensionality.HierarchyLocalType));
        }

        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            return contentModel;
        }

        /// <summary>
        /// Typed form of one "hierarchy" child: it has no child elements of its own, only two
        /// attribute lists, and so it keeps no element dictionary or static content model.
        /// </summary>
        public class HierarchyLocalType: global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _levelFlagsAttributes;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;

            public static explicit operator HierarchyLocalType(System.Xml.Linq.XElement xe) {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<HierarchyLocalType>(xe, LinqToXsdTypeManager.Instance);
            }

            public HierarchyLocalType(): 
                    base() {
            }


            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> LevelFlags {
                get {
                    if ((this._levelFlagsAttributes == null)) {
                        // Each list is bound to this element, to the attribute name and to
                        // XmlTypeCode.String, so values are handled as xs:string.
                        this._levelFlagsAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(
                            this, System.Xml.Linq.XName.Get("level-flags", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._levelFlagsAttributes;
                }
                set {
                    // Null clears the attribute list and drops the wrapper; the next get creates
                    // an empty one.
                    if ((value == null)) {
                        if ((this._levelFlagsAttributes != null)) {
                            this._levelFlagsAttributes.Clear();
                            this._levelFlagsAttributes = null;
                        }
                    }
                    else {
                        if ((this._levelFlagsAttributes == null)) {
                            this._levelFlagsAttributes =
                                Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(
                                    this, value, System.Xml.Linq.XName.Get("level-flags", ""),
                                    System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            // Replaces the contents of the existing wrapper in place instead of
                            // creating a new one.
                            global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(
                                this._levelFlagsAttributes, value);
                        }
                    }
                }
            }

            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
                get {
                    if ((this._nameAttributes == null)) {
                        // Same lazy pattern as LevelFlags, for the attribute "name".
                        this._nameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(
                            this, System.Xml.Linq.XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._nameAttributes;
                }
                set {
                    // Same null, initialize and replace branches as LevelFlags.
                    if ((value == null)) {
                        if ((this._nameAttributes != null)) {
                            this._nameAttributes.Clear();
                            this._nameAttributes = null;
                        }
                    }
                    else {
                        if ((this._nameAttributes == null)) {
                            this._nameAttributes =
                                Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(
                                    this, value, System.Xml.Linq.XName.Get("name", ""),
                                    System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(
                                this._nameAttributes, value);
                        }
                    }
                }
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    // Matches the key that Dimensionality.BuildElementDictionary registers, which
                    // is how a "hierarchy" child resolves to this class.
                    return System.Xml.Linq.XName.Get("hierarchy", "");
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
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
            }

            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                // Returns the library's Default model, because this type declares no child
                // elements.
                return global::Xml.Schema.Linq.ContentModelEntity.Default;
            }

        }
    }
}
