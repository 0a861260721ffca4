/*
 * Enumerates field instances lazily. One instance is made per group of raw column instances from
 * the derived class, followed by generated fields. Latitude and longitude fields are added only
 * when a data source exists and lacks them, while measure names and measure values are always
 * added. ByName, ByCaption and the indexer re-run this enumeration on each call, so each call
 * builds new instances.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal abstract class FieldInstanceCollectionBase<TFieldInstance> : IEnumerable<TFieldInstance> 
        where TFieldInstance : IFieldInstance
    {
        protected IDataSourceFieldFactory DataSourceFieldFactory { get; }
        protected IFormattedTextStringRenderer Renderer { get; }

        protected FieldInstanceCollectionBase(IDataSourceFieldFactory dataSourceFieldFactory, IFormattedTextStringRenderer renderer)
        {
            DataSourceFieldFactory = Guard.AgainstNull(dataSourceFieldFactory, nameof(dataSourceFieldFactory));
            Renderer = Guard.AgainstNull(renderer, nameof(renderer));
        }

        protected abstract IEnumerable<IGrouping<string, Physical.ColumnInstance>> GetColumnInstances();

        protected abstract TFieldInstance CreateFieldInstance(IEnumerable<Physical.ColumnInstance> columnInstanceFfsXmlSet);

        protected abstract TFieldInstance CreateGeneratedFieldInstance(string name, string caption);

        protected abstract IDataSource GetDataSource();

        /// <summary>
        /// Returns the first match, or default(TFieldInstance) when no instance has that name.
        /// </summary>
        public TFieldInstance ByName(string name) => this.FirstOrDefault(x => x.Name == name);

        public TFieldInstance ByCaption(string caption) => this.FirstOrDefault(x => x.GetCaption() == caption);

        private IEnumerable<TFieldInstance> All()
        {
            foreach (var columnInstanceSet in GetColumnInstances())
            {
                var ffXmlColumnInstancesForThisName = CreateFieldInstance(columnInstanceSet);
                yield return ffXmlColumnInstancesForThisName;
            }

            var ds = GetDataSource();
            if (ds != null)
            {
                // This check against the data source's fields uses the bracketed name, so an
                // existing field of that name is not duplicated.
                if (!ds.Fields.ContainsName("[Latitude (generated)]"))
                    yield return CreateGeneratedFieldInstance("[Latitude (generated)]", "Latitude (generated)");
                if (!ds.Fields.ContainsName("[Longitude (generated)]"))
                    yield return CreateGeneratedFieldInstance("[Longitude (generated)]", "Longitude (generated)");
            }
            yield return CreateGeneratedFieldInstance("[:Measure Names]", "Measure Names");
            // Name and caption differ here, so ByName must use the bracketed name while ByCaption
            // uses Measure Values.
            yield return CreateGeneratedFieldInstance("[Multiple Values]", "Measure Values");
        }

        public IEnumerator<TFieldInstance> GetEnumerator()
        {
            return All().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        /// <summary>
        /// The indexer looks up by caption, not by name.
        /// </summary>
        public TFieldInstance this[string caption] => ByCaption(caption);
    }
}
