#pragma warning disable 1591

namespace Seldavex.PowerTools.Workbook.Physical {
    
    
    /// <summary>
    ///Strongly-typed representation of the global:datasources element.
    /// </summary>
    public class DataSources : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        
        /// <summary>
        ///Strongly-typed representation of the global:datasource element.
        /// </summary>
        public class DataSourceLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            /// Cache for the caption attribute wrapper; it is null until the first read or a
            /// non-null assignment.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _captionAttributes;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;

            /// <summary>
            ///Initializes a new instance of the DataSourceLocalType class from an existing XElement instance.
            ///</summary>
            ///<param name="xe">The XElement instance from which to initialize the new instance of the DataSources.DataSourceLocalType class.</param>
            public static explicit operator DataSourceLocalType(global::System.Xml.Linq.XElement xe) {
                // Turns an existing datasource XElement into this nested class through the shared
                // type manager.
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DataSourceLocalType>(xe, LinqToXsdTypeManager.Instance);
            }

            /// <summary>
            ///Initializes a new instance of the DataSourceLocalType class.
            ///</summary>
            public DataSourceLocalType() {
            }
            
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Caption {
                get {
                    if ((this._captionAttributes == null)) {
                        // The string literal converts implicitly to an XName, so caption is a
                        // plain unqualified attribute name; the xs:string type code keeps values
                        // as strings.
                        this._captionAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, "caption", global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._captionAttributes;
                }
                set {
                    // Null clears an existing wrapper and drops it; without a wrapper the
                    // assignment has no effect.
                    if ((value == null)) {
                        if ((this._captionAttributes != null)) {
                            this._captionAttributes.Clear();
                            this._captionAttributes = null;
                        }
                    }
                    else {
                        if ((this._captionAttributes == null)) {
                            // With no wrapper yet, Initialize builds one that already holds the
                            // given values.
                            this._captionAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, "caption", global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
							// The wrapper exists, so SetList copies the values into it and the
							// cached object is kept.
							global::Xml.Schema.Linq.XTypedServices.SetList(this._captionAttributes, value);
						}
                    }
                }
            }
            
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
                get {
                    if ((this._nameAttributes == null)) {
                        // The name attribute follows the same pattern as caption: it is built on
                        // first read and reused afterwards.
                        this._nameAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, "name", global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._nameAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._nameAttributes != null)) {
                            this._nameAttributes.Clear();
                            this._nameAttributes = null;
                        }
                    }
                    else {
                        if ((this._nameAttributes == null)) {
                            this._nameAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, "name", global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
							global::Xml.Schema.Linq.XTypedServices.SetList(this._nameAttributes, value);
						}
                    }
                }
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    // The literal converts implicitly to the XName this type reports, which must
                    // match the datasource name the outer class registers.
                    return "datasource";
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }

            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
            }
            
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                // A datasource has no modelled children, so the library's default content model is
                // returned.
                return global::Xml.Schema.Linq.ContentModelEntity.Default;
            }
        }
        
        /// <summary>
        /// Wrapper over the typed datasource children; it stays null until the first read or a
        /// non-null assignment.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataSourceLocalType> _dataSourceElements;
        
        /// <summary>
        /// Shared by all instances and filled once in the static constructor with the single
        /// datasource entry.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;

        /// <summary>
        ///Initializes a new instance of the DataSources class from an existing XElement instance.
        ///</summary>
        ///<param name="xe">The XElement instance from which to initialize the new instance of the DataSources.DataSources class.</param>
        public static explicit operator DataSources(global::System.Xml.Linq.XElement xe) {
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DataSources>(xe, LinqToXsdTypeManager.Instance);
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        static DataSources() {
            localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();

            #region Element BuildElementDictionary
            BuildElementDictionary();
            #endregion

            #region Element contentModel
            // One unordered-sequence item names datasource, matching the dictionary entry and the
            // child order registered in the instance constructor.
            contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity("datasource", true)});
            #endregion
        }
        /// <summary>
        ///Initializes a new instance of the DataSources class.
        ///</summary>
        public DataSources() {
            // Registers datasource, the only child of this element, at order index 0.
            this.RegisterChildElementOrder("datasource", 0);
        }
        
        public global::System.Collections.Generic.IList<DataSourceLocalType> DataSource {
            get {
                if ((this._dataSourceElements == null)) {
                    // The first read binds a new element list to this element, the shared type
                    // manager and the datasource name; later reads return the same list.
                    this._dataSourceElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataSourceLocalType>(this, LinqToXsdTypeManager.Instance, "datasource");
                }
                return this._dataSourceElements;
            }
            set {
                // Assigning null clears and drops an existing list so the next read rebuilds it.
                if ((value == null)) {
                    if ((this._dataSourceElements != null)) {
                        this._dataSourceElements.Clear();
                        this._dataSourceElements = null;
                    }
                }
                else {
                    if ((this._dataSourceElements == null)) {
                        // With no list yet, Initialize creates one already holding the given
                        // items.
                        this._dataSourceElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataSourceLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, "datasource");
                    }
                    else {
						// An existing list receives a copy of the items, so references taken from
						// earlier reads stay valid.
						global::Xml.Schema.Linq.XTypedServices.SetList(this._dataSourceElements, value);
					}
                }
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
            get {
                // Returns the shared static map itself, so any change to it would affect every
                // instance.
                return localElementDictionary;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                return "datasources";
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
            get {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }

        public override global::Xml.Schema.Linq.XTypedElement Clone() {
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
        }

        static void BuildElementDictionary() {

            // Dictionary.Add throws on a duplicate key; its only caller here is the static
            // constructor, which runs once per type.
            localElementDictionary.Add("datasource", typeof(DataSourceLocalType));

        }
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            return contentModel;
        }
    }
}

#pragma warning restore 1591
