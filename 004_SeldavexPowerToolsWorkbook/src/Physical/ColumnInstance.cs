/*
 * Wraps a column-instance XML element and its nested utility-members and aliases children in typed
 * objects built on the Xml.Schema.Linq XTypedElement model. Each child element or attribute is
 * exposed as a list that is created lazily and bound to the wrapping object under an unqualified
 * name. Reads and writes go through those lists. A static constructor in each container type fills
 * a per-type name-to-Type dictionary and an unordered-sequence content model, and each container's
 * instance constructor registers child element positions. The IXMetaData members hand the schema
 * name, origin, dictionary, content model and the shared LinqToXsdTypeManager.Instance to the
 * library, which the explicit XElement conversions and Clone also use.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    /// <summary>
    /// There are no comments for column-instance in the schema.
    /// </summary>
    public class ColumnInstance : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        
        /// <summary>
        /// Turns a raw XElement into a ColumnInstance by delegating to
        /// XTypedServices.ToXTypedElement, for example (ColumnInstance)someElement. The method
        /// itself does no argument check, and the attribute silences the CA1062 analysis rule that
        /// would report this. Every nested type below declares the same kind of conversion, each
        /// with its own type argument.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
        public static explicit operator ColumnInstance(global::System.Xml.Linq.XElement xe) {
            // The conversion is given LinqToXsdTypeManager.Instance, the same manager this class
            // returns from IXMetaData.TypeManager. Conversion and later typed access therefore
            // resolve types through one manager.
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ColumnInstance>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Representation of table-calc element in the schema.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<TableCalc> _tableCalcElements;
        /// <summary>
        /// Representation of utility-members element in the schema.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<UtilityMembersLocalType> _utilityMembersElements;
        /// <summary>
        /// Representation of aliases element in the schema.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AliasesLocalType> _aliasesElements;
        /// <summary>
        /// Representation of aggregation-param attribute in the schema.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _aggregationParamAttributes;
        /// <summary>
        /// Representation of column attribute in the schema.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _columnAttributes;
        /// <summary>
        /// Representation of derivation attribute in the schema.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _derivationAttributes;
        /// <summary>
        /// Representation of forecast-column-base attribute in the schema.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _forecastColumnBaseAttributes;
        /// <summary>
        /// Representation of forecast-column-type attribute in the schema.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _forecastColumnTypeAttributes;
        /// <summary>
        /// Representation of is-adhoc-cluster attribute in the schema.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _isAdhocClusterAttributes;
        /// <summary>
        /// Representation of name attribute in the schema.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
        /// <summary>
        /// Representation of pivot attribute in the schema.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _pivotAttributes;
        /// <summary>
        /// Representation of type attribute in the schema.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _typeAttributes;
        /// <summary>
        /// Representation of visual-totals attribute in the schema.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _visualTotalsAttributes;
        
        /// <summary>
        /// Representation of the 'table-calc' element in the schema.
        /// </summary>
        public global::System.Collections.Generic.IList<TableCalc> TableCalc {
            // On the first read the getter builds the list, binds it to this object, the shared
            // type manager and the unqualified name table-calc, and caches it in the field. The
            // getter therefore never returns null. Later reads return that same list object until
            // the setter clears the field.
            get {
                if ((this._tableCalcElements == null)) {
                    this._tableCalcElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<TableCalc>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("table-calc", ""));
                }
                return this._tableCalcElements;
            }
            // The setter has three cases. A null value clears the cached list and drops the field.
            // A non-null value with no cached list goes to the static Initialize factory. A
            // non-null value with a cached list goes to XTypedServices.SetList on the existing
            // object, so a list reference a caller already holds is still the one in the field.
            set {
                // Assigning null before any list exists does nothing, because the inner check
                // skips both Clear and the assignment.
                if ((value == null)) {
                    if ((this._tableCalcElements != null)) {
                        // The old list is cleared before the field is set to null. If these two
                        // lines were swapped, Clear would be called on null and throw
                        // NullReferenceException.
                        this._tableCalcElements.Clear();
                        this._tableCalcElements = null;
                    }
                }
                else {
                    if ((this._tableCalcElements == null)) {
                        // Initialize gets the same owner, type manager and element name that the
                        // getter uses, plus the caller's items. A list built here and one built
                        // lazily by the getter are therefore tied to the same child name.
                        this._tableCalcElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<TableCalc>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("table-calc", ""));
                    }
                    else {
                        // The list object in the field is kept, and XTypedServices.SetList fills
                        // it from value, so the field is not reassigned on this branch.
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._tableCalcElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Representation of the 'utility-members' element in the schema.
        /// </summary>
        public global::System.Collections.Generic.IList<UtilityMembersLocalType> UtilityMembers {
            // This uses the same lazy creation as TableCalc, keyed on utility-members. Its items
            // are instances of the nested UtilityMembersLocalType container, and each of those
            // holds its own utility-member list.
            get {
                if ((this._utilityMembersElements == null)) {
                    this._utilityMembersElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<UtilityMembersLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("utility-members", ""));
                }
                return this._utilityMembersElements;
            }
            // Example: assigning a two-item list while the field is null takes the Initialize
            // branch. Assigning a second list afterwards takes the SetList branch, and the first
            // list object stays in the field. Assigning null then clears it, and the next read
            // builds a new empty wrapper.
            set {
                if ((value == null)) {
                    if ((this._utilityMembersElements != null)) {
                        this._utilityMembersElements.Clear();
                        this._utilityMembersElements = null;
                    }
                }
                else {
                    if ((this._utilityMembersElements == null)) {
                        // The element name passed here must match the one used in the getter; if
                        // the two strings differed, reads and writes would address different
                        // children.
                        this._utilityMembersElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<UtilityMembersLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("utility-members", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._utilityMembersElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Representation of the 'aliases' element in the schema.
        /// </summary>
        public global::System.Collections.Generic.IList<AliasesLocalType> Aliases {
            // This uses the same lazy pattern, keyed on aliases. Items are AliasesLocalType
            // containers, which in turn hold the alias entries with their key and value
            // attributes.
            get {
                if ((this._aliasesElements == null)) {
                    this._aliasesElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AliasesLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("aliases", ""));
                }
                return this._aliasesElements;
            }
            set {
                // Example: setting Aliases to null on a fresh instance is a no-op because the
                // field is still null. Reading Aliases afterwards creates an empty wrapper bound
                // to the aliases name.
                if ((value == null)) {
                    if ((this._aliasesElements != null)) {
                        this._aliasesElements.Clear();
                        this._aliasesElements = null;
                    }
                }
                else {
                    if ((this._aliasesElements == null)) {
                        // This is reached only when the setter is given a non-null list and no
                        // wrapper has yet been built by a read or an earlier assignment.
                        this._aliasesElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AliasesLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("aliases", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._aliasesElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Representation of the 'aggregation-param' attribute in the schema.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> AggregationParam {
            // Attribute properties differ from element properties in three ways. The property type
            // is the concrete XFeatureFlagTypedAttributeList rather than IList. Construction takes
            // no type manager. An XmlTypeCode, String in this case, names the built-in XSD type
            // used for the values. Like the element properties, the getter creates the list once
            // and caches it.
            get {
                if ((this._aggregationParamAttributes == null)) {
                    this._aggregationParamAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("aggregation-param", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._aggregationParamAttributes;
            }
            // The null, first-assignment and reuse branches here match the element setters, so a
            // null assignment is again the only way to drop the cached aggregation-param list.
            set {
                if ((value == null)) {
                    if ((this._aggregationParamAttributes != null)) {
                        this._aggregationParamAttributes.Clear();
                        this._aggregationParamAttributes = null;
                    }
                }
                else {
                    if ((this._aggregationParamAttributes == null)) {
                        // The attribute Initialize takes owner, items, name and type code in that
                        // order, which differs from the element Initialize: there is no type
                        // manager, and the items come second.
                        this._aggregationParamAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("aggregation-param", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._aggregationParamAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Representation of the 'column' attribute in the schema.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Column {
            // The column attribute list is bound to the unqualified name column with the String
            // type code. Nine of the ten attribute lists on this class use String; only
            // is-adhoc-cluster differs.
            get {
                if ((this._columnAttributes == null)) {
                    this._columnAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("column", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._columnAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._columnAttributes != null)) {
                        this._columnAttributes.Clear();
                        this._columnAttributes = null;
                    }
                }
                else {
                    if ((this._columnAttributes == null)) {
                        this._columnAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("column", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        // Reuses the cached column list, so code holding the object returned by an
                        // earlier read keeps a reference to the current list.
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._columnAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Representation of the 'derivation' attribute in the schema.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Derivation {
            // Setting this to null is the way to drop the cached derivation list. The next read
            // then creates a new one bound to the same name.
            get {
                if ((this._derivationAttributes == null)) {
                    this._derivationAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("derivation", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._derivationAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._derivationAttributes != null)) {
                        this._derivationAttributes.Clear();
                        this._derivationAttributes = null;
                    }
                }
                else {
                    if ((this._derivationAttributes == null)) {
                        this._derivationAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("derivation", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._derivationAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Representation of the 'forecast-column-base' attribute in the schema.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> ForecastColumnBase {
            // The two forecast attribute properties share this pattern but own separate fields and
            // names. A renamed attribute must be changed in both the constructor call and the
            // Initialize call of the same property, or the getter and setter would bind different
            // attributes.
            get {
                if ((this._forecastColumnBaseAttributes == null)) {
                    this._forecastColumnBaseAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("forecast-column-base", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._forecastColumnBaseAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._forecastColumnBaseAttributes != null)) {
                        this._forecastColumnBaseAttributes.Clear();
                        this._forecastColumnBaseAttributes = null;
                    }
                }
                else {
                    if ((this._forecastColumnBaseAttributes == null)) {
                        this._forecastColumnBaseAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("forecast-column-base", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._forecastColumnBaseAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Representation of the 'forecast-column-type' attribute in the schema.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> ForecastColumnType {
            // Like forecast-column-base, this property uses String values and the unqualified
            // attribute name given in both of its calls.
            get {
                if ((this._forecastColumnTypeAttributes == null)) {
                    this._forecastColumnTypeAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("forecast-column-type", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._forecastColumnTypeAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._forecastColumnTypeAttributes != null)) {
                        this._forecastColumnTypeAttributes.Clear();
                        this._forecastColumnTypeAttributes = null;
                    }
                }
                else {
                    if ((this._forecastColumnTypeAttributes == null)) {
                        this._forecastColumnTypeAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("forecast-column-type", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._forecastColumnTypeAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Representation of the 'is-adhoc-cluster' attribute in the schema.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> IsAdhocCluster {
            // This is the one attribute list typed as Nullable of bool. Its XmlTypeCode is
            // Boolean, the XSD boolean type, whose lexical forms are true, false, 1 and 0.
            get {
                if ((this._isAdhocClusterAttributes == null)) {
                    this._isAdhocClusterAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, global::System.Xml.Linq.XName.Get("is-adhoc-cluster", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._isAdhocClusterAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._isAdhocClusterAttributes != null)) {
                        this._isAdhocClusterAttributes.Clear();
                        this._isAdhocClusterAttributes = null;
                    }
                }
                else {
                    if ((this._isAdhocClusterAttributes == null)) {
                        // The Boolean type code is repeated here. The getter and the Initialize
                        // call must agree on it, as they must agree on the name.
                        this._isAdhocClusterAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, global::System.Xml.Linq.XName.Get("is-adhoc-cluster", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._isAdhocClusterAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Representation of the 'name' attribute in the schema.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
            // Name is the list for this element's name attribute. It is not the XML name of the
            // element itself, which IXMetaData.SchemaName returns as column-instance.
            get {
                if ((this._nameAttributes == null)) {
                    this._nameAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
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
                        this._nameAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._nameAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Representation of the 'pivot' attribute in the schema.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Pivot {
            // The pivot attribute follows the same lazy creation and three-branch setter, with
            // String values.
            get {
                if ((this._pivotAttributes == null)) {
                    this._pivotAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("pivot", ""), global::System.Xml.Schema.XmlTypeCode.String);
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
                        this._pivotAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("pivot", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._pivotAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Representation of the 'type' attribute in the schema.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Type {
            // Type is the list for the schema's type attribute. It has no link to the System.Type
            // values stored in the local element dictionary.
            get {
                if ((this._typeAttributes == null)) {
                    this._typeAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("type", ""), global::System.Xml.Schema.XmlTypeCode.String);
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
                        this._typeAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("type", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._typeAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Representation of the 'visual-totals' attribute in the schema.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> VisualTotals {
            // This is the last of the ten attribute properties on ColumnInstance. Like the others,
            // it caches one list per instance in its own private field.
            get {
                if ((this._visualTotalsAttributes == null)) {
                    this._visualTotalsAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("visual-totals", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._visualTotalsAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._visualTotalsAttributes != null)) {
                        this._visualTotalsAttributes.Clear();
                        this._visualTotalsAttributes = null;
                    }
                }
                else {
                    if ((this._visualTotalsAttributes == null)) {
                        this._visualTotalsAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("visual-totals", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._visualTotalsAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Representation of the field value the current instance.
        /// </summary>
        public string TypedValue {
            // Reads the text content of the wrapped element rather than any attribute or child
            // list.
            get {
                // Untyped is the underlying XElement. When it is null the getter returns null and
                // does not attempt a conversion.
                global::System.Xml.Linq.XElement element = this.Untyped;
                if ((element == null)) {
                    return null;
                }
                // XElement.Value joins the text of the element and all its descendants. For an
                // element holding abc, the built-in xs:string datatype's ChangeType turns it into
                // the string abc, and the cast then hands that string back.
                return ((string)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(element.Value, typeof(string))));
            }
            // The setter passes the new text together with the xs:string datatype to SetValue, the
            // same datatype the getter uses to read it back.
            set {
                this.SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype);
            }
        }
        /// <summary>
        /// The string column-instance becomes an XName through the implicit string conversion, so
        /// it has no namespace, like every XName.Get call in this file that passes an empty
        /// namespace.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                return "column-instance";
            }
        }
        
        /// <summary>
        /// Reports SchemaOrigin.Fragment. All five types in this file return this same value.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
            get {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        /// <summary>
        /// Dictionary of local child element names and their types.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
        
        /// <summary>
        /// Returns the static dictionary, so every ColumnInstance shares one instance. Any change
        /// made through this property is seen by all of them.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }
        /// <summary>
        /// Returns a deep copy of this instance.
        /// </summary>
        public override global::Xml.Schema.Linq.XTypedElement Clone() {
            // XTypedServices.CloneXTypedElement is given ColumnInstance as the type argument, so
            // the copy comes back as this class typed as XTypedElement.
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<ColumnInstance>(this);
        }
        
        /// <summary>
        /// Returns the same type manager that the explicit conversion and every element list in
        /// this class are built with.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }
        /// <summary>
        /// Builds the local children element dictionary
        /// </summary>
        private static void BuildElementDictionary() {
            // Dictionary.Add throws ArgumentException on a duplicate key. A name added twice would
            // make the static constructor fail, and the type could not be used afterwards because
            // of TypeInitializationException.
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("table-calc", ""), typeof(TableCalc));
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("utility-members", ""), typeof(global::System.Collections.Generic.IList<>));
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("aliases", ""), typeof(global::System.Collections.Generic.IList<>));
        }
        
        /// <summary>
        /// Static constructor for the current type to initialize the local element dictionary.
        /// </summary>
        static ColumnInstance() {
            // The dictionary must exist before BuildElementDictionary runs, because that method
            // only calls Add on it. Swapping the two lines would throw NullReferenceException
            // inside the static constructor.
            localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
            BuildElementDictionary();
            // The content model lists the same three names as the dictionary and the instance
            // constructor, in the same order. A child added to one of these places needs matching
            // entries in the other two.
            contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("table-calc", ""), true),
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("utility-members", ""), false),
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("aliases", ""), false)});
        }
        
        /// <summary>
        /// This field has no initializer and is set only in the static constructor, so its place
        /// after that constructor in the source does not affect the order in which it is set.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        
        /// <summary>
        /// Returns the cached model built once per type, so every instance reports the same object.
        /// </summary>
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            return contentModel;
        }
        /// <summary>
        /// Initializes a new instance of ColumnInstance class.
        /// </summary>
        public ColumnInstance() {
            // Each new instance registers the three child names with positions 0, 1 and 2, in the
            // order table-calc, utility-members, aliases. This matches the order of the content
            // model array.
            this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("table-calc", ""), 0);
            this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("utility-members", ""), 1);
            this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("aliases", ""), 2);
        }
        
        /// <summary>
        /// There are no comments for utility-members in the schema.
        /// </summary>
        public class UtilityMembersLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            /// Converts an XElement to this nested container through XTypedServices with the shared
            /// type manager, the same way the outer class converts.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
            public static explicit operator UtilityMembersLocalType(global::System.Xml.Linq.XElement xe) {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<UtilityMembersLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Representation of utility-member element in the schema.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<UtilityMembersLocalType.UtilityMemberLocalType> _utilityMemberElements;
            
            /// <summary>
            /// Representation of the 'utility-member' element in the schema.
            /// </summary>
            public global::System.Collections.Generic.IList<UtilityMembersLocalType.UtilityMemberLocalType> UtilityMember {
                // Lazily creates the utility-member list under the unqualified name
                // utility-member. Its items use the nested UtilityMemberLocalType, which carries
                // only the level and member attributes.
                get {
                    if ((this._utilityMemberElements == null)) {
                        this._utilityMemberElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<UtilityMembersLocalType.UtilityMemberLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("utility-member", ""));
                    }
                    return this._utilityMemberElements;
                }
                // This setter follows the same rules as the outer element setters: null clears and
                // drops the list, the first non-null value initializes it, and later values are
                // applied to the existing list.
                set {
                    if ((value == null)) {
                        if ((this._utilityMemberElements != null)) {
                            this._utilityMemberElements.Clear();
                            this._utilityMemberElements = null;
                        }
                    }
                    else {
                        if ((this._utilityMemberElements == null)) {
                            this._utilityMemberElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<UtilityMembersLocalType.UtilityMemberLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("utility-member", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._utilityMemberElements, value);
                        }
                    }
                }
            }
            /// <summary>
            /// The schema name utility-members is the same name under which the outer class stores
            /// these containers in its list and content model.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return "utility-members";
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            /// <summary>
            /// Dictionary of local child element names and their types.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
            
            /// <summary>
            /// Like the outer class, this returns a static dictionary shared by every
            /// UtilityMembersLocalType instance.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            /// <summary>
            /// Returns a deep copy of this instance.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                // The clone is made with UtilityMembersLocalType as the type argument, so nested
                // clones keep their own type rather than the outer one.
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<UtilityMembersLocalType>(this);
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            /// <summary>
            /// Builds the local children element dictionary
            /// </summary>
            private static void BuildElementDictionary() {
                // The dictionary has a single entry. Adding a second child name also needs a
                // content model item and an order registration.
                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("utility-member", ""), typeof(global::System.Collections.Generic.IList<>));
            }
            
            /// <summary>
            /// Static constructor for the current type to initialize the local element dictionary.
            /// </summary>
            static UtilityMembersLocalType() {
                // The dictionary is created before it is filled, as in the outer class's static
                // constructor.
                localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                BuildElementDictionary();
                // The content model has one item, utility-member, with the flag argument false.
                contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("utility-member", ""), false)});
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }
            /// <summary>
            /// Initializes a new instance of UtilityMembersLocalType class.
            /// </summary>
            public UtilityMembersLocalType() {
                // Registers utility-member at position 0, the only child position this container
                // knows.
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("utility-member", ""), 0);
            }
            
            /// <summary>
            /// There are no comments for utility-member in the schema.
            /// </summary>
            public class UtilityMemberLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                /// <summary>
                /// Converts an XElement to a single utility-member entry using the shared type
                /// manager.
                /// </summary>
                [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
                public static explicit operator UtilityMemberLocalType(global::System.Xml.Linq.XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<UtilityMemberLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// Representation of level attribute in the schema.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _levelAttributes;
                /// <summary>
                /// Representation of member attribute in the schema.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _memberAttributes;
                
                /// <summary>
                /// Representation of the 'level' attribute in the schema.
                /// </summary>
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Level {
                    // Lazily creates the level attribute list with String values and caches it for
                    // later reads.
                    get {
                        if ((this._levelAttributes == null)) {
                            this._levelAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("level", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._levelAttributes;
                    }
                    // Null clears and drops the level list. Otherwise the value either initializes
                    // a new list or is applied to the cached one.
                    set {
                        if ((value == null)) {
                            if ((this._levelAttributes != null)) {
                                this._levelAttributes.Clear();
                                this._levelAttributes = null;
                            }
                        }
                        else {
                            if ((this._levelAttributes == null)) {
                                this._levelAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("level", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._levelAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Representation of the 'member' attribute in the schema.
                /// </summary>
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Member {
                    // The member attribute list works like level, with its own field, name and
                    // String type code.
                    get {
                        if ((this._memberAttributes == null)) {
                            this._memberAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("member", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._memberAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._memberAttributes != null)) {
                                this._memberAttributes.Clear();
                                this._memberAttributes = null;
                            }
                        }
                        else {
                            if ((this._memberAttributes == null)) {
                                this._memberAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("member", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._memberAttributes, value);
                            }
                        }
                    }
                }
                /// <summary>
                /// The schema name utility-member matches the child name that the parent
                /// UtilityMembersLocalType registers and lists in its content model.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return "utility-member";
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                /// <summary>
                /// Returns a deep copy of this instance.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<UtilityMemberLocalType>(this);
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                /// <summary>
                /// Returns ContentModelEntity.Default instead of a cached model. This type has no
                /// static constructor and an empty instance constructor, so it registers no child
                /// elements.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
                /// <summary>
                /// Initializes a new instance of UtilityMemberLocalType class.
                /// </summary>
                public UtilityMemberLocalType() {
                }
            }
        }
        
        /// <summary>
        /// There are no comments for aliases in the schema.
        /// </summary>
        public class AliasesLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            /// Converts an XElement to an aliases container using the shared type manager.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
            public static explicit operator AliasesLocalType(global::System.Xml.Linq.XElement xe) {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<AliasesLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Representation of alias element in the schema.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AliasesLocalType.AliasLocalType> _aliasElements;
            
            /// <summary>
            /// Representation of the 'alias' element in the schema.
            /// </summary>
            public global::System.Collections.Generic.IList<AliasesLocalType.AliasLocalType> Alias {
                // Lazily creates the alias list under the unqualified name alias. Its items are
                // AliasLocalType entries.
                get {
                    if ((this._aliasElements == null)) {
                        this._aliasElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AliasesLocalType.AliasLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("alias", ""));
                    }
                    return this._aliasElements;
                }
                // Null clears and drops the alias list. The first non-null value goes to
                // Initialize, and later values are applied to the existing list.
                set {
                    if ((value == null)) {
                        if ((this._aliasElements != null)) {
                            this._aliasElements.Clear();
                            this._aliasElements = null;
                        }
                    }
                    else {
                        if ((this._aliasElements == null)) {
                            this._aliasElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AliasesLocalType.AliasLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("alias", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._aliasElements, value);
                        }
                    }
                }
            }
            /// <summary>
            /// The schema name aliases matches the child name the outer class registers at position
            /// 2.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return "aliases";
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            /// <summary>
            /// Dictionary of local child element names and their types.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
            
            /// <summary>
            /// Returns the static dictionary shared by every AliasesLocalType instance.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            /// <summary>
            /// Returns a deep copy of this instance.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<AliasesLocalType>(this);
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            /// <summary>
            /// Builds the local children element dictionary
            /// </summary>
            private static void BuildElementDictionary() {
                // Maps the alias name to AliasLocalType. As elsewhere, adding the same name twice
                // would make the static constructor throw.
                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("alias", ""), typeof(AliasLocalType));
            }
            
            /// <summary>
            /// Static constructor for the current type to initialize the local element dictionary.
            /// </summary>
            static AliasesLocalType() {
                // The dictionary is created first, because BuildElementDictionary only adds
                // entries to it.
                localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                BuildElementDictionary();
                // The content model holds one item, alias, with the flag argument true, the same
                // value the outer class gives table-calc.
                contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("alias", ""), true)});
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }
            /// <summary>
            /// Initializes a new instance of AliasesLocalType class.
            /// </summary>
            public AliasesLocalType() {
                // Registers alias at position 0. This matches the single content model item.
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("alias", ""), 0);
            }
            
            /// <summary>
            /// There are no comments for alias in the schema.
            /// </summary>
            public class AliasLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                /// <summary>
                /// Converts an XElement to a single alias entry using the shared type manager.
                /// </summary>
                [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
                public static explicit operator AliasLocalType(global::System.Xml.Linq.XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<AliasLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// Representation of key attribute in the schema.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _keyAttributes;
                /// <summary>
                /// Representation of value attribute in the schema.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _valueAttributes;
                
                /// <summary>
                /// Representation of the 'key' attribute in the schema.
                /// </summary>
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Key {
                    // Lazily creates the key attribute list with String values and caches it in
                    // its field.
                    get {
                        if ((this._keyAttributes == null)) {
                            this._keyAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("key", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._keyAttributes;
                    }
                    // Null clears and drops the key list. Otherwise the value initializes a new
                    // list or is applied to the cached one.
                    set {
                        if ((value == null)) {
                            if ((this._keyAttributes != null)) {
                                this._keyAttributes.Clear();
                                this._keyAttributes = null;
                            }
                        }
                        else {
                            if ((this._keyAttributes == null)) {
                                this._keyAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("key", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._keyAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Representation of the 'value' attribute in the schema.
                /// </summary>
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Value {
                    // The property named Value is the list for the value attribute. Inside its
                    // setter, the lowercase value is the C# keyword for the assigned list, not
                    // this property.
                    get {
                        if ((this._valueAttributes == null)) {
                            this._valueAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("value", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._valueAttributes;
                    }
                    set {
                        // This null check tests the incoming list. It does not test the property
                        // or its cached field.
                        if ((value == null)) {
                            if ((this._valueAttributes != null)) {
                                this._valueAttributes.Clear();
                                this._valueAttributes = null;
                            }
                        }
                        else {
                            if ((this._valueAttributes == null)) {
                                this._valueAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("value", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._valueAttributes, value);
                            }
                        }
                    }
                }
                /// <summary>
                /// The schema name alias matches the child name registered by the enclosing
                /// AliasesLocalType.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return "alias";
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                /// <summary>
                /// Returns a deep copy of this instance.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<AliasLocalType>(this);
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                /// <summary>
                /// Returns ContentModelEntity.Default. Like UtilityMemberLocalType, this type has
                /// no static constructor and an empty instance constructor, so it registers no
                /// child elements and carries only its key and value attribute lists.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
                /// <summary>
                /// Initializes a new instance of AliasLocalType class.
                /// </summary>
                public AliasLocalType() {
                }
            }
        }
    }
}
