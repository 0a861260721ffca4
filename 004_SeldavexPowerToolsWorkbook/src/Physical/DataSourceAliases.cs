/*
 * Gives typed access to an "aliases" XML element and its repeated "alias" children through the
 * LINQ to XSD runtime, with each child exposing "key" and "value" string attribute lists. The
 * static constructor builds the child-name-to-type map and the content model once, and the
 * instance constructor registers the child order; the IXMetaData members hand both to the runtime.
 * Every list property is created lazily on first read. Setting a list to null clears it and drops
 * the cached wrapper, so the next read starts a new empty one.
 */
#pragma warning disable 1591

namespace Seldavex.PowerTools.Workbook.Physical
{
    using System;
    using System.Collections.Generic;
	using System.Diagnostics;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
    using global::Xml.Schema.Linq;
    
    
    /// <summary>
    /// There are no comments for Aliases+aliasesType in the schema.
    /// </summary>
    public class DataSourceAliases : XTypedElement, IXMetaData
    {
        
        /// <summary>
        /// Cached list of alias children; null until Alias is first read or is set to a non-null
        /// value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<AliasLocalType> _aliasElements;
        
		/// <summary>
		/// Shared by all instances; filled once in the static constructor and exposed through
		/// IXMetaData.LocalElementsDictionary.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static Dictionary<XName, Type> localElementDictionary = null;
        
        /// <summary>
        /// Static model returned by IXMetaData.GetContentModel; built once in the static
        /// constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;
        
        /// <summary>
        /// Defines an explicit cast from a <see cref="XElement" /> to the current <see cref="XTypedElement" /> type.
        /// </summary>
        /// <param name="xe">The XElement from which to cast.</param>
		public static explicit operator DataSourceAliases(XElement xe)
		{
			// Conversion goes through the runtime, using the same shared type manager that the
			// TypeManager members return.
			return XTypedServices.ToXTypedElement<DataSourceAliases>(xe, LinqToXsdTypeManager.Instance);
		}
        
