/*
 * Defines a whole-number list parameter. Values are held as long and formatted with the invariant
 * culture. The constructor reads the allowed-values mode, display format and first range element
 * from the first physical column. Save first marks whether the value list should be written, lets
 * the base classes fill each column, and then writes mode, format and range onto every column. The
 * range rejects any step below 1.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Parameters
{
    public sealed class IntegerParameter : ListParameter<IntegerParameterValueCollection, IntegerParameterValue, long>, IFormattableParameter
    {
        public IntegerParameter(string name) : base(name) { }
        internal IntegerParameter(IEnumerable<Physical.Column> ffsXmlSet) : base(ffsXmlSet)
        {
            var column = ffsXmlSet.First();
            // If DefaultParsableValue yields null, the enum's default member is used.
            AllowedValues = column.ParamDomainType.DefaultParsableValue<AllowedValues>() ?? default;
            DisplayFormat = column.DefaultFormat.DefaultNonEmptyValue();

            // Only the first range element is loaded. With none present, Range keeps its empty
            // initial state.
            var rangeValue = column.Range.FirstOrDefault();
            if (rangeValue != null)
            {
                Range.Load(rangeValue);
            }
        }


        public AllowedValues AllowedValues { get; set; }
        public string DisplayFormat { get; set; }

        public override ColumnDataType DataType { get; } = ColumnDataType.Integer;
        public override IntegerParameterValueCollection Values { get; } = new IntegerParameterValueCollection();
        public IntegerRange Range { get; } = new IntegerRange();

        internal override IEnumerable<Physical.Column> Save()
        {
            // This must precede base.Save, because ListParameter.Save reads SaveValueList when it
            // decides whether to emit members and aliases.
            SaveValueList = AllowedValues == AllowedValues.List;
            var ffsXmlSet = base.Save();

            foreach (var column in ffsXmlSet)
            {
                column.ParamDomainType.SetAllOrCreateSingle(AllowedValues.GetSeldavexValue());
                column.DefaultFormat.SetAllOrCreateSingle(DisplayFormat);

                // When the range is empty, Range is set to null, which drops any previously loaded
                // range element.
                if (Range.HasValues)
                {
                    column.Range = new[] { Range.Save() };
                }
                else
                {
                    column.Range = null;
                }
            }

            return ffsXmlSet;
        }
    }

    public sealed class IntegerParameterValue : ParameterValue<long>
    {
        public IntegerParameterValue(long value, string alias = null) : base(value, alias) { }

        /// <summary>
        /// Formatted with the invariant culture; plain integers carry no decimal separator.
        /// </summary>
        internal override string GetValueString() => Value.ToString(CultureInfo.InvariantCulture);
    }

    public sealed class IntegerParameterValueCollection : ParameterValueCollection<IntegerParameterValue, long>
    {
        protected override IntegerParameterValue CreateValue(long value, string alias = null) => new IntegerParameterValue(value, alias);
    }

    public sealed class IntegerRange : ValueRange<long, long>
    {
        protected override long? SetStepSize(long? newStepSize)
        {
            // A step below 1 becomes 1, so 0 or -3 yields 1 and 5 is kept. A null step fails the
            // comparison and stays null.
            if (newStepSize < 1)
            {
                return 1;
            }

            return newStepSize;
        }
    }
}
