/*
 * Wraps a computed-sort element as a typed ISort that holds groupfilter child elements, read as
 * SetFunctionGroupFilter, plus column, direction and using string attributes. Each list is created
 * on first read. On set, a list is seeded or refilled in place, or cleared and dropped for null.
 * The static constructor fills the table that maps the groupfilter name to its type, and each
 * instance registers groupfilter's child position; LINQ to XSD reads both back through the
 * IXMetaData members.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.Schema;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical
{
	public class ComputedSort : XTypedElement, ISort, IXMetaData
	{
		public static explicit operator ComputedSort(XElement xe)
		{
			return XTypedServices.ToXTypedElement<ComputedSort>(xe, LinqToXsdTypeManager.Instance);
		}

		public IList<SetFunctionGroupFilter> GroupFilter
		{
			get
			{
				// Created on first read with the shared type manager and the groupfilter name; the
				// same list is returned until the setter gets null.
				return _groupFilterElements ??= new(this, LinqToXsdTypeManager.Instance, XName.Get("groupfilter", ""));
			}
			set
			{
				// Null clears the list and drops the field, so later reads start from a fresh
				// list.
				if (value is null)
				{
					if (_groupFilterElements is not null)
					{
						_groupFilterElements.Clear();
						_groupFilterElements = null;
					}

					return;
				}

				// With no list yet, Initialize seeds a new one from value; otherwise the existing
				// instance is kept and SetList receives the items, so a reference taken earlier is
				// still the one this property returns.
				if (_groupFilterElements is null)
				{
					_groupFilterElements = XFeatureFlagTypedElementList<SetFunctionGroupFilter>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("groupfilter", ""));
				}
				else
				{
					XTypedServices.SetList<SetFunctionGroupFilter>(_groupFilterElements, value);
				}
			}
		}

		public XFeatureFlagTypedAttributeList<string> Column
		{
			get
			{
				return _columnAttributes ??= new(this, XName.Get("column", ""), XmlTypeCode.String);
			}
			set
			{
				if (value is null)
				{
					if (_columnAttributes is not null)
					{
						_columnAttributes.Clear();
						_columnAttributes = null;
					}

					return;
				}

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

		public XFeatureFlagTypedAttributeList<string> Using
		{
			get
			{
				// Follows the same lazy pattern as Column and Direction, keyed on the using
				// attribute.
				return _usingAttributes ??= new(this, XName.Get("using", ""), XmlTypeCode.String);
			}
			set
			{
				if (value is null)
				{
					if (_usingAttributes is not null)
					{
						_usingAttributes.Clear();
						_usingAttributes = null;
					}

					return;
				}

				if (_usingAttributes is null)
				{
					_usingAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("using", ""), XmlTypeCode.String);
				}
				else
				{
					XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_usingAttributes, value);
				}
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
		{
			get
			{
				// Returns the one static table, so every instance shares the
				// groupfilter-to-SetFunctionGroupFilter mapping.
				return localElementDictionary;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		XName global::Xml.Schema.Linq.IXMetaData.SchemaName
		{
			get
			{
				return XName.Get("computed-sort", "");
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

		static ComputedSort()
		{
			// Static field initialisers run before this body, so localElementDictionary exists
			// when BuildElementDictionary adds to it; a second Add of the same name would throw,
			// since Dictionary.Add rejects duplicate keys.
			BuildElementDictionary();
		}

		public ComputedSort()
		{
			// Registers groupfilter at position 0, the only child element this type registers.
			RegisterChildElementOrder(XName.Get("groupfilter", ""), 0);
		}

		public override XTypedElement Clone()
		{
			return XTypedServices.CloneXTypedElement<ComputedSort>(this);
		}

		private static void BuildElementDictionary()
		{
			localElementDictionary.Add(XName.Get("groupfilter", ""), typeof(SetFunctionGroupFilter));
		}

		ContentModelEntity IXMetaData.GetContentModel()
		{
			return contentModel;
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private XFeatureFlagTypedElementList<SetFunctionGroupFilter> _groupFilterElements;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private XFeatureFlagTypedAttributeList<string> _columnAttributes;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private XFeatureFlagTypedAttributeList<string> _directionAttributes;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private XFeatureFlagTypedAttributeList<string> _usingAttributes;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private static Dictionary<XName, Type> localElementDictionary = new();

		/// <summary>
		/// Created once per type and shared by all instances through GetContentModel; its single
		/// item names groupfilter with the flag true, while ManualSort passes false for dictionary.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private static ContentModelEntity contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[]
		{
			new(XName.Get("groupfilter", ""), true)
		});
	}
}
