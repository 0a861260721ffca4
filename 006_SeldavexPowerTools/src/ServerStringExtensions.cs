using System;

namespace Seldavex.PowerTools;

/// <summary>
/// String helpers for values read from the monitored server's logs and for display text.
/// </summary>
public static class ServerStringExtensions
{
    /// <summary>
    /// The text the server's logs write for an empty field (for instance <c>"req":"-"</c>).
    /// </summary>
    private const string ServerEmptyValue = "-";

    /// <summary>
    /// True when the value is null, empty, or the server's placeholder "-" for an empty field.
    /// </summary>
    public static bool IsNullOrTableauEmpty(this string value)
    {
        return string.IsNullOrEmpty(value) || string.Equals(value, ServerEmptyValue, StringComparison.Ordinal);
    }

    /// <summary>
    /// The possessive form of a name: "Alex" gives "Alex's", "James" gives "James'".
    /// </summary>
    public static string AsPossessiveNoun(this string noun)
    {
        if (string.IsNullOrEmpty(noun))
        {
            return noun;
        }

        return noun.EndsWith("s", StringComparison.OrdinalIgnoreCase) ? noun + "'" : noun + "'s";
    }
}
