/*
 * Models a date parameter whose allowed values are either a list, handled by the ListParameter
 * base, or a range with an optional step. The constructor loads the domain type, the display
 * format and the first range element from the first column. Save writes these back onto every
 * column the base produces.
 */
using System.Collections.Generic;
using System.Linq;
namespace Seldavex.PowerTools.Workbook.Parameters
{
    public sealed class DateParameter : ListParameter<DateParameterValueCollection, DateParameterValue, System.DateTime>, IFormattableParameter
    {
        public AllowedValues AllowedValues
        {
            get;
            set;
        }

        public string DisplayFormat
        {
            get;
            set;
        }

        public DateRange Range
        {
            get;
        } = new DateRange();

        public override DateParameterValueCollection Values
        {
            get;
        } = new DateParameterValueCollection();

        public override ColumnDataType DataType
        {
            get { return ColumnDataType.Date; }
        }

        public DateParameter(string name) : base(name)
        {
        }

        internal DateParameter(IEnumerable<Physical.Column> ffsXmlSet) : base(ffsXmlSet)
        {
            var xml = ffsXmlSet.First();
            // When no value is parsed, GetValueOrDefault falls back to the enum's default member.
            AllowedValues = xml.ParamDomainType.DefaultParsableValue<AllowedValues>().GetValueOrDefault();
            DisplayFormat = xml.DefaultFormat.DefaultNonEmptyValue();
            var rxml = xml.Range?.FirstOrDefault();
            if (rxml != null)
            {
                Range.Load(rxml);
            }
        }

        internal override IEnumerable<Physical.Column> Save()
        {
            // The flag is set before base.Save runs, so that call sees whether the value list
            // belongs in this save, which is only the case for the List domain.
            SaveValueList = AllowedValues == AllowedValues.List;
            var xmlSet = base.Save();
            foreach (var xml in xmlSet)
            {
                xml.ParamDomainType.SetAllOrCreateSingle(AllowedValues.GetSeldavexValue());
                xml.DefaultFormat.SetAllOrCreateSingle(DisplayFormat);

                // When the range has no values, the Range property is nulled so that no empty
                // range element is written.
                if (Range.HasValues)
                {
                    xml.Range = new Physical.Column.RangeLocalType[] { Range.Save() };
                }
                else
                {
                    xml.Range = null;
                }
            }
            return xmlSet;
        }
    }
}
