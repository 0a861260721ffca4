using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools;

public static class EnumUtil
{
    /// <summary>
    /// Turns any Enum into a dictionary of values and it's corresponding display
    /// names defined by the DisplayAttribute or DisplayNameAttribute. Uses reflection
    /// to get the attributes and get the display names. If none is found, the value
    /// of the enum is used
    /// </summary>
    /// <typeparam name="TId">The type of the ID used in the dictionary (similar to db.Add(value)) - it's typically int</typeparam>
    /// <typeparam name="TEnum">The enum type</typeparam>
    /// <param name="condition">Condition to filter the enums on</param>
    /// <returns>A dictionary of the enum values and display names for that value</returns>
    public static Dictionary<TId, string> ToDictionaryOfDisplayNames<TId, TEnum>(Predicate<TEnum>? condition = null)
        where TEnum : struct, Enum
    {
        if (!typeof(TEnum).IsEnum)
        {
            throw new ArgumentException($"{typeof(TEnum).Name} is not an enumeration type.");
        }

        // The unboxing cast below only succeeds when TId is exactly the enum's underlying type, so
        // a mismatch is rejected here with a clear message.
        if (typeof(TId) != Enum.GetUnderlyingType(typeof(TEnum)))
        {
            throw new ArgumentException("TId does not match TEnum's underlying type");
        }

        var values = Enum.GetValues<TEnum>();
        var dict = new Dictionary<TId, string>(values.Length);
        foreach (var value in values)
        {
            if (condition == null || condition(value))
            {
                var displayName = value.DisplayName();
                // Members sharing one value appear more than once in GetValues; only the first
                // entry for that key is kept.
                dict.TryAdd((TId)(object)value, displayName);
            }
        }

        return dict;
    }

    /// <summary>
    /// Turns any Enum into a dictionary of values and it's corresponding display
    /// names defined by the DisplayAttribute or DisplayNameAttribute. Uses reflection
    /// to get the attributes and get the display names. If none is found, the value
    /// of the enum is used
    /// </summary>
    /// <typeparam name="TEnum">The enum type</typeparam>
    /// <param name="condition">Condition to filter the enums on</param>
    /// <returns>A dictionary of the enum values and display names for that value</returns>
    public static Dictionary<string, string> ToDictionaryOfDisplayNames<TEnum>(Predicate<TEnum>? condition = null) where TEnum : struct
    {
        if (!typeof(TEnum).IsEnum)
        {
            throw new ArgumentException(string.Format("{0} is not an enumeration type", typeof(TEnum).Name));
        }

        var names = Enum.GetNames(typeof(TEnum));
        Enum.GetValues(typeof(TEnum));
        var dictionary = new Dictionary<string, string>(names.Length);

        for (int i = 0; i != names.Length; i++)
        {
            // Each name is parsed back so the condition and the display lookup run on the typed
            // value.
            var value = (Enum)Enum.Parse(typeof(TEnum), names[i]);
            if (condition == null || condition((TEnum)(object)value))
            {
                var displayName = value.DisplayName();
                // Only a display attribute can supply a blank name; the name is wordified in that
                // case.
                if (string.IsNullOrWhiteSpace(displayName))
                {
                    displayName = StringExtensions.Wordify(names[i]);
                }

                // The key is the member's name, so names that alias one value each get their own
                // entry.
                dictionary.Add(names[i], displayName);
            }
        }

        return dictionary;
    }

    /// <summary>
    /// Grab all values in an Enum into an array
    /// </summary>
    /// <typeparam name="TEnum">The enum type</typeparam>
    /// <returns>An array of the enum's values</returns>
    public static TEnum[] GetAll<TEnum>() where TEnum : struct
    {
        if (!typeof(TEnum).IsEnum)
        {
            throw new ArgumentException(string.Format("{0} is not an enumeration type", typeof(TEnum).Name));
        }

        return (TEnum[])Enum.GetValues(typeof(TEnum));
    }
}
