/*
 * Maps attributes and child elements of a "column" XML element onto typed .NET properties, using
 * the LINQ to XSD runtime. Each attribute property keeps a feature-flag typed attribute list bound
 * to this element. The getter creates that list on first read, so callers never receive null.
 * Assigning null empties the list and drops it, so the next read starts a fresh empty one.
 * Assigning a list either builds a new bound list from it or loads it into the existing one. The
 * IXMetaData members and the nested ServerCaptionsLocalType give the runtime the schema name,
 * child-element map and content model.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical
{	
	/// <remarks/>
	public partial class Column : XTypedElement, IXMetaData
	{
		/// <remarks/>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> FolderName
		{
			// Lazily creates the list on first read, bound to this element under the unqualified
			// name "folder-name" with string typing. Repeated reads return the same instance, so
			// changes made through it go to one list.
			get { 
				if (this._folderNameAttributes == null) 
				{
					// The element reference, the XName and the XmlTypeCode passed here must match
					// the ones used in the setter's Initialize call; otherwise reads and writes
					// would address different attributes.
					this._folderNameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("folder-name", ""), XmlTypeCode.String);
				}
				return this._folderNameAttributes;			
			}
			// The setter has three outcomes: null with an existing list, null with no list, and a
			// non-null value.
			set { 
				// A null assignment is the way to remove the attribute list. When no list was ever
				// created, a null assignment does nothing.
				if ( value == null )
				{
					if ( this._folderNameAttributes != null ) 
					{
						// Clear runs before the field is nulled, so the bound list is emptied
						// rather than just forgotten. Without it, the next lazy read would create
						// a new list while the old contents stayed in place.
						_folderNameAttributes.Clear();
						this._folderNameAttributes = null;
					}
				}
				else 
				{
					// On first assignment the list does not exist yet, so Initialize builds a
					// bound list from the supplied values. That uses the same name and type code
					// the getter would use.
					if ( this._folderNameAttributes == null ) 
					{
						this._folderNameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String>.Initialize( this, value, XName.Get("folder-name", ""), XmlTypeCode.String );
					}
					else
					{
						// When a list already exists, its instance is kept and filled from the
						// value. A reference a caller got earlier from the getter is therefore
						// still the live list after the assignment.
						XTypedServices.SetList(this._folderNameAttributes, value);
					}
				}			
			}
		}

		
		/// <remarks/>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Boolean?> Hidden
		{
			// Same lazy pattern as FolderName, for "hidden". The element type is nullable bool and
			// the type code is Boolean, so values are read and written as XML booleans rather than
			// raw text.
			get { 
				if (this._hiddenAttributes == null) 
				{
					this._hiddenAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Boolean?>(this, XName.Get("hidden", ""), XmlTypeCode.Boolean);
				}
				return this._hiddenAttributes;			
			}
			// A null value removes the list. Otherwise the values are loaded as for FolderName;
			// here each item is a bool? rather than a string.
			set { 
				if ( value == null )
				{
					if ( this._hiddenAttributes != null ) 
					{
						_hiddenAttributes.Clear();
						this._hiddenAttributes = null;
					}
				}
				else 
				{
					if ( this._hiddenAttributes == null ) 
					{
						this._hiddenAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Boolean?>.Initialize( this, value, XName.Get("hidden", ""), XmlTypeCode.Boolean );
					}
					else
					{
						XTypedServices.SetList(this._hiddenAttributes, value);
					}
				}			
			}
		}

		
		/// <remarks/>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Boolean?> IsAdhocCluster
		{
			// Lazily creates the Boolean-typed list for "is-adhoc-cluster". The hyphenated XML
			// name differs from the property name, so searches of the XML must use the hyphenated
			// form.
			get { 
				if (this._isAdhocClusterAttributes == null) 
				{
					this._isAdhocClusterAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Boolean?>(this, XName.Get("is-adhoc-cluster", ""), XmlTypeCode.Boolean);
				}
				return this._isAdhocClusterAttributes;			
			}
			// Setter follows the same null-clears, first-initializes, later-replaces order as the
			// other attribute properties.
			set { 
				if ( value == null )
				{
					if ( this._isAdhocClusterAttributes != null ) 
					{
						_isAdhocClusterAttributes.Clear();
						this._isAdhocClusterAttributes = null;
					}
				}
				else 
				{
					if ( this._isAdhocClusterAttributes == null ) 
					{
						this._isAdhocClusterAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Boolean?>.Initialize( this, value, XName.Get("is-adhoc-cluster", ""), XmlTypeCode.Boolean );
					}
					else
					{
						XTypedServices.SetList(this._isAdhocClusterAttributes, value);
					}
				}			
			}
		}

		
		/// <remarks/>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Boolean?> IsAutoGenLodField
		{
			// Lazily creates the Boolean-typed list for the "is-auto-gen-lod-field" attribute.
			get { 
				if (this._isAutoGenLodFieldAttributes == null) 
				{
					this._isAutoGenLodFieldAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Boolean?>(this, XName.Get("is-auto-gen-lod-field", ""), XmlTypeCode.Boolean);
				}
				return this._isAutoGenLodFieldAttributes;			
			}
			// The Initialize and SetList paths below both use the Boolean type code, matching the
			// getter.
			set { 
				if ( value == null )
				{
					if ( this._isAutoGenLodFieldAttributes != null ) 
					{
						_isAutoGenLodFieldAttributes.Clear();
						this._isAutoGenLodFieldAttributes = null;
					}
				}
				else 
				{
					if ( this._isAutoGenLodFieldAttributes == null ) 
					{
						this._isAutoGenLodFieldAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Boolean?>.Initialize( this, value, XName.Get("is-auto-gen-lod-field", ""), XmlTypeCode.Boolean );
					}
					else
					{
						XTypedServices.SetList(this._isAutoGenLodFieldAttributes, value);
					}
				}			
			}
		}

		
		/// <remarks/>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Boolean?> Layered
		{
			// Lazily creates the Boolean-typed list for "layered". It is the last Boolean
			// attribute in this group; the properties from Name onward are string-typed.
			get { 
				if (this._layeredAttributes == null) 
				{
					this._layeredAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Boolean?>(this, XName.Get("layered", ""), XmlTypeCode.Boolean);
				}
				return this._layeredAttributes;			
			}
			// Same three-way setter: clear and drop on null, Initialize when absent, SetList when
			// present.
			set { 
				if ( value == null )
				{
					if ( this._layeredAttributes != null ) 
					{
						_layeredAttributes.Clear();
						this._layeredAttributes = null;
					}
				}
				else 
				{
					if ( this._layeredAttributes == null ) 
					{
						this._layeredAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Boolean?>.Initialize( this, value, XName.Get("layered", ""), XmlTypeCode.Boolean );
					}
					else
					{
						XTypedServices.SetList(this._layeredAttributes, value);
					}
				}			
			}
		}

		
		/// <remarks/>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> Name
		{
			// Lazily creates the string-typed list for the unqualified "name" attribute.
			get { 
				if (this._nameAttributes == null) 
				{
					this._nameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), XmlTypeCode.String);
				}
				return this._nameAttributes;			
			}
			// Assigning null here removes the name list entirely, rather than storing an empty
			// string.
			set { 
				if ( value == null )
				{
					if ( this._nameAttributes != null ) 
					{
						_nameAttributes.Clear();
						this._nameAttributes = null;
					}
				}
				else 
				{
					if ( this._nameAttributes == null ) 
					{
						this._nameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String>.Initialize( this, value, XName.Get("name", ""), XmlTypeCode.String );
					}
					else
					{
						XTypedServices.SetList(this._nameAttributes, value);
					}
				}			
			}
		}

		
		/// <remarks/>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> ParamDomainType
		{
			// Lazily creates the string-typed list for "param-domain-type". The value is kept as
			// plain text; no set of allowed values is enforced here.
			get { 
				if (this._paramDomainTypeAttributes == null) 
				{
					this._paramDomainTypeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("param-domain-type", ""), XmlTypeCode.String);
				}
				return this._paramDomainTypeAttributes;			
			}
			set { 
				if ( value == null )
				{
					if ( this._paramDomainTypeAttributes != null ) 
					{
						_paramDomainTypeAttributes.Clear();
						this._paramDomainTypeAttributes = null;
					}
				}
				else 
				{
					if ( this._paramDomainTypeAttributes == null ) 
					{
						this._paramDomainTypeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String>.Initialize( this, value, XName.Get("param-domain-type", ""), XmlTypeCode.String );
					}
					else
					{
						XTypedServices.SetList(this._paramDomainTypeAttributes, value);
					}
				}			
			}
		}

		
		/// <remarks/>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> ParentModel
		{
			// Lazily creates the string-typed list for "parent-model".
			get { 
				if (this._parentModelAttributes == null) 
				{
					this._parentModelAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("parent-model", ""), XmlTypeCode.String);
				}
				return this._parentModelAttributes;			
			}
			set { 
				if ( value == null )
				{
					if ( this._parentModelAttributes != null ) 
					{
						_parentModelAttributes.Clear();
						this._parentModelAttributes = null;
					}
				}
				else 
				{
					if ( this._parentModelAttributes == null ) 
					{
						this._parentModelAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String>.Initialize( this, value, XName.Get("parent-model", ""), XmlTypeCode.String );
					}
					else
					{
						XTypedServices.SetList(this._parentModelAttributes, value);
					}
				}			
			}
		}

		
		/// <remarks/>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> Pivot
		{
			// Lazily creates the string-typed list for "pivot". The value is typed as String, not
			// Boolean, even where the XML may hold flag-like text.
			get { 
				if (this._pivotAttributes == null) 
				{
					this._pivotAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("pivot", ""), XmlTypeCode.String);
				}
				return this._pivotAttributes;			
			}
			set { 
				if ( value == null )
				{
					if ( this._pivotAttributes != null ) 
					{
						_pivotAttributes.Clear();
						this._pivotAttributes = null;
					}
				}
				else 
				{
					if ( this._pivotAttributes == null ) 
					{
						this._pivotAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String>.Initialize( this, value, XName.Get("pivot", ""), XmlTypeCode.String );
					}
					else
					{
						XTypedServices.SetList(this._pivotAttributes, value);
					}
				}			
			}
		}

		
		/// <remarks/>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> Role
		{
			// Lazily creates the string-typed list for "role".
			get { 
				if (this._roleAttributes == null) 
				{
					this._roleAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("role", ""), XmlTypeCode.String);
				}
				return this._roleAttributes;			
			}
			set { 
				if ( value == null )
				{
					if ( this._roleAttributes != null ) 
					{
						_roleAttributes.Clear();
						this._roleAttributes = null;
					}
				}
				else 
				{
					if ( this._roleAttributes == null ) 
					{
						this._roleAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String>.Initialize( this, value, XName.Get("role", ""), XmlTypeCode.String );
					}
					else
					{
						XTypedServices.SetList(this._roleAttributes, value);
					}
				}			
			}
		}

		
		/// <remarks/>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> SemanticRole
		{
			// Lazily creates the string-typed list for "semantic-role". It is a separate attribute
			// from "role", with its own backing field.
			get { 
				if (this._semanticRoleAttributes == null) 
				{
					this._semanticRoleAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("semantic-role", ""), XmlTypeCode.String);
				}
				return this._semanticRoleAttributes;			
			}
			set { 
				if ( value == null )
				{
					if ( this._semanticRoleAttributes != null ) 
					{
						_semanticRoleAttributes.Clear();
						this._semanticRoleAttributes = null;
					}
				}
				else 
				{
					if ( this._semanticRoleAttributes == null ) 
					{
						this._semanticRoleAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String>.Initialize( this, value, XName.Get("semantic-role", ""), XmlTypeCode.String );
					}
					else
					{
						XTypedServices.SetList(this._semanticRoleAttributes, value);
					}
				}			
			}
		}

		
		/// <remarks/>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> SourceField
		{
			// Lazily creates the string-typed list for "source-field".
			get { 
				if (this._sourceFieldAttributes == null) 
				{
					this._sourceFieldAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("source-field", ""), XmlTypeCode.String);
				}
				return this._sourceFieldAttributes;			
			}
			set { 
				if ( value == null )
				{
					if ( this._sourceFieldAttributes != null ) 
					{
						_sourceFieldAttributes.Clear();
						this._sourceFieldAttributes = null;
					}
				}
				else 
				{
					if ( this._sourceFieldAttributes == null ) 
					{
						this._sourceFieldAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String>.Initialize( this, value, XName.Get("source-field", ""), XmlTypeCode.String );
					}
					else
					{
						XTypedServices.SetList(this._sourceFieldAttributes, value);
					}
				}			
			}
		}

		
		/// <remarks/>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> Type
		{
			// Lazily creates the string-typed list for "type". This is an XML attribute named
			// type, not a .NET Type.
			get { 
				if (this._typeAttributes == null) 
				{
					this._typeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("type", ""), XmlTypeCode.String);
				}
				return this._typeAttributes;			
			}
			set { 
				if ( value == null )
				{
					if ( this._typeAttributes != null ) 
					{
						_typeAttributes.Clear();
						this._typeAttributes = null;
					}
				}
				else 
				{
					if ( this._typeAttributes == null ) 
					{
						this._typeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String>.Initialize( this, value, XName.Get("type", ""), XmlTypeCode.String );
					}
					else
					{
						XTypedServices.SetList(this._typeAttributes, value);
					}
				}			
			}
		}

		
		/// <remarks/>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> UiBuilder
		{
			// Unlike the other attributes in this file, "ui-builder" is bound to a non-empty
			// namespace URI. A same-named attribute in no namespace would not be matched.
			get { 
				if (this._uiBuilderAttributes == null) 
				{
					this._uiBuilderAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("ui-builder", "http://www.tableausoftware.com/xml/user"), XmlTypeCode.String);
				}
				return this._uiBuilderAttributes;			
			}
			set { 
				if ( value == null )
				{
					if ( this._uiBuilderAttributes != null ) 
					{
						_uiBuilderAttributes.Clear();
						this._uiBuilderAttributes = null;
					}
				}
				else 
				{
					if ( this._uiBuilderAttributes == null ) 
					{
						// The namespace URI here must equal the one in the getter, or the first
						// assignment would create an attribute the getter cannot see.
						this._uiBuilderAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String>.Initialize( this, value, XName.Get("ui-builder", "http://www.tableausoftware.com/xml/user"), XmlTypeCode.String );
					}
					else
					{
						XTypedServices.SetList(this._uiBuilderAttributes, value);
					}
				}			
			}
		}

		
		/// <remarks/>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> Unnamed
		{
			// "unnamed" is also bound to the same non-empty namespace as "ui-builder", not to the
			// empty namespace.
			get { 
				if (this._unnamedAttributes == null) 
				{
					this._unnamedAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("unnamed", "http://www.tableausoftware.com/xml/user"), XmlTypeCode.String);
				}
				return this._unnamedAttributes;			
			}
			set { 
				if ( value == null )
				{
					if ( this._unnamedAttributes != null ) 
					{
						_unnamedAttributes.Clear();
						this._unnamedAttributes = null;
					}
				}
				else 
				{
					if ( this._unnamedAttributes == null ) 
					{
						this._unnamedAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String>.Initialize( this, value, XName.Get("unnamed", "http://www.tableausoftware.com/xml/user"), XmlTypeCode.String );
					}
					else
					{
						XTypedServices.SetList(this._unnamedAttributes, value);
					}
				}			
			}
		}

		
		/// <remarks/>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> UserDataType
		{
			// The XML name is "user-datatype", with no hyphen between data and type, although the
			// property is named UserDataType.
			get { 
				if (this._userDataTypeAttributes == null) 
				{
					this._userDataTypeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("user-datatype", ""), XmlTypeCode.String);
				}
				return this._userDataTypeAttributes;			
			}
			set { 
				if ( value == null )
				{
					if ( this._userDataTypeAttributes != null ) 
					{
						_userDataTypeAttributes.Clear();
						this._userDataTypeAttributes = null;
					}
				}
				else 
				{
					if ( this._userDataTypeAttributes == null ) 
					{
						// The Initialize call uses "user-datatype" too; spelling it with an extra
						// hyphen in only one place would split reads and writes.
						this._userDataTypeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String>.Initialize( this, value, XName.Get("user-datatype", ""), XmlTypeCode.String );
					}
					else
					{
						XTypedServices.SetList(this._userDataTypeAttributes, value);
					}
				}			
			}
		}

		
		/// <remarks/>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> Value
		{
			// Lazily creates the string-typed list for "value". Inside this setter, "value" also
			// names the C# setter parameter, which is a different thing from the attribute.
			get { 
				if (this._valueAttributes == null) 
				{
					this._valueAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("value", ""), XmlTypeCode.String);
				}
				return this._valueAttributes;			
			}
			set { 
				if ( value == null )
				{
					if ( this._valueAttributes != null ) 
					{
						_valueAttributes.Clear();
						this._valueAttributes = null;
					}
				}
				else 
				{
					if ( this._valueAttributes == null ) 
					{
						this._valueAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String>.Initialize( this, value, XName.Get("value", ""), XmlTypeCode.String );
					}
					else
					{
						XTypedServices.SetList(this._valueAttributes, value);
					}
				}			
			}
		}

		
		/// <remarks/>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> VisualTotals
		{
			// Lazily creates the string-typed list for "visual-totals", the last attribute
			// property in this group.
			get { 
				if (this._visualTotalsAttributes == null) 
				{
					this._visualTotalsAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("visual-totals", ""), XmlTypeCode.String);
				}
				return this._visualTotalsAttributes;			
			}
			set { 
				if ( value == null )
				{
					if ( this._visualTotalsAttributes != null ) 
					{
						_visualTotalsAttributes.Clear();
						this._visualTotalsAttributes = null;
					}
				}
				else 
				{
					if ( this._visualTotalsAttributes == null ) 
					{
						this._visualTotalsAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String>.Initialize( this, value, XName.Get("visual-totals", ""), XmlTypeCode.String );
					}
					else
					{
						XTypedServices.SetList(this._visualTotalsAttributes, value);
					}
				}			
			}
		}

		
		/// <summary>
		/// Exposes the static child-element map filled by BuildElementDictionary, shared by every
		/// Column instance. The explicit interface implementation keeps it off the public surface.
		/// </summary>
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		System.Collections.Generic.Dictionary<XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary 
		{
			get { return localElementDictionary; }
		}
		
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		XName global::Xml.Schema.Linq.IXMetaData.SchemaName 
		{
			// The runtime identifies this type by the unqualified element name "column".
			get { return XName.Get("column", ""); }
		}

		
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin 
		{
			// Reports that this type comes from a schema fragment rather than from a top-level
			// document type.
			get { return SchemaOrigin.Fragment; }
		}
		
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager 
		{
			// Every instance reports the same type manager singleton, which the runtime uses to
			// map XML to typed classes.
			get { return LinqToXsdTypeManager.Instance; }
		}

		
		/// <summary>
		/// Delegates to XTypedServices.CloneXTypedElement. The returned object is the result of
		/// that call, typed as the XTypedElement base.
		/// </summary>
		public override XTypedElement Clone() 
		{
			return XTypedServices.CloneXTypedElement(this);
		}

		/// <summary>
		/// Maps each child element name to the .NET type the runtime uses for it. Dictionary.Add
		/// throws on a repeated key, so this must run only once and each name may appear only once.
		/// </summary>
		private static void BuildElementDictionary() 
		{
			// Repeating children are registered with the open generic IList<> rather than a closed
			// item type.
			localElementDictionary.Add(XName.Get("server-captions", ""), typeof(System.Collections.Generic.IList<>));
			
			localElementDictionary.Add(XName.Get("calculation", ""), typeof(System.Collections.Generic.IList<>));
			
			localElementDictionary.Add(XName.Get("utility-members", ""), typeof(System.Collections.Generic.IList<>));
			
			localElementDictionary.Add(XName.Get("aliases", ""), typeof(System.Collections.Generic.IList<>));
			
			localElementDictionary.Add(XName.Get("statistical-model", ""), typeof(System.Collections.Generic.IList<>));
			
			// "semantic-values" is the only entry here mapped to a concrete nested type rather
			// than to IList<>.
			localElementDictionary.Add(XName.Get("semantic-values", ""), typeof(Column.SemanticValuesLocalType));
			
			localElementDictionary.Add(XName.Get("desc", ""), typeof(System.Collections.Generic.IList<>));
			
			localElementDictionary.Add(XName.Get("members", ""), typeof(System.Collections.Generic.IList<>));
			
			localElementDictionary.Add(XName.Get("range", ""), typeof(System.Collections.Generic.IList<>));
			
		}

		/// <summary>
		/// Returns the static content model, which describes the allowed child elements to the
		/// runtime.
		/// </summary>
		ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
		{ 
			return contentModel;
		}
		
		/// <remarks/>
		public partial class ServerCaptionsLocalType : XTypedElement, IXMetaData
		{
			/// <summary>
			/// Backing list for the "caption" children; it stays null until Caption is first read
			/// or assigned.
			/// </summary>
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<CaptionLocalType> _captionElements;
			
			/// <summary>
			/// Static, so one name-to-type map serves every ServerCaptionsLocalType instance.
			/// </summary>
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;
			
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			private static ContentModelEntity contentModel;
			
			
			/// <summary>
			/// Wraps an existing XElement as this typed class, resolving the mapping through the
			/// shared type manager.
			/// </summary>
			public static explicit operator ServerCaptionsLocalType(XElement xe) 
			{
				return XTypedServices.ToXTypedElement<ServerCaptionsLocalType>(xe, LinqToXsdTypeManager.Instance);
			}
			
			/// <summary>
			/// The dictionary must be created before BuildElementDictionary runs; in the reverse
			/// order Add would hit a null field and throw.
			/// </summary>
			static ServerCaptionsLocalType() 
			{
				localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
				BuildElementDictionary();
				
				// Describes the content as an unordered sequence with a single item, the
				// unqualified "caption" element.
				contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
					new UnorderedSequenceItemContentModelEntity( XName.Get("caption", "" ), true)});
			}
			
			
			public ServerCaptionsLocalType() 
			{
				// Registers "caption" at order index 0, so the typed wrapper knows where caption
				// children go among this element's children.
				RegisterChildElementOrder(XName.Get("caption", ""),0);
			}
			
			/// <remarks/>
			public System.Collections.Generic.IList<CaptionLocalType> Caption 
			{
				// Lazily builds an element list that is bound to this element and resolves items
				// through the type manager. A read therefore never returns null.
				get
				{
					if (this._captionElements == null) 
					{
						this._captionElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<CaptionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("caption", ""));
					}
					return this._captionElements;
				}
				// Null clears and drops the caption list. A non-null value initializes the list
				// when it is absent or reloads the existing one, as the attribute setters do.
				set
				{
					if ( value == null )
					{
						if ( this._captionElements != null ) 
						{
							_captionElements.Clear();
							this._captionElements = null;
						}
					}
					else 
					{
						if ( this._captionElements == null ) 
						{
							this._captionElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<CaptionLocalType>.Initialize( this, LinqToXsdTypeManager.Instance, value, XName.Get("caption", ""));						
						}
						else
						{
							// The existing list instance is kept and refilled, so earlier
							// references to Caption stay live.
							XTypedServices.SetList(this._captionElements, value);
						}
					}
				}
			}
			
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			System.Collections.Generic.Dictionary<XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary 
			{
				get { return localElementDictionary; }
			}
			
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			XName global::Xml.Schema.Linq.IXMetaData.SchemaName 
			{
				// This nested type is identified by the unqualified element name
				// "server-captions", matching its key in Column's child-element map.
				get { return XName.Get("server-captions", ""); }
			}

			
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin 
			{
				get { return SchemaOrigin.Fragment; }
			}
			
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager 
			{
				get { return LinqToXsdTypeManager.Instance; }
			}

			
			public override XTypedElement Clone() 
			{
				return XTypedServices.CloneXTypedElement(this);
			}

			private static void BuildElementDictionary() 
			{
				// The single child of this type maps to CaptionLocalType, the item type of the
				// Caption list.
				localElementDictionary.Add(XName.Get("caption", ""), typeof(CaptionLocalType));
			}
		}
	}
}
