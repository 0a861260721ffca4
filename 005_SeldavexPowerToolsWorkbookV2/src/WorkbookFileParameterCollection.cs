/*
 * Exposes workbook parameters, which are stored as columns of the parameters data sources. Lookups
 * by name or caption collect every matching column, including feature-flagged duplicates, and pass
 * them together to one ParameterFactory to build a single parameter. Nothing is cached: each call
 * queries the workbook again and creates a new parameter object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class WorkbookFileParameterCollection : IParameterCollection
    {
        private readonly Physical.Workbook _workbook;
        private readonly IParameterFactory _factory;
        private readonly IFormattedTextStringRenderer _renderer;

        public WorkbookFileParameterCollection(
            Physical.Workbook workbook,
            IFormattedTextStringRenderer renderer)
        {
            _workbook = workbook;
            _factory = new ParameterFactory();
            _renderer = renderer;
        }

        public IParameter ByName(string name)
        {
            // The name match is case-sensitive and passes the query itself on, not a copy, so the
            // columns are evaluated once by the emptiness check and again when the factory reads
            // them.
            var columns = GetColumns()
                .Where(x => x.Name.ContainsValue(name, SeldavexConstants.CaseSensitiveStringComparer));

            if (columns.IsNullOrEmpty())
            {
                return null;
            }

            return CreateInstance(columns);
        }

        /// <summary>
        /// No match gives null; a match of a different parameter type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public TParameter ByName<TParameter>(string name)
            where TParameter : IParameter
        {
            return (TParameter)ByName(name);
        }

        public IParameter ByCaption(string caption)
        {
            // Captions are compared ordinally, so "Region" and "region" are different parameters.
            var columns = GetColumns()
                .Where(x => string.Equals(x.GetDisplayCaption(), caption, StringComparison.Ordinal));

            if (columns.IsNullOrEmpty())
            {
                return null;
            }

            return CreateInstance(columns);
        }

        public TParameter ByCaption<TParameter>(string caption)
            where TParameter : IParameter
        {
            return (TParameter)ByCaption(caption);
        }

        private IParameter CreateInstance(IEnumerable<Physical.Column> columnFfsXmlSet)
        {
            return _factory.Create(columnFfsXmlSet, _renderer);
        }

        private IEnumerable<Physical.Column> GetColumns()
        {
            return _workbook.GetParametersDataSources().SelectMany(ds => ds.Column);
        }

        /// <summary>
        /// Columns are grouped by name, so two variants of one parameter yield one IParameter
        /// rather than two.
        /// </summary>
        public IEnumerator<IParameter> GetEnumerator()
        {
            return
                GetColumns()
                .GroupBy(c => c.Name.DefaultNonEmptyValue())
                .Select(CreateInstance)
                .GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The string indexer looks up by caption, not by name.
        /// </summary>
        public IParameter this[string caption]
        {
            get
            {
                return ByCaption(caption);
            }
        }
    }
}
