using System;
using System.Linq;

namespace Seldavex.PowerTools;

/// <summary>
/// Helpers for <see cref="Type"/>.
/// </summary>
public static class TypeExtensions
{
    /// <summary>
    /// The type's name as written in C#: generic arguments are spelled out, so
    /// <c>Dictionary`2</c> gives "Dictionary&lt;String, Int32&gt;".
    /// </summary>
    public static string GetFormattedName(this Type type)
    {
        Guard.AgainstNull(type, nameof(type));

        if (!type.IsGenericType)
        {
            return type.Name;
        }

        var name = type.Name;
        var tick = name.IndexOf('`');
        if (tick >= 0)
        {
            name = name.Substring(0, tick);
        }

        return $"{name}<{string.Join(", ", type.GetGenericArguments().Select(GetFormattedName))}>";
    }
}
