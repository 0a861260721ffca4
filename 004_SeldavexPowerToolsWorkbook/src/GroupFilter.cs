/*
 * Models group-filter XML as a tree. Each node wraps elements sharing one name, and its child
 * elements are grouped by name into sub-filters built on demand. Setting FfsXmlSet copies the
 * input to an array, takes Function from the first element whose function parses, and recreates
 * the lazy sub-filter list. GetApproximateCardinality uses the encoding's map count when present
 * and otherwise sums recursively over sub-filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using static Seldavex.PowerTools.Workbook.Physical.StylesheetStyle;

namespace Seldavex.PowerTools.Workbook
{
    public sealed class GroupFilter : IFfsXmlWrapper<SetFunctionGroupFilter>
    {
        private readonly StyleRuleLocalType.EncodingLocalType _encoding;
        private IEnumerable<SetFunctionGroupFilter> _ffsXmlSet;
        private Lazy<IEnumerable<GroupFilter>> _subFilters;

        IEnumerable<SetFunctionGroupFilter> IFfsXmlWrapper<SetFunctionGroupFilter>.FfsXmlSet
        {
            get => FfsXmlSet;
            set => FfsXmlSet = value;
        }

        private IEnumerable<SetFunctionGroupFilter> FfsXmlSet
        {
            get => _ffsXmlSet;
            set {
                Guard.AgainstNullOrEmpty(value, nameof(value));
                _ffsXmlSet = value.ToArray();
                // CrossJoin applies when no element has a parsable function.
                Function = GroupFilterFunction.CrossJoin;
                foreach (var ffsXml in _ffsXmlSet)
                {
                    if (ffsXml.Function.DefaultParsableValue<GroupFilterFunction>() is GroupFilterFunction func)
                    {
                        Function = func;
                        break;
                    }
                }

                // The constructor sets FfsXmlSet before assigning _encoding, and this works only
                // because the lambda reads _encoding later, at first use. Children share the
                // parent's encoding.
                _subFilters = new Lazy<IEnumerable<GroupFilter>>(() =>
                {
                    return _ffsXmlSet
                        .SelectMany(xFilter => xFilter.GroupFilter)
                        .GroupBy(f => f.Name)
                        .Select(g => new GroupFilter(g, _encoding));
                });
            }
        }

        /// <summary>
        /// The method/function which is used to combine the filters.
        /// </summary>
        public GroupFilterFunction Function { get; private set; }
        internal GroupFilter(IEnumerable<SetFunctionGroupFilter> ffsXmlSet, StyleRuleLocalType.EncodingLocalType encoding) {
            FfsXmlSet = ffsXmlSet;
            _encoding = encoding;
        }

        /// <summary>
        /// Returns the cardinality, if it is possible to easily calculate, or null.
        /// </summary>
        public int? GetApproximateCardinality()
        {
            //if there is a property range (e.g. encoding), that's a cheap way to know it
            if (_encoding != null)
                return _encoding.Map.Count;

            // Member counts itself as 1. With children of cardinality 2 and 3, Member gives 1+2+3
            // = 6, while another function starts from null, adopts 2 and then gives 5. With no
            // children, the result is 1 or null.
            int? startingValue = Function == GroupFilterFunction.Member ? 1 : default(int?);
            return _subFilters.Value
                .Aggregate(
                    startingValue,
                    (a, p) =>
                    {
                        if (a != null)
                        {
                            int? pValue = p.GetApproximateCardinality();
                            return a + pValue;
                        }
                        return p.GetApproximateCardinality();
                    });
        }

        /// <summary>
        /// Lazy caches only the query. Each enumeration runs Select again and builds new
        /// GroupFilter instances.
        /// </summary>
        public IEnumerable<GroupFilter> SubFilters => _subFilters.Value;
    }
}
