/*
 * Wraps an XML element named "expression" as a typed LINQ to XSD object. Its child elements are
 * further "expression" elements of this same class, so one instance can hold a tree of nested
 * expressions. It also carries a list-valued "op" attribute. The static constructor builds the
 * shared name-to-type map and content model once, before first use, and the metadata members hand
 * these to the library. Both list properties are created lazily on first read, and their setters
 * seed, replace or drop them.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    
    
    /// <summary>
    ///XML Schema complex type declaration.
    ///</summary>
    [global::Xml.Schema.Linq.SchemaTypeAttribute(NamingMethod=global::Xml.Schema.Linq.NamingMethod.PascalCase, 
        Namespace="")]
    public class DataConnectionRelationExpression : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
    {
        /// <summary>
        /// Backing list for Expression. It stays null until the getter or setter first needs it and
        /// goes back to null when null is assigned.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelationExpression> _expressionElements;
        
        /// <summary>
        /// Backing list for Op, managed with the same lazy pattern as the element list above.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _opAttributes;
        
        /// <summary>
        /// Shared by all instances. It maps the child name "expression" to this same class, which
        /// is what makes the type recursive.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        
        /// <summary>
        ///XTypedElement explicit type cast
        ///</summary>
        public static explicit operator DataConnectionRelationExpression(System.Xml.Linq.XElement xe)
        {
            // Wraps an existing XElement through the library's typed services using the project's
            // type manager; callers must cast explicitly.
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DataConnectionRelationExpression>(xe, LinqToXsdTypeManager.Instance);
        }
        
        static DataConnectionRelationExpression()
        {
            // The map must exist before BuildElementDictionary adds to it; swapping these two
            // lines would throw a NullReferenceException.
            localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
            BuildElementDictionary();
            // The content model has a single unordered-sequence item for "expression", with its
            // second argument passed as true.
            contentModel = new UnorderedSequenceContentModelEntity(
                        new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("expression", ""), true)});
        }
        
        /// <summary>
        ///Default constructor.
        ///</summary>
        public DataConnectionRelationExpression()
        {
        }
        
        /// <summary>
        ///xs:element xs:expression
        ///</summary>
        public System.Collections.Generic.IList<DataConnectionRelationExpression> Expression
        {
            get
            {
                // The first read creates an empty list bound to this element and the "expression"
                // name, so reading never yields null.
                if ((this._expressionElements == null))
                {
                    this._expressionElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelationExpression>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("expression", ""));
                }
                return this._expressionElements;
            }
            set
            {
                // Assigning null clears the current list and drops the field, so the next read
                // builds a fresh empty list. If no list was ever made, there is nothing to clear.
                if ((value == null))
                {
                    if ((this._expressionElements != null))
                    {
                        this._expressionElements.Clear();
                        this._expressionElements = null;
                    }
                }
                else
                {
                    if ((this._expressionElements == null))
                    {
                        // With no list yet, one is built bound to this element and seeded from the
                        // given items.
                        this._expressionElements = Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelationExpression>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("expression", ""));
                    }
                    else
                    {
                        // A list already exists, so its contents are replaced from value rather
                        // than a second list being created over the same element.
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._expressionElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        ///xs:attribute xs:op
        ///</summary>
        public Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Op
        {
            get
            {
                // Same lazy pattern as Expression, with the attribute values typed as XML Schema
                // string.
                if ((this._opAttributes == null))
                {
                    this._opAttributes = new Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("op", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._opAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._opAttributes != null))
                    {
                        this._opAttributes.Clear();
                        this._opAttributes = null;
                    }
                }
                else
                {
                    if ((this._opAttributes == null))
                    {
                        this._opAttributes = Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("op", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._opAttributes, value);
                    }
                }
            }
        }
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
        {
            get
            {
                return localElementDictionary;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
        {
            get
            {
                // The schema name is "expression", the same as the child name in the content
                // model, so outer and nested elements share one name.
                return System.Xml.Linq.XName.Get("expression", "");
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
        {
            get
            {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        public override global::Xml.Schema.Linq.XTypedElement Clone()
        {
            // Copies through the library's clone service; the result is typed as the base
            // XTypedElement, so callers cast back to this class.
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
        }
        
        private static void BuildElementDictionary()
        {
            localElementDictionary.Add(System.Xml.Linq.XName.Get("expression", ""), typeof(DataConnectionRelationExpression));
        }

        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            return contentModel;
        }
    }
}
