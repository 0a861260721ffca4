/*
 * Wraps a natural-sort element, in no namespace, as a typed ISort with column and direction string
 * attributes and text content. The attribute lists are built lazily and reset by assigning null.
 * TypedValue converts the element text through the built-in xs:string datatype. No child elements
 * are declared, so the IXMetaData members return fixed values and the default content model.
 */
using System;
using System.Xml.Linq;
using System.Xml.Schema;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical
{
	public class NaturalSort : XTypedElement, ISort, IXMetaData
	{
		public static explicit operator NaturalSort(XElement xe)
		{
			return XTypedServices.ToXTypedElement<NaturalSort>(xe, LinqToXsdTypeManager.Instance);
		}

		public XFeatureFlagTypedAttributeList<string> Column
		{
			get
			{
				// Built on first read and reused until the setter receives null.
				return _columnAttributes ??= new(this, XName.Get("column", ""), XmlTypeCode.String);
			}
			set
			{
				// Null clears and drops the list; a later get rebuilds it from scratch.
				if (value is null)
				{
					if (_columnAttributes is not null)
					{
						_columnAttributes.Clear();
						_columnAttributes = null;
					}

					return;
				}

				// Initialize seeds a new list when none exists; otherwise SetList receives the
				// items and the field keeps its instance.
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
				// Same lazy pattern as Column, bound to the direction attribute name.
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

		public NaturalSort()
		{
		}

		public string TypedValue
		{
			get
			{
				XElement untyped = Untyped;
				// Yields null when Untyped is null; otherwise the element text, e.g. "x" for
				// <natural-sort>x</natural-sort>, passes through ChangeType to string.
				return untyped is null ? null : (string)XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(untyped.Value, typeof(string));
			}
			set
			{
				// Uses the same xs:string datatype as the getter.
				SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		XName global::Xml.Schema.Linq.IXMetaData.SchemaName
		{
			get
			{
				return XName.Get("natural-sort", "");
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
			return XTypedServices.CloneXTypedElement<NaturalSort>(this);
		}

		ContentModelEntity IXMetaData.GetContentModel()
		{
			return ContentModelEntity.Default;
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private XFeatureFlagTypedAttributeList<string> _columnAttributes;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private XFeatureFlagTypedAttributeList<string> _directionAttributes;
	}
}
