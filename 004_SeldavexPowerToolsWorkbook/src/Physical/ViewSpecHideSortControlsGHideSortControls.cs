/*
 * Wraps a hide-sort-controls element whose only content is its text, read and written as xs:string
 * through TypedValue. It declares no attributes or children, so the metadata returns the default
 * content model along with the shared type manager.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    public class ViewSpecHideSortControlsGHideSortControls : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
    {
        #region Constructors and Destructors

        public ViewSpecHideSortControlsGHideSortControls() { }

        #endregion

        #region Interfaces

        #region IXMetaData

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
        {
            get { return System.Xml.Linq.XName.Get("hide-sort-controls", ""); }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
        {
            get { return global::Xml.Schema.Linq.SchemaOrigin.Fragment; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
        {
            get { return LinqToXsdTypeManager.Instance; }
        }

        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            return global::Xml.Schema.Linq.ContentModelEntity.Default;
        }

        #endregion

        #endregion

        #region Properties

        public string TypedValue
        {
            get
            {
                var val = this.Untyped;
                // Returns null when Untyped is null; otherwise the element's Value goes through
                // the built-in xs:string datatype, so text abc comes back as the string abc.
                return (val == null) ? null : ((string)System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType((object)val.Value, typeof(string)));
            }
            set
            {

                // Writes through SetValue with the same xs:string datatype the getter uses, so
                // reads and writes share one conversion.
                SetValue(value, System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype);
            }
        }

        #endregion

        #region Methods

        public static explicit operator ViewSpecHideSortControlsGHideSortControls(System.Xml.Linq.XElement xe)
        {
            // Turns an existing hide-sort-controls XElement into this class through the shared
            // type manager.
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ViewSpecHideSortControlsGHideSortControls>(xe, LinqToXsdTypeManager.Instance);
        }

        public override global::Xml.Schema.Linq.XTypedElement Clone()
        {
            // Cloning is handed to the library helper; callers cast the XTypedElement result back
            // to this class.
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
        }

        #endregion
    }
}