        static DataSourceAliases()
		{
			// The dictionary must exist before BuildElementDictionary adds to it, or that call
			// would throw a NullReferenceException.
			localElementDictionary = new Dictionary<XName, Type>();
			BuildElementDictionary();
			
			// The unordered sequence has a single item, the alias name in the empty namespace.
			contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                    new UnorderedSequenceItemContentModelEntity(XName.Get("alias", ""), true)});
		}

		/// <summary>
        /// Initializes a new instance of the <see cref="DataSourceAliases" /> class.
        /// </summary>
		public DataSourceAliases()
		{
			// Position 0 is the only order entry, because alias is the only child name this type
			// registers.
			RegisterChildElementOrder(XName.Get("alias", ""), 0);
		}
		
        /// <summary>
        /// There are no comments for Aliases+aliasesType in the schema.
        /// </summary>
        public IList<DataSourceAliases.AliasLocalType> Alias
        {
			get
			{
                // Lazy creation means a getter call alone gives a usable empty list, so callers
                // never receive null.
                if ((this._aliasElements == null))
                {
                    this._aliasElements = new XFeatureFlagTypedElementList<DataSourceAliases.AliasLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("alias", ""));
                }
                return this._aliasElements;
			}
			set
			{
                // A null value is a reset: it empties any existing list and then forgets it.
                if ((value == null))
                {
                    if ((this._aliasElements != null))
                    {
                        // Clear runs before the field is nulled, because once the field is null
                        // the old list can no longer be reached through it.
                        _aliasElements.Clear();
                        this._aliasElements = null;
                    }
                    return;
                }
                if ((this._aliasElements == null))
                {
                    // On the first non-null assignment, Initialize builds the list from value
                    // rather than creating an empty list and copying into it.
                    this._aliasElements = XFeatureFlagTypedElementList<DataSourceAliases.AliasLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("alias", ""));
                    return;
                }
                // An existing wrapper is kept, and SetList replaces its contents with those of
                // value.
                XTypedServices.SetList(this._aliasElements, value);
			}
		}
        
		#region IXMetaData Members
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
		{
			get
			{
				// Every instance returns the same static map, so adding to it affects all
				// instances.
				return localElementDictionary;
			}
		}
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		XName IXMetaData.SchemaName
		{
			get
			{
				// The element name has no namespace, matching the empty-namespace alias child
				// name.
				return XName.Get("aliases", "");
			}
		}
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
		{
			get
			{
                return SchemaOrigin.Fragment;
			}
		}
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		ILinqToXsdTypeManager IXMetaData.TypeManager
		{
			get
			{
				return LinqToXsdTypeManager.Instance;
			}
		}
        
		#endregion
        
		/// <summary>
		/// Creates a deep clone of this element.
		/// </summary>
		/// <returns>A clone of this instance.</returns>
        public override XTypedElement Clone()
		{
			// Cloning is delegated to the runtime and typed to this class.
			return XTypedServices.CloneXTypedElement<DataSourceAliases>(this);
		}
		
		private static void BuildElementDictionary()
		{
			// This is the only entry: alias maps to AliasLocalType, so alias children are typed as
			// that nested class.
			localElementDictionary.Add(XName.Get("alias", ""), typeof(DataSourceAliases.AliasLocalType));
		}
		
		ContentModelEntity IXMetaData.GetContentModel()
		{
			return contentModel;
		}
        /// <summary>
        /// Typed view of one alias element: it has no child elements and two string attribute
        /// lists, key and value, which follow the same lazy, nullable pattern as Alias.
        /// </summary>
        public class AliasLocalType : XTypedElement, IXMetaData
        {
            
            /// <summary>
            /// Cached key attribute list; null until Key is read or is set to a non-null value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<string> _keyAttributes;
            
            /// <summary>
            /// Cached value attribute list; same lifecycle as the key list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<string> _valueAttributes;
            
            /// <summary>
            /// Defines an explicit cast from a <see cref="XElement" /> to the current <see cref="XTypedElement" /> type.
            /// </summary>
            /// <param name="xe">The XElement from which to cast.</param>
            public static explicit operator DataSourceAliases.AliasLocalType(XElement xe)
            {
                return XTypedServices.ToXTypedElement<DataSourceAliases.AliasLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Initializes a new instance of the <see cref="AliasLocalType" /> class.
            /// </summary>
            public AliasLocalType()
            {
            }
            
            /// <summary>
            /// There are no comments for keyAttrName in the schema.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> Key
            {
                get
                {
					if ((this._keyAttributes == null))
                    {
                        // The list is bound to the "key" name in the empty namespace and typed as
                        // xs:string through XmlTypeCode.String.
                        this._keyAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("key", ""), XmlTypeCode.String);
                    }
                    return this._keyAttributes;
                }
                set
                {
					// Assigning null clears any existing key list and drops it; the next get then
					// creates a new empty one.
					if ((value == null))
                    {
                        if ((this._keyAttributes != null))
                        {
                            _keyAttributes.Clear();
                            this._keyAttributes = null;
                        }
                        return;
                    }
                    if ((this._keyAttributes == null))
                    {
                        // The first non-null assignment builds the list from value with the same
                        // name and type code as the getter.
                        this._keyAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("key", ""), XmlTypeCode.String);
                        return;
                    }
                    // When a list already exists, its contents are replaced with those of value.
                    XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(this._keyAttributes, value);
                }
            }
            
            /// <summary>
            /// There are no comments for valueAttrName in the schema.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> Value
            {
				get
                {
					if ((this._valueAttributes == null))
					{
						// This mirrors Key, bound to the "value" attribute name.
						this._valueAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("value", ""), XmlTypeCode.String);
					}
					return this._valueAttributes;
				}
				set
				{
					// Null handling is the same as for Key: clear, then forget the wrapper.
					if ((value == null))
					{
						if ((this._valueAttributes != null))
						{
							_valueAttributes.Clear();
							this._valueAttributes = null;
						}
						return;
					}
					if ((this._valueAttributes == null))
					{
						this._valueAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("value", ""), XmlTypeCode.String);
						return;
					}
					XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(this._valueAttributes, value);
				}
            }
            
            #region IXMetaData Members
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // This must match the key used for this type in the parent's element
                    // dictionary.
                    return XName.Get("alias", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
                    return SchemaOrigin.Fragment;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager
            {
                get
                {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            #endregion
            
			/// <summary>
			/// Creates a deep clone of this element.
			/// </summary>
			/// <returns>A clone of this instance.</returns>
            public override XTypedElement Clone()
			{
				return XTypedServices.CloneXTypedElement<DataSourceAliases.AliasLocalType>(this);
			}
			
			ContentModelEntity IXMetaData.GetContentModel()
			{
				// The default model is used because this type registers no child elements and no
				// child order.
				return ContentModelEntity.Default;
			}
        }
    }
}
#pragma warning restore 1591
