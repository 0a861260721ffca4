using System;
using System.Linq;
using Seldavex.PowerTools.Workbook.Parsers;

namespace Seldavex.PowerTools.Workbook.Physical {

	/// <summary>
	/// The root piece of the generated column class: its backing fields, child order and content model,
	/// the calculation, description and alias children, and the helpers the logical layer reads a column with.
	/// </summary>
	public partial class Column {

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

		static Column() {
			localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
			BuildElementDictionary();
			contentModel = new UnorderedSequenceContentModelEntity(
				new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("server-captions", ""), true),
				new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("calculation", ""), true),
				new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("utility-members", ""), true),
				new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("aliases", ""), true),
				new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("statistical-model", ""), true),
				new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("semantic-values", ""), false),
				new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("desc", ""), true),
				new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("members", ""), true),
				new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("range", ""), true));
		}

		public Column() {
			this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("server-captions", ""), 0);
			this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("calculation", ""), 1);
			this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("utility-members", ""), 2);
			this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("aliases", ""), 3);
			this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("statistical-model", ""), 4);
			this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("semantic-values", ""), 5);
			this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("desc", ""), 6);
			this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("members", ""), 7);
			this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("range", ""), 8);
		}

		public static explicit operator Column(global::System.Xml.Linq.XElement xe) {
			return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Column>(xe, LinqToXsdTypeManager.Instance);
		}

		public global::System.Collections.Generic.IList<CalculationLocalType> Calculation {
			get {
				if ((this._calculationElements == null)) {
					this._calculationElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<CalculationLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("calculation", ""));
				}
				return this._calculationElements;
			}
			set {
				if ((value == null)) {
					if ((this._calculationElements != null)) {
						this._calculationElements.Clear();
						this._calculationElements = null;
					}
				}
				else {
					if ((this._calculationElements == null)) {
						this._calculationElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<CalculationLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("calculation", ""));
					}
					else {
						global::Xml.Schema.Linq.XTypedServices.SetList(this._calculationElements, value);
					}
				}
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<CalculationLocalType> _calculationElements;

		public global::System.Collections.Generic.IList<DataSourceAliases> Aliases {
			get {
				if ((this._aliasesElements == null)) {
					this._aliasesElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataSourceAliases>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("aliases", ""));
				}
				return this._aliasesElements;
			}
			set {
				if ((value == null)) {
					if ((this._aliasesElements != null)) {
						this._aliasesElements.Clear();
						this._aliasesElements = null;
					}
				}
				else {
					if ((this._aliasesElements == null)) {
						this._aliasesElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataSourceAliases>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("aliases", ""));
					}
					else {
						global::Xml.Schema.Linq.XTypedServices.SetList(this._aliasesElements, value);
					}
				}
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataSourceAliases> _aliasesElements;

		public global::System.Collections.Generic.IList<DescLocalType> Desc {
			get {
				if ((this._descElements == null)) {
					this._descElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DescLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("desc", ""));
				}
				return this._descElements;
			}
			set {
				if ((value == null)) {
					if ((this._descElements != null)) {
						this._descElements.Clear();
						this._descElements = null;
					}
				}
				else {
					if ((this._descElements == null)) {
						this._descElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DescLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("desc", ""));
					}
					else {
						global::Xml.Schema.Linq.XTypedServices.SetList(this._descElements, value);
					}
				}
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DescLocalType> _descElements;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _aggTypeAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _aggregateRoleFromAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _aggregationAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _aggregationParamAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _aliasAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _aliastypeAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _autoColumnAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _baseFieldAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _captionAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _dataTypeAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _defaultFormatAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _defaultRoleAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _defaultTypeAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _defaultValueFieldAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _extractForeignKeyAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _extractPrimaryKeyAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> _folderNameAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Boolean?> _hiddenAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Boolean?> _isAdhocClusterAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Boolean?> _isAutoGenLodFieldAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Boolean?> _layeredAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<MembersLocalType> _membersElements;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> _nameAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> _paramDomainTypeAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> _parentModelAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> _pivotAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<RangeLocalType> _rangeElements;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> _roleAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> _semanticRoleAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> _sourceFieldAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> _typeAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> _uiBuilderAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> _unnamedAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> _userDataTypeAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> _valueAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> _visualTotalsAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<int>> _aliasTypesDefinedAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<long>> _approximateCountAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>> _autoHiddenAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>> _dataTypeCustomizedAttributes;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<int>> _fiscalYearStartAttributes;

		/// <summary>"[Sales]" gives "Sales": the brackets are dropped and a doubled "]]" is read as one "]".</summary>
		public static string ConvertNameToCaption(string name) {
			if (name == null) {
				return null;
			}
			return name.UnwrapSquareBrackets().Replace("]]", "]", StringComparison.Ordinal);
		}

		/// <summary>"Sales" gives "[Sales]": a "]" in the caption is doubled so the name parses back.</summary>
		public static string ConvertCaptionToName(string caption) {
			if (caption == null) {
				return null;
			}
			return caption.Replace("]", "]]", StringComparison.Ordinal).WrapWithSquareBrackets();
		}

		/// <summary>The caption, or the name without its brackets when no caption is set.</summary>
		internal string GetDisplayCaption() {
			return this.Caption.DefaultNonEmptyValue() ?? ConvertNameToCaption(this.Name.DefaultNonEmptyValue());
		}

		internal void SetCaption(string newCaption) {
			if (!newCaption.ContainsVisibleCharacters()) {
				throw new ArgumentException("Caption must contain visible characters.", nameof(newCaption));
			}
			// a caption equal to the name adds nothing, so none is stored
			if (ConvertNameToCaption(this.Name.DefaultNonEmptyValue()) == newCaption) {
				this.Caption.Clear();
			}
			else {
				this.Caption.SetAllOrCreateSingle(newCaption);
			}
		}

		internal void SetIsHidden(bool isHidden) {
			// visible is written as no hidden attribute
			if (isHidden) {
				this.Hidden.SetAllOrCreateSingle(true);
			}
			else {
				this.Hidden.Clear();
			}
		}

		internal string GetFolderName() {
			return this.FolderName.DefaultNonEmptyValue();
		}

		private System.Collections.Generic.IEnumerable<CalculationLocalType> CalculationsOfClass(string calculationClass) {
			return this.Calculation.Where(c => c.Class.ContainsValue(calculationClass, SeldavexConstants.CaseSensitiveStringComparer));
		}

		/// <summary>A column computed from a formula (a calculation of class "tableau").</summary>
		internal bool IsCalculatedField() {
			return CalculationsOfClass("tableau").Any(c => c.Formula.DefaultNonEmptyValue() != null);
		}

		/// <summary>A calculated field written into a sheet rather than defined in the data source: it is kept only in a sheet's data-source dependencies.</summary>
		internal bool IsAdhocCalculatedField() {
			return IsCalculatedField()
				&& this.Untyped.Parent != null
				&& this.Untyped.Parent.Name.LocalName == "datasource-dependencies";
		}

		/// <summary>A column that buckets a measure into bins (a calculation of class "bin").</summary>
		internal bool IsBinField() {
			return CalculationsOfClass("bin").Any();
		}

		/// <summary>A column that groups members (a calculation of class "categorical-bin").</summary>
		internal bool IsGroupField() {
			return CalculationsOfClass("categorical-bin").Any();
		}

		internal bool IsNumberOfRecordsField() {
			return this.Name.ContainsValue(SeldavexConstants.NumberOfRecordsColumnName, SeldavexConstants.CaseSensitiveStringComparer);
		}

		/// <summary>A calculated field whose formula calls a user function (user name, group membership), as row-level security filters do.</summary>
		internal bool HasRowLevelSecurity() {
			foreach (var calculation in this.Calculation) {
				foreach (var formula in calculation.Formula.NonEmptyAttributeValues()) {
					if (new CalculationTokenizer(formula).All().Any(t => t.Kind == CalculationTokenKind.Function && t.FunctionKind == Seldavex.PowerTools.Workbook.CalculationFunctionKind.User)) {
						return true;
					}
				}
			}
			return false;
		}
	}
}
