/*
 * Wraps a manual-sort element as a typed ISort whose dictionary child elements are read as
 * BucketList, alongside column and direction string attributes. The child list and both attribute
 * lists are created on first read. Setting null clears and drops a list, and any other value seeds
 * a new list or refills the existing one. The static constructor fills the shared name-to-type
 * table before any instance exists, and each constructor registers dictionary's child position for
 * LINQ to XSD to read.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.Schema;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical
{
	public class ManualSort : XTypedElement, ISort, IXMetaData
	{
		public static explicit operator ManualSort(XElement xe)
		{
			return XTypedServices.ToXTypedElement<ManualSort>(xe, LinqToXsdTypeManager.Instance);
		}

		public IList<BucketList> Dictionary
		{
			get
			{
				// Created on first read with the shared type manager and the dictionary name;
				// later reads return this same list until the setter gets null.
				return _dictionaryElements ??= new(this, LinqToXsdTypeManager.Instance, XName.Get("dictionary", ""));
			}
			set
			{
				// Null clears the list and drops the field; the next get builds a fresh one.
				if (value is null)
				{
					if (_dictionaryElements is not null)
					{
						_dictionaryElements.Clear();
						_dictionaryElements = null;
					}

					return;
				}

				// Initialize seeds a new list from value when none exists; otherwise SetList fills
				// the existing instance, so a reference taken earlier is still the one this
				// property returns.
				if (_dictionaryElements is null)
				{
					_dictionaryElements = XFeatureFlagTypedElementList<BucketList>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("dictionary", ""));
				}
				else
				{
					XTypedServices.SetList<BucketList>(_dictionaryElements, value);
				}
			}
		}

		public XFeatureFlagTypedAttributeList<string> Column
		{
			get
			{
				// Column and Direction follow the same lazy, clear-on-null pattern as Dictionary,
				// each keyed on its own attribute name.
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

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
		{
			get
			{
				return localElementDictionary;
			}
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		XName global::Xml.Schema.Linq.IXMetaData.SchemaName
		{
			get
			{
				return XName.Get("manual-sort", "");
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

		static ManualSort()
		{
			// Field initialisers have already created localElementDictionary when this runs.
			// Because a static constructor runs once, the single Add cannot hit a duplicate key.
			BuildElementDictionary();
		}

		public ManualSort()
		{
			// Position 0 is given to dictionary, the only child element this type registers.
			RegisterChildElementOrder(XName.Get("dictionary", ""), 0);
		}

		public override XTypedElement Clone()
		{
			return XTypedServices.CloneXTypedElement<ManualSort>(this);
		}

		private static void BuildElementDictionary()
		{
			// The dictionary name is mapped to BucketList, so lookups through this table get
			// that type.
			localElementDictionary.Add(XName.Get("dictionary", ""), typeof(BucketList));
		}

		ContentModelEntity IXMetaData.GetContentModel()
		{
			return contentModel;
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private XFeatureFlagTypedElementList<BucketList> _dictionaryElements;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private XFeatureFlagTypedAttributeList<string> _columnAttributes;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private XFeatureFlagTypedAttributeList<string> _directionAttributes;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private static Dictionary<XName, Type> localElementDictionary = new();

		/// <summary>
		/// Shared by all instances through GetContentModel; the one item names dictionary with the
		/// flag false, whereas ComputedSort passes true for groupfilter.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private static ContentModelEntity contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[]
		{
			new(XName.Get("dictionary", ""), false)
		});
	}
}
