/*
 * Exposes a data source's groups as named sets. Every lookup flattens the Group entries of all raw
 * data source elements and filters them. It then passes the matching groups to a factory that
 * wraps them together with the owning data source. Nothing is cached, so each call re-reads the
 * raw data and builds new set objects.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class DataSourceSetCollection : IDataSourceSetCollection
    {
        private readonly IDataSource _dataSource;
        private readonly IDataSourceSetFactory _setFactory;

        public DataSourceSetCollection(IDataSource dataSource)
        {
            _dataSource = dataSource;
            _setFactory = new DataSourceSetFactory();
        }

        public IDataSourceSet ByName(string name)
        {
            // A group matches when its Name values contain the name under the case-sensitive
            // comparer; if nothing matches, the result is null rather than an empty set.
            var ffsXmlSet = GetGroups().Where(xg => xg.Name.ContainsValue(name, SeldavexConstants.CaseSensitiveStringComparer));
            if (!ffsXmlSet.Any()) return null;
            return CreateInstance(ffsXmlSet);
        }

        public IDataSourceSet ByCaption(string caption)
        {
            var ffsXmlSet = GetGroups().Where(xg => xg.GetDisplayCaption() == caption);
            if (!ffsXmlSet.Any()) return null;
            return CreateInstance(ffsXmlSet);
        }

        private IDataSourceSet CreateInstance(IEnumerable<Group> groupFfsXmlSet)
        {
            return _setFactory.Create(groupFfsXmlSet, _dataSource);
        }

        private IEnumerable<Group> GetGroups()
        {
            return _dataSource.Raw.SelectMany(xds => xds.Group);
        }

        public IEnumerator<IDataSourceSet> GetEnumerator()
        {
            // GroupBy accepts a null key, so every group without a usable default name ends up in
            // one shared set.
            return GetGroups().GroupBy(g => g.Name.DefaultNonEmptyValue())
                .Select(CreateInstance).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public IDataSourceSet this[string caption] => ByCaption(caption);
    }
}
