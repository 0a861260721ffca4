/*
 * Maps an XML element named "multibucket" to typed C# objects, with its repeated "bucket" child
 * elements exposed as a list. The static constructor fills a shared name-to-type map and builds an
 * unordered content model that LINQ to XSD reads through IXMetaData. Each instance registers the
 * order position of "bucket" and creates its child list only on first access. BucketLocalType
 * wraps one "bucket" element and reads and writes its text as an XML Schema string.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Linq;
using global::Xml.Schema.Linq;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Physical {
    /// <summary>
    /// Typed wrapper whose IXMetaData members give LINQ to XSD the schema name, the child map and
    /// the content model it needs to convert and clone.
    /// </summary>
    public class BucketList : XTypedElement, IXMetaData {

        /// <summary>
        /// Stays null until Bucket is first read or assigned, so an unused instance holds no list.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<BucketLocalType> _bucketElements;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;
        
        /// <summary>
        /// Converts an existing XElement through the shared type manager rather than copying it by
        /// hand, so the typed view matches the manager's registered mappings.
        /// </summary>
        public static explicit operator BucketList(XElement xe)
        {
            return XTypedServices.ToXTypedElement<BucketList>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Runs once per type, so BuildElementDictionary's Add never sees a duplicate "bucket" key.
        /// </summary>
        static BucketList()
        {
            BuildElementDictionary();
            contentModel = new UnorderedSequenceContentModelEntity(
                new UnorderedSequenceItemContentModelEntity(XName.Get("bucket", ""), true));
        }
        
        /// <summary>
        /// Registers "bucket" at position 0, which gives the sole child element its place in the
        /// element's child order.
        /// </summary>
        public BucketList() {
            RegisterChildElementOrder(XName.Get("bucket", ""), 0);
        }
        
        /// <summary>
        /// The getter creates the list with this element and the name "bucket" on first use, so
        /// callers always get a non-null list.
        /// </summary>
        public IList<BucketLocalType> Bucket {
            get {
                if ((_bucketElements == null)) {
                    _bucketElements = new XFeatureFlagTypedElementList<BucketLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("bucket", ""));
                }
                return _bucketElements;
            }
            // Assigning null clears the existing list and drops it, and the next read then builds
            // a fresh empty one. A non-null value builds the list from it when none exists yet,
            // and otherwise replaces the current contents through SetList.
            set {
                if ((value == null)) {
                    if ((_bucketElements != null)) {
                        _bucketElements.Clear();
                        _bucketElements = null;
                    }
                }
                else {
                    if ((_bucketElements == null)) {
                        _bucketElements = XFeatureFlagTypedElementList<BucketLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("bucket", ""));
                    }
                    else {
                        XTypedServices.SetList<BucketLocalType>(_bucketElements, value);
                    }
                }
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }
        
        /// <summary>
        /// The schema name is "multibucket", not the class name, so lookups by XName must use that
        /// string.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName {
            get {
                return XName.Get("multibucket", "");
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin {
            get {
                return SchemaOrigin.Fragment;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Copies through XTypedServices typed as BucketList, so the clone is a BucketList and not
        /// a bare XTypedElement.
        /// </summary>
        public override XTypedElement Clone()
        {
            return XTypedServices.CloneXTypedElement<BucketList>(this);
        }

        /// <summary>
        /// Maps each child name to the nested type used to wrap it; "bucket" maps to
        /// BucketLocalType.
        /// </summary>
        private static void BuildElementDictionary()
        {
            localElementDictionary.Add(XName.Get("bucket", ""), typeof(BucketList.BucketLocalType));
        }
        
        ContentModelEntity IXMetaData.GetContentModel() {
            return contentModel;
        }

        /// <summary>
        /// Wraps a single "bucket" element that carries only text content.
        /// </summary>
        public class BucketLocalType : XTypedElement, IXMetaData {

            public static explicit operator BucketLocalType(XElement xe)
            {
                return XTypedServices.ToXTypedElement<BucketLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            public BucketLocalType() {
            }
            
            /// <summary>
            /// The getter converts the element's text through the built-in XML Schema string
            /// datatype, and the setter writes through that same datatype.
            /// </summary>
            public string TypedValue {
                get {
                    XElement e = Untyped;
                    // With no underlying element there is no text to read, so the getter returns
                    // null.
                    if ((e == null)) {
                        return default(string);
                    }
                    return ((string)(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(e.Value, typeof(string))));
                }
                set {
                    SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                get {
                    return XName.Get("bucket", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin {
                get {
                    return SchemaOrigin.Fragment;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }

            public override XTypedElement Clone()
            {
                return XTypedServices.CloneXTypedElement<BucketLocalType>(this);
            }

            /// <summary>
            /// Uses the default content model, since this element declares no typed children.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel() {
                return ContentModelEntity.Default;
            }
        }
    }
}
