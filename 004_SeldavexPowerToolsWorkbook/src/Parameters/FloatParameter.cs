/*
 * Defines a decimal-valued list parameter. Values are held as BigDecimal, and both formatting and
 * parsing use TableauCulture.XmlCulture, so a value written out parses back the same way. Load and
 * save follow the same pattern as the other list parameters. The allowed-values mode, display
 * format and first range element come from the first column, and after the base save they are
 * written to every column. The range works on doubles and forces a non-positive step up to 1.
 */
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Parameters
{
    public sealed class FloatParameter : ListParameter<FloatParameterValueCollection, FloatParameterValue, BigDecimal>, IFormattableParameter
    {
        public FloatParameter(string name) : base(name) { }
        internal FloatParameter(IEnumerable<Physical.Column> ffsXmlSet) : base(ffsXmlSet)
        {
            var column = ffsXmlSet.First();
            // When DefaultParsableValue yields null, AllowedValues falls back to the enum's
            // default member.
            AllowedValues = column.ParamDomainType.DefaultParsableValue<AllowedValues>() ?? default;
            DisplayFormat = column.DefaultFormat.DefaultNonEmptyValue();

            var rangeValue = column.Range.FirstOrDefault();
            if (rangeValue != null)
            {
                Range.Load(rangeValue);
            }
        }


        public AllowedValues AllowedValues { get; set; }
        public string DisplayFormat { get; set; }

        public override ColumnDataType DataType { get; } = ColumnDataType.Float;
        public override FloatParameterValueCollection Values { get; } = new FloatParameterValueCollection();
        public FloatRange Range { get; } = new FloatRange();

        internal override IEnumerable<Physical.Column> Save()
        {
            // This is set before base.Save because the base save reads it to decide whether
            // members and aliases are emitted.
            SaveValueList = AllowedValues == AllowedValues.List;
            var ffsXmlSet = base.Save();

            foreach (var column in ffsXmlSet)
            {
                column.ParamDomainType.SetAllOrCreateSingle(AllowedValues.GetSeldavexValue());
                column.DefaultFormat.SetAllOrCreateSingle(DisplayFormat);

                // An empty range sets Range to null, so no stale range element is saved.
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

    public sealed class FloatParameterValue : ParameterValue<BigDecimal>
    {
        public FloatParameterValue(BigDecimal value, string alias = null) : base(value, alias) { }

        /// <summary>
        /// A whole number still gets one fractional digit: 3 becomes "3.0" (with XmlCulture's
        /// separator), while 1.25 keeps both digits. At most 16 fractional digits are written.
        /// </summary>
        internal override string GetValueString() => Value.ToString("0.0###############", TableauCulture.XmlCulture);
    }

    public sealed class FloatParameterValueCollection : ParameterValueCollection<FloatParameterValue, BigDecimal>
    {
        protected override FloatParameterValue CreateValue(BigDecimal value, string alias = null) => new FloatParameterValue(value, alias);
        /// <summary>
        /// Parses with the same culture used by GetValueString, so saved strings read back.
        /// </summary>
        protected override BigDecimal ParseValue(string value) => BigDecimal.Parse(value, TableauCulture.XmlCulture);
    }

    public sealed class FloatRange : ValueRange<double, double>
    {
        /// <summary>
        /// Zero or negative steps become 1, so -0.5 or 0 yields 1 and 0.25 is kept. A null step
        /// compares false and passes through as null.
        /// </summary>
        protected override double? SetStepSize(double? newStepSize)
        {
            if (newStepSize <= 0)
            {
                return 1;
            }

            return newStepSize;
        }
    }
}
