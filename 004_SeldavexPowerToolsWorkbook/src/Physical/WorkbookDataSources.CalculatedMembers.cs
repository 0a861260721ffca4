using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical {
	[GeneratedCode("XMLToXSDOptimal.exe", "2017.2"), EditorBrowsable(EditorBrowsableState.Never)]
	public partial class WorkbookDataSources : XTypedElement, IXMetaData
	{
		
		[GeneratedCode("XMLToXSDOptimal.exe", "2017.2"), EditorBrowsable(EditorBrowsableState.Never)]
		public partial class DataSourceLocalType : XTypedElement, ISeldavexFileRootElement, IXMetaData
		{
			
					
			[GeneratedCode("XMLToXSDOptimal.exe", "2017.2"), EditorBrowsable(EditorBrowsableState.Never)]
			public partial class CalculatedMembersLocalType : XTypedElement, IXMetaData
			{
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				private XFeatureFlagTypedElementList<CalculatedMemberLocalType> _calculatedMemberElements;
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				private static Dictionary<XName, Type> localElementDictionary;
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				private static ContentModelEntity contentModel;

				public static explicit operator CalculatedMembersLocalType(XElement xe) {
					return XTypedServices.ToXTypedElement<CalculatedMembersLocalType>(xe, LinqToXsdTypeManager.Instance);
				}
				
				static CalculatedMembersLocalType() {
					localElementDictionary = new Dictionary<XName, Type>();
					BuildElementDictionary();
					contentModel = new UnorderedSequenceContentModelEntity( new UnorderedSequenceItemContentModelEntity[] { new UnorderedSequenceItemContentModelEntity(XName.Get("calculated-member", ""), true) });
				}
				
				public CalculatedMembersLocalType() : base() { 					this.RegisterChildElementOrder(XName.Get("calculated-member", ""), 0);
				}
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
							get { return localElementDictionary; }
					}
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					XName IXMetaData.SchemaName {
						get { return XName.Get("calculated-members", ""); }
					}
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					SchemaOrigin IXMetaData.TypeOrigin {
						get { return SchemaOrigin.Fragment; }
					}
					
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					ILinqToXsdTypeManager IXMetaData.TypeManager {
						get { return LinqToXsdTypeManager.Instance; }
					}

					public override XTypedElement Clone() {
						return XTypedServices.CloneXTypedElement(this);
					}

					public IList<CalculatedMemberLocalType> CalculatedMember {
						get {
							if (this._calculatedMemberElements == null) {
								this._calculatedMemberElements = new XFeatureFlagTypedElementList<CalculatedMemberLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("calculated-member", ""));  
							}
							return this._calculatedMemberElements;
						}
						set {
							if (value == null) {
							  if (_calculatedMemberElements != null) {
								  _calculatedMemberElements.Clear();
								  _calculatedMemberElements = null;						
								}
							}
							else {
								if (_calculatedMemberElements == null) {
									_calculatedMemberElements = XFeatureFlagTypedElementList<CalculatedMemberLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("calculated-member", ""));
								}
								else {
									XTypedServices.SetList(_calculatedMemberElements, value);
								}
							}
						}
					}

					private static void BuildElementDictionary() {
						localElementDictionary.Add(XName.Get("calculated-member", ""), typeof(CalculatedMemberLocalType));
					}
					
					ContentModelEntity IXMetaData.GetContentModel() {
						return contentModel;
					}
				
				[GeneratedCode("XMLToXSDOptimal.exe", "2017.2"), EditorBrowsable(EditorBrowsableState.Never)]
				public partial class CalculatedMemberLocalType : XTypedElement, IXMetaData
				{
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private XFeatureFlagTypedAttributeList<string> _aggregationAttributes;
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private XFeatureFlagTypedAttributeList<string> _dialectAttributes;
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private XFeatureFlagTypedAttributeList<bool?> _enabledAttributes;
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private XFeatureFlagTypedAttributeList<string> _fieldAttributes;
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private XFeatureFlagTypedAttributeList<string> _formulaAttributes;
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private XFeatureFlagTypedAttributeList<string> _fromAttributes;
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private XFeatureFlagTypedAttributeList<string> _nameAttributes;
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private XFeatureFlagTypedAttributeList<string> _parentAttributes;
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private XFeatureFlagTypedAttributeList<bool?> _scopeIsolationAttributes;
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private XFeatureFlagTypedAttributeList<int?> _solveOrderAttributes;
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private XFeatureFlagTypedAttributeList<string> _typeAttributes;

					public static explicit operator CalculatedMemberLocalType(XElement xe) {
						return XTypedServices.ToXTypedElement<CalculatedMemberLocalType>(xe, LinqToXsdTypeManager.Instance);
					}
					
					public CalculatedMemberLocalType() : base() {}
						public XFeatureFlagTypedAttributeList<string> Aggregation {
							get {
								if (_aggregationAttributes == null) {
									_aggregationAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("aggregation", ""), System.Xml.Schema.XmlTypeCode.String);
								}
								return _aggregationAttributes;
							}
							set {
								if (value == null) {
									if (_aggregationAttributes != null) {									
										_aggregationAttributes.Clear();
										_aggregationAttributes = null;						
									}
								}
								else {
									if (_aggregationAttributes == null) {
										_aggregationAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("aggregation", ""), System.Xml.Schema.XmlTypeCode.String);
									}
									else {
										XTypedServices.SetList(_aggregationAttributes, value);
									}
								}
							}
						}
					
						public XFeatureFlagTypedAttributeList<string> Dialect {
							get {
								if (_dialectAttributes == null) {
									_dialectAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("dialect", ""), System.Xml.Schema.XmlTypeCode.String);
								}
								return _dialectAttributes;
							}
							set {
								if (value == null) {
									if (_dialectAttributes != null) {									
										_dialectAttributes.Clear();
										_dialectAttributes = null;						
									}
								}
								else {
									if (_dialectAttributes == null) {
										_dialectAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("dialect", ""), System.Xml.Schema.XmlTypeCode.String);
									}
									else {
										XTypedServices.SetList(_dialectAttributes, value);
									}
								}
							}
						}
					
						public XFeatureFlagTypedAttributeList<bool?> Enabled {
							get {
								if (_enabledAttributes == null) {
									_enabledAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("enabled", ""), System.Xml.Schema.XmlTypeCode.Boolean);
								}
								return _enabledAttributes;
							}
							set {
								if (value == null) {
									if (_enabledAttributes != null) {									
										_enabledAttributes.Clear();
										_enabledAttributes = null;						
									}
								}
								else {
									if (_enabledAttributes == null) {
										_enabledAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("enabled", ""), System.Xml.Schema.XmlTypeCode.Boolean);
									}
									else {
										XTypedServices.SetList(_enabledAttributes, value);
									}
								}
							}
						}
					
						public XFeatureFlagTypedAttributeList<string> Field {
							get {
								if (_fieldAttributes == null) {
									_fieldAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("field", ""), System.Xml.Schema.XmlTypeCode.String);
								}
								return _fieldAttributes;
							}
							set {
								if (value == null) {
									if (_fieldAttributes != null) {									
										_fieldAttributes.Clear();
										_fieldAttributes = null;						
									}
								}
								else {
									if (_fieldAttributes == null) {
										_fieldAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("field", ""), System.Xml.Schema.XmlTypeCode.String);
									}
									else {
										XTypedServices.SetList(_fieldAttributes, value);
									}
								}
							}
						}
					
						public XFeatureFlagTypedAttributeList<string> Formula {
							get {
								if (_formulaAttributes == null) {
									_formulaAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("formula", ""), System.Xml.Schema.XmlTypeCode.String);
								}
								return _formulaAttributes;
							}
							set {
								if (value == null) {
									if (_formulaAttributes != null) {									
										_formulaAttributes.Clear();
										_formulaAttributes = null;						
									}
								}
								else {
									if (_formulaAttributes == null) {
										_formulaAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("formula", ""), System.Xml.Schema.XmlTypeCode.String);
									}
									else {
										XTypedServices.SetList(_formulaAttributes, value);
									}
								}
							}
						}
					}
				}
			}
	}
}
