using System.Runtime.CompilerServices;

// The workbook parts use CssValueAttribute and the internal SeldavexConstants members; the tests
// build the finder through its internal registry constructor.
[assembly: InternalsVisibleTo("Seldavex.PowerTools.Workbook")]
[assembly: InternalsVisibleTo("Seldavex.PowerTools.Workbook.V2")]
[assembly: InternalsVisibleTo("Seldavex.PowerTools.Desktop.Tests")]
