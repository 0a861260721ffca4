using System.Globalization;

namespace Seldavex.PowerTools.Globalization
{
    /// <summary>
    /// The culture of values stored in workbook XML, independent of the machine locale.
    /// </summary>
    public static class TableauCulture
    {
        public static CultureInfo XmlCulture { get; } = CultureInfo.InvariantCulture;
    }
}
