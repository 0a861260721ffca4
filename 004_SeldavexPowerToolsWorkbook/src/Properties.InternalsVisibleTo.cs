using System.Runtime.CompilerServices;

// the V2 workbook API builds on this part's internal types
[assembly: InternalsVisibleTo("Seldavex.PowerTools.Workbook.V2")]
[assembly: InternalsVisibleTo("Seldavex.PowerTools.Workbook.Tests")]
