using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Linq;
using global::Xml.Schema.Linq;
using System.CodeDom.Compiler;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Physical {

	public partial class WorkbookDataSources : XTypedElement, IXMetaData
	{
			

		public partial class DataSourceLocalType : XTypedElement, ISeldavexFileRootElement, IXMetaData
		{
					

			public partial class ActionsLocalType : XTypedElement, IXMetaData
			{
								

				public class ActionLocalType : XTypedElement, IXMetaData
				{
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private XFeatureFlagTypedAttributeList<string> _captionAttributes;
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private XFeatureFlagTypedAttributeList<string> _delimiterAttributes;
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private XFeatureFlagTypedAttributeList<string> _escapeAttributes;
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private XFeatureFlagTypedAttributeList<string> _expressionAttributes;
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private XFeatureFlagTypedAttributeList<bool?> _includeNullAttributes;
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private XFeatureFlagTypedAttributeList<bool?> _multiSelectAttributes;
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private XFeatureFlagTypedAttributeList<string> _nameAttributes;
					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					private XFeatureFlagTypedAttributeList<bool?> _urlEscapeAttributes;

					public static explicit operator ActionLocalType(XElement xe) {
						return XTypedServices.ToXTypedElement<ActionLocalType>(xe, LinqToXsdTypeManager.Instance);
					}
					
					public ActionLocalType() : base() {}
						public XFeatureFlagTypedAttributeList<string> Caption {
							get {
								if (_captionAttributes == null) {
									_captionAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("caption", ""), System.Xml.Schema.XmlTypeCode.String);
								}
								return _captionAttributes;
							}
							set {
								if (value == null) {
									if (_captionAttributes != null) {									
										_captionAttributes.Clear();
										_captionAttributes = null;						
									}
								}
								else {
									if (_captionAttributes == null) {
										_captionAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("caption", ""), System.Xml.Schema.XmlTypeCode.String);
									}
									else {
										XTypedServices.SetList(_captionAttributes, value);
									}
								}
							}
						}
					
						public XFeatureFlagTypedAttributeList<string> Delimiter {
							get {
								if (_delimiterAttributes == null) {
									_delimiterAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("delimiter", ""), System.Xml.Schema.XmlTypeCode.String);
								}
								return _delimiterAttributes;
							}
							set {
								if (value == null) {
									if (_delimiterAttributes != null) {									
										_delimiterAttributes.Clear();
										_delimiterAttributes = null;						
									}
								}
								else {
									if (_delimiterAttributes == null) {
										_delimiterAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("delimiter", ""), System.Xml.Schema.XmlTypeCode.String);
									}
									else {
										XTypedServices.SetList(_delimiterAttributes, value);
									}
								}
							}
						}
					
						public XFeatureFlagTypedAttributeList<string> Escape {
							get {
								if (_escapeAttributes == null) {
									_escapeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("escape", ""), System.Xml.Schema.XmlTypeCode.String);
								}
								return _escapeAttributes;
							}
							set {
								if (value == null) {
									if (_escapeAttributes != null) {									
										_escapeAttributes.Clear();
										_escapeAttributes = null;						
									}
								}
								else {
									if (_escapeAttributes == null) {
										_escapeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("escape", ""), System.Xml.Schema.XmlTypeCode.String);
									}
									else {
										XTypedServices.SetList(_escapeAttributes, value);
									}
								}
							}
						}
					
						public XFeatureFlagTypedAttributeList<string> Expression {
							get {
								if (_expressionAttributes == null) {
									_expressionAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("expression", ""), System.Xml.Schema.XmlTypeCode.String);
								}
								return _expressionAttributes;
							}
							set {
								if (value == null) {
									if (_expressionAttributes != null) {									
										_expressionAttributes.Clear();
										_expressionAttributes = null;						
									}
								}
								else {
									if (_expressionAttributes == null) {
										_expressionAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("expression", ""), System.Xml.Schema.XmlTypeCode.String);
									}
									else {
										XTypedServices.SetList(_expressionAttributes, value);
									}
								}
							}
						}
					
						public XFeatureFlagTypedAttributeList<bool?> IncludeNull {
							get {
								if (_includeNullAttributes == null) {
									_includeNullAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("include-null", ""), System.Xml.Schema.XmlTypeCode.Boolean);
								}
								return _includeNullAttributes;
							}
							set {
								if (value == null) {
									if (_includeNullAttributes != null) {									
										_includeNullAttributes.Clear();
										_includeNullAttributes = null;						
									}
								}
								else {
									if (_includeNullAttributes == null) {
										_includeNullAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("include-null", ""), System.Xml.Schema.XmlTypeCode.Boolean);
									}
									else {
										XTypedServices.SetList(_includeNullAttributes, value);
									}
								}
							}
						}
					
						public XFeatureFlagTypedAttributeList<bool?> MultiSelect {
							get {
								if (_multiSelectAttributes == null) {
									_multiSelectAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("multi-select", ""), System.Xml.Schema.XmlTypeCode.Boolean);
								}
								return _multiSelectAttributes;
							}
							set {
								if (value == null) {
									if (_multiSelectAttributes != null) {									
										_multiSelectAttributes.Clear();
										_multiSelectAttributes = null;						
									}
								}
								else {
									if (_multiSelectAttributes == null) {
										_multiSelectAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("multi-select", ""), System.Xml.Schema.XmlTypeCode.Boolean);
									}
									else {
										XTypedServices.SetList(_multiSelectAttributes, value);
									}
								}
							}
						}
					
						public XFeatureFlagTypedAttributeList<string> Name {
							get {
								if (_nameAttributes == null) {
									_nameAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
								}
								return _nameAttributes;
							}
							set {
								if (value == null) {
									if (_nameAttributes != null) {									
										_nameAttributes.Clear();
										_nameAttributes = null;						
									}
								}
								else {
									if (_nameAttributes == null) {
										_nameAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
									}
									else {
										XTypedServices.SetList(_nameAttributes, value);
									}
								}
							}
						}
					
						public XFeatureFlagTypedAttributeList<bool?> UrlEscape {
							get {
								if (_urlEscapeAttributes == null) {
									_urlEscapeAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("url-escape", ""), System.Xml.Schema.XmlTypeCode.Boolean);
								}
								return _urlEscapeAttributes;
							}
							set {
								if (value == null) {
									if (_urlEscapeAttributes != null) {									
										_urlEscapeAttributes.Clear();
										_urlEscapeAttributes = null;						
									}
								}
								else {
									if (_urlEscapeAttributes == null) {
										_urlEscapeAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("url-escape", ""), System.Xml.Schema.XmlTypeCode.Boolean);
									}
									else {
										XTypedServices.SetList(_urlEscapeAttributes, value);
									}
								}
							}
						}

					[DebuggerBrowsable(DebuggerBrowsableState.Never)]
					XName IXMetaData.SchemaName {
						get { return XName.Get("action", ""); }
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

					
					ContentModelEntity IXMetaData.GetContentModel() {
						return ContentModelEntity.Default;
					}
				}
			}
		}
	}
}
