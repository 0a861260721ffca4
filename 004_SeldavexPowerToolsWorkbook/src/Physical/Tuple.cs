/*
 * Wraps an element named "tuple" whose content is a list of "value" child elements. Each child is
 * carried by the nested ValueLocalType class, which exposes the element's text as a string. The
 * static constructor fills a shared name-to-type map linking "value" to the nested class and
 * builds the content model once; the metadata members pass these to the library. Each new instance
 * registers "value" at child position 0, and the Value list is created lazily and reset by its
 * setter. Inside this namespace, the unqualified name Tuple means this class, not System.Tuple.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    
    
    /// <summary>
    ///XML Schema complex type declaration.
    ///</summary>
    [global::Xml.Schema.Linq.SchemaTypeAttribute(NamingMethod=global::Xml.Schema.Linq.NamingMethod.PascalCase, 
        Namespace="")]
    public class Tuple : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
    {
        /// <summary>
        /// Backing list for Value. It is null until first use and reset to null when null is
        /// assigned.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Physical.FeatureFlag.XFeatureFlagTypedElementList<Tuple.ValueLocalType> _valueElements;
        
        /// <summary>
        /// Shared by every instance and filled once, so lookups of "value" yield ValueLocalType.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        
        /// <summary>
        ///XTypedElement explicit type cast
        ///</summary>
        public static explicit operator Tuple(System.Xml.Linq.XElement xe)
        {
            // Explicit cast that wraps a raw XElement as this class through the project's type
            // manager.
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Tuple>(xe, LinqToXsdTypeManager.Instance);
        }
        
        static Tuple()
        {
            // Created before BuildElementDictionary runs, because that method adds into the map
            // and would fail on null.
            localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
            BuildElementDictionary();
            // The content model has one unordered-sequence item naming "value", with its second
            // argument set to true.
            contentModel = new UnorderedSequenceContentModelEntity(
                        new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("value", ""), true)});
        }
        
        /// <summary>
        ///Default constructor.
        ///</summary>
        public Tuple()
        {
            // Records "value" at child order position 0 for this instance. As the only child name,
            // it fills the first and only slot.
            this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("value", ""), 0);
        }
        
        /// <summary>
        ///xs:element xs:value
        ///</summary>
        public System.Collections.Generic.IList<Tuple.ValueLocalType> Value
        {
            get
            {
                // Created on first read, so Value never returns null. The list is bound to this
                // element and the "value" name.
                if ((this._valueElements == null))
                {
                    this._valueElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<Tuple.ValueLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("value", ""));
                }
                return this._valueElements;
            }
            set
            {
                // Null clears and drops the list, and a later read builds a new empty one.
                if ((value == null))
                {
                    if ((this._valueElements != null))
                    {
                        this._valueElements.Clear();
                        this._valueElements = null;
                    }
                }
                else
                {
                    if ((this._valueElements == null))
                    {
                        // The first non-null assignment seeds a new list from the given items.
                        this._valueElements = Physical.FeatureFlag.XFeatureFlagTypedElementList<Tuple.ValueLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("value", ""));
                    }
                    else
                    {
                        // Later assignments replace the contents of the existing list in place
                        // instead of binding a second list.
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._valueElements, value);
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
                // The name reported for this type, distinct from the child name "value" held by
                // the nested class.
                return System.Xml.Linq.XName.Get("tuple", "");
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
            // Copies through the library's clone service; the result comes back as the base
            // XTypedElement type.
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
        }
        
        private static void BuildElementDictionary()
        {
            // The only entry maps "value" to the nested class rather than to string, so the
            // children are typed elements.
            localElementDictionary.Add(System.Xml.Linq.XName.Get("value", ""), typeof(Tuple.ValueLocalType));
        }

        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            return contentModel;
        }
        
        /// <summary>
        ///XML Schema anonymous type.
        ///</summary>
        [global::Xml.Schema.Linq.SchemaTypeAttribute(NamingMethod=global::Xml.Schema.Linq.NamingMethod.PascalCase, 
            Namespace="")]
        public class ValueLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            /// <summary>
            ///XTypedElement explicit type cast
            ///</summary>
            public static explicit operator ValueLocalType(System.Xml.Linq.XElement xe)
            {
                // Explicit cast wrapping one raw "value" XElement as the nested type through the
                // same type manager.
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ValueLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            ///Default constructor.
            ///</summary>
            public ValueLocalType()
            {
            }
            
            /// <summary>
            ///Typed element text value.
            ///</summary>
            public string TypedValue
            {
                get
                {
                    // Untyped is the underlying XElement. When there is none, the text value is
                    // null rather than an empty string.
                    System.Xml.Linq.XElement untyped = this.Untyped;
                    if ((untyped == null))
                    {
                        return null;
                    }
                    // Converts the element text through the built-in XML Schema string datatype;
                    // for example, an element whose text is abc returns "abc".
                    return ((string)(System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(untyped.Value, typeof(string))));
                }
                set
                {
                    // Stores the text through the same built-in string datatype that the getter
                    // reads with.
                    this.SetValue(value, System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype);
                }
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
            {
                get
                {
                    // The child element name, matching the key in the outer class's map and
                    // content model.
                    return System.Xml.Linq.XName.Get("value", "");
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
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
            }

            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
                // The element holds only text, so the default content model is returned.
                return global::Xml.Schema.Linq.ContentModelEntity.Default;
            }
        }
    }
}
