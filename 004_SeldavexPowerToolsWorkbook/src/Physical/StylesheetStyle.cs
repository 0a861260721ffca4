namespace Seldavex.PowerTools.Workbook.Physical {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
    
    
    /// <summary>
    /// There are no comments for StylesheetStyle in the schema.
    /// </summary>
    public class StylesheetStyle : global::Xml.Schema.Linq.XTypedElement, IStyleLocalType, global::Xml.Schema.Linq.IXMetaData {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<StylesheetStyle.StyleRuleLocalType> _styleRuleElements;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _deltaTypeAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        
        public IEnumerable<StylesheetStyle.StyleRuleLocalType> FindRulesByElement(string element) {
            if ((this.StyleRule != null)) {
                foreach (StylesheetStyle.StyleRuleLocalType rule in this.StyleRule) {
                    if (rule.Element.ContainsValue(element, SeldavexConstants.CaseSensitiveStringComparer)) {
                        yield return rule;
                    }
                }
            }
        }
        
        public IEnumerable<StylesheetStyle.StyleRuleLocalType> GetAllStyleRules() {
            return (StyleRule ?? Enumerable.Empty<StylesheetStyle.StyleRuleLocalType>());
        }
        
        public void RemoveStyleRule(StylesheetStyle.StyleRuleLocalType rule) {
            if ((StyleRule == null)) {
                return;
            }
            StyleRule.Remove(rule);
        }
        
        public void AddStyleRule(StylesheetStyle.StyleRuleLocalType rule) {
            if ((StyleRule == null)) {
                StyleRule = new List<StylesheetStyle.StyleRuleLocalType>();
            }
            StyleRule.Add(rule);
        }
        
        /// <summary>
        /// There are no comments for StylesheetStyle in the schema.
        /// </summary>
        public static explicit operator StylesheetStyle(XElement xe) {
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<StylesheetStyle>(xe, LinqToXsdTypeManager.Instance);
        }
        
        static StylesheetStyle() {
            localElementDictionary = new System.Collections.Generic.Dictionary<XName, Type>();
            BuildElementDictionary();
            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                        new UnorderedSequenceItemContentModelEntity(XName.Get("style-rule", ""), true)});
        }
        
        /// <summary>
        /// Default constructor. Initializes a new instance of the StylesheetStyle class.
        /// </summary>
        public StylesheetStyle() {
            this.RegisterChildElementOrder(XName.Get("style-rule", ""), 0);
        }
        
        /// <summary>
        /// There are no comments for style-rule in the schema.
        /// </summary>
        public IList<StylesheetStyle.StyleRuleLocalType> StyleRule {
            get {
                if ((this._styleRuleElements == null)) {
                    this._styleRuleElements = new XFeatureFlagTypedElementList<StylesheetStyle.StyleRuleLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("style-rule", ""));
                }
                return this._styleRuleElements;
            }
            set {
                if ((value == null)) {
                    if ((this._styleRuleElements != null)) {
                        this._styleRuleElements.Clear();
                        this._styleRuleElements = null;
                    }
                }
                else {
                    if ((this._styleRuleElements == null)) {
                        this._styleRuleElements = XFeatureFlagTypedElementList<StylesheetStyle.StyleRuleLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("style-rule", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._styleRuleElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for delta-type in the schema.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> DeltaType {
            get {
                if ((this._deltaTypeAttributes == null)) {
                    this._deltaTypeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("delta-type", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._deltaTypeAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._deltaTypeAttributes != null)) {
                        this._deltaTypeAttributes.Clear();
                        this._deltaTypeAttributes = null;
                    }
                }
                else {
                    if ((this._deltaTypeAttributes == null)) {
                        this._deltaTypeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("delta-type", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._deltaTypeAttributes, value);
                    }
                }
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        Dictionary<XName, Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                return XName.Get("style", "");
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
            get {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Creates a deep copy of the current StylesheetStyle object.
        /// </summary>
        /// <returns>
        /// A deep copy of the current StylesheetStyle object.
        /// </returns>
        public override global::Xml.Schema.Linq.XTypedElement Clone() {
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<StylesheetStyle>(this);
        }

        private static void BuildElementDictionary() {
            localElementDictionary.Add(XName.Get("style-rule", ""), typeof(StylesheetStyle.StyleRuleLocalType));
        }
        
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            return contentModel;
        }
        
        /// <summary>
        /// There are no comments for StylesheetStyle.style-rule in the schema.
        /// </summary>
        public class StyleRuleLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<StylesheetStyle.StyleRuleLocalType.FormatLocalType> _formatElements;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<StylesheetStyle.StyleRuleLocalType.EncodingLocalType> _encodingElements;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<string> _elementAttributes;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static Dictionary<XName, Type> localElementDictionary;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            internal IEnumerable<StylesheetStyle.StyleRuleLocalType.FormatLocalType> FindFormats(StyleRuleFormatDescriptor descriptor) {
                Guard.AgainstNull(descriptor, "descriptor");
                return this.FindFormats(descriptor.Attr, descriptor.Scope, descriptor.DataClass, descriptor.Field, descriptor.Id);
            }
            
            public IEnumerable<StylesheetStyle.StyleRuleLocalType.FormatLocalType> FindFormats(XFeatureFlagTypedAttributeList<string> attrs, XFeatureFlagTypedAttributeList<string> scopes, XFeatureFlagTypedAttributeList<string> dataClasses, XFeatureFlagTypedAttributeList<string> fields, XFeatureFlagTypedAttributeList<string> ids) {
                if ((this.Format != null)) {
                    foreach (StylesheetStyle.StyleRuleLocalType.FormatLocalType rule in this.Format) {
                        if (rule.MatchesAnyDescriptor(attrs, scopes, dataClasses, fields, ids)) {
                            yield return rule;
                        }
                    }
                }
            }
            
            public IEnumerable<StylesheetStyle.StyleRuleLocalType.FormatLocalType> FindFormats(string attr, string scope, string dataClass, string field, string id) {
                if ((this.Format != null)) {
                    foreach (StylesheetStyle.StyleRuleLocalType.FormatLocalType rule in this.Format) {
                        if (rule.MatchesDescriptor(attr, scope, dataClass, field, id)) {
                            yield return rule;
                        }
                    }
                }
            }
            
            internal IEnumerable<StylesheetStyle.StyleRuleLocalType.FormatLocalType> FindFormatsByAttr(string attr) {
                if ((this.Format != null)) {
                    foreach (StylesheetStyle.StyleRuleLocalType.FormatLocalType rule in this.Format) {
                        if (rule.Attr.ContainsValue(attr, SeldavexConstants.CaseSensitiveStringComparer)) {
                            yield return rule;
                        }
                    }
                }
            }
            
            public void AddFormat(StylesheetStyle.StyleRuleLocalType.FormatLocalType format) {
                if ((this.Format == null)) {
                    this.Format = new List<StylesheetStyle.StyleRuleLocalType.FormatLocalType>();
                }
                this.Format.Add(format);
            }
            
            public void RemoveFormat(StylesheetStyle.StyleRuleLocalType.FormatLocalType format) {
                if ((this.Format == null)) {
                    return;
                }
                this.Format.Remove(format);
            }
            
            /// <summary>
            /// There are no comments for StylesheetStyle.style-rule in the schema.
            /// </summary>
            public static explicit operator StylesheetStyle.StyleRuleLocalType(XElement xe) {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<StylesheetStyle.StyleRuleLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            static StyleRuleLocalType() {
                localElementDictionary = new System.Collections.Generic.Dictionary<XName, Type>();
                BuildElementDictionary();
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("format", ""), true), 
                            new UnorderedSequenceItemContentModelEntity(XName.Get("encoding", ""), true)});
            }
            
            /// <summary>
            /// Default constructor. Initializes a new instance of the StyleRuleLocalType
            /// class.
            /// </summary>
            public StyleRuleLocalType() {
                this.RegisterChildElementOrder(XName.Get("format", ""), 0);
                this.RegisterChildElementOrder(XName.Get("encoding", ""), 1);
            }
            
            /// <summary>
            /// There are no comments for format in the schema.
            /// </summary>
            public IList<StylesheetStyle.StyleRuleLocalType.FormatLocalType> Format {
                get {
                    if ((this._formatElements == null)) {
                        this._formatElements = new XFeatureFlagTypedElementList<StylesheetStyle.StyleRuleLocalType.FormatLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("format", ""));
                    }
                    return this._formatElements;
                }
                set {
                    if ((value == null)) {
                        if ((this._formatElements != null)) {
                            this._formatElements.Clear();
                            this._formatElements = null;
                        }
                    }
                    else {
                        if ((this._formatElements == null)) {
                            this._formatElements = XFeatureFlagTypedElementList<StylesheetStyle.StyleRuleLocalType.FormatLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("format", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._formatElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// There are no comments for encoding in the schema.
            /// </summary>
            public IList<StylesheetStyle.StyleRuleLocalType.EncodingLocalType> Encoding {
                get {
                    if ((this._encodingElements == null)) {
                        this._encodingElements = new XFeatureFlagTypedElementList<StylesheetStyle.StyleRuleLocalType.EncodingLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("encoding", ""));
                    }
                    return this._encodingElements;
                }
                set {
                    if ((value == null)) {
                        if ((this._encodingElements != null)) {
                            this._encodingElements.Clear();
                            this._encodingElements = null;
                        }
                    }
                    else {
                        if ((this._encodingElements == null)) {
                            this._encodingElements = XFeatureFlagTypedElementList<StylesheetStyle.StyleRuleLocalType.EncodingLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("encoding", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._encodingElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// There are no comments for element in the schema.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> Element {
                get {
                    if ((this._elementAttributes == null)) {
                        this._elementAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("element", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._elementAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._elementAttributes != null)) {
                            this._elementAttributes.Clear();
                            this._elementAttributes = null;
                        }
                    }
                    else {
                        if ((this._elementAttributes == null)) {
                            this._elementAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("element", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._elementAttributes, value);
                        }
                    }
                }
            }
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            Dictionary<XName, Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return XName.Get("style-rule", "");
                }
            }
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Creates a deep copy of the current StyleRuleLocalType object.
            /// </summary>
            /// <returns>
            /// A deep copy of the current StyleRuleLocalType object.
            /// </returns>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<StylesheetStyle.StyleRuleLocalType>(this);
            }

            private static void BuildElementDictionary() {
                localElementDictionary.Add(XName.Get("format", ""), typeof(StylesheetStyle.StyleRuleLocalType.FormatLocalType));
                localElementDictionary.Add(XName.Get("encoding", ""), typeof(StylesheetStyle.StyleRuleLocalType.EncodingLocalType));
            }
            
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }
            
            /// <summary>
            /// There are no comments for StylesheetStyle.style-rule.format in the schema.
            /// </summary>
            public class FormatLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<FormattedText> _formattedTextElements;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _attrAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _classAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _dataClassAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _fieldAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _idAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _scopeAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _valueAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static Dictionary<XName, Type> localElementDictionary;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                
                /// <summary>
                /// Indicates whether all supplied descriptors match this element
                /// </summary>
                public bool MatchesDescriptor(string attr, string scope, string dataClass, string field, string id) {
                    if (((((attr == null) 
                                && this.Attr.ContainsAnyDefaultValueOrIsEmpty(null)) 
                                || this.Attr.ContainsValue(attr, SeldavexConstants.CaseSensitiveStringComparer)) 
                                && (((scope == null) 
                                && this.Scope.ContainsAnyDefaultValueOrIsEmpty(null)) 
                                || this.Scope.ContainsValue(scope, SeldavexConstants.CaseSensitiveStringComparer)) 
                                && (((dataClass == null) 
                                && this.DataClass.ContainsAnyDefaultValueOrIsEmpty(null)) 
                                || this.DataClass.ContainsValue(dataClass, SeldavexConstants.CaseSensitiveStringComparer)) 
                                && (((field == null) 
                                && this.Field.ContainsAnyDefaultValueOrIsEmpty(null)) 
                                || this.Field.ContainsValue(field, SeldavexConstants.CaseSensitiveStringComparer)) 
                                && (((id == null) 
                                && this.Id.ContainsAnyDefaultValueOrIsEmpty(null)) 
                                || this.Id.ContainsValue(id, SeldavexConstants.CaseSensitiveStringComparer)))) {
                        return true;
                    }
                    return false;
                }
                
                /// <summary>
                /// Indicates whether, for every descriptor, any of the supplied values match this element
                /// </summary>
                public bool MatchesAnyDescriptor(XFeatureFlagTypedAttributeList<string> attrs, XFeatureFlagTypedAttributeList<string> scopes, XFeatureFlagTypedAttributeList<string> dataClasses, XFeatureFlagTypedAttributeList<string> fields, XFeatureFlagTypedAttributeList<string> ids) {
                    if (((((!attrs.Any() 
                                && this.Attr.ContainsAnyDefaultValueOrIsEmpty(null)) 
                                || attrs.NonEmptyAttributeValues().Any(attr => this.Attr.ContainsValue(attr, SeldavexConstants.CaseSensitiveStringComparer))) 
                                && ((!scopes.Any() 
                                && this.Scope.ContainsAnyDefaultValueOrIsEmpty(null)) 
                                || scopes.NonEmptyAttributeValues().Any(scope => this.Scope.ContainsValue(scope, SeldavexConstants.CaseSensitiveStringComparer))) 
                                && ((!dataClasses.Any() 
                                && this.DataClass.ContainsAnyDefaultValueOrIsEmpty(null)) 
                                || dataClasses.NonEmptyAttributeValues().Any(dataClass => this.DataClass.ContainsValue(dataClass, SeldavexConstants.CaseSensitiveStringComparer))) 
                                && ((!fields.Any() 
                                && this.Field.ContainsAnyDefaultValueOrIsEmpty(null)) 
                                || fields.NonEmptyAttributeValues().Any(field => this.Field.ContainsValue(field, SeldavexConstants.CaseSensitiveStringComparer))) 
                                && ((!ids.Any() 
                                && this.Id.ContainsAnyDefaultValueOrIsEmpty(null)) 
                                || ids.NonEmptyAttributeValues().Any(id => this.Id.ContainsValue(id, SeldavexConstants.CaseSensitiveStringComparer)))))) {
                        return true;
                    }
                    return false;
                }
                
                /// <summary>
                /// There are no comments for StylesheetStyle.style-rule.format in the schema.
                /// </summary>
                public static explicit operator StylesheetStyle.StyleRuleLocalType.FormatLocalType(XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<StylesheetStyle.StyleRuleLocalType.FormatLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                static FormatLocalType() {
                    localElementDictionary = new System.Collections.Generic.Dictionary<XName, Type>();
                    BuildElementDictionary();
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                new UnorderedSequenceItemContentModelEntity(XName.Get("formatted-text", ""), false)});
                }
                
                /// <summary>
                /// Default constructor. Initializes a new instance of the FormatLocalType class.
                /// </summary>
                public FormatLocalType() {
                    this.RegisterChildElementOrder(XName.Get("formatted-text", ""), 0);
                }
                
                /// <summary>
                /// There are no comments for formatted-text in the schema.
                /// </summary>
                public IList<FormattedText> FormattedText {
                    get {
                        if ((this._formattedTextElements == null)) {
                            this._formattedTextElements = new XFeatureFlagTypedElementList<FormattedText>(this, LinqToXsdTypeManager.Instance, XName.Get("formatted-text", ""));
                        }
                        return this._formattedTextElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._formattedTextElements != null)) {
                                this._formattedTextElements.Clear();
                                this._formattedTextElements = null;
                            }
                        }
                        else {
                            if ((this._formattedTextElements == null)) {
                                this._formattedTextElements = XFeatureFlagTypedElementList<FormattedText>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("formatted-text", ""));
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._formattedTextElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for attr in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Attr {
                    get {
                        if ((this._attrAttributes == null)) {
                            this._attrAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("attr", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._attrAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._attrAttributes != null)) {
                                this._attrAttributes.Clear();
                                this._attrAttributes = null;
                            }
                        }
                        else {
                            if ((this._attrAttributes == null)) {
                                this._attrAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("attr", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._attrAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for class in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Class {
                    get {
                        if ((this._classAttributes == null)) {
                            this._classAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("class", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._classAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._classAttributes != null)) {
                                this._classAttributes.Clear();
                                this._classAttributes = null;
                            }
                        }
                        else {
                            if ((this._classAttributes == null)) {
                                this._classAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("class", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._classAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for data-class in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> DataClass {
                    get {
                        if ((this._dataClassAttributes == null)) {
                            this._dataClassAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("data-class", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._dataClassAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._dataClassAttributes != null)) {
                                this._dataClassAttributes.Clear();
                                this._dataClassAttributes = null;
                            }
                        }
                        else {
                            if ((this._dataClassAttributes == null)) {
                                this._dataClassAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("data-class", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._dataClassAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for field in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Field {
                    get {
                        if ((this._fieldAttributes == null)) {
                            this._fieldAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("field", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._fieldAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._fieldAttributes != null)) {
                                this._fieldAttributes.Clear();
                                this._fieldAttributes = null;
                            }
                        }
                        else {
                            if ((this._fieldAttributes == null)) {
                                this._fieldAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("field", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._fieldAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for id in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Id {
                    get {
                        if ((this._idAttributes == null)) {
                            this._idAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("id", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._idAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._idAttributes != null)) {
                                this._idAttributes.Clear();
                                this._idAttributes = null;
                            }
                        }
                        else {
                            if ((this._idAttributes == null)) {
                                this._idAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("id", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._idAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for scope in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Scope {
                    get {
                        if ((this._scopeAttributes == null)) {
                            this._scopeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("scope", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._scopeAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._scopeAttributes != null)) {
                                this._scopeAttributes.Clear();
                                this._scopeAttributes = null;
                            }
                        }
                        else {
                            if ((this._scopeAttributes == null)) {
                                this._scopeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("scope", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._scopeAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for value in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Value {
                    get {
                        if ((this._valueAttributes == null)) {
                            this._valueAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._valueAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._valueAttributes != null)) {
                                this._valueAttributes.Clear();
                                this._valueAttributes = null;
                            }
                        }
                        else {
                            if ((this._valueAttributes == null)) {
                                this._valueAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._valueAttributes, value);
                            }
                        }
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                Dictionary<XName, Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                    get {
                        return localElementDictionary;
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return XName.Get("format", "");
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Creates a deep copy of the current FormatLocalType object.
                /// </summary>
                /// <returns>
                /// A deep copy of the current FormatLocalType object.
                /// </returns>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<StylesheetStyle.StyleRuleLocalType.FormatLocalType>(this);
                }

                private static void BuildElementDictionary() {
                    localElementDictionary.Add(XName.Get("formatted-text", ""), typeof(IList<FormattedText>));
                }
                
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return contentModel;
                }
            }
            
            /// <summary>
            /// There are no comments for StylesheetStyle.style-rule.encoding in the schema.
            /// </summary>
            public class EncodingLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<ColorPalette> _colorPaletteElements;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapLocalType> _mapElements;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapPriLocalType> _mapPriElements;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _attrAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _centerAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _classAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<bool?> _domainExpandAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _fieldAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _fieldTypeAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<bool?> _foldAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<bool?> _includeTotalsAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _majorOriginAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<bool?> _majorShowAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _majorSpacingAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _majorUnitsAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _maxAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _maxSizeAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _minAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _minSizeAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _minorOriginAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<bool?> _minorShowAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _minorSpacingAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _minorUnitsAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<int?> _numStepsAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _paletteAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _projectionAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _pseudoClassAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _rangeTypeAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<bool?> _reverseAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _scaleAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _scopeAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<bool?> _symmetricAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<bool?> _synchronizedAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _typeAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static Dictionary<XName, Type> localElementDictionary;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                
                /// <summary>
                /// There are no comments for StylesheetStyle.style-rule.encoding in the schema.
                /// </summary>
                public static explicit operator StylesheetStyle.StyleRuleLocalType.EncodingLocalType(XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<StylesheetStyle.StyleRuleLocalType.EncodingLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                static EncodingLocalType() {
                    localElementDictionary = new System.Collections.Generic.Dictionary<XName, Type>();
                    BuildElementDictionary();
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                new UnorderedSequenceItemContentModelEntity(XName.Get("color-palette", ""), false), 
                                new UnorderedSequenceItemContentModelEntity(XName.Get("map", ""), true), 
                                new UnorderedSequenceItemContentModelEntity(XName.Get("map-pri", ""), true)});
                }
                
                /// <summary>
                /// Default constructor. Initializes a new instance of the EncodingLocalType
                /// class.
                /// </summary>
                public EncodingLocalType() {
                    this.RegisterChildElementOrder(XName.Get("color-palette", ""), 0);
                    this.RegisterChildElementOrder(XName.Get("map", ""), 1);
                    this.RegisterChildElementOrder(XName.Get("map-pri", ""), 2);
                }
                
                /// <summary>
                /// There are no comments for color-palette in the schema.
                /// </summary>
                public IList<ColorPalette> ColorPalette {
                    get {
                        if ((this._colorPaletteElements == null)) {
                            this._colorPaletteElements = new XFeatureFlagTypedElementList<ColorPalette>(this, LinqToXsdTypeManager.Instance, XName.Get("color-palette", ""));
                        }
                        return this._colorPaletteElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._colorPaletteElements != null)) {
                                this._colorPaletteElements.Clear();
                                this._colorPaletteElements = null;
                            }
                        }
                        else {
                            if ((this._colorPaletteElements == null)) {
                                this._colorPaletteElements = XFeatureFlagTypedElementList<ColorPalette>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("color-palette", ""));
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._colorPaletteElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for map in the schema.
                /// </summary>
                public IList<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapLocalType> Map {
                    get {
                        if ((this._mapElements == null)) {
                            this._mapElements = new XFeatureFlagTypedElementList<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("map", ""));
                        }
                        return this._mapElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._mapElements != null)) {
                                this._mapElements.Clear();
                                this._mapElements = null;
                            }
                        }
                        else {
                            if ((this._mapElements == null)) {
                                this._mapElements = XFeatureFlagTypedElementList<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("map", ""));
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._mapElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for map-pri in the schema.
                /// </summary>
                public IList<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapPriLocalType> MapPri {
                    get {
                        if ((this._mapPriElements == null)) {
                            this._mapPriElements = new XFeatureFlagTypedElementList<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapPriLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("map-pri", ""));
                        }
                        return this._mapPriElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._mapPriElements != null)) {
                                this._mapPriElements.Clear();
                                this._mapPriElements = null;
                            }
                        }
                        else {
                            if ((this._mapPriElements == null)) {
                                this._mapPriElements = XFeatureFlagTypedElementList<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapPriLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("map-pri", ""));
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._mapPriElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for attr in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Attr {
                    get {
                        if ((this._attrAttributes == null)) {
                            this._attrAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("attr", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._attrAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._attrAttributes != null)) {
                                this._attrAttributes.Clear();
                                this._attrAttributes = null;
                            }
                        }
                        else {
                            if ((this._attrAttributes == null)) {
                                this._attrAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("attr", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._attrAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for center in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Center {
                    get {
                        if ((this._centerAttributes == null)) {
                            this._centerAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("center", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._centerAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._centerAttributes != null)) {
                                this._centerAttributes.Clear();
                                this._centerAttributes = null;
                            }
                        }
                        else {
                            if ((this._centerAttributes == null)) {
                                this._centerAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("center", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._centerAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for class in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Class {
                    get {
                        if ((this._classAttributes == null)) {
                            this._classAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("class", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._classAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._classAttributes != null)) {
                                this._classAttributes.Clear();
                                this._classAttributes = null;
                            }
                        }
                        else {
                            if ((this._classAttributes == null)) {
                                this._classAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("class", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._classAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for domain-expand in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<bool?> DomainExpand {
                    get {
                        if ((this._domainExpandAttributes == null)) {
                            this._domainExpandAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("domain-expand", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                        }
                        return this._domainExpandAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._domainExpandAttributes != null)) {
                                this._domainExpandAttributes.Clear();
                                this._domainExpandAttributes = null;
                            }
                        }
                        else {
                            if ((this._domainExpandAttributes == null)) {
                                this._domainExpandAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("domain-expand", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._domainExpandAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for field in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Field {
                    get {
                        if ((this._fieldAttributes == null)) {
                            this._fieldAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("field", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._fieldAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._fieldAttributes != null)) {
                                this._fieldAttributes.Clear();
                                this._fieldAttributes = null;
                            }
                        }
                        else {
                            if ((this._fieldAttributes == null)) {
                                this._fieldAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("field", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._fieldAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for field-type in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> FieldType {
                    get {
                        if ((this._fieldTypeAttributes == null)) {
                            this._fieldTypeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("field-type", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._fieldTypeAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._fieldTypeAttributes != null)) {
                                this._fieldTypeAttributes.Clear();
                                this._fieldTypeAttributes = null;
                            }
                        }
                        else {
                            if ((this._fieldTypeAttributes == null)) {
                                this._fieldTypeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("field-type", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._fieldTypeAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for fold in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<bool?> Fold {
                    get {
                        if ((this._foldAttributes == null)) {
                            this._foldAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("fold", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                        }
                        return this._foldAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._foldAttributes != null)) {
                                this._foldAttributes.Clear();
                                this._foldAttributes = null;
                            }
                        }
                        else {
                            if ((this._foldAttributes == null)) {
                                this._foldAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("fold", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._foldAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for include-totals in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<bool?> IncludeTotals {
                    get {
                        if ((this._includeTotalsAttributes == null)) {
                            this._includeTotalsAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("include-totals", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                        }
                        return this._includeTotalsAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._includeTotalsAttributes != null)) {
                                this._includeTotalsAttributes.Clear();
                                this._includeTotalsAttributes = null;
                            }
                        }
                        else {
                            if ((this._includeTotalsAttributes == null)) {
                                this._includeTotalsAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("include-totals", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._includeTotalsAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for major-origin in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> MajorOrigin {
                    get {
                        if ((this._majorOriginAttributes == null)) {
                            this._majorOriginAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("major-origin", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._majorOriginAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._majorOriginAttributes != null)) {
                                this._majorOriginAttributes.Clear();
                                this._majorOriginAttributes = null;
                            }
                        }
                        else {
                            if ((this._majorOriginAttributes == null)) {
                                this._majorOriginAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("major-origin", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._majorOriginAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for major-show in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<bool?> MajorShow {
                    get {
                        if ((this._majorShowAttributes == null)) {
                            this._majorShowAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("major-show", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                        }
                        return this._majorShowAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._majorShowAttributes != null)) {
                                this._majorShowAttributes.Clear();
                                this._majorShowAttributes = null;
                            }
                        }
                        else {
                            if ((this._majorShowAttributes == null)) {
                                this._majorShowAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("major-show", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._majorShowAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for major-spacing in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> MajorSpacing {
                    get {
                        if ((this._majorSpacingAttributes == null)) {
                            this._majorSpacingAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("major-spacing", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._majorSpacingAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._majorSpacingAttributes != null)) {
                                this._majorSpacingAttributes.Clear();
                                this._majorSpacingAttributes = null;
                            }
                        }
                        else {
                            if ((this._majorSpacingAttributes == null)) {
                                this._majorSpacingAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("major-spacing", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._majorSpacingAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for major-units in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> MajorUnits {
                    get {
                        if ((this._majorUnitsAttributes == null)) {
                            this._majorUnitsAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("major-units", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._majorUnitsAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._majorUnitsAttributes != null)) {
                                this._majorUnitsAttributes.Clear();
                                this._majorUnitsAttributes = null;
                            }
                        }
                        else {
                            if ((this._majorUnitsAttributes == null)) {
                                this._majorUnitsAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("major-units", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._majorUnitsAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for max in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Max {
                    get {
                        if ((this._maxAttributes == null)) {
                            this._maxAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("max", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._maxAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._maxAttributes != null)) {
                                this._maxAttributes.Clear();
                                this._maxAttributes = null;
                            }
                        }
                        else {
                            if ((this._maxAttributes == null)) {
                                this._maxAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("max", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._maxAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for max-size in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> MaxSize {
                    get {
                        if ((this._maxSizeAttributes == null)) {
                            this._maxSizeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("max-size", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._maxSizeAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._maxSizeAttributes != null)) {
                                this._maxSizeAttributes.Clear();
                                this._maxSizeAttributes = null;
                            }
                        }
                        else {
                            if ((this._maxSizeAttributes == null)) {
                                this._maxSizeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("max-size", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._maxSizeAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for min in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Min {
                    get {
                        if ((this._minAttributes == null)) {
                            this._minAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("min", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._minAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._minAttributes != null)) {
                                this._minAttributes.Clear();
                                this._minAttributes = null;
                            }
                        }
                        else {
                            if ((this._minAttributes == null)) {
                                this._minAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("min", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._minAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for min-size in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> MinSize {
                    get {
                        if ((this._minSizeAttributes == null)) {
                            this._minSizeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("min-size", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._minSizeAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._minSizeAttributes != null)) {
                                this._minSizeAttributes.Clear();
                                this._minSizeAttributes = null;
                            }
                        }
                        else {
                            if ((this._minSizeAttributes == null)) {
                                this._minSizeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("min-size", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._minSizeAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for minor-origin in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> MinorOrigin {
                    get {
                        if ((this._minorOriginAttributes == null)) {
                            this._minorOriginAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("minor-origin", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._minorOriginAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._minorOriginAttributes != null)) {
                                this._minorOriginAttributes.Clear();
                                this._minorOriginAttributes = null;
                            }
                        }
                        else {
                            if ((this._minorOriginAttributes == null)) {
                                this._minorOriginAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("minor-origin", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._minorOriginAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for minor-show in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<bool?> MinorShow {
                    get {
                        if ((this._minorShowAttributes == null)) {
                            this._minorShowAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("minor-show", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                        }
                        return this._minorShowAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._minorShowAttributes != null)) {
                                this._minorShowAttributes.Clear();
                                this._minorShowAttributes = null;
                            }
                        }
                        else {
                            if ((this._minorShowAttributes == null)) {
                                this._minorShowAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("minor-show", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._minorShowAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for minor-spacing in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> MinorSpacing {
                    get {
                        if ((this._minorSpacingAttributes == null)) {
                            this._minorSpacingAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("minor-spacing", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._minorSpacingAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._minorSpacingAttributes != null)) {
                                this._minorSpacingAttributes.Clear();
                                this._minorSpacingAttributes = null;
                            }
                        }
                        else {
                            if ((this._minorSpacingAttributes == null)) {
                                this._minorSpacingAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("minor-spacing", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._minorSpacingAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for minor-units in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> MinorUnits {
                    get {
                        if ((this._minorUnitsAttributes == null)) {
                            this._minorUnitsAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("minor-units", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._minorUnitsAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._minorUnitsAttributes != null)) {
                                this._minorUnitsAttributes.Clear();
                                this._minorUnitsAttributes = null;
                            }
                        }
                        else {
                            if ((this._minorUnitsAttributes == null)) {
                                this._minorUnitsAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("minor-units", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._minorUnitsAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for num-steps in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<int?> NumSteps {
                    get {
                        if ((this._numStepsAttributes == null)) {
                            this._numStepsAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("num-steps", ""), System.Xml.Schema.XmlTypeCode.Int);
                        }
                        return this._numStepsAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._numStepsAttributes != null)) {
                                this._numStepsAttributes.Clear();
                                this._numStepsAttributes = null;
                            }
                        }
                        else {
                            if ((this._numStepsAttributes == null)) {
                                this._numStepsAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("num-steps", ""), System.Xml.Schema.XmlTypeCode.Int);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._numStepsAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for palette in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Palette {
                    get {
                        if ((this._paletteAttributes == null)) {
                            this._paletteAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("palette", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._paletteAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._paletteAttributes != null)) {
                                this._paletteAttributes.Clear();
                                this._paletteAttributes = null;
                            }
                        }
                        else {
                            if ((this._paletteAttributes == null)) {
                                this._paletteAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("palette", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._paletteAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for projection in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Projection {
                    get {
                        if ((this._projectionAttributes == null)) {
                            this._projectionAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("projection", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._projectionAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._projectionAttributes != null)) {
                                this._projectionAttributes.Clear();
                                this._projectionAttributes = null;
                            }
                        }
                        else {
                            if ((this._projectionAttributes == null)) {
                                this._projectionAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("projection", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._projectionAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for pseudo-class in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> PseudoClass {
                    get {
                        if ((this._pseudoClassAttributes == null)) {
                            this._pseudoClassAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("pseudo-class", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._pseudoClassAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._pseudoClassAttributes != null)) {
                                this._pseudoClassAttributes.Clear();
                                this._pseudoClassAttributes = null;
                            }
                        }
                        else {
                            if ((this._pseudoClassAttributes == null)) {
                                this._pseudoClassAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("pseudo-class", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._pseudoClassAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for range-type in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> RangeType {
                    get {
                        if ((this._rangeTypeAttributes == null)) {
                            this._rangeTypeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("range-type", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._rangeTypeAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._rangeTypeAttributes != null)) {
                                this._rangeTypeAttributes.Clear();
                                this._rangeTypeAttributes = null;
                            }
                        }
                        else {
                            if ((this._rangeTypeAttributes == null)) {
                                this._rangeTypeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("range-type", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._rangeTypeAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for reverse in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<bool?> Reverse {
                    get {
                        if ((this._reverseAttributes == null)) {
                            this._reverseAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("reverse", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                        }
                        return this._reverseAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._reverseAttributes != null)) {
                                this._reverseAttributes.Clear();
                                this._reverseAttributes = null;
                            }
                        }
                        else {
                            if ((this._reverseAttributes == null)) {
                                this._reverseAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("reverse", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._reverseAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for scale in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Scale {
                    get {
                        if ((this._scaleAttributes == null)) {
                            this._scaleAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("scale", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._scaleAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._scaleAttributes != null)) {
                                this._scaleAttributes.Clear();
                                this._scaleAttributes = null;
                            }
                        }
                        else {
                            if ((this._scaleAttributes == null)) {
                                this._scaleAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("scale", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._scaleAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for scope in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Scope {
                    get {
                        if ((this._scopeAttributes == null)) {
                            this._scopeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("scope", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._scopeAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._scopeAttributes != null)) {
                                this._scopeAttributes.Clear();
                                this._scopeAttributes = null;
                            }
                        }
                        else {
                            if ((this._scopeAttributes == null)) {
                                this._scopeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("scope", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._scopeAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for symmetric in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<bool?> Symmetric {
                    get {
                        if ((this._symmetricAttributes == null)) {
                            this._symmetricAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("symmetric", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                        }
                        return this._symmetricAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._symmetricAttributes != null)) {
                                this._symmetricAttributes.Clear();
                                this._symmetricAttributes = null;
                            }
                        }
                        else {
                            if ((this._symmetricAttributes == null)) {
                                this._symmetricAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("symmetric", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._symmetricAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for synchronized in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<bool?> Synchronized {
                    get {
                        if ((this._synchronizedAttributes == null)) {
                            this._synchronizedAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("synchronized", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                        }
                        return this._synchronizedAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._synchronizedAttributes != null)) {
                                this._synchronizedAttributes.Clear();
                                this._synchronizedAttributes = null;
                            }
                        }
                        else {
                            if ((this._synchronizedAttributes == null)) {
                                this._synchronizedAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("synchronized", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._synchronizedAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for type in the schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Type {
                    get {
                        if ((this._typeAttributes == null)) {
                            this._typeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("type", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._typeAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._typeAttributes != null)) {
                                this._typeAttributes.Clear();
                                this._typeAttributes = null;
                            }
                        }
                        else {
                            if ((this._typeAttributes == null)) {
                                this._typeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("type", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._typeAttributes, value);
                            }
                        }
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                Dictionary<XName, Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                    get {
                        return localElementDictionary;
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return XName.Get("encoding", "");
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Creates a deep copy of the current EncodingLocalType object.
                /// </summary>
                /// <returns>
                /// A deep copy of the current EncodingLocalType object.
                /// </returns>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<StylesheetStyle.StyleRuleLocalType.EncodingLocalType>(this);
                }

                private static void BuildElementDictionary() {
                    localElementDictionary.Add(XName.Get("color-palette", ""), typeof(IList<ColorPalette>));
                    localElementDictionary.Add(XName.Get("map", ""), typeof(StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapLocalType));
                    localElementDictionary.Add(XName.Get("map-pri", ""), typeof(StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapPriLocalType));
                }
                
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return contentModel;
                }
                
                /// <summary>
                /// There are no comments for StylesheetStyle.style-rule.encoding.map in the schema.
                /// </summary>
                public class MapLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedElementList<BucketList> _multibucketElements;
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedElementList<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapLocalType.BucketLocalType> _bucketElements;
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedAttributeList<string> _toAttributes;
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static Dictionary<XName, Type> localElementDictionary;
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                    
                    /// <summary>
                    /// There are no comments for StylesheetStyle.style-rule.encoding.map in the schema.
                    /// </summary>
                    public static explicit operator StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapLocalType(XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    static MapLocalType() {
                        localElementDictionary = new System.Collections.Generic.Dictionary<XName, Type>();
                        BuildElementDictionary();
                        contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                    new UnorderedSequenceItemContentModelEntity(XName.Get("multibucket", ""), false), 
                                    new UnorderedSequenceItemContentModelEntity(XName.Get("bucket", ""), false)});
                    }
                    
                    /// <summary>
                    /// Default constructor. Initializes a new instance of the MapLocalType class.
                    /// </summary>
                    public MapLocalType() {
                        this.RegisterChildElementOrder(XName.Get("multibucket", ""), 0);
                        this.RegisterChildElementOrder(XName.Get("bucket", ""), 1);
                    }
                    
                    /// <summary>
                    /// There are no comments for multibucket in the schema.
                    /// </summary>
                    public IList<BucketList> Multibucket {
                        get {
                            if ((this._multibucketElements == null)) {
                                this._multibucketElements = new XFeatureFlagTypedElementList<BucketList>(this, LinqToXsdTypeManager.Instance, XName.Get("multibucket", ""));
                            }
                            return this._multibucketElements;
                        }
                        set {
                            if ((value == null)) {
                                if ((this._multibucketElements != null)) {
                                    this._multibucketElements.Clear();
                                    this._multibucketElements = null;
                                }
                            }
                            else {
                                if ((this._multibucketElements == null)) {
                                    this._multibucketElements = XFeatureFlagTypedElementList<BucketList>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("multibucket", ""));
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._multibucketElements, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// There are no comments for bucket in the schema.
                    /// </summary>
                    public IList<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapLocalType.BucketLocalType> Bucket {
                        get {
                            if ((this._bucketElements == null)) {
                                this._bucketElements = new XFeatureFlagTypedElementList<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapLocalType.BucketLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("bucket", ""));
                            }
                            return this._bucketElements;
                        }
                        set {
                            if ((value == null)) {
                                if ((this._bucketElements != null)) {
                                    this._bucketElements.Clear();
                                    this._bucketElements = null;
                                }
                            }
                            else {
                                if ((this._bucketElements == null)) {
                                    this._bucketElements = XFeatureFlagTypedElementList<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapLocalType.BucketLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("bucket", ""));
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._bucketElements, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// There are no comments for to in the schema.
                    /// </summary>
                    public XFeatureFlagTypedAttributeList<string> To {
                        get {
                            if ((this._toAttributes == null)) {
                                this._toAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("to", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._toAttributes;
                        }
                        set {
                            if ((value == null)) {
                                if ((this._toAttributes != null)) {
                                    this._toAttributes.Clear();
                                    this._toAttributes = null;
                                }
                            }
                            else {
                                if ((this._toAttributes == null)) {
                                    this._toAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("to", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._toAttributes, value);
                                }
                            }
                        }
                    }
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    Dictionary<XName, Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                        get {
                            return localElementDictionary;
                        }
                    }
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return XName.Get("map", "");
                        }
                    }
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                        get {
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                        get {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Creates a deep copy of the current MapLocalType object.
                    /// </summary>
                    /// <returns>
                    /// A deep copy of the current MapLocalType object.
                    /// </returns>
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapLocalType>(this);
                    }

                    private static void BuildElementDictionary() {
                        localElementDictionary.Add(XName.Get("multibucket", ""), typeof(IList<BucketList>));
                        localElementDictionary.Add(XName.Get("bucket", ""), typeof(IList<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapLocalType.BucketLocalType>));
                    }
                    
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        return contentModel;
                    }
                    
                    /// <summary>
                    /// There are no comments for StylesheetStyle.style-rule.encoding.map.bucket
                    /// in the schema.
                    /// </summary>
                    public class BucketLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                        
                        /// <summary>
                        /// There are no comments for StylesheetStyle.style-rule.encoding.map.bucket
                        /// in the schema.
                        /// </summary>
                        public static explicit operator StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapLocalType.BucketLocalType(XElement xe) {
                            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapLocalType.BucketLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }
                        
                        /// <summary>
                        /// Default constructor. Initializes a new instance of the BucketLocalType class.
                        /// </summary>
                        public BucketLocalType() {
                        }
                        
                        public string TypedValue {
                            get {
                                XElement untyped = this.Untyped;
                                if ((untyped == null)) {
                                    return null;
                                }
                                return ((string)(System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(untyped.Value, typeof(string))));
                            }
                            set {
                                this.SetValue(value, System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype);
                            }
                        }
                        
                        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                        XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                            get {
                                return XName.Get("bucket", "");
                            }
                        }
                        
                        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                            get {
                                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                            }
                        }
                        
                        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                            get {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }
                        
                        /// <summary>
                        /// Creates a deep copy of the current BucketLocalType object.
                        /// </summary>
                        /// <returns>
                        /// A deep copy of the current BucketLocalType object.
                        /// </returns>
                        public override global::Xml.Schema.Linq.XTypedElement Clone() {
                            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapLocalType.BucketLocalType>(this);
                        }
                        
                        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                            return global::Xml.Schema.Linq.ContentModelEntity.Default;
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for StylesheetStyle.style-rule.encoding.map-pri in
                /// the schema.
                /// </summary>
                public class MapPriLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedElementList<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapPriLocalType.BucketLocalType> _bucketElements;
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedAttributeList<string> _toAttributes;
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static Dictionary<XName, Type> localElementDictionary;
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                    
                    /// <summary>
                    /// There are no comments for StylesheetStyle.style-rule.encoding.map-pri
                    /// in the schema.
                    /// </summary>
                    public static explicit operator StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapPriLocalType(XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapPriLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    static MapPriLocalType() {
                        localElementDictionary = new System.Collections.Generic.Dictionary<XName, Type>();
                        BuildElementDictionary();
                        contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                    new UnorderedSequenceItemContentModelEntity(XName.Get("bucket", ""), false)});
                    }
                    
                    /// <summary>
                    /// Default constructor. Initializes a new instance of the MapPriLocalType
                    /// class.
                    /// </summary>
                    public MapPriLocalType() {
                        this.RegisterChildElementOrder(XName.Get("bucket", ""), 0);
                    }
                    
                    /// <summary>
                    /// There are no comments for bucket in the schema.
                    /// </summary>
                    public IList<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapPriLocalType.BucketLocalType> Bucket {
                        get {
                            if ((this._bucketElements == null)) {
                                this._bucketElements = new XFeatureFlagTypedElementList<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapPriLocalType.BucketLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("bucket", ""));
                            }
                            return this._bucketElements;
                        }
                        set {
                            if ((value == null)) {
                                if ((this._bucketElements != null)) {
                                    this._bucketElements.Clear();
                                    this._bucketElements = null;
                                }
                            }
                            else {
                                if ((this._bucketElements == null)) {
                                    this._bucketElements = XFeatureFlagTypedElementList<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapPriLocalType.BucketLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("bucket", ""));
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._bucketElements, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// There are no comments for to in the schema.
                    /// </summary>
                    public XFeatureFlagTypedAttributeList<string> To {
                        get {
                            if ((this._toAttributes == null)) {
                                this._toAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("to", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._toAttributes;
                        }
                        set {
                            if ((value == null)) {
                                if ((this._toAttributes != null)) {
                                    this._toAttributes.Clear();
                                    this._toAttributes = null;
                                }
                            }
                            else {
                                if ((this._toAttributes == null)) {
                                    this._toAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("to", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._toAttributes, value);
                                }
                            }
                        }
                    }
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    Dictionary<XName, Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                        get {
                            return localElementDictionary;
                        }
                    }
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return XName.Get("map-pri", "");
                        }
                    }
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                        get {
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                        get {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Creates a deep copy of the current MapPriLocalType object.
                    /// </summary>
                    /// <returns>
                    /// A deep copy of the current MapPriLocalType object.
                    /// </returns>
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapPriLocalType>(this);
                    }

                    private static void BuildElementDictionary() {
                        localElementDictionary.Add(XName.Get("bucket", ""), typeof(IList<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapPriLocalType.BucketLocalType>));
                    }
                    
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        return contentModel;
                    }
                    
                    /// <summary>
                    /// There are no comments for StylesheetStyle.style-rule.encoding.map-pri.bucket
                    /// in the schema.
                    /// </summary>
                    public class BucketLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                        
                        /// <summary>
                        /// There are no comments for StylesheetStyle.style-rule.encoding.map-pri.bucket
                        /// in the schema.
                        /// </summary>
                        public static explicit operator StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapPriLocalType.BucketLocalType(XElement xe) {
                            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapPriLocalType.BucketLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }
                        
                        /// <summary>
                        /// Default constructor. Initializes a new instance of the BucketLocalType class.
                        /// </summary>
                        public BucketLocalType() {
                        }
                        
                        public string TypedValue {
                            get {
                                XElement untyped = this.Untyped;
                                if ((untyped == null)) {
                                    return null;
                                }
                                return ((string)(System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(untyped.Value, typeof(string))));
                            }
                            set {
                                this.SetValue(value, System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype);
                            }
                        }
                        
                        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                        XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                            get {
                                return XName.Get("bucket", "");
                            }
                        }
                        
                        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                            get {
                                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                            }
                        }
                        
                        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                            get {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }
                        
                        /// <summary>
                        /// Creates a deep copy of the current BucketLocalType object.
                        /// </summary>
                        /// <returns>
                        /// A deep copy of the current BucketLocalType object.
                        /// </returns>
                        public override global::Xml.Schema.Linq.XTypedElement Clone() {
                            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<StylesheetStyle.StyleRuleLocalType.EncodingLocalType.MapPriLocalType.BucketLocalType>(this);
                        }
                        
                        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                            return global::Xml.Schema.Linq.ContentModelEntity.Default;
                        }
                    }
                }
            }
        }
    }
}
