/*
 * Entity Framework value converters that store a TimeSpan as whole milliseconds and a Version as
 * its text form.
 */
namespace Seldavex.PowerTools.Server.Data.ValueConverters;

using System;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

public class TimeSpanToMillisecondsConverter : ValueConverter<TimeSpan, long>
{
    public TimeSpanToMillisecondsConverter(ConverterMappingHints mappingHints = null)
        : base(
            ts => Convert.ToInt64(ts.TotalMilliseconds),
            ms => TimeSpan.FromMilliseconds(ms),
            mappingHints)
    {
    }
}

public class VersionToStringConverter : ValueConverter<Version, string>
{
    private static string Serialize(Version val) => $"{val}" ?? string.Empty;

    public VersionToStringConverter(ConverterMappingHints mappingHints = null)
        : base(
            v => Serialize(v),
            s => Version.Parse(s),
            mappingHints)
    {
    }
}
