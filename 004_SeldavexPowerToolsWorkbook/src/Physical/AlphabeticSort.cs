/*
 * Wraps an alphabetic-sort element, in no namespace, as a typed LINQ to XSD object that implements
 * ISort. Its column and direction attributes are each exposed as a string attribute list built on
 * first read. Its text content is read and written as xs:string through TypedValue. The IXMetaData
 * members supply the schema name, origin, type manager and content model that the library reads.
 */
using System;
using System.Xml.Linq;
using System.Xml.Schema;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical
{
	public class AlphabeticSort : XTypedElement, ISort, IXMetaData
	{
		public static explicit operator AlphabeticSort(XElement xe)
		{
			return XTypedServices.ToXTypedElement<AlphabeticSort>(xe, LinqToXsdTypeManager.Instance);
		}

		public XFeatureFlagTypedAttributeList<string> Column
		{
			get
			{
				// Built on first read; the same instance is returned until the setter receives
				// null.
				return _columnAttributes ??= new(this, XName.Get("column", ""), XmlTypeCode.String);
			}
			set
			{
				// Null clears the current list and drops the field, so the next get starts from a
				// fresh list.
				if (value is null)
				{
					if (_columnAttributes is not null)
					{
						_columnAttributes.Clear();
						_columnAttributes = null;
					}

					return;
				}

				// With no list yet, Initialize builds one seeded from value; otherwise the
				// existing list is kept and SetList is given the new items.
				if (_columnAttributes is null)
				{
					_columnAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("column", ""), XmlTypeCode.String);
				}
				else
				{
					XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_columnAttributes, value);
				}
			}
		}

		public XFeatureFlagTypedAttributeList<string> Direction
		{
			get
			{
				return _directionAttributes ??= new(this, XName.Get("direction", ""), XmlTypeCode.String);
			}
			set
			{
				if (value is null)
				{
					if (_directionAttributes is not null)
					{
						_directionAttributes.Clear();
						_directionAttributes = null;
					}

					return;
				}

				if (_directionAttributes is null)
				{
					_directionAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("direction", ""), XmlTypeCode.String);
				}
				else
				{
					XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_directionAttributes, value);
				}
			}
		}

		public AlphabeticSort()
		{
		}

		public string TypedValue
		{
			get
			{
				XElement untyped = Untyped;
				// Null when there is no underlying element; otherwise the text goes through the
				// built-in xs:string datatype's ChangeType, so
				// <alphabetic-sort>A</alphabetic-sort> yields "A".
				return untyped is null ? null : (string)XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(untyped.Value, typeof(string));
			}
			set
			{
				SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		XName global::Xml.Schema.Linq.IXMetaData.SchemaName
		{
			get
			{
				return XName.Get("alphabetic-sort", "");
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		SchemaOrigin IXMetaData.TypeOrigin
		{
			get
			{
				return SchemaOrigin.Fragment;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		ILinqToXsdTypeManager IXMetaData.TypeManager
		{
			get
			{
				return LinqToXsdTypeManager.Instance;
			}
		}

		public override XTypedElement Clone()
		{
			return XTypedServices.CloneXTypedElement<AlphabeticSort>(this);
		}

		ContentModelEntity IXMetaData.GetContentModel()
		{
			// No child elements are declared here, so the library's default content model is
			// returned.
			return ContentModelEntity.Default;
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private XFeatureFlagTypedAttributeList<string> _columnAttributes;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private XFeatureFlagTypedAttributeList<string> _directionAttributes;
	}
}
