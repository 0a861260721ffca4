/*
 * Pairs a required data source with a field definition, a field instance or both; ToString prefers
 * the instance's text over the field's.
 */
using System;
using Seldavex.PowerTools.Workbook;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class FieldWithInstance : IFieldWithInstance
    {
        public FieldWithInstance(IDataSource dataSource, IFieldInfo field, IFieldInstance instance)
        {
            // This check runs before the data source guard, so passing nulls for both field and
            // instance always raises ArgumentException.
            if (field is null && instance is null)
                throw new ArgumentException("field and instance cannot both be null.");

            DataSource = Guard.AgainstNull(dataSource, nameof(dataSource));
            Field = field;
            FieldInstance = instance;
        }

        public IDataSource DataSource { get; }

        public IFieldInfo Field { get; }

        public IFieldInstance FieldInstance { get; }

        public override string ToString() => FieldInstance?.ToString() ?? Field.ToString();
    }
}
