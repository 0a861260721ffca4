using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.SimpleSchemaV2.Xsd
{
    internal static class SSFragmentReferenceHelper
    {
        /// <summary>
        /// Names of all fragments that elements of the schema (root tree and fragment bodies) point at.
        /// </summary>
        public static ISet<string> ReferencedFragmentNames(ISimpleSchema schema)
        {
            if (schema == null) throw new ArgumentNullException(nameof(schema));

            var names = new HashSet<string>(CulturalOpinions.CaseSensitiveStringComparer);
            foreach (var element in schema.DescendantElements().Where(x => x.UsesFragment()))
                names.Add(element.FragmentName);
            return names;
        }

        /// <summary>
        /// Names of the fragments the given elements point at, directly or through the bodies of
        /// the referenced fragments found in <paramref name="fragments"/>.
        /// </summary>
        public static ISet<string> ReferencedFragmentNames(IEnumerable<SSElement> elements, IEnumerable<SSFragment> fragments)
        {
            if (elements == null) throw new ArgumentNullException(nameof(elements));
            if (fragments == null) throw new ArgumentNullException(nameof(fragments));

            var fragmentList = fragments.ExceptNulls().ToList();
            var names = new HashSet<string>(CulturalOpinions.CaseSensitiveStringComparer);
            var pending = new Stack<SSElement>(elements.ExceptNulls());
            while (pending.Count > 0)
            {
                foreach (var element in pending.Pop().DescendantElementsAndSelf().Where(x => x.UsesFragment()))
                {
                    // A name seen before has had its fragment body queued already.
                    if (!names.Add(element.FragmentName))
                        continue;

                    var fragment = fragmentList.FirstOrDefault(x => CulturalOpinions.CaseSensitiveStringComparer.Equals(x.Name, element.FragmentName));
                    if (fragment != null)
                    {
                        foreach (var child in fragment.Elements.ExceptNulls())
                            pending.Push(child);
                    }
                }
            }
            return names;
        }

        /// <summary>
        /// Removes the fragments the root element cannot reach and returns them.
        /// </summary>
        public static IEnumerable<SSFragment> RemoveUnusedFragments(ISimpleSchema schema)
        {
            if (schema == null) throw new ArgumentNullException(nameof(schema));

            var used = schema.Root != null
                ? ReferencedFragmentNames(new[] { schema.Root }, schema.Fragments)
                : new HashSet<string>(CulturalOpinions.CaseSensitiveStringComparer);

            var unused = schema.Fragments.Where(x => x != null && !used.Contains(x.Name)).ToList();
            foreach (var fragment in unused)
                schema.Fragments.Remove(fragment);
            return unused;
        }
    }
}
