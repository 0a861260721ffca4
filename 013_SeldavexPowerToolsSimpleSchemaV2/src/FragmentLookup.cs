using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// Keeps a schema's fragment list and a by-name index of it in step.
    /// </summary>
    internal class FragmentLookup
    {
        private readonly ISimpleSchema _schema;
        private readonly Dictionary<string, SSFragment> _byName = new Dictionary<string, SSFragment>(CulturalOpinions.CaseSensitiveStringComparer);

        public FragmentLookup(ISimpleSchema schema)
        {
            _schema = schema ?? throw new ArgumentNullException(nameof(schema));

            foreach (var fragment in schema.Fragments.ExceptNulls())
                _byName[fragment.Name] = fragment;
        }

        public IEnumerable<SSFragment> Fragments
        {
            get { return _schema.Fragments; }
        }

        public void Add(SSFragment fragment)
        {
            if (fragment == null) throw new ArgumentNullException(nameof(fragment));
            if (_byName.ContainsKey(fragment.Name))
                throw new SimpleSchemaException($"Fragment names must be unique. Name: \"{fragment.Name}\"");

            _byName.Add(fragment.Name, fragment);
            _schema.Fragments.Add(fragment);
        }

        public SSFragment ByName(string name)
        {
            if (name == null)
                return null;

            return _byName.TryGetValue(name, out var fragment) ? fragment : null;
        }

        public void Remove(SSFragment fragment)
        {
            if (fragment == null) throw new ArgumentNullException(nameof(fragment));

            if (_byName.TryGetValue(fragment.Name, out var known) && known == fragment)
                _byName.Remove(fragment.Name);
            _schema.Fragments.Remove(fragment);
        }

        public void Remove(string name)
        {
            var fragment = ByName(name);
            if (fragment != null)
                Remove(fragment);
        }
    }
}
