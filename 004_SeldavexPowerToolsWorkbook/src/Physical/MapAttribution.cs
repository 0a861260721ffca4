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
    ///                 <td>map-attribution</td>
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
    public class MapAttribution : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _copyrightStringAttributes;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _copyrightUrlAttributes;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _shortCopyrightStringAttributes;
        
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
        ///                 <td>map-attribution</td>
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
        public static explicit operator MapAttribution(System.Xml.Linq.XElement xe) {
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<MapAttribution>(xe, LinqToXsdTypeManager.Instance);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        public MapAttribution() {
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
        ///                 <td>map-attribution</td>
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
        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "copyright-string", Form = global::System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string")]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> CopyrightString {
            get {
                if ((this._copyrightStringAttributes == null)) {
                    this._copyrightStringAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("copyright-string", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._copyrightStringAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._copyrightStringAttributes != null)) {
                        this._copyrightStringAttributes.Clear();
                        this._copyrightStringAttributes = null;
                    }
                }
                else {
                    if ((this._copyrightStringAttributes == null)) {
                        this._copyrightStringAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("copyright-string", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._copyrightStringAttributes, value);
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
        ///                 <td>map-attribution</td>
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
        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "copyright-url", Form = global::System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string")]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> CopyrightUrl {
            get {
                if ((this._copyrightUrlAttributes == null)) {
                    this._copyrightUrlAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("copyright-url", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._copyrightUrlAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._copyrightUrlAttributes != null)) {
                        this._copyrightUrlAttributes.Clear();
                        this._copyrightUrlAttributes = null;
                    }
                }
                else {
                    if ((this._copyrightUrlAttributes == null)) {
                        this._copyrightUrlAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("copyright-url", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._copyrightUrlAttributes, value);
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
        ///                 <td>map-attribution</td>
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
        [global::System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "short-copyright-string", Form = global::System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string")]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> ShortCopyrightString {
            get {
                if ((this._shortCopyrightStringAttributes == null)) {
                    this._shortCopyrightStringAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("short-copyright-string", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._shortCopyrightStringAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._shortCopyrightStringAttributes != null)) {
                        this._shortCopyrightStringAttributes.Clear();
                        this._shortCopyrightStringAttributes = null;
                    }
                }
                else {
                    if ((this._shortCopyrightStringAttributes == null)) {
                        this._shortCopyrightStringAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("short-copyright-string", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._shortCopyrightStringAttributes, value);
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                return global::System.Xml.Linq.XName.Get("map-attribution", "");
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
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<MapAttribution>(this);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            return global::Xml.Schema.Linq.ContentModelEntity.Default;
        }
    }
}
