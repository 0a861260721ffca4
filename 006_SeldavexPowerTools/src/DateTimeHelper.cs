/*
 * Min and Max treat a null argument as absent and return the other one, so Min(null, null) is null
 * and Max(a, null) is a.
 */
using System;

namespace Seldavex.PowerTools;

public static class DateTimeHelper
{
    public static DateTime Min(DateTime a, DateTime? b) => (b.HasValue && b < a) ? b.Value : a;
    public static DateTime? Min(DateTime? a, DateTime? b) => a is not null ? Min(a.Value, b) : b;

    public static DateTime Max(DateTime a, DateTime? b) => (b.HasValue && b > a) ? b.Value : a;
    public static DateTime? Max(DateTime? a, DateTime? b) => a is not null ? Max(a.Value, b) : b;
}
