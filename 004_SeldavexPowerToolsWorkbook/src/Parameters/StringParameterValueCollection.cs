/*
 * Creates StringParameterValue items for the shared collection base. Values read from XML are
 * unescaped first, so "a\"b" becomes a"b, while directly created values are kept exactly as given.
 */
namespace Seldavex.PowerTools.Workbook.Parameters
{
    public sealed class StringParameterValueCollection : ParameterValueCollection<StringParameterValue, string>
    {
        protected override StringParameterValue CreateValue(string value, string alias = null)
        {
            return new StringParameterValue(value, alias);
        }

        protected override StringParameterValue CreateValueFromXml(string value, string alias) {
            value = StringParameterValue.UnescapeXmlValue(value);

            return new StringParameterValue(value, alias);
        }
    }
}
