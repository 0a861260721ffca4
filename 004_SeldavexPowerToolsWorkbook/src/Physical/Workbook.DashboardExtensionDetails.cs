/*
 * Maps the dashboard-extension part of a workbook's referenced-extensions XML onto typed wrapper
 * classes built on the LINQ to XSD runtime, so callers read and write element text, attributes and
 * child lists through properties instead of navigating raw XElement nodes. Each wrapper is reached
 * from an XElement through its explicit conversion operator, answers the runtime's metadata
 * queries (schema name, origin, type manager, content model), and copies itself through
 * XTypedServices. Container types such as SourceLocationLocalType and PermissionsLocalType build a
 * static name-to-type dictionary and an unordered content model once per type, then register child
 * order in each instance constructor. Their list properties, and the four attribute lists on
 * AuthorLocalType, are created on first access and bound to the owning element. Text-only types
 * such as DefaultLocaleLocalType and IconLocalType convert their element text through the built-in
 * XSD string datatype.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    
    

public partial class Workbook : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, global::System.IDisposable, Seldavex.PowerTools.Workbook.Physical.IStyleLocalTypeContainer<Seldavex.PowerTools.Workbook.Physical.StylesheetStyle>, Seldavex.PowerTools.Workbook.ISeldavexFileRootElement
    {

        public partial class ReferencedExtensionsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            public partial class ReferencedExtensionLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                public partial class ManifestLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    
                    public partial class DashboardExtensionLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                        
                        /// <summary>
                        /// Registers the ten child names a dashboard-extension element may hold,
                        /// all in the empty namespace. Each name maps to the open generic
                        /// IList&lt;&gt; rather than to a wrapper type, which marks the child as
                        /// one that is reached through a list property. Dictionary.Add throws
                        /// ArgumentException on a name that is already present, so this must run
                        /// only once per type. It also needs localElementDictionary to hold a new
                        /// dictionary first, because calling Add on a null field throws
                        /// NullReferenceException.
                        /// </summary>
                        private static void BuildElementDictionary() {
                            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("default-locale", ""), typeof(global::System.Collections.Generic.IList<>));
                            // This name entry is a child element of the dashboard extension.
                            // AuthorLocalType also uses the name "name", but there it is an
                            // attribute, so the two never meet in this dictionary.
                            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("name", ""), typeof(global::System.Collections.Generic.IList<>));
                            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("description", ""), typeof(global::System.Collections.Generic.IList<>));
                            // Author is registered as a child element here. Its details (email,
                            // name, organization, website) are attributes handled by
                            // AuthorLocalType, which keeps no element dictionary of its own.
                            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("author", ""), typeof(global::System.Collections.Generic.IList<>));
                            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("min-api-version", ""), typeof(global::System.Collections.Generic.IList<>));
                            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("source-location", ""), typeof(global::System.Collections.Generic.IList<>));
                            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("icon", ""), typeof(global::System.Collections.Generic.IList<>));
                            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("permissions", ""), typeof(global::System.Collections.Generic.IList<>));
                            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("context-menu", ""), typeof(global::System.Collections.Generic.IList<>));
                            // This is the last of the ten entries. A child added to the schema
                            // must get its own Add line here, or the runtime lookup through
                            // LocalElementsDictionary will not know it.
                            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("layout", ""), typeof(global::System.Collections.Generic.IList<>));
                        }
                        
                        /// <summary>
                        /// Hands the runtime the static content model shared by every instance of
                        /// this type. This method does not build the model on demand, so it returns
                        /// whatever the type's static setup stored in contentModel.
                        /// </summary>
                        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                            return contentModel;
                        }
                        
                        public partial class DefaultLocaleLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                            
                            /// <summary>
                            /// Wraps an existing default-locale XElement in this typed class
                            /// through the shared type manager, which lets callers write
                            /// (DefaultLocaleLocalType)element instead of constructing and binding
                            /// a wrapper by hand.
                            /// </summary>
                            public static explicit operator Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.DefaultLocaleLocalType(global::System.Xml.Linq.XElement xe) {
                                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.DefaultLocaleLocalType>(xe, LinqToXsdTypeManager.Instance);
                            }
                            
                            /// <summary>
                            /// Unlike the container types further down, this constructor registers
                            /// no child order, because the element holds text only.
                            /// </summary>
                            public DefaultLocaleLocalType() {
                            }
                            
                            /// <summary>
                            /// Exposes the element's text as an XSD string. The getter and the
                            /// setter use the same built-in string datatype, so reads and writes
                            /// agree on the value's type.
                            /// </summary>
                            public string TypedValue {
                                get {
                                    // The getter returns null when Untyped is null, so a wrapper
                                    // without an element reads as absent instead of throwing
                                    // NullReferenceException on xe.Value.
                                    global::System.Xml.Linq.XElement xe = this.Untyped;
                                    if ((xe == null)) {
                                        return default(string);
                                    }
                                    // Passes the raw text through ChangeType of the built-in XSD
                                    // string datatype, with string as the target type. For an
                                    // element whose text is abc, the result is the string abc.
                                    return ((string)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(xe.Value, typeof(string))));
                                }
                                set {
                                    // SetValue on the base class receives both the value and the
                                    // string datatype, so the text written matches what the getter
                                    // converts back.
                                    this.SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype);
                                }
                            }
                            
                            /// <summary>
                            /// This name, default-locale with no namespace, must match the key that
                            /// BuildElementDictionary registers for this child, or the runtime
                            /// cannot pair the two.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                                get {
                                    return global::System.Xml.Linq.XName.Get("default-locale", "");
                                }
                            }
                            
                            /// <summary>
                            /// Marks this wrapper as describing an element, as opposed to a named
                            /// schema type.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                                get {
                                    return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                }
                            }
                            
                            /// <summary>
                            /// Returns the same LinqToXsdTypeManager singleton that the conversion
                            /// operator passes in, so conversion and metadata lookups go through
                            /// one manager.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                                get {
                                    return LinqToXsdTypeManager.Instance;
                                }
                            }
                            
                            /// <summary>
                            /// The generic argument tells XTypedServices which wrapper type to
                            /// produce for the copy. It must name this class exactly, so it has to
                            /// change if the class is renamed or moved.
                            /// </summary>
                            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.DefaultLocaleLocalType>(this);
                            }
                            
                            /// <summary>
                            /// Returns ContentModelEntity.Default, because default-locale carries
                            /// text and has no child sequence to enforce.
                            /// </summary>
                            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                                return global::Xml.Schema.Linq.ContentModelEntity.Default;
                            }
                        }
                        
                        public partial class AuthorLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                            
                            /// <summary>
                            /// Backing field for Email. It stays null until the getter first runs
                            /// or the setter receives a non-null list, and it returns to null when
                            /// null is assigned.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _emailAttributes;
                            
                            /// <summary>
                            /// Backing field for Name, which holds the name attribute list, not a
                            /// child element. It follows the same null-until-used rule as
                            /// _emailAttributes.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
                            
                            /// <summary>
                            /// Backing field for Organization. It follows the same lazy lifecycle
                            /// as the other three attribute fields.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _organizationAttributes;
                            
                            /// <summary>
                            /// Backing field for Website. It is reset to null only through the
                            /// setter's null branch.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _websiteAttributes;
                            
                            /// <summary>
                            /// Wraps an author XElement so that its attributes can be read through
                            /// the four typed attribute lists below.
                            /// </summary>
                            public static explicit operator Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.AuthorLocalType(global::System.Xml.Linq.XElement xe) {
                                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.AuthorLocalType>(xe, LinqToXsdTypeManager.Instance);
                            }
                            
                            /// <summary>
                            /// Registers no child order, because author holds attributes only and
                            /// its content model is the default one.
                            /// </summary>
                            public AuthorLocalType() {
                            }
                            
                            /// <summary>
                            /// On the first read, the getter creates an attribute list bound to
                            /// this element for the email attribute, typed as an XSD string. It
                            /// caches that list and returns the same instance on later reads, so
                            /// callers can add to the returned list directly.
                            /// </summary>
                            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Email {
                                get {
                                    if ((this._emailAttributes == null)) {
                                        this._emailAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("email", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    return this._emailAttributes;
                                }
                                // The setter handles three cases. Null empties and forgets the
                                // cached list. The first non-null value builds a list from value
                                // through Initialize. Any later value is copied into the existing
                                // list. For example, assigning null after two emails were added
                                // calls Clear on that list of two and nulls the field, so the next
                                // read creates a new list.
                                set {
                                    // Assigning null when no list has been created yet does
                                    // nothing.
                                    if ((value == null)) {
                                        if ((this._emailAttributes != null)) {
                                            // Clear has to run before the field is nulled, because
                                            // calling it afterwards would dereference null.
                                            this._emailAttributes.Clear();
                                            this._emailAttributes = null;
                                        }
                                    }
                                    else if ((this._emailAttributes == null)) {
                                        // Initialize receives the owner, the caller's items, the
                                        // attribute name and the string type code, so the new list
                                        // is bound to this element from the start.
                                        this._emailAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("email", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    else {
                                        // Reuses the cached list, so any reference a caller
                                        // already holds stays the live one. SetList replaces that
                                        // list's contents with value's items, typed as
                                        // XFeatureFlagTypedAttribute<string>.
                                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._emailAttributes, value);
                                    }
                                }
                            }
                            
                            /// <summary>
                            /// Uses the same lazy getter as Email, here for the name attribute of
                            /// author. It is unrelated to the name child element of the dashboard
                            /// extension.
                            /// </summary>
                            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
                                get {
                                    if ((this._nameAttributes == null)) {
                                        this._nameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    return this._nameAttributes;
                                }
                                // Follows the same three-way rule as the Email setter: null clears
                                // and drops, the first list initializes, and a later list is
                                // copied in.
                                set {
                                    if ((value == null)) {
                                        if ((this._nameAttributes != null)) {
                                            this._nameAttributes.Clear();
                                            this._nameAttributes = null;
                                        }
                                    }
                                    else if ((this._nameAttributes == null)) {
                                        this._nameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    else {
                                        // Copies into the existing list instead of swapping in
                                        // value, so earlier references to Name keep seeing current
                                        // data.
                                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._nameAttributes, value);
                                    }
                                }
                            }
                            
                            /// <summary>
                            /// Uses the same lazy getter for the organization attribute, also read
                            /// and written as an XSD string.
                            /// </summary>
                            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Organization {
                                get {
                                    if ((this._organizationAttributes == null)) {
                                        this._organizationAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("organization", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    return this._organizationAttributes;
                                }
                                // Null clears and forgets the organization list. A non-null value
                                // either seeds a new list or overwrites the cached one.
                                set {
                                    if ((value == null)) {
                                        if ((this._organizationAttributes != null)) {
                                            this._organizationAttributes.Clear();
                                            this._organizationAttributes = null;
                                        }
                                    }
                                    else if ((this._organizationAttributes == null)) {
                                        this._organizationAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("organization", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    else {
                                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._organizationAttributes, value);
                                    }
                                }
                            }
                            
                            /// <summary>
                            /// Uses the same lazy getter for the website attribute. The value is
                            /// handled as a plain XSD string, with no URI parsing.
                            /// </summary>
                            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Website {
                                get {
                                    if ((this._websiteAttributes == null)) {
                                        this._websiteAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("website", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    return this._websiteAttributes;
                                }
                                // Follows the same null, first-assignment and later-assignment
                                // cases as the other three attribute setters.
                                set {
                                    if ((value == null)) {
                                        if ((this._websiteAttributes != null)) {
                                            this._websiteAttributes.Clear();
                                            this._websiteAttributes = null;
                                        }
                                    }
                                    else if ((this._websiteAttributes == null)) {
                                        this._websiteAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("website", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    else {
                                        // Keeps the cached website list instance and replaces its
                                        // items with those of value.
                                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._websiteAttributes, value);
                                    }
                                }
                            }
                            
                            /// <summary>
                            /// Reports author in the empty namespace, matching the key registered
                            /// by the dashboard extension's BuildElementDictionary.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                                get {
                                    return global::System.Xml.Linq.XName.Get("author", "");
                                }
                            }
                            
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                                get {
                                    // Marks this wrapper as describing an element.
                                    return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                }
                            }
                            
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                                get {
                                    // Uses the shared type manager, which must be the same one
                                    // that resolves author during conversion.
                                    return LinqToXsdTypeManager.Instance;
                                }
                            }
                            
                            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                                // Copies through XTypedServices, typed as AuthorLocalType, so the
                                // clone is created as this wrapper class.
                                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.AuthorLocalType>(this);
                            }
                            
                            /// <summary>
                            /// Returns the default model, because author carries attributes only
                            /// and there is no child order to check.
                            /// </summary>
                            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                                return global::Xml.Schema.Linq.ContentModelEntity.Default;
                            }
                        }
                        
                        public partial class MinApiVersionLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                            
                            /// <summary>
                            /// Wraps a min-api-version XElement so that its text is available
                            /// through TypedValue.
                            /// </summary>
                            public static explicit operator Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.MinApiVersionLocalType(global::System.Xml.Linq.XElement xe) {
                                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.MinApiVersionLocalType>(xe, LinqToXsdTypeManager.Instance);
                            }
                            
                            /// <summary>
                            /// Registers no child order, because the element holds only a text
                            /// value.
                            /// </summary>
                            public MinApiVersionLocalType() {
                            }
                            
                            /// <summary>
                            /// Returns the version as a string, not as a parsed number. Text such
                            /// as 1.2 comes back as "1.2", so any numeric comparison is left to the
                            /// caller.
                            /// </summary>
                            public string TypedValue {
                                get {
                                    global::System.Xml.Linq.XElement xe = this.Untyped;
                                    // With no underlying element the getter returns null rather
                                    // than an empty string, so callers can tell an absent value
                                    // from a blank one.
                                    if ((xe == null)) {
                                        return default(string);
                                    }
                                    // Converts through the built-in XSD string datatype, the same
                                    // one that the setter hands to SetValue.
                                    return ((string)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(xe.Value, typeof(string))));
                                }
                                set {
                                    // Writes the value as element text using the string datatype,
                                    // with no version-format check at this point.
                                    this.SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype);
                                }
                            }
                            
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                                get {
                                    // This name must stay identical to the min-api-version key in
                                    // the dashboard-extension dictionary.
                                    return global::System.Xml.Linq.XName.Get("min-api-version", "");
                                }
                            }
                            
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                                get {
                                    // Marks this wrapper as describing an element.
                                    return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                }
                            }
                            
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                                get {
                                    // Returns the shared manager instance that the conversion
                                    // operator also uses.
                                    return LinqToXsdTypeManager.Instance;
                                }
                            }
                            
                            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                                // The generic argument selects MinApiVersionLocalType as the type
                                // of the copy.
                                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.MinApiVersionLocalType>(this);
                            }
                            
                            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                                // Returns the default model, because there are no child elements
                                // to order.
                                return global::Xml.Schema.Linq.ContentModelEntity.Default;
                            }
                        }
                        
                        public partial class SourceLocationLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                            
                            /// <summary>
                            /// Cached list over the url children. It is null until Url is first
                            /// read or assigned a non-null list.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.SourceLocationLocalType.UrlLocalType> _urlElements;
                            
                            /// <summary>
                            /// Per-type map from child names to the IList&lt;&gt; marker. The
                            /// static constructor fills it once, and every instance shares it.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                            
                            /// <summary>
                            /// Per-type content model. The static constructor builds it once, and
                            /// GetContentModel hands it out.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                            
                            /// <summary>
                            /// Wraps a source-location XElement, giving access to its url children
                            /// through the Url list.
                            /// </summary>
                            public static explicit operator Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.SourceLocationLocalType(global::System.Xml.Linq.XElement xe) {
                                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.SourceLocationLocalType>(xe, LinqToXsdTypeManager.Instance);
                            }
                            
                            /// <summary>
                            /// Runs once per type, before first use. The dictionary must exist
                            /// before BuildElementDictionary adds to it, so these two steps cannot
                            /// be swapped. The content model is built last and lists url as the
                            /// only item of an unordered sequence.
                            /// </summary>
                            static SourceLocationLocalType() {
                                localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                                BuildElementDictionary();
                                // The array holds a single entry, for url. Adding a child to this
                                // type means adding it here, in BuildElementDictionary and in the
                                // instance constructor, so that all three stay in step.
                                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                    new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("url", ""), false)});
                            }
                            
                            /// <summary>
                            /// Each instance registers url at position 0. That is the only index in
                            /// use, which matches the single-item content model.
                            /// </summary>
                            public SourceLocationLocalType() {
                                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("url", ""), 0);
                            }
                            
                            /// <summary>
                            /// Exposes the url children as a list of UrlLocalType wrappers. The
                            /// list is created on first read, bound to this element and the type
                            /// manager, and the same instance is returned afterwards.
                            /// </summary>
                            public global::System.Collections.Generic.IList<Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.SourceLocationLocalType.UrlLocalType> Url {
                                get {
                                    if ((this._urlElements == null)) {
                                        this._urlElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.SourceLocationLocalType.UrlLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("url", ""));
                                    }
                                    return this._urlElements;
                                }
                                // Null clears and drops the cached list. The first non-null value
                                // builds one through Initialize. Later values are copied into the
                                // existing list.
                                set {
                                    if ((value == null)) {
                                        if ((this._urlElements != null)) {
                                            // Clear runs while the field is still set, before the
                                            // reference is dropped.
                                            this._urlElements.Clear();
                                            this._urlElements = null;
                                        }
                                    }
                                    else if ((this._urlElements == null)) {
                                        // Initialize receives the owner, the type manager, the
                                        // caller's items and the url name, so the new list is tied
                                        // to this element.
                                        this._urlElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.SourceLocationLocalType.UrlLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("url", ""));
                                    }
                                    else {
                                        // Keeps the cached instance and replaces its items with
                                        // those of value, so references to Url that callers
                                        // obtained earlier stay current.
                                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.SourceLocationLocalType.UrlLocalType>(this._urlElements, value);
                                    }
                                }
                            }
                            
                            /// <summary>
                            /// Hands the runtime the static dictionary through IXMetaData, so every
                            /// instance returns the same object.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                                get {
                                    return localElementDictionary;
                                }
                            }
                            
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                                get {
                                    // Reports source-location in the empty namespace, matching its
                                    // key in the dashboard-extension dictionary.
                                    return global::System.Xml.Linq.XName.Get("source-location", "");
                                }
                            }
                            
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                                get {
                                    // Marks this wrapper as describing an element.
                                    return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                }
                            }
                            
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                                get {
                                    // Uses the same shared type manager that the Url list is built
                                    // with.
                                    return LinqToXsdTypeManager.Instance;
                                }
                            }
                            
                            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                                // The generic argument makes the copy come back as a
                                // SourceLocationLocalType.
                                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.SourceLocationLocalType>(this);
                            }
                            
                            /// <summary>
                            /// The static constructor calls this after assigning the dictionary.
                            /// Adding url a second time would throw ArgumentException, so it must
                            /// run only once.
                            /// </summary>
                            private static void BuildElementDictionary() {
                                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("url", ""), typeof(global::System.Collections.Generic.IList<>));
                            }
                            
                            /// <summary>
                            /// Returns the unordered-sequence model built in the static
                            /// constructor, not the default model used by the text-only types.
                            /// </summary>
                            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                                return contentModel;
                            }
                            
                            public partial class UrlLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                                
                                /// <summary>
                                /// Wraps a single url XElement so that its text can be read through
                                /// TypedValue.
                                /// </summary>
                                public static explicit operator Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.SourceLocationLocalType.UrlLocalType(global::System.Xml.Linq.XElement xe) {
                                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.SourceLocationLocalType.UrlLocalType>(xe, LinqToXsdTypeManager.Instance);
                                }
                                
                                /// <summary>
                                /// Registers no child order, because url holds text only.
                                /// </summary>
                                public UrlLocalType() {
                                }
                                
                                /// <summary>
                                /// Exposes the address as an XSD string, with no URI parsing or
                                /// validation on either read or write.
                                /// </summary>
                                public string TypedValue {
                                    get {
                                        global::System.Xml.Linq.XElement xe = this.Untyped;
                                        // A wrapper with no element reads as null instead of
                                        // throwing on xe.Value.
                                        if ((xe == null)) {
                                            return default(string);
                                        }
                                        // Uses the built-in string datatype's ChangeType to turn
                                        // the element text into the returned string.
                                        return ((string)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(xe.Value, typeof(string))));
                                    }
                                    set {
                                        // Stores the value as element text through SetValue, with
                                        // the same datatype the getter uses.
                                        this.SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype);
                                    }
                                }
                                
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                                    get {
                                        // The name url must match the key registered in
                                        // SourceLocationLocalType's BuildElementDictionary and its
                                        // content-model item.
                                        return global::System.Xml.Linq.XName.Get("url", "");
                                    }
                                }
                                
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                                    get {
                                        // Marks this wrapper as describing an element.
                                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                    }
                                }
                                
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                                    get {
                                        // Returns the same type-manager singleton that the
                                        // parent's Url list receives.
                                        return LinqToXsdTypeManager.Instance;
                                    }
                                }
                                
                                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                                    // Copies through XTypedServices, typed as this nested
                                    // UrlLocalType.
                                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.SourceLocationLocalType.UrlLocalType>(this);
                                }
                                
                                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                                    // Returns the default model, because url has no children.
                                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                                }
                            }
                        }
                        
                        public partial class IconLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                            
                            /// <summary>
                            /// Wraps an icon XElement so that its text value can be read through
                            /// TypedValue.
                            /// </summary>
                            public static explicit operator Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.IconLocalType(global::System.Xml.Linq.XElement xe) {
                                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.IconLocalType>(xe, LinqToXsdTypeManager.Instance);
                            }
                            
                            /// <summary>
                            /// Registers no child order, because icon carries only text.
                            /// </summary>
                            public IconLocalType() {
                            }
                            
                            /// <summary>
                            /// Returns the icon element's text unchanged as a string. Any decoding
                            /// of that content is left to the caller.
                            /// </summary>
                            public string TypedValue {
                                get {
                                    global::System.Xml.Linq.XElement xe = this.Untyped;
                                    // An unbound wrapper yields null instead of throwing.
                                    if ((xe == null)) {
                                        return default(string);
                                    }
                                    return ((string)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(xe.Value, typeof(string))));
                                }
                                set {
                                    // Writes through SetValue with the XSD string datatype, the
                                    // same one the getter reads with.
                                    this.SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype);
                                }
                            }
                            
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                                get {
                                    // Reports icon in the empty namespace, matching its key in the
                                    // dashboard-extension dictionary.
                                    return global::System.Xml.Linq.XName.Get("icon", "");
                                }
                            }
                            
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                                get {
                                    // Marks this wrapper as describing an element.
                                    return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                }
                            }
                            
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                                get {
                                    // Returns the shared type manager, as every wrapper in this
                                    // file does.
                                    return LinqToXsdTypeManager.Instance;
                                }
                            }
                            
                            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                                // The generic argument makes the copy an IconLocalType.
                                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.IconLocalType>(this);
                            }
                            
                            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                                // Returns the default model, because icon has no child elements.
                                return global::Xml.Schema.Linq.ContentModelEntity.Default;
                            }
                        }
                        
                        public partial class PermissionsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                            
                            /// <summary>
                            /// Cached list over the permission children, null until first created.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.PermissionsLocalType.PermissionLocalType> _permissionElements;
                            
                            /// <summary>
                            /// Per-type name-to-type map, filled once by the static constructor and
                            /// shared by every instance.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                            
                            /// <summary>
                            /// Per-type content model, assigned once in the static constructor.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                            
                            /// <summary>
                            /// Wraps a permissions XElement in this typed container.
                            /// </summary>
                            public static explicit operator Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.PermissionsLocalType(global::System.Xml.Linq.XElement xe) {
                                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Seldavex.PowerTools.Workbook.Physical.Workbook.ReferencedExtensionsLocalType.ReferencedExtensionLocalType.ManifestLocalType.DashboardExtensionLocalType.PermissionsLocalType>(xe, LinqToXsdTypeManager.Instance);
                            }
                            
                            /// <summary>
                            /// Runs once per type. The dictionary is created first so that
                            /// BuildElementDictionary has something to add to. The model built last
                            /// lists permission as the only item of an unordered sequence.
                            /// </summary>
                            static PermissionsLocalType() {
                                localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                                BuildElementDictionary();
                                // The single item is permission. A new child type must be added
                                // here, in the dictionary and in the instance constructor
                                // together.
                                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                    new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("permission", ""), false)});
                            }
                            
                            /// <summary>
                            /// Registers permission at position 0, the only index in use, which
                            /// matches the one-item content model.
                            /// </summary>
                            public PermissionsLocalType() {
                                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("permission", ""), 0);
                            }
                        }
                    }
                }
            }
        }
    }
}
