/*
 * Defines a date-and-time list parameter. On load it reads the allowed-values mode, the display
 * format and an optional range from the first physical column. On save it runs the base list save
 * and then writes those settings onto every returned column. Value strings and range bounds share
 * one format: the text is wrapped in literal '#' characters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Parameters
{
    public sealed class DateTimeParameter : ListParameter<DateTimeParameterValueCollection, DateTimeParameterValue, DateTime>, IFormattableParameter
    {
        public DateTimeParameter(string name) : base(name) { }
        internal DateTimeParameter(IEnumerable<Physical.Column> ffsXmlSet) : base(ffsXmlSet)
        {
            var column = ffsXmlSet.First();
            // When DefaultParsableValue yields null, AllowedValues falls back to the enum's
            // default member.
            AllowedValues = column.ParamDomainType.DefaultParsableValue<AllowedValues>() ?? default;
            DisplayFormat = column.DefaultFormat.DefaultNonEmptyValue();

            // The null-conditional covers a column with no range element: Range then stays empty.
            // Only the first range element is loaded.
            var rangeValue = column.Range?.FirstOrDefault();
            if (rangeValue != null)
            {
                Range.Load(rangeValue);
            }
        }


        public AllowedValues AllowedValues { get; set; }
        public string DisplayFormat { get; set; }

        public override ColumnDataType DataType { get; } = ColumnDataType.DateTime;
        public override DateTimeParameterValueCollection Values { get; } = new DateTimeParameterValueCollection();
        public DateTimeRange Range { get; } = new DateTimeRange();

        internal override IEnumerable<Physical.Column> Save()
        {
            // This has to be set before base.Save, because ListParameter.Save reads SaveValueList
            // to decide whether to write the member list and aliases.
            SaveValueList = AllowedValues == AllowedValues.List;
            var ffsXmlSet = base.Save();

            foreach (var column in ffsXmlSet)
            {
                column.ParamDomainType.SetAllOrCreateSingle(AllowedValues.GetSeldavexValue());
                column.DefaultFormat.SetAllOrCreateSingle(DisplayFormat);

                // An empty range sets Range to null, so a range element loaded earlier is not
                // written back.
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

    public sealed class DateTimeParameterValue : ParameterValue<DateTime>
    {
        public DateTimeParameterValue(DateTime value, string alias = null) : base(value, alias) { }

        /// <summary>
        /// The '#' characters are copied literally around the value, and HH gives a 24-hour clock.
        /// </summary>
        internal override string GetValueString() => Value.ToString("#yyyy-MM-dd HH:mm:ss#");
    }

    public sealed class DateTimeParameterValueCollection : ParameterValueCollection<DateTimeParameterValue, DateTime>
    {
        protected override DateTimeParameterValue CreateValue(DateTime value, string alias = null) => new DateTimeParameterValue(value, alias);
    }

    public sealed class DateTimeRange : BaseDateTypeValueRange<DateTimePart>
    {
        protected override DateTimePart DefaultStepPeriod { get; } = DateTimePart.Days;
        /// <summary>
        /// Uses the same format as DateTimeParameterValue, so range bounds and list values are
        /// written the same way.
        /// </summary>
        protected override string ValueFormatString { get; } = "#yyyy-MM-dd HH:mm:ss#";
    }
}
