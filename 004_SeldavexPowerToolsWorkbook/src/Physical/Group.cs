/*
 * Typed access to a "group" XML element is layered on the LinqToXsd runtime: Group exposes three
 * child-element lists (groupfilter, desc, aliases) and twelve attribute lists. Each list is
 * created lazily on first read and is bound to this element, so reads and writes go straight to
 * the underlying XML. The static constructors fill per-type element dictionaries and content
 * models, which the runtime reads through the IXMetaData members. The hand-written helpers work on
 * those lists: the display caption and hidden flag, folder lookup through the nearest enclosing
 * data source, and detection of groups whose filter expressions use user-filter functions. The
 * nested DescLocalType follows the same pattern for its formatted-text children.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Seldavex.PowerTools.Workbook;
    using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
    using global::Xml.Schema.Linq;
    
    
    /// <summary>
    ///Defines a Tableau-defined or user-defined group.
    ///            </summary>
    public class Group : XTypedElement, IXMetaData {
        
        /// <summary>
        /// Backing list for GroupFilter. It stays null until the property is first read, and goes
        /// back to null when the property is assigned null; every field in this block follows that
        /// lifecycle.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<SetFunctionGroupFilter> _groupFilterElements;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<DescLocalType> _descElements;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<DataSourceAliases> _aliasesElements;
        
        /// <summary>
        /// Attribute lists hold values of one attribute name and convert them through the
        /// XmlTypeCode given when the list is created: String here, and Boolean for the
        /// nullable-bool fields.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _autoColumnAttributes;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _autoHiddenAttributes;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _captionAttributes;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _delimiterAttributes;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _descendAttributes;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _hiddenAttributes;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _layeredAttributes;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _nameAttributes;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _nameStyleAttributes;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _pivotAttributes;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _uiBuilderAttributes;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _uiVitColumnAttributes;
        
        /// <summary>
        /// Shared by all instances and filled once by the static constructor; it maps each child
        /// element name to the CLR list type of its property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, System.Type> localElementDictionary;
        
        /// <summary>
        /// Built once in the static constructor and handed to the runtime through
        /// IXMetaData.GetContentModel.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;

        /// <summary>
        /// Returns the caption when DefaultNonEmptyValue finds one, and otherwise the name passed
        /// through UnwrapSquareBrackets. SetCaption compares against that same fallback, so the two
        /// methods must stay consistent.
        /// </summary>
        internal string GetDisplayCaption()
        {
            return this.Caption.DefaultNonEmptyValue() ?? this.Name.DefaultNonEmptyValue().UnwrapSquareBrackets();
        }

        /// <summary>
        /// Validates the caption, then stores it only when it differs from the displayed name; a
        /// caption equal to the name is removed, and GetDisplayCaption still shows the same text
        /// through the name fallback.
        /// </summary>
        internal void SetCaption(string newCaption)
        {
            // Input for which ContainsVisibleCharacters returns false is rejected before anything
            // is written, so a failed call leaves the existing caption untouched.
            if (!newCaption.ContainsVisibleCharacters())
            {
                throw new ArgumentException("Caption must contain visible characters.", nameof(newCaption));
            }

            // Uses the same name transform as GetDisplayCaption. If this comparison changed,
            // IsDisplayCaptionSet would start reporting true for captions that add nothing.
            if (newCaption != null && this.Name.DefaultNonEmptyValue().UnwrapSquareBrackets() == newCaption)
            {
                // ignore the provided caption and delete the caption since the name is unique in the domain
                newCaption = null;
            }

            // A null reaching this point, whether passed in or produced by the name match above,
            // means "no caption".
            if (newCaption == null)
            {
                // Clear removes every caption value from the list, not only the first one.
                this.Caption.Clear();
            }
            else
            {
                // Writes through SetAllOrCreateSingle instead of adding, so existing caption
                // values are replaced rather than kept alongside the new one.
                this.Caption.SetAllOrCreateSingle(newCaption);
            }
        }

        /// <summary>
        /// Reports true only when the caption, rather than the name fallback, supplies the display
        /// text; after SetCaption receives text equal to the unwrapped name, this returns false.
        /// </summary>
        internal bool IsDisplayCaptionSet()
        {
            return this.Caption.DefaultNonEmptyValue() != null;
        }

        /// <summary>
        /// A missing or empty hidden attribute gives a null nullable bool, which GetValueOrDefault
        /// turns into false.
        /// </summary>
        internal bool IsHidden()
        {
            return this.Hidden.DefaultNonEmptyValue().GetValueOrDefault();
        }

        /// <summary>
        /// Writing true sets the attribute. Writing false removes it rather than storing false, and
        /// IsHidden reads the two states the same way.
        /// </summary>
        internal void SetIsHidden(bool isHidden)
        {
            if (isHidden)
            {
                this.Hidden.SetAllOrCreateSingle(true);
            }
            else
            {
                // clear all values since it's the default domain behavior
                this.Hidden.Clear();
            }
        }

        /// <summary>
        /// Gets the folder name of this group.
        /// </summary>
        internal IEnumerable<string> GetFolderNames()
        {
            // No enclosing data source means there are no folders to search, so the method falls
            // through to an empty sequence.
            var dataSource = this.FindParentDataSource();

            if (dataSource != null)
            {
                // Each non-empty name value is tried in order. The first one for which
                // FindFoldersContainingItemName returns non-null decides the result, even when
                // that sequence is empty, and later names are not tried.
                foreach (var name in this.Name.NonEmptyAttributeValues())
                {
                    var foldersContainingItem = dataSource.FindFoldersContainingItemName(name);

                    if (foldersContainingItem != null)
                    {
                        // SelectMany and Distinct are deferred, so the folders are read when the
                        // caller enumerates. Two folders that both carry the name "Sales" give one
                        // "Sales".
                        return foldersContainingItem.SelectMany(f => f.Name.NonEmptyAttributeValues()).Distinct();
                    }
                }
            }

            // Reached when there is no data source, no name values, or when every name lookup
            // returned null.
            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// Finds the typed data source element that contains this group by climbing the untyped XML
        /// parents.
        /// </summary>
        private WorkbookDataSources.DataSourceLocalType FindParentDataSource()
        {
            // A temporary instance is built only to read the data source schema name through its
            // explicit IXMetaData implementation; the name is then matched with
            // MatchFeatureFlagName instead of a plain XName comparison.
            var dataSourceName = ((IXMetaData)new WorkbookDataSources.DataSourceLocalType()).SchemaName;
            for (var element = this.Untyped.Parent; element != null; element = element.Parent)
            {
                // Each ancestor named as a data source is converted to the typed data source
                // element in turn, walking outward from the immediate parent, so the nearest
                // enclosing data source wins when data sources are nested.
                var ds = element.Name.MatchFeatureFlagName(dataSourceName) ? (WorkbookDataSources.DataSourceLocalType)element : null;
                if (ds != null)
                {
                    return ds;
                }
            }

            // Returned for a detached group or one with no matching ancestor; GetFolderNames
            // treats this as "no folders".
            return null;
        }

        /// <summary>
        /// Determines whether the given element is a user filter.
        /// </summary>
        /// <remarks>User filters are group elements that act as filters but not full fledged groups. They are created by the Set Control/Filter.</remarks>
        internal bool GetIsUserFilter()
        {
            // Returns false early when the GroupFilter property gives null.
            if (this.GroupFilter == null)
            {
                return false;
            }

            // Scans each top-level groupfilter together with the nested filters that
            // GetNestedGroupFilters yields for it, and returns true at the first expression that
            // qualifies.
            foreach (var nodeFilter in this.GroupFilter)
            {
                foreach (var nestedNodeFilter in nodeFilter.GetNestedGroupFilters(true))
                {
                    // Only non-empty expression values are passed to HasUserFilterFunctions; a
                    // filter without an expression never qualifies.
                    if (nestedNodeFilter.Expression.NonEmptyAttributeValues().Any(expr => expr.HasUserFilterFunctions()))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Allows an XElement to be cast to Group. The runtime and the shared type manager produce
        /// the typed wrapper.
        /// </summary>
        public static explicit operator Group(XElement xe) {
            return XTypedServices.ToXTypedElement<Group>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Runs once per type, before any instance is used. The dictionary must exist before
        /// BuildElementDictionary adds to it, because Dictionary.Add would fail on a null field.
        /// </summary>
        static Group() {
            localElementDictionary = new Dictionary<XName, System.Type>();
            BuildElementDictionary();
            // Declares groupfilter, desc and aliases as items of an unordered sequence. This is
            // the model that IXMetaData.GetContentModel returns.
            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                        new UnorderedSequenceItemContentModelEntity(XName.Get("groupfilter", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("desc", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("aliases", ""), false)});
        }
        
        /// <summary>
        /// Registers a position for each child name (groupfilter 0, desc 1, aliases 2) through
        /// RegisterChildElementOrder; this is the same order used by the content model and the
        /// element dictionary.
        /// </summary>
        public Group() {
            this.RegisterChildElementOrder(XName.Get("groupfilter", ""), 0);
            this.RegisterChildElementOrder(XName.Get("desc", ""), 1);
            this.RegisterChildElementOrder(XName.Get("aliases", ""), 2);
        }
        
        /// <summary>
        ///Gets a sequence of System.Xml.Linq.XElement that
        ///            correspond to instances of the child element
        ///            named 'groupfilter' underlying the
        ///            SetFunctionGroupFilter helper class.
        ///            </summary>
        public IList<SetFunctionGroupFilter> GroupFilter {
            // The first read creates a list bound to this element and to the unqualified
            // "groupfilter" name, so later reads return the same live view.
            get {
                if ((this._groupFilterElements == null)) {
                    this._groupFilterElements = new XFeatureFlagTypedElementList<SetFunctionGroupFilter>(this, LinqToXsdTypeManager.Instance, XName.Get("groupfilter", ""));
                }
                return this._groupFilterElements;
            }
            // Null clears the existing groupfilter children and drops the list, so the next read
            // starts from an empty view. A non-null value either initializes a new list from it or
            // replaces the current contents through SetList.
            set {
                if ((value == null)) {
                    if ((this._groupFilterElements != null)) {
                        this._groupFilterElements.Clear();
                        this._groupFilterElements = null;
                    }
                }
                else {
                    if ((this._groupFilterElements == null)) {
                        this._groupFilterElements = XFeatureFlagTypedElementList<SetFunctionGroupFilter>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("groupfilter", ""));
                    }
                    else {
                        XTypedServices.SetList(this._groupFilterElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        ///Gets a sequence of System.Xml.Linq.XElement that
        ///            correspond to instances of the child element
        ///            named 'desc' underlying the
        ///            DescLocalType helper class.
        ///            </summary>
        public IList<DescLocalType> Desc {
            // Same lazy getter as GroupFilter; the items are the nested DescLocalType wrappers for
            // "desc" children.
            get {
                if ((this._descElements == null)) {
                    this._descElements = new XFeatureFlagTypedElementList<DescLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("desc", ""));
                }
                return this._descElements;
            }
            // Assigning null removes every desc child; other values replace the desc children as a
            // whole rather than appending to them.
            set {
                if ((value == null)) {
                    if ((this._descElements != null)) {
                        this._descElements.Clear();
                        this._descElements = null;
                    }
                }
                else {
                    if ((this._descElements == null)) {
                        this._descElements = XFeatureFlagTypedElementList<DescLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("desc", ""));
                    }
                    else {
                        XTypedServices.SetList(this._descElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        ///Gets a sequence of System.Xml.Linq.XElement that
        ///            correspond to instances of the child element
        ///            named 'aliases' underlying the
        ///            DataSourceAliases helper class.
        ///            </summary>
        public IList<DataSourceAliases> Aliases {
            // Items are typed as DataSourceAliases, and the list is bound to the unqualified
            // "aliases" child name.
            get {
                if ((this._aliasesElements == null)) {
                    this._aliasesElements = new XFeatureFlagTypedElementList<DataSourceAliases>(this, LinqToXsdTypeManager.Instance, XName.Get("aliases", ""));
                }
                return this._aliasesElements;
            }
            // Assigning null removes all aliases children and resets the backing field, so the
            // next read creates a fresh, empty list.
            set {
                if ((value == null)) {
                    if ((this._aliasesElements != null)) {
                        this._aliasesElements.Clear();
                        this._aliasesElements = null;
                    }
                }
                else {
                    if ((this._aliasesElements == null)) {
                        this._aliasesElements = XFeatureFlagTypedElementList<DataSourceAliases>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("aliases", ""));
                    }
                    else {
                        XTypedServices.SetList(this._aliasesElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        ///Gets or sets an XTypedList that represents the attribute 'auto-column'.
        ///            </summary>
        public XFeatureFlagTypedAttributeList<string> AutoColumn {
            // One of three attributes here (with ui-builder and ui-vit-column) that live in a
            // separate, non-empty XML namespace; the others use the empty namespace, so lookups
            // must use the qualified name.
            get {
                if ((this._autoColumnAttributes == null)) {
                    this._autoColumnAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("auto-column", "http://www.tableausoftware.com/xml/user"), XmlTypeCode.String);
                }
                return this._autoColumnAttributes;
            }
            // Assigning null clears the attribute values from the element and resets the cached
            // list. Every attribute property below behaves the same way.
            set {
                if ((value == null)) {
                    if ((this._autoColumnAttributes != null)) {
                        this._autoColumnAttributes.Clear();
                        this._autoColumnAttributes = null;
                    }
                }
                else {
                    if ((this._autoColumnAttributes == null)) {
                        this._autoColumnAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("auto-column", "http://www.tableausoftware.com/xml/user"), XmlTypeCode.String);
                    }
                    else {
                        XTypedServices.SetList(this._autoColumnAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        ///Gets or sets an XTypedList that represents the attribute 'auto-hidden'.
        ///            </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> AutoHidden {
            // A Boolean attribute exposed as nullable bool, so an absent value can be told apart
            // from false.
            get {
                if ((this._autoHiddenAttributes == null)) {
                    this._autoHiddenAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("auto-hidden", ""), XmlTypeCode.Boolean);
                }
                return this._autoHiddenAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._autoHiddenAttributes != null)) {
                        this._autoHiddenAttributes.Clear();
                        this._autoHiddenAttributes = null;
                    }
                }
                else {
                    if ((this._autoHiddenAttributes == null)) {
                        this._autoHiddenAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("auto-hidden", ""), XmlTypeCode.Boolean);
                    }
                    else {
                        XTypedServices.SetList(this._autoHiddenAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        ///Gets or sets an XTypedList that represents the attribute 'caption'.
        ///            </summary>
        public XFeatureFlagTypedAttributeList<string> Caption {
            // GetDisplayCaption and IsDisplayCaptionSet read this list. Assigning it directly
            // skips the visible-character check and the name comparison that SetCaption applies.
            get {
                if ((this._captionAttributes == null)) {
                    this._captionAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("caption", ""), XmlTypeCode.String);
                }
                return this._captionAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._captionAttributes != null)) {
                        this._captionAttributes.Clear();
                        this._captionAttributes = null;
                    }
                }
                else {
                    if ((this._captionAttributes == null)) {
                        this._captionAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("caption", ""), XmlTypeCode.String);
                    }
                    else {
                        XTypedServices.SetList(this._captionAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        ///Gets or sets an XTypedList that represents the attribute 'delimiter'.
        ///            </summary>
        public XFeatureFlagTypedAttributeList<string> Delimiter {
            // A plain string attribute in the empty namespace, using the same lazy getter and
            // clearing setter as the others.
            get {
                if ((this._delimiterAttributes == null)) {
                    this._delimiterAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("delimiter", ""), XmlTypeCode.String);
                }
                return this._delimiterAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._delimiterAttributes != null)) {
                        this._delimiterAttributes.Clear();
                        this._delimiterAttributes = null;
                    }
                }
                else {
                    if ((this._delimiterAttributes == null)) {
                        this._delimiterAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("delimiter", ""), XmlTypeCode.String);
                    }
                    else {
                        XTypedServices.SetList(this._delimiterAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        ///Gets or sets an XTypedList that represents the attribute 'descend'.
        ///            </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> Descend {
            // Another nullable Boolean attribute, converted with XmlTypeCode.Boolean in both the
            // getter and the setter.
            get {
                if ((this._descendAttributes == null)) {
                    this._descendAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("descend", ""), XmlTypeCode.Boolean);
                }
                return this._descendAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._descendAttributes != null)) {
                        this._descendAttributes.Clear();
                        this._descendAttributes = null;
                    }
                }
                else {
                    if ((this._descendAttributes == null)) {
                        this._descendAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("descend", ""), XmlTypeCode.Boolean);
                    }
                    else {
                        XTypedServices.SetList(this._descendAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        ///Gets or sets an XTypedList that represents the attribute 'hidden'.
        ///            </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> Hidden {
            // IsHidden and SetIsHidden read and write this list; SetIsHidden never stores false,
            // it only sets true or clears.
            get {
                if ((this._hiddenAttributes == null)) {
                    this._hiddenAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("hidden", ""), XmlTypeCode.Boolean);
                }
                return this._hiddenAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._hiddenAttributes != null)) {
                        this._hiddenAttributes.Clear();
                        this._hiddenAttributes = null;
                    }
                }
                else {
                    if ((this._hiddenAttributes == null)) {
                        this._hiddenAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("hidden", ""), XmlTypeCode.Boolean);
                    }
                    else {
                        XTypedServices.SetList(this._hiddenAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        ///Gets or sets an XTypedList that represents the attribute 'layered'.
        ///            </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> Layered {
            // A nullable Boolean attribute; assigning null removes it rather than writing false.
            get {
                if ((this._layeredAttributes == null)) {
                    this._layeredAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("layered", ""), XmlTypeCode.Boolean);
                }
                return this._layeredAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._layeredAttributes != null)) {
                        this._layeredAttributes.Clear();
                        this._layeredAttributes = null;
                    }
                }
                else {
                    if ((this._layeredAttributes == null)) {
                        this._layeredAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("layered", ""), XmlTypeCode.Boolean);
                    }
                    else {
                        XTypedServices.SetList(this._layeredAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        ///Gets or sets an XTypedList that represents the attribute 'name'.
        ///            </summary>
        public XFeatureFlagTypedAttributeList<string> Name {
            // May hold several values. GetFolderNames loops over them, while GetDisplayCaption and
            // SetCaption take only the value chosen by DefaultNonEmptyValue.
            get {
                if ((this._nameAttributes == null)) {
                    this._nameAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), XmlTypeCode.String);
                }
                return this._nameAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._nameAttributes != null)) {
                        this._nameAttributes.Clear();
                        this._nameAttributes = null;
                    }
                }
                else {
                    if ((this._nameAttributes == null)) {
                        this._nameAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), XmlTypeCode.String);
                    }
                    else {
                        XTypedServices.SetList(this._nameAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        ///Gets or sets an XTypedList that represents the attribute 'name-style'.
        ///            </summary>
        public XFeatureFlagTypedAttributeList<string> NameStyle {
            // A string attribute in the empty namespace, with the usual lazy list and clearing
            // setter.
            get {
                if ((this._nameStyleAttributes == null)) {
                    this._nameStyleAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("name-style", ""), XmlTypeCode.String);
                }
                return this._nameStyleAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._nameStyleAttributes != null)) {
                        this._nameStyleAttributes.Clear();
                        this._nameStyleAttributes = null;
                    }
                }
                else {
                    if ((this._nameStyleAttributes == null)) {
                        this._nameStyleAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name-style", ""), XmlTypeCode.String);
                    }
                    else {
                        XTypedServices.SetList(this._nameStyleAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        ///Gets or sets an XTypedList that represents the attribute 'pivot'.
        ///            </summary>
        public XFeatureFlagTypedAttributeList<string> Pivot {
            // A string attribute; the backing list is created on first read or by Initialize when
            // a non-null list is assigned.
            get {
                if ((this._pivotAttributes == null)) {
                    this._pivotAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("pivot", ""), XmlTypeCode.String);
                }
                return this._pivotAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._pivotAttributes != null)) {
                        this._pivotAttributes.Clear();
                        this._pivotAttributes = null;
                    }
                }
                else {
                    if ((this._pivotAttributes == null)) {
                        this._pivotAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("pivot", ""), XmlTypeCode.String);
                    }
                    else {
                        XTypedServices.SetList(this._pivotAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        ///Gets or sets an XTypedList that represents the attribute 'ui-builder'.
        ///            </summary>
        public XFeatureFlagTypedAttributeList<string> UiBuilder {
            // A string attribute in the same non-empty namespace as auto-column.
            get {
                if ((this._uiBuilderAttributes == null)) {
                    this._uiBuilderAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("ui-builder", "http://www.tableausoftware.com/xml/user"), XmlTypeCode.String);
                }
                return this._uiBuilderAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._uiBuilderAttributes != null)) {
                        this._uiBuilderAttributes.Clear();
                        this._uiBuilderAttributes = null;
                    }
                }
                else {
                    if ((this._uiBuilderAttributes == null)) {
                        this._uiBuilderAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("ui-builder", "http://www.tableausoftware.com/xml/user"), XmlTypeCode.String);
                    }
                    else {
                        XTypedServices.SetList(this._uiBuilderAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        ///Gets or sets an XTypedList that represents the attribute 'ui-vit-column'.
        ///            </summary>
        public XFeatureFlagTypedAttributeList<System.Nullable<bool>> UiVitColumn {
            // A Boolean attribute in the non-empty namespace, exposed as a nullable bool.
            get {
                if ((this._uiVitColumnAttributes == null)) {
                    this._uiVitColumnAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("ui-vit-column", "http://www.tableausoftware.com/xml/user"), XmlTypeCode.Boolean);
                }
                return this._uiVitColumnAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._uiVitColumnAttributes != null)) {
                        this._uiVitColumnAttributes.Clear();
                        this._uiVitColumnAttributes = null;
                    }
                }
                else {
                    if ((this._uiVitColumnAttributes == null)) {
                        this._uiVitColumnAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("ui-vit-column", "http://www.tableausoftware.com/xml/user"), XmlTypeCode.Boolean);
                    }
                    else {
                        XTypedServices.SetList(this._uiVitColumnAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns the static dictionary, so every Group instance reports the same child-to-type
        /// mapping.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }
        
        /// <summary>
        /// The element name this type wraps, in the empty namespace; other types can read it
        /// through IXMetaData, as FindParentDataSource does for data sources.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName {
            get {
                return XName.Get("group", "");
            }
        }
        
        /// <summary>
        /// Reports the type as coming from a schema fragment, as the nested DescLocalType does too.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin {
            get {
                return SchemaOrigin.Fragment;
            }
        }
        
        /// <summary>
        /// Every typed wrapper here resolves child types through the same LinqToXsdTypeManager
        /// instance used by the casts and the element lists.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Copies the element through XTypedServices and returns a new typed Group; the cached list
        /// fields of this instance are not used.
        /// </summary>
        public override XTypedElement Clone() {
            return XTypedServices.CloneXTypedElement<Group>(this);
        }
        
        /// <summary>
        /// Must run exactly once, since Dictionary.Add throws on a duplicate key; only the static
        /// constructor calls it.
        /// </summary>
        private static void BuildElementDictionary() {
            localElementDictionary.Add(XName.Get("groupfilter", ""), typeof(IList<SetFunctionGroupFilter>));
            localElementDictionary.Add(XName.Get("desc", ""), typeof(IList<DescLocalType>));
            localElementDictionary.Add(XName.Get("aliases", ""), typeof(IList<DataSourceAliases>));
        }
        
        /// <summary>
        /// Hands the runtime the shared content model built in the static constructor.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel() {
            return contentModel;
        }
        
        /// <summary>
        /// Wraps a "desc" child of a group; its only content is a list of formatted-text elements.
        /// </summary>
        public class DescLocalType : XTypedElement, IXMetaData {
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<FormattedText> _formattedTextElements;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static Dictionary<XName, System.Type> localElementDictionary;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;
            
            /// <summary>
            /// Allows an XElement to be cast to DescLocalType through the shared type manager.
            /// </summary>
            public static explicit operator DescLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<DescLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Creates the dictionary before filling it and declares formatted-text as the single
            /// unordered item of the content model.
            /// </summary>
            static DescLocalType() {
                localElementDictionary = new Dictionary<XName, System.Type>();
                BuildElementDictionary();
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("formatted-text", ""), false)});
            }
            
            /// <summary>
            /// Registers formatted-text at position 0, the only child this type knows.
            /// </summary>
            public DescLocalType() {
                this.RegisterChildElementOrder(XName.Get("formatted-text", ""), 0);
            }
            
            /// <summary>
            ///Gets a sequence of System.Xml.Linq.XElement that
            ///            correspond to instances of the child element
            ///            named 'formatted-text' underlying the
            ///            FormattedText helper class.
            ///            </summary>
            public IList<FormattedText> FormattedText {
                // Created on first read and bound to the unqualified "formatted-text" name, like
                // the Group element lists.
                get {
                    if ((this._formattedTextElements == null)) {
                        this._formattedTextElements = new XFeatureFlagTypedElementList<FormattedText>(this, LinqToXsdTypeManager.Instance, XName.Get("formatted-text", ""));
                    }
                    return this._formattedTextElements;
                }
                // Null removes all formatted-text children; a non-null value initializes the list
                // or replaces its contents.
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
                            XTypedServices.SetList(this._formattedTextElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Shared static mapping from "formatted-text" to its list type.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            /// <summary>
            /// Matches the "desc" child name that Group registers for its Desc property.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                get {
                    return XName.Get("desc", "");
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
            /// Returns a typed copy produced by XTypedServices.
            /// </summary>
            public override XTypedElement Clone() {
                return XTypedServices.CloneXTypedElement<DescLocalType>(this);
            }
            
            /// <summary>
            /// Called once from the static constructor; a second call would throw on the duplicate
            /// key.
            /// </summary>
            private static void BuildElementDictionary() {
                localElementDictionary.Add(XName.Get("formatted-text", ""), typeof(IList<FormattedText>));
            }
            
            /// <summary>
            /// Returns the single-item content model built in the static constructor.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel() {
                return contentModel;
            }
        }
    }
}
