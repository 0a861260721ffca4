/*
 * Implements a string list parameter. The internal constructor reads the allowed-values mode from
 * the first column in the XML set. Save sets SaveValueList, true only when AllowedValues is List,
 * before calling base.Save. It then writes AllowedValues to every returned column and clears each
 * column's DefaultFormat.
 */
namespace Seldavex.PowerTools.Workbook.Parameters
{
    using Physical;
    using System.Collections.Generic;
    using System.Linq;

    public sealed class StringParameter : ListParameter<StringParameterValueCollection, StringParameterValue, string>
    {

        #region Data members

        private readonly StringParameterValueCollection _values = new StringParameterValueCollection();
        #endregion

        #region Constructors

        public StringParameter(string name) : base(name)
        {
        }
        internal StringParameter(IEnumerable<Physical.Column> ffsXmlSet) : base(ffsXmlSet)
        {
            // First throws if the XML set is empty.
            var column = ffsXmlSet.First();

            // When no parsable allowed-values mode is present, the default AllowedStringValues
            // value is used.
            AllowedValues = column.ParamDomainType.DefaultParsableValue<AllowedStringValues>().GetValueOrDefault();
        }
        #endregion

        #region Properties

        public override ColumnDataType DataType { get; } = ColumnDataType.String;
        public AllowedStringValues AllowedValues { get; set; }
        public override StringParameterValueCollection Values => _values;
        #endregion

        internal override IEnumerable<Physical.Column> Save()
        {
            SaveValueList = (AllowedValues == AllowedStringValues.List);

            var columns = base.Save();

            foreach (var column in columns)
            {
                column.ParamDomainType.SetAllOrCreateSingle(AllowedValues.GetSeldavexValue());
                column.DefaultFormat = null;
            }

            return columns;
        }
    }
}
