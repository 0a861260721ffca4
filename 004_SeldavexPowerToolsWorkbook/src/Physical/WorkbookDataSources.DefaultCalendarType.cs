/*
 * Defines the typed wrapper for a default-calendar-type element nested under a workbook data
 * source. The element holds one string value and declares no child elements. TypedValue reads the
 * element's text through the built-in XSD string datatype and writes it back through the same
 * datatype. The IXMetaData members name the element and link it to the shared type manager.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    using System.Diagnostics;
    using System.Xml.Linq;
    using System.Xml.Schema;

    using global::Xml.Schema.Linq;

    /// <summary>
    /// Data sources for the workbook.
    /// </summary>
    public partial class WorkbookDataSources : XTypedElement, IXMetaData
    {
        public partial class DataSourceLocalType : XTypedElement, ISeldavexFileRootElement, IXMetaData
        {
            /// <summary>
            /// Nested inside WorkbookDataSources and its DataSourceLocalType, so code elsewhere
            /// reaches it through both outer class names.
            /// </summary>
            public class DefaultCalendarTypeLocalType : XTypedElement, IXMetaData
            {
                /// <summary>
                /// Converts the typed element to .NET value.
                /// </summary>
                /// <param name="xe">The <see cref="XElement"/> to convert.</param>
                /// <returns>The <see cref="DefaultCalendarTypeLocalType"/> value of the typed element.</returns>
                public static explicit operator DefaultCalendarTypeLocalType(XElement xe)
                {
                    // Wraps an existing XElement through the shared LinqToXsdTypeManager instance.
                    return XTypedServices.ToXTypedElement<DefaultCalendarTypeLocalType>(xe, LinqToXsdTypeManager.Instance);
                }

                public DefaultCalendarTypeLocalType()
                {
                }

                ///<summary>
                /// The string value of the element.
                ///</summary>
                public string TypedValue
                {
                    get
                    {
                        XElement untyped = Untyped;
                        // With no backing element the getter returns null instead of attempting a
                        // conversion.
                        if (untyped == null)
                        {
                            return null;
                        }
                        // Converting through the XSD string datatype returns the element text
                        // unchanged, so text abc reads back as abc.
                        return (string) XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(untyped.Value, typeof(string));
                    }

                    set
                    {
                        // Stores the value through the same string datatype the getter reads with,
                        // so a written value reads back as written.
                        SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
                    }
                }

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName => XName.Get("default-calendar-type", "");

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin => SchemaOrigin.Fragment;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager => LinqToXsdTypeManager.Instance;

                /// <summary>
                /// Duplicates the current object.
                /// </summary>
                /// <returns>A copy of the object.</returns>
                public override XTypedElement Clone()
                {
                    return XTypedServices.CloneXTypedElement<DefaultCalendarTypeLocalType>(this);
                }

                ContentModelEntity IXMetaData.GetContentModel()
                {
                    // Returns the default content model, because this type declares no child
                    // elements.
                    return ContentModelEntity.Default;
                }
            }
        }
    }
}
