/*
 * Exposes the child elements and attributes of one column XML element as typed lists, each bound
 * to this element and one XName. Every property follows the same pattern. On first read the getter
 * builds a list wrapper and caches it in a backing field, so later reads return that same object
 * and the getter never yields null. The setter treats null as a request to clear and forget the
 * wrapper. Otherwise it builds a new wrapper through Initialize when none is cached, or passes the
 * values to XTypedServices.SetList on the cached one. Element lists go through the shared
 * LinqToXsdTypeManager instance, while attribute lists take an XmlTypeCode that matches their item
 * type.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
	
	
	public partial class Column : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
		/// <summary>
		///Gets or sets the values for the member elements with name 'members' and namespace ''.
		///</summary>
		public global::System.Collections.Generic.IList<MembersLocalType> Members {
			// The wrapper is created only on the first read and stored, so a freshly built Column
			// allocates nothing for members until someone asks for it, and every later read hands
			// back the cached object.
			get {
				if ((this._membersElements == null)) {
					// The wrapper gets this element as its owner, the shared type manager instance
					// and the child name members in the empty namespace; the name has to match the
					// XML exactly or the list will not see the existing children.
					this._membersElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<MembersLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("members", ""));
				}
				// The cached object is the feature-flag list type but is handed out as
				// IList<MembersLocalType>, so callers only rely on the interface.
				return this._membersElements;
			}
			// There are three cases: null drops the wrapper, a first non-null assignment builds
			// one from the given values, and any later non-null assignment reuses the cached
			// wrapper.
			set {
				if ((value == null)) {
					if ((this._membersElements != null)) {
						// Clear runs on the cached wrapper before the field is reset, so the
						// wrapper itself handles what it holds rather than simply losing the
						// reference; the next read of Members then builds a new wrapper instead of
						// returning null.
						this._membersElements.Clear();
						this._membersElements = null;
					}
				}
				else {
					// This branch is also reached right after a null assignment, because that
					// assignment left the field null again.
					if ((this._membersElements == null)) {
						// Initialize builds the wrapper and fills it from value in one call; note
						// its argument order is owner, type manager, values, name, which differs
						// from the constructor used in the getter.
						this._membersElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<MembersLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("members", ""));
					}
					else {
						// The field is not reassigned here, so a list reference a caller obtained
						// earlier from the getter remains the same object that SetList refills
						// from value.
						global::Xml.Schema.Linq.XTypedServices.SetList(this._membersElements, value);
					}
				}
			}
		}
		
		/// <summary>
		///Gets or sets the values for the member elements with name 'range' and namespace ''.
		///</summary>
		public global::System.Collections.Generic.IList<RangeLocalType> Range {
			get {
				// Same lazy pattern as Members, keyed on the child name range in the empty
				// namespace, with RangeLocalType as the item type.
				if ((this._rangeElements == null)) {
					this._rangeElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<RangeLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("range", ""));
				}
				return this._rangeElements;
			}
			set {
				// Assigning an empty list does not take this branch: it is non-null, so a wrapper
				// is kept or built, and only null actually resets the field.
				if ((value == null)) {
					if ((this._rangeElements != null)) {
						this._rangeElements.Clear();
						this._rangeElements = null;
					}
				}
				else {
					if ((this._rangeElements == null)) {
						// For example, assigning a list of two RangeLocalType items to a new
						// Column takes this path and builds the wrapper from those two items; a
						// second assignment then goes through SetList below.
						this._rangeElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<RangeLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("range", ""));
					}
					else {
						global::Xml.Schema.Linq.XTypedServices.SetList(this._rangeElements, value);
					}
				}
			}
		}
		
		/// <summary>
		///Gets or sets the value of the member attribute 'ExtractForeignKey' and namespace 'http://www.tableausoftware.com/xml/user'.
		///</summary>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> ExtractForeignKey {
			// Attribute properties expose the concrete wrapper type rather than an interface, and
			// their constructor takes no type manager; the XmlTypeCode argument, String here, is
			// paired with the string item type.
			get {
				if ((this._extractForeignKeyAttributes == null)) {
					// The name is qualified with the user namespace, so an unqualified
					// ExtractForeignKey attribute on the element is a different XName and is not
					// part of this list.
					this._extractForeignKeyAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("ExtractForeignKey", "http://www.tableausoftware.com/xml/user"), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return this._extractForeignKeyAttributes;
			}
			set {
				// As with the element lists, null clears and forgets the wrapper, and the next
				// read of ExtractForeignKey builds a fresh one on the same name.
				if ((value == null)) {
					if ((this._extractForeignKeyAttributes != null)) {
						this._extractForeignKeyAttributes.Clear();
						this._extractForeignKeyAttributes = null;
					}
				}
				else {
					if ((this._extractForeignKeyAttributes == null)) {
						// Attribute Initialize takes owner, values, name and type code, with no
						// type manager, which is the reverse of the element lists' placement of
						// values and name after the manager.
						this._extractForeignKeyAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("ExtractForeignKey", "http://www.tableausoftware.com/xml/user"), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else {
						global::Xml.Schema.Linq.XTypedServices.SetList(this._extractForeignKeyAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///Gets or sets the value of the member attribute 'ExtractPrimaryKey' and namespace 'http://www.tableausoftware.com/xml/user'.
		///</summary>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> ExtractPrimaryKey {
			get {
				// Same structure as ExtractForeignKey with a different local name in the same user
				// namespace; both are string-typed, so they share XmlTypeCode.String.
				if ((this._extractPrimaryKeyAttributes == null)) {
					this._extractPrimaryKeyAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("ExtractPrimaryKey", "http://www.tableausoftware.com/xml/user"), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return this._extractPrimaryKeyAttributes;
			}
			set {
				if ((value == null)) {
					if ((this._extractPrimaryKeyAttributes != null)) {
						this._extractPrimaryKeyAttributes.Clear();
						this._extractPrimaryKeyAttributes = null;
					}
				}
				else {
					if ((this._extractPrimaryKeyAttributes == null)) {
						// The name and type code here must stay identical to those in the getter,
						// otherwise a wrapper built by assignment and one built by reading would
						// address different attributes.
						this._extractPrimaryKeyAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("ExtractPrimaryKey", "http://www.tableausoftware.com/xml/user"), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else {
						global::Xml.Schema.Linq.XTypedServices.SetList(this._extractPrimaryKeyAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///Gets or sets the value of the member attribute 'agg-type' and namespace 'http://www.tableausoftware.com/xml/user'.
		///</summary>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> AggType {
			get {
				if ((this._aggTypeAttributes == null)) {
					// agg-type sits in the user namespace, while aggregation and aggregation-param
					// below use the empty namespace, so the names are not interchangeable even
					// though they look related.
					this._aggTypeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("agg-type", "http://www.tableausoftware.com/xml/user"), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return this._aggTypeAttributes;
			}
			set {
				if ((value == null)) {
					if ((this._aggTypeAttributes != null)) {
						this._aggTypeAttributes.Clear();
						this._aggTypeAttributes = null;
					}
				}
				else {
					if ((this._aggTypeAttributes == null)) {
						// As in the other setters, Initialize is used only when no wrapper is
						// cached; once one exists, SetList keeps it.
						this._aggTypeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("agg-type", "http://www.tableausoftware.com/xml/user"), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else {
						global::Xml.Schema.Linq.XTypedServices.SetList(this._aggTypeAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///Gets or sets the value of the member attribute 'aggregate-role-from' and namespace ''.
		///</summary>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> AggregateRoleFrom {
			get {
				if ((this._aggregateRoleFromAttributes == null)) {
					// aggregate-role-from is an unqualified attribute, so XName.Get is given an
					// empty namespace string.
					this._aggregateRoleFromAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("aggregate-role-from", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return this._aggregateRoleFromAttributes;
			}
			set {
				if ((value == null)) {
					if ((this._aggregateRoleFromAttributes != null)) {
						this._aggregateRoleFromAttributes.Clear();
						this._aggregateRoleFromAttributes = null;
					}
				}
				else {
					if ((this._aggregateRoleFromAttributes == null)) {
						// A null list passed later would not reach this call; it is handled by the
						// null branch above, which clears any cached wrapper first.
						this._aggregateRoleFromAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("aggregate-role-from", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else {
						global::Xml.Schema.Linq.XTypedServices.SetList(this._aggregateRoleFromAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///Gets or sets the value of the member attribute 'aggregation' and namespace ''.
		///</summary>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Aggregation {
			get {
				if ((this._aggregationAttributes == null)) {
					// aggregation uses the same empty namespace as aggregate-role-from; each
					// property keeps its own backing field and wrapper even when names are
					// similar.
					this._aggregationAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("aggregation", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return this._aggregationAttributes;
			}
			set {
				if ((value == null)) {
					if ((this._aggregationAttributes != null)) {
						this._aggregationAttributes.Clear();
						this._aggregationAttributes = null;
					}
				}
				else {
					if ((this._aggregationAttributes == null)) {
						this._aggregationAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("aggregation", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else {
						global::Xml.Schema.Linq.XTypedServices.SetList(this._aggregationAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///Gets or sets the value of the member attribute 'aggregation-param' and namespace ''.
		///</summary>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> AggregationParam {
			get {
				if ((this._aggregationParamAttributes == null)) {
					// aggregation-param follows the string pattern with XmlTypeCode.String in the
					// empty namespace.
					this._aggregationParamAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("aggregation-param", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return this._aggregationParamAttributes;
			}
			set {
				if ((value == null)) {
					if ((this._aggregationParamAttributes != null)) {
						this._aggregationParamAttributes.Clear();
						this._aggregationParamAttributes = null;
					}
				}
				else {
					if ((this._aggregationParamAttributes == null)) {
						// The values are passed straight to Initialize, so an empty list still
						// produces a wrapper instead of leaving the field null.
						this._aggregationParamAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("aggregation-param", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else {
						global::Xml.Schema.Linq.XTypedServices.SetList(this._aggregationParamAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///Gets or sets the value of the member attribute 'alias' and namespace ''.
		///</summary>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Alias {
			get {
				if ((this._aliasAttributes == null)) {
					// alias uses the string pattern in the empty namespace, with the same lazy
					// build and caching as the other string attributes.
					this._aliasAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("alias", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return this._aliasAttributes;
			}
			set {
				if ((value == null)) {
					if ((this._aliasAttributes != null)) {
						this._aliasAttributes.Clear();
						this._aliasAttributes = null;
					}
				}
				else {
					if ((this._aliasAttributes == null)) {
						this._aliasAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("alias", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else {
						// Reusing the cached wrapper means code holding the Alias object from an
						// earlier read sees the new values after this assignment.
						global::Xml.Schema.Linq.XTypedServices.SetList(this._aliasAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///Gets or sets the value of the member attribute 'alias-types-defined' and namespace ''.
		///</summary>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<int>
        > AliasTypesDefined {
			get {
				if ((this._aliasTypesDefinedAttributes == null)) {
					// The item type is Nullable<int> and the type code is XmlTypeCode.Int; these
					// two must be changed together when the attribute's type changes.
					this._aliasTypesDefinedAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<int>
                    >(this, global::System.Xml.Linq.XName.Get("alias-types-defined", ""), global::System.Xml.Schema.XmlTypeCode.Int);
				}
				return this._aliasTypesDefinedAttributes;
			}
			set {
				if ((value == null)) {
					if ((this._aliasTypesDefinedAttributes != null)) {
						this._aliasTypesDefinedAttributes.Clear();
						this._aliasTypesDefinedAttributes = null;
					}
				}
				else {
					if ((this._aliasTypesDefinedAttributes == null)) {
						// The Initialize call repeats the same Nullable<int> and Int pairing as
						// the getter, so both ways of creating the wrapper agree on the type.
						this._aliasTypesDefinedAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<int>
                        >.Initialize(this, value, global::System.Xml.Linq.XName.Get("alias-types-defined", ""), global::System.Xml.Schema.XmlTypeCode.Int);
					}
					else {
						global::Xml.Schema.Linq.XTypedServices.SetList(this._aliasTypesDefinedAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///Gets or sets the value of the member attribute 'aliastype' and namespace ''.
		///</summary>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Aliastype {
			get {
				if ((this._aliastypeAttributes == null)) {
					// aliastype is a separate attribute from alias-types-defined and is
					// string-typed, so it has its own wrapper and XmlTypeCode.String.
					this._aliastypeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("aliastype", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return this._aliastypeAttributes;
			}
			set {
				if ((value == null)) {
					if ((this._aliastypeAttributes != null)) {
						this._aliastypeAttributes.Clear();
						this._aliastypeAttributes = null;
					}
				}
				else {
					if ((this._aliastypeAttributes == null)) {
						this._aliastypeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("aliastype", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else {
						global::Xml.Schema.Linq.XTypedServices.SetList(this._aliastypeAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///Gets or sets the value of the member attribute 'approximate-count' and namespace ''.
		///</summary>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<long>
        > ApproximateCount {
			get {
				if ((this._approximateCountAttributes == null)) {
					// The items are Nullable<long> paired with XmlTypeCode.Long, so a count such
					// as 5000000000, which exceeds int's maximum of 2147483647, still fits the
					// item type.
					this._approximateCountAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<long>
                    >(this, global::System.Xml.Linq.XName.Get("approximate-count", ""), global::System.Xml.Schema.XmlTypeCode.Long);
				}
				return this._approximateCountAttributes;
			}
			set {
				if ((value == null)) {
					if ((this._approximateCountAttributes != null)) {
						this._approximateCountAttributes.Clear();
						this._approximateCountAttributes = null;
					}
				}
				else {
					if ((this._approximateCountAttributes == null)) {
						// The long item type and Long type code here mirror the getter; using Int
						// in only one of the two places would give the two creation paths
						// different types.
						this._approximateCountAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<long>
                        >.Initialize(this, value, global::System.Xml.Linq.XName.Get("approximate-count", ""), global::System.Xml.Schema.XmlTypeCode.Long);
					}
					else {
						global::Xml.Schema.Linq.XTypedServices.SetList(this._approximateCountAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///Gets or sets the value of the member attribute 'auto-column' and namespace 'http://www.tableausoftware.com/xml/user'.
		///</summary>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> AutoColumn {
			get {
				if ((this._autoColumnAttributes == null)) {
					// auto-column is qualified with the user namespace, like ExtractForeignKey and
					// base-field, and not the empty namespace used by most attributes in this
					// class.
					this._autoColumnAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("auto-column", "http://www.tableausoftware.com/xml/user"), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return this._autoColumnAttributes;
			}
			set {
				if ((value == null)) {
					if ((this._autoColumnAttributes != null)) {
						this._autoColumnAttributes.Clear();
						this._autoColumnAttributes = null;
					}
				}
				else {
					if ((this._autoColumnAttributes == null)) {
						this._autoColumnAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("auto-column", "http://www.tableausoftware.com/xml/user"), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else {
						global::Xml.Schema.Linq.XTypedServices.SetList(this._autoColumnAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///Gets or sets the value of the member attribute 'auto-hidden' and namespace ''.
		///</summary>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>
        > AutoHidden {
			get {
				if ((this._autoHiddenAttributes == null)) {
					// The items are Nullable<bool> paired with XmlTypeCode.Boolean, so each entry
					// in the list is a nullable bool.
					this._autoHiddenAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>
                    >(this, global::System.Xml.Linq.XName.Get("auto-hidden", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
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
						// Same Boolean pairing as the getter; null for the whole list is handled
						// separately above and is not the same as a list of null entries.
						this._autoHiddenAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>
                        >.Initialize(this, value, global::System.Xml.Linq.XName.Get("auto-hidden", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
					}
					else {
						global::Xml.Schema.Linq.XTypedServices.SetList(this._autoHiddenAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///Gets or sets the value of the member attribute 'base-field' and namespace 'http://www.tableausoftware.com/xml/user'.
		///</summary>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> BaseField {
			get {
				if ((this._baseFieldAttributes == null)) {
					// base-field is one of the user-namespace attributes; changing its namespace
					// string would make the wrapper stop finding the attribute under its current
					// name.
					this._baseFieldAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("base-field", "http://www.tableausoftware.com/xml/user"), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return this._baseFieldAttributes;
			}
			set {
				if ((value == null)) {
					if ((this._baseFieldAttributes != null)) {
						this._baseFieldAttributes.Clear();
						this._baseFieldAttributes = null;
					}
				}
				else {
					if ((this._baseFieldAttributes == null)) {
						this._baseFieldAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("base-field", "http://www.tableausoftware.com/xml/user"), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else {
						global::Xml.Schema.Linq.XTypedServices.SetList(this._baseFieldAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///Gets or sets the value of the member attribute 'caption' and namespace ''.
		///</summary>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Caption {
			get {
				if ((this._captionAttributes == null)) {
					// caption follows the plain string pattern in the empty namespace.
					this._captionAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("caption", ""), global::System.Xml.Schema.XmlTypeCode.String);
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
						this._captionAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("caption", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else {
						global::Xml.Schema.Linq.XTypedServices.SetList(this._captionAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///Gets or sets the value of the member attribute 'datatype' and namespace ''.
		///</summary>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> DataType {
			get {
				if ((this._dataTypeAttributes == null)) {
					// The local name datatype is all lower case while the property is DataType;
					// the XML name string, not the property name, decides which attribute is
					// bound.
					this._dataTypeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("datatype", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return this._dataTypeAttributes;
			}
			set {
				if ((value == null)) {
					if ((this._dataTypeAttributes != null)) {
						this._dataTypeAttributes.Clear();
						this._dataTypeAttributes = null;
					}
				}
				else {
					if ((this._dataTypeAttributes == null)) {
						this._dataTypeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("datatype", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else {
						global::Xml.Schema.Linq.XTypedServices.SetList(this._dataTypeAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///Gets or sets the value of the member attribute 'datatype-customized' and namespace ''.
		///</summary>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>
        > DataTypeCustomized {
			get {
				if ((this._dataTypeCustomizedAttributes == null)) {
					// datatype-customized is a boolean attribute distinct from the string
					// datatype; it has its own Nullable<bool> wrapper with XmlTypeCode.Boolean.
					this._dataTypeCustomizedAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>
                    >(this, global::System.Xml.Linq.XName.Get("datatype-customized", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
				}
				return this._dataTypeCustomizedAttributes;
			}
			set {
				if ((value == null)) {
					if ((this._dataTypeCustomizedAttributes != null)) {
						this._dataTypeCustomizedAttributes.Clear();
						this._dataTypeCustomizedAttributes = null;
					}
				}
				else {
					if ((this._dataTypeCustomizedAttributes == null)) {
						// As in AutoHidden, the Initialize call keeps the Nullable<bool> and
						// Boolean pairing that the getter uses.
						this._dataTypeCustomizedAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>
                        >.Initialize(this, value, global::System.Xml.Linq.XName.Get("datatype-customized", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
					}
					else {
						global::Xml.Schema.Linq.XTypedServices.SetList(this._dataTypeCustomizedAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///Gets or sets the value of the member attribute 'default-format' and namespace ''.
		///</summary>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> DefaultFormat {
			get {
				if ((this._defaultFormatAttributes == null)) {
					// default-format, default-role, default-type and default-value-field each bind
					// a separate string attribute in the empty namespace with its own cached
					// wrapper.
					this._defaultFormatAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("default-format", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return this._defaultFormatAttributes;
			}
			set {
				if ((value == null)) {
					if ((this._defaultFormatAttributes != null)) {
						this._defaultFormatAttributes.Clear();
						this._defaultFormatAttributes = null;
					}
				}
				else {
					if ((this._defaultFormatAttributes == null)) {
						this._defaultFormatAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("default-format", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else {
						global::Xml.Schema.Linq.XTypedServices.SetList(this._defaultFormatAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///Gets or sets the value of the member attribute 'default-role' and namespace ''.
		///</summary>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> DefaultRole {
			get {
				if ((this._defaultRoleAttributes == null)) {
					// Same lazy string pattern as default-format, keyed on default-role.
					this._defaultRoleAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("default-role", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return this._defaultRoleAttributes;
			}
			set {
				if ((value == null)) {
					if ((this._defaultRoleAttributes != null)) {
						this._defaultRoleAttributes.Clear();
						this._defaultRoleAttributes = null;
					}
				}
				else {
					if ((this._defaultRoleAttributes == null)) {
						this._defaultRoleAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("default-role", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else {
						global::Xml.Schema.Linq.XTypedServices.SetList(this._defaultRoleAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///Gets or sets the value of the member attribute 'default-type' and namespace ''.
		///</summary>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> DefaultType {
			get {
				if ((this._defaultTypeAttributes == null)) {
					// Same lazy string pattern, keyed on default-type.
					this._defaultTypeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("default-type", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return this._defaultTypeAttributes;
			}
			set {
				if ((value == null)) {
					if ((this._defaultTypeAttributes != null)) {
						this._defaultTypeAttributes.Clear();
						this._defaultTypeAttributes = null;
					}
				}
				else {
					if ((this._defaultTypeAttributes == null)) {
						this._defaultTypeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("default-type", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else {
						global::Xml.Schema.Linq.XTypedServices.SetList(this._defaultTypeAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///Gets or sets the value of the member attribute 'default-value-field' and namespace ''.
		///</summary>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> DefaultValueField {
			get {
				if ((this._defaultValueFieldAttributes == null)) {
					// Same lazy string pattern, keyed on default-value-field.
					this._defaultValueFieldAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("default-value-field", ""), global::System.Xml.Schema.XmlTypeCode.String);
				}
				return this._defaultValueFieldAttributes;
			}
			set {
				if ((value == null)) {
					if ((this._defaultValueFieldAttributes != null)) {
						this._defaultValueFieldAttributes.Clear();
						this._defaultValueFieldAttributes = null;
					}
				}
				else {
					if ((this._defaultValueFieldAttributes == null)) {
						this._defaultValueFieldAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("default-value-field", ""), global::System.Xml.Schema.XmlTypeCode.String);
					}
					else {
						global::Xml.Schema.Linq.XTypedServices.SetList(this._defaultValueFieldAttributes, value);
					}
				}
			}
		}
		
		/// <summary>
		///Gets or sets the value of the member attribute 'fiscal-year-start' and namespace ''.
		///</summary>
		public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<int>
        > FiscalYearStart {
			get {
				if ((this._fiscalYearStartAttributes == null)) {
					// fiscal-year-start uses Nullable<int> with XmlTypeCode.Int, the same pairing
					// as alias-types-defined.
					this._fiscalYearStartAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<int>
                    >(this, global::System.Xml.Linq.XName.Get("fiscal-year-start", ""), global::System.Xml.Schema.XmlTypeCode.Int);
				}
				return this._fiscalYearStartAttributes;
			}
			set {
				if ((value == null)) {
					if ((this._fiscalYearStartAttributes != null)) {
						this._fiscalYearStartAttributes.Clear();
						// After this reset, reading FiscalYearStart builds a new wrapper for the
						// same name and Int type code rather than returning null.
						this._fiscalYearStartAttributes = null;
					}
				}
				else {
					if ((this._fiscalYearStartAttributes == null)) {
						this._fiscalYearStartAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<int>
                        >.Initialize(this, value, global::System.Xml.Linq.XName.Get("fiscal-year-start", ""), global::System.Xml.Schema.XmlTypeCode.Int);
					}
					else {
						// The last property follows the same rule as all the others: once a
						// wrapper exists, assignments refill it through SetList instead of
						// replacing the cached object.
						global::Xml.Schema.Linq.XTypedServices.SetList(this._fiscalYearStartAttributes, value);
					}
				}
			}
		}
	}
}
