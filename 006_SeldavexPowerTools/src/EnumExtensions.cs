/*
 * Reads attributes and display text from enum values by reflecting on the field that names each
 * value. GetMember maps a value to that field and GetAttributes reads one attribute type from it.
 * Both are memoised in static concurrent caches until ClearAttributeCache empties them.
 * DisplayName and Description hand off to DisplayUtil, which calls back into GetAttribute.
 * GetMissingFlags compares two flag values member by member.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Seldavex.PowerTools;

public static class EnumExtensions
{
    private static ConcurrentDictionary<Tuple<Enum, Type>, Attribute[]> _attributeCache = new();
    /// <summary>
    /// Holds null for values with no named member, so those are not looked up again.
    /// </summary>
    private static ConcurrentDictionary<Enum, MemberInfo?> _memberCache = new();

    public static string DisplayName(this Enum value)
    {
        if (value == null)
        {
            throw new ArgumentNullException(nameof(value));
        }

        return DisplayUtil.GetDisplayNameFromEnum(value);
    }

    public static string Description(this Enum value)
    {
        if (value == null)
        {
            throw new ArgumentNullException(nameof(value));
        }

        return DisplayUtil.GetDescriptionFromEnum(value);
    }

    /// <summary>
    /// Get the MemberInfo for this Enum
    /// </summary>
    private static MemberInfo GetMember(Enum value)
    {
        Guard.AgainstNull(value, nameof(value));

        return _memberCache.GetOrAdd(value, ev =>
        {
            var type = value.GetType();
            // GetEnumName returns null when no member has exactly this value, such as a
            // combination of flags, and that null is what gets cached.
            var values = type.GetEnumName(value);

            if (values == null)
            {
                return null;
            }

            var members = type.GetMember(values);
            if (members == null)
            {
                return null;
            }

            return members[0];
        });
    }

    public static void ClearAttributeCache()
    {
        _attributeCache.Clear();
        _memberCache.Clear();
    }

    /// <summary>
    /// Gets attributes of the passed in type from the enum.
    /// This method is cached.
    /// </summary>
    public static IEnumerable<TAttribute> GetAttributes<TAttribute>(this Enum value)
        where TAttribute : Attribute
    {
        if (value == null)
        {
            throw new ArgumentNullException(nameof(value));
        }

        var member = GetMember(value);
        if (member is null)
        {
            return Enumerable.Empty<TAttribute>();
        }

        // The cast holds because the stored array was built by ToArray over TAttribute. The key
        // pairs the value with the attribute type, so each type keeps its own array.
        return (TAttribute[])_attributeCache.GetOrAdd(
            Tuple.Create(value, typeof(TAttribute)),
            ev => member.GetCustomAttributes(typeof(TAttribute), false).OfType<TAttribute>().ToArray());
    }

    /// <summary>
    /// Gets an attribute from the enum. If there are multiple of that
    /// type it takes the first. THIS METHOD IS CACHED.
    /// </summary>
    public static TAttribute GetAttribute<TAttribute>(this Enum value) where TAttribute : Attribute
    {
        if (value == null)
        {
            throw new ArgumentNullException(nameof(value));
        }

        if (GetMember(value) is null)
        {
            return null;
        }

        var attributes = GetAttributes<TAttribute>(value);
        if (attributes == null)
        {
            return null;
        }

        // Takes the first match, or null when the member carries none of that type.
        return attributes.FirstOrDefault();
    }

    /// <summary>
    /// Gets missing flags from the current enum value compared to expected value.
    /// </summary>
    public static ISet<Enum> GetMissingFlags(this Enum value, Enum expectedValue)
    {
        if (value == null)
        {
            throw new ArgumentNullException(nameof(value));
        }

        var result = new HashSet<Enum>();

        if (expectedValue != null)
        {
            // Checks each defined member: with expected Read|Write and value Read, Write is added,
            // while a zero member never is because every value has flag zero. An expectedValue of
            // another enum type makes HasFlag throw ArgumentException.
            foreach (Enum v in Enum.GetValues(value.GetType()))
            {
                if (expectedValue.HasFlag(v) && !value.HasFlag(v))
                {
                    result.Add(v);
                }
            }
        }

        return result;
    }
}
