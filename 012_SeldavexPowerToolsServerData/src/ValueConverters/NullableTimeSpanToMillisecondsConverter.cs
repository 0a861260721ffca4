using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Seldavex.PowerTools.Server.Data.ValueConverters;

/// <summary>
/// Stores a nullable time span as its whole milliseconds (null stays null).
/// </summary>
public class NullableTimeSpanToMillisecondsConverter : ValueConverter<TimeSpan?, long?>
{
    public NullableTimeSpanToMillisecondsConverter(ConverterMappingHints mappingHints = null)
        : base(
            ts => ts.HasValue ? Convert.ToInt64(ts.Value.TotalMilliseconds) : null,
            ms => ms.HasValue ? TimeSpan.FromMilliseconds(ms.Value) : null,
            mappingHints)
    {
    }
}
