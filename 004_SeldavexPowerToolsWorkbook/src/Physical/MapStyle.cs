namespace Seldavex.PowerTools.Workbook.Physical
{
    /// <summary>
    ///     <p>The following table describes the content model.</p>
    ///     <table class="appendix">
    ///         <tbody>
    ///             <tr>
    ///                 <th scope="col"> Namespace </th>
    ///                 <td>None</td>
    ///             </tr>
    ///             <tr>
    ///                 <th scope="col"> Type </th>
    ///                 <td>Element</td>
    ///             </tr>
    ///             <tr>
    ///                 <th scope="col"> Content model </th>
    ///                 <td>Element only</td>
    ///             </tr>
    ///             <tr>
    ///                 <th scope="col"> Schema name </th>
    ///                 <td>map-style</td>
    ///             </tr>
    ///             <tr>
    ///                 <th scope="col"> Schema origin </th>
    ///                 <td>
    ///                     <code>Help.lch\Version-2022.4.xx\tableau2023.1.0\source\docs\workbook\docs\schemas\json\twbx\domain_Map.xsd</code>
    ///                 </td>
    ///             </tr>
    ///         </tbody>
    ///     </table>
    /// </summary>
    public class MapStyle : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<MapStyle.MapLayerStyleLocalType> _mapLayerStyleElements;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _displayNameAttributes;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _waitTileColorAttributes;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        
        /// <summary>
        ///     <p>The following table describes the content model.</p>
        ///     <table class="appendix">
        ///         <tbody>
        ///             <tr>
        ///                 <th scope="col"> Namespace </th>
        ///                 <td>None</td>
        ///             </tr>
        ///             <tr>
        ///                 <th scope="col"> Type </th>
        ///                 <td>Element</td>
        ///             </tr>
        ///             <tr>
        ///                 <th scope="col"> Content model </th>
        ///                 <td>Element only</td>
        ///             </tr>
        ///             <tr>
        ///                 <th scope="col"> Schema name </th>
        ///                 <td>map-style</td>
        ///             </tr>
        ///             <tr>
        ///                 <th scope="col"> Schema origin </th>
        ///                 <td>
        ///                     <code>Help.lch\Version-2022.4.xx\tableau2023.1.0\source\docs\workbook\docs\schemas\json\twbx\domain_Map.xsd</code>
        ///                 </td>
        ///             </tr>
        ///         </tbody>
        ///     </table>
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1808")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        public static explicit operator MapStyle(System.Xml.Linq.XElement xe) {
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<MapStyle>(xe, LinqToXsdTypeManager.Instance);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        static MapStyle() {
            MapStyle.localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
            MapStyle.BuildElementDictionary();
            MapStyle.contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("map-layer-style", ""), true)});
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        public MapStyle() {
            this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("map-layer-style", ""), 0);
        }
        
        /// <summary>
        ///     <p>The following table describes the content model.</p>
        ///     <table class="appendix">
        ///         <tbody>
        ///             <tr>
        ///                 <th scope="col"> Namespace </th>
        ///                 <td>None</td>
        ///             </tr>
        ///             <tr>
        ///                 <th scope="col"> Type </th>
        ///                 <td>Element</td>
        ///             </tr>
        ///             <tr>
        ///                 <th scope="col"> Content model </th>
        ///                 <td>Element only</td>
        ///             </tr>
        ///             <tr>
        ///                 <th scope="col"> Schema name </th>
        ///                 <td>map-style</td>
        ///             </tr>
        ///             <tr>
        ///                 <th scope="col"> Schema origin </th>
        ///                 <td>
        ///                     <code>Help.lch\Version-2022.4.xx\tableau2023.1.0\source\docs\workbook\docs\schemas\json\twbx\domain_Map.xsd</code>
        ///                 </td>
        ///             </tr>
        ///         </tbody>
        ///     </table>
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1808")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Xml.Serialization.XmlElementAttribute(ElementName = "map-layer-style", Namespace = "", Order = 0)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        public global::System.Collections.Generic.IList<MapStyle.MapLayerStyleLocalType> MapLayerStyle {
            get {
                if ((this._mapLayerStyleElements == null)) {
                    this._mapLayerStyleElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<MapStyle.MapLayerStyleLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("map-layer-style", ""));
                }
                return this._mapLayerStyleElements;
            }
            set {
                if ((value == null)) {
                    if ((this._mapLayerStyleElements != null)) {
                        this._mapLayerStyleElements.Clear();
                        this._mapLayerStyleElements = null;
                    }
                }
                else {
                    if ((this._mapLayerStyleElements == null)) {
                        this._mapLayerStyleElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<MapStyle.MapLayerStyleLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("map-layer-style", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<MapStyle.MapLayerStyleLocalType>(this._mapLayerStyleElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        ///     <p>The following table describes the content model.</p>
        ///     <table class="appendix">
        ///         <tbody>
        ///             <tr>
        ///                 <th scope="col"> Namespace </th>
        ///                 <td>None</td>
        ///             </tr>
        ///             <tr>
        ///                 <th scope="col"> Type </th>
        ///                 <td>Element</td>
        ///             </tr>
        ///             <tr>
        ///                 <th scope="col"> Content model </th>
        ///                 <td>Element only</td>
        ///             </tr>
        ///             <tr>
        ///                 <th scope="col"> Schema name </th>
        ///                 <td>map-style</td>
        ///             </tr>
        ///             <tr>
        ///                 <th scope="col"> Schema origin </th>
        ///                 <td>
        ///                     <code>Help.lch\Version-2022.4.xx\tableau2023.1.0\source\docs\workbook\docs\schemas\json\twbx\domain_Map.xsd</code>
        ///                 </td>
        ///             </tr>
        ///         </tbody>
        ///     </table>
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1808")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "display-name", Form = global::System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string")]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> DisplayName {
            get {
                if ((this._displayNameAttributes == null)) {
                    this._displayNameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("display-name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._displayNameAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._displayNameAttributes != null)) {
                        this._displayNameAttributes.Clear();
                        this._displayNameAttributes = null;
                    }
                }
                else {
                    if ((this._displayNameAttributes == null)) {
                        this._displayNameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("display-name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._displayNameAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        ///     <p>The following table describes the content model.</p>
        ///     <table class="appendix">
        ///         <tbody>
        ///             <tr>
        ///                 <th scope="col"> Namespace </th>
        ///                 <td>None</td>
        ///             </tr>
        ///             <tr>
        ///                 <th scope="col"> Type </th>
        ///                 <td>Element</td>
        ///             </tr>
        ///             <tr>
        ///                 <th scope="col"> Content model </th>
        ///                 <td>Element only</td>
        ///             </tr>
        ///             <tr>
        ///                 <th scope="col"> Schema name </th>
        ///                 <td>map-style</td>
        ///             </tr>
        ///             <tr>
        ///                 <th scope="col"> Schema origin </th>
        ///                 <td>
        ///                     <code>Help.lch\Version-2022.4.xx\tableau2023.1.0\source\docs\workbook\docs\schemas\json\twbx\domain_Map.xsd</code>
        ///                 </td>
        ///             </tr>
        ///         </tbody>
        ///     </table>
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1808")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "name", Form = global::System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string")]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
            get {
                if ((this._nameAttributes == null)) {
                    this._nameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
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
                        this._nameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._nameAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        ///     <p>The following table describes the content model.</p>
        ///     <table class="appendix">
        ///         <tbody>
        ///             <tr>
        ///                 <th scope="col"> Namespace </th>
        ///                 <td>None</td>
        ///             </tr>
        ///             <tr>
        ///                 <th scope="col"> Type </th>
        ///                 <td>Element</td>
        ///             </tr>
        ///             <tr>
        ///                 <th scope="col"> Content model </th>
        ///                 <td>Element only</td>
        ///             </tr>
        ///             <tr>
        ///                 <th scope="col"> Schema name </th>
        ///                 <td>map-style</td>
        ///             </tr>
        ///             <tr>
        ///                 <th scope="col"> Schema origin </th>
        ///                 <td>
        ///                     <code>Help.lch\Version-2022.4.xx\tableau2023.1.0\source\docs\workbook\docs\schemas\json\twbx\domain_Map.xsd</code>
        ///                 </td>
        ///             </tr>
        ///         </tbody>
        ///     </table>
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1808")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "wait-tile-color", Form = global::System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string")]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> WaitTileColor {
            get {
                if ((this._waitTileColorAttributes == null)) {
                    this._waitTileColorAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("wait-tile-color", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._waitTileColorAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._waitTileColorAttributes != null)) {
                        this._waitTileColorAttributes.Clear();
                        this._waitTileColorAttributes = null;
                    }
                }
                else {
                    if ((this._waitTileColorAttributes == null)) {
                        this._waitTileColorAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("wait-tile-color", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._waitTileColorAttributes, value);
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
            get {
                return MapStyle.localElementDictionary;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                return global::System.Xml.Linq.XName.Get("map-style", "");
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
            get {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        public override global::Xml.Schema.Linq.XTypedElement Clone() {
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<MapStyle>(this);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        private static void BuildElementDictionary() {
            MapStyle.localElementDictionary.Add(global::System.Xml.Linq.XName.Get("map-layer-style", ""), typeof(MapStyle.MapLayerStyleLocalType));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            return contentModel;
        }
        
        /// <summary>
        ///     <p>The following table describes the content model.</p>
        ///     <table class="appendix">
        ///         <tbody>
        ///             <tr>
        ///                 <th scope="col"> Namespace </th>
        ///                 <td>None</td>
        ///             </tr>
        ///             <tr>
        ///                 <th scope="col"> Type </th>
        ///                 <td>Element</td>
        ///             </tr>
        ///             <tr>
        ///                 <th scope="col"> Content model </th>
        ///                 <td>Element only</td>
        ///             </tr>
        ///             <tr>
        ///                 <th scope="col"> Schema name </th>
        ///                 <td>map-layer-style</td>
        ///             </tr>
        ///             <tr>
        ///                 <th scope="col"> Schema origin </th>
        ///                 <td>
        ///                     <code>Help.lch\Version-2022.4.xx\tableau2023.1.0\source\docs\workbook\docs\schemas\json\twbx\domain_Map.xsd</code>
        ///                 </td>
        ///             </tr>
        ///         </tbody>
        ///     </table>
        /// </summary>
        public class MapLayerStyleLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
            
            [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _requestStringAttributes;

            /// <summary>
            ///     <p>The following table describes the content model.</p>
            ///     <table class="appendix">
            ///         <tbody>
            ///             <tr>
            ///                 <th scope="col"> Namespace </th>
            ///                 <td>None</td>
            ///             </tr>
            ///             <tr>
            ///                 <th scope="col"> Type </th>
            ///                 <td>Element</td>
            ///             </tr>
            ///             <tr>
            ///                 <th scope="col"> Content model </th>
            ///                 <td>Element only</td>
            ///             </tr>
            ///             <tr>
            ///                 <th scope="col"> Schema name </th>
            ///                 <td>map-layer-style</td>
            ///             </tr>
            ///             <tr>
            ///                 <th scope="col"> Schema origin </th>
            ///                 <td>
            ///                     <code>Help.lch\Version-2022.4.xx\tableau2023.1.0\source\docs\workbook\docs\schemas\json\twbx\domain_Map.xsd</code>
            ///                 </td>
            ///             </tr>
            ///         </tbody>
            ///     </table>
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062")]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1808")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Diagnostics.DebuggerStepThroughAttribute()]
            public static explicit operator MapStyle.MapLayerStyleLocalType(System.Xml.Linq.XElement xe) {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<MapStyle.MapLayerStyleLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
            public MapLayerStyleLocalType() {
            }
            
            /// <summary>
            ///     <p>The following table describes the content model.</p>
            ///     <table class="appendix">
            ///         <tbody>
            ///             <tr>
            ///                 <th scope="col"> Namespace </th>
            ///                 <td>None</td>
            ///             </tr>
            ///             <tr>
            ///                 <th scope="col"> Type </th>
            ///                 <td>Element</td>
            ///             </tr>
            ///             <tr>
            ///                 <th scope="col"> Content model </th>
            ///                 <td>Element only</td>
            ///             </tr>
            ///             <tr>
            ///                 <th scope="col"> Schema name </th>
            ///                 <td>map-layer-style</td>
            ///             </tr>
            ///             <tr>
            ///                 <th scope="col"> Schema origin </th>
            ///                 <td>
            ///                     <code>Help.lch\Version-2022.4.xx\tableau2023.1.0\source\docs\workbook\docs\schemas\json\twbx\domain_Map.xsd</code>
            ///                 </td>
            ///             </tr>
            ///         </tbody>
            ///     </table>
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062")]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1808")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "name", Form = global::System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string")]
            [global::System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
                get {
                    if ((this._nameAttributes == null)) {
                        this._nameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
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
                            this._nameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._nameAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///     <p>The following table describes the content model.</p>
            ///     <table class="appendix">
            ///         <tbody>
            ///             <tr>
            ///                 <th scope="col"> Namespace </th>
            ///                 <td>None</td>
            ///             </tr>
            ///             <tr>
            ///                 <th scope="col"> Type </th>
            ///                 <td>Element</td>
            ///             </tr>
            ///             <tr>
            ///                 <th scope="col"> Content model </th>
            ///                 <td>Element only</td>
            ///             </tr>
            ///             <tr>
            ///                 <th scope="col"> Schema name </th>
            ///                 <td>map-layer-style</td>
            ///             </tr>
            ///             <tr>
            ///                 <th scope="col"> Schema origin </th>
            ///                 <td>
            ///                     <code>Help.lch\Version-2022.4.xx\tableau2023.1.0\source\docs\workbook\docs\schemas\json\twbx\domain_Map.xsd</code>
            ///                 </td>
            ///             </tr>
            ///         </tbody>
            ///     </table>
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062")]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1808")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "request-string", Form = global::System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string")]
            [global::System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> RequestString {
                get {
                    if ((this._requestStringAttributes == null)) {
                        this._requestStringAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("request-string", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._requestStringAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._requestStringAttributes != null)) {
                            this._requestStringAttributes.Clear();
                            this._requestStringAttributes = null;
                        }
                    }
                    else {
                        if ((this._requestStringAttributes == null)) {
                            this._requestStringAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("request-string", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._requestStringAttributes, value);
                        }
                    }
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return global::System.Xml.Linq.XName.Get("map-layer-style", "");
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<MapStyle.MapLayerStyleLocalType>(this);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return global::Xml.Schema.Linq.ContentModelEntity.Default;
            }
        }
    }
}
