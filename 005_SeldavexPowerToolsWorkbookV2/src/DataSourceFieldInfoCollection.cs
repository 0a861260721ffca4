/*
 * Presents a data source's editable fields, its sets and its connection metadata fields as one
 * IFieldInfo collection. Name and caption lookups try those three sources in that order and return
 * the first hit. Enumeration yields all fields and sets, then only those metadata fields whose
 * name has not already been yielded.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    using System.Collections;
    using System.Collections.Generic;

    internal class DataSourceFieldInfoCollection : IFieldInfoCollection
    {
        private readonly IDataSource _dataSource;

        internal DataSourceFieldInfoCollection(IDataSource dataSource)
        {
            _dataSource = Guard.AgainstNull(dataSource, nameof(dataSource));
        }

        public bool ContainsName(string name)
        {
            // Since editable fields and sets come first, they take precedence.
            if (_dataSource.Fields.ByName(name) != null)
            {
                return true;
            }
            if (_dataSource.Sets.ByName(name) != null)
            {
                return true;
            }
            // Connection metadata is checked last, so it answers only names that no field or set
            // claims.
            if (_dataSource.ConnectionMetadata.Fields.ByName(name) != null)
            {
                return true;
            }
            return false;
        }

        public IFieldInfo ByName(string name)
        {
            // Since editable fields and sets come first, they take precedence.
            var dataSourceField = _dataSource.Fields.ByName(name);
            if (dataSourceField != null)
            {
                return dataSourceField;
            }

            var dataSourceSet = _dataSource.Sets.ByName(name);
            if (dataSourceSet != null)
            {
                return dataSourceSet;
            }

            var connectionMetadata = _dataSource.ConnectionMetadata.Fields.ByName(name);
            if (connectionMetadata != null)
            {
                return connectionMetadata;
            }

            // Null when none of the three sources knows the name.
            return null;
        }

        public IFieldInfo ByCaption(string caption)
        {
            // Since editable fields and sets come first, they take precedence.
            var dataSourceField = _dataSource.Fields.ByCaption(caption);
            if (dataSourceField != null)
            {
                return dataSourceField;
            }

            var dataSourceSet = _dataSource.Sets.ByCaption(caption);
            if (dataSourceSet != null)
            {
                return dataSourceSet;
            }

            // The same precedence applies to captions: a field caption hides a set or metadata
            // field with the same caption.
            var connectionMetadata = _dataSource.ConnectionMetadata.Fields.ByCaption(caption);
            if (connectionMetadata != null)
            {
                return connectionMetadata;
            }

            return null;
        }

        /// <summary>
        /// Runs lazily, one item at a time. The seen set compares names ordinally and
        /// case-sensitively, and only metadata is filtered against it. Example: a field [Region]
        /// and metadata [Region] give just the field, while a field and a set with the same name
        /// both appear.
        /// </summary>
        private IEnumerable<IFieldInfo> All()
        {
            var seen = new HashSet<string>();
            foreach (var field in _dataSource.Fields)
            {
                seen.Add(field.Name);
                yield return field;
            }

            foreach (var set in _dataSource.Sets)
            {
                seen.Add(set.Name);
                yield return set;
            }

            foreach (var metadata in _dataSource.ConnectionMetadata.Fields)
            {
                if (!seen.Contains(metadata.Name))
                {
                    yield return metadata;
                }
            }
        }

        public IEnumerator<IFieldInfo> GetEnumerator()
        {
            // Each enumeration restarts All with an empty seen set.
            return this.All().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The indexer looks up by caption, not by name.
        /// </summary>
        public IFieldInfo this[string caption] => ByCaption(caption);
    }
}
