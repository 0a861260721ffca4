/*
 * Base for a field instance built from one or more raw column-instance elements; derived classes
 * supply the data source and its dependencies. Name, FieldName and Aggregation each take the first
 * usable value across Raw, and an instance with no raw elements falls back to the fixed column
 * name. Field resolution tries the data source's own fields, then columns found in its
 * dependencies. GetFieldInfo, GetCaption and GetSet all build on the resolved name.
 */
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal abstract class FieldInstanceBase : IFieldInstance
    {
        protected string _fixedColumnName;
        protected string _fixedColumnCaption;
        private readonly IDataSourceFieldFactory _dataSourceFieldFactory;
        private readonly IFormattedTextStringRenderer _renderer;

        protected FieldInstanceBase(IEnumerable<Physical.ColumnInstance> columnInstanceFfsXmlSet, IDataSourceFieldFactory dataSourceFieldFactory, IFormattedTextStringRenderer renderer, bool isGenerated, string fixedColumnName, string fixedColumnCaption)
        {
            // ToArray takes a snapshot, so repeated property reads never re-enumerate the caller's
            // sequence; a null sequence throws here.
            Raw = columnInstanceFfsXmlSet.ToArray();
            _dataSourceFieldFactory = Guard.AgainstNull(dataSourceFieldFactory, nameof(dataSourceFieldFactory));
            _renderer = Guard.AgainstNull(renderer, nameof(renderer));
            IsGenerated = isGenerated;
            _fixedColumnName = fixedColumnName;
            _fixedColumnCaption = fixedColumnCaption;
        }

        public IEnumerable<Physical.ColumnInstance> Raw { get; }

        protected abstract IDataSource GetDataSource();

        protected abstract IEnumerable<DataSourceDependencies> GetDataSourceDependencies();

        public string FieldName
        {
            get
            {
                // The fixed name applies only when Raw is empty; if elements exist but none has a
                // usable Column, the result is null, not the fixed name.
                if (Raw.IsNullOrEmpty()) return _fixedColumnName;
                foreach (var ffXmlColumnInstance in Raw)
                {
                    var name = ffXmlColumnInstance.Column.DefaultNonEmptyValue();
                    if (name != null) return name;
                }
                return null;
            }
        }

        /// <summary>
        /// Neither direct nor dependency lookup may find a field; the data source's field info
        /// looked up by the same name is then used.
        /// </summary>
        public IFieldInfo GetFieldInfo() => GetField() ?? GetDataSource()?.FieldInfo?.ByName(FieldName);

        public IDataSourceField GetField()
        {
            var ds = GetDataSource();
            if (ds == null) return null;
            var field = ds.Fields.ByName(FieldName);
            if (field == null)
            {
                // Dependencies are searched only when the field is missing from the data source
                // itself; matching columns from all dependencies are combined into one field.
                var dependencies = GetDataSourceDependencies();
                if (!dependencies.IsNullOrEmpty())
                {
                    var columns = dependencies.SelectMany(dsd => dsd.FindColumnsByName(FieldName));
                    if (!columns.IsNullOrEmpty())
                    {
                        return _dataSourceFieldFactory.Create(columns, ds, _renderer);
                    }
                }
            }
            return field;
        }

        public IDataSourceSet GetSet()
        {
            var ds = GetDataSource();
            if (ds == null) return null;
            return ds.Sets.ByName(FieldName);
        }

        public string Name
        {
            get
            {
                if (Raw.IsNullOrEmpty()) return _fixedColumnName;
                foreach (var ffXmlColumnInstance in Raw)
                {
                    var name = ffXmlColumnInstance.Name.DefaultNonEmptyValue();
                    if (name != null) return name;
                }
                return null;
            }
        }

        public string GetCaption()
        {
            // A fixed caption bypasses everything below, including the derivation prefix.
            if (_fixedColumnCaption != null) return _fixedColumnCaption;
            var fieldInfo = GetFieldInfo();
            var caption = fieldInfo != null ? fieldInfo.Caption : FieldName.UnwrapSquareBrackets();
            if (!Raw.IsNullOrEmpty())
            {
                var derivationAttr = DerivationCaptioner.GetDerivationCaptionPrefix(Raw);
                // For example, a prefix P and caption Sales give P(Sales).
                if (derivationAttr != null) caption = $"{derivationAttr}({caption})";
            }
            return caption;
        }

        public FieldAggregationType Aggregation
        {
            get
            {
                if (!Raw.IsNullOrEmpty())
                {
                    foreach (var ffXmlColumnInstance in Raw)
                    {
                        // The first element whose Derivation parses as an aggregation type
                        // decides; with no raw elements or no parsable value the result is None.
                        var aggregationType = ffXmlColumnInstance.Derivation.DefaultParsableValue<FieldAggregationType>();
                        if (aggregationType.HasValue) return aggregationType.Value;
                    }
                }
                return FieldAggregationType.None;
            }
        }

        public bool IsGenerated { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}
