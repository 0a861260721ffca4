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
    ///                 <td>properties</td>
    ///             </tr>
    ///             <tr>
    ///                 <th scope="col"> Schema origin </th>
    ///                 <td>
    ///                     <code>Help.lch\Version-2022.4.xx\tableau2023.1.0\source\docs\workbook\docs\schemas\json\twbx\domain_User.xsd</code>
    ///                 </td>
    ///             </tr>
    ///         </tbody>
    ///     </table>
    /// </summary>
    public class UserAttributesProperties : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        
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
        ///                 <td>properties</td>
        ///             </tr>
        ///             <tr>
        ///                 <th scope="col"> Schema origin </th>
        ///                 <td>
        ///                     <code>Help.lch\Version-2022.4.xx\tableau2023.1.0\source\docs\workbook\docs\schemas\json\twbx\domain_User.xsd</code>
        ///                 </td>
        ///             </tr>
        ///         </tbody>
        ///     </table>
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1808")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        public static explicit operator UserAttributesProperties(System.Xml.Linq.XElement xe) {
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<UserAttributesProperties>(xe, LinqToXsdTypeManager.Instance);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        public UserAttributesProperties() {
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                return global::System.Xml.Linq.XName.Get("properties", "");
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
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<UserAttributesProperties>(this);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd2code++", "13.1.0.0")]
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            return global::Xml.Schema.Linq.ContentModelEntity.Default;
        }
    }
}
