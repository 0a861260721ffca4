/*
 * Resolves display names and descriptions for a property, field or enum value named by a lambda
 * such as () => model.Name or () => Color.Red. The lambda body is reduced to a MemberInfo or an
 * Enum. Each is resolved through a fixed attribute lookup order and memoised per key in static
 * concurrent caches. Enum attributes are read through EnumExtensions, which keeps its own caches.
 * Bodies of any other shape give null.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Reflection;

namespace Seldavex.PowerTools;

/// <summary>A utility class to help with display names and descriptions.</summary>
public static class DisplayUtil
{
    /// <summary>
    /// Each cache keeps the first result computed for a key, null included, so a member with no
    /// description is not looked up again.
    /// </summary>
    private static ConcurrentDictionary<MemberInfo, string> _memberDisplayNameCache = new();
    private static ConcurrentDictionary<Enum, string> _enumDisplayNameCache = new();
    private static ConcurrentDictionary<MemberInfo, string> _memberDescriptionCache = new();
    private static ConcurrentDictionary<Enum, string> _enumDescriptionCache = new();

    /// <summary>
    /// Retrieves a display name using expressions. By default this will get the most
    /// naive display name (i.e. Property Name for properties, Value for Enums).
    /// </summary>
    /// <typeparam name="T">The type the expression is on</typeparam>
    /// <param name="propertyOrEnumExpression">The expression to retrieve display names for</param>
    /// <returns>The display name if it exists</returns>
    public static string DisplayName<T>(Expression<Func<T>> propertyOrEnumExpression)
    {
        if (propertyOrEnumExpression == null)
        {
            throw new ArgumentNullException(nameof(propertyOrEnumExpression));
        }

        // At most one of the pair is set; both are null when the body is neither a member access
        // nor an enum constant.
        var (member, enumValue) = GetPropertyFromExpression(propertyOrEnumExpression);

        if (member is not null)
        {
            // Order: DisplayAttribute name, then DisplayNameAttribute, first on the member alone
            // and then including inherited attributes. If none is found it falls back to
            // member.Name passed through Wordify.
            return _memberDisplayNameCache.GetOrAdd(member, _ =>
            {
                var dn = GetDisplayNameFromMemberInfo(member, false);
                if (dn is not null)
                {
                    return dn;
                }

                dn = GetDisplayNameFromMemberInfo(member, true);
                if (dn is not null)
                {
                    return dn;
                }

                return member.Name.Wordify();
            });
        }
        else if (enumValue != null)
        {
            // Boxed enum values compare by type as well as value, so equal numbers from different
            // enum types get separate entries.
            return _enumDisplayNameCache.GetOrAdd(enumValue, _ => GetDisplayNameFromEnum(enumValue));
        }

        return null;
    }

    /// <summary>
    /// Retrieves a description using expressions
    /// </summary>
    /// <typeparam name="T">The type the expression is on</typeparam>
    /// <param name="propertyOrEnumExpression">The expression to retrieve the description for</param>
    /// <returns>The description if it exists</returns>
    public static string Description<T>(Expression<Func<T>> propertyOrEnumExpression)
    {
        if (propertyOrEnumExpression == null)
        {
            throw new ArgumentNullException(nameof(propertyOrEnumExpression));
        }

        var (member, enumValue) = GetPropertyFromExpression(propertyOrEnumExpression);

        if (member is not null)
        {
            // Tries DisplayAttribute's description and then DescriptionAttribute, and caches null
            // when neither is present.
            return _memberDescriptionCache.GetOrAdd(member, _ =>
            {
                var desc = GetDescriptionFromMemberInfo(member, false);
                if (desc != null)
                {
                    return desc;
                }

                desc = GetDescriptionFromMemberInfo(member, true);
                if (desc != null)
                {
                    return desc;
                }

                return null;
            });
        }
        else if (enumValue != null)
        {
            return _enumDescriptionCache.GetOrAdd(enumValue, _ => GetDescriptionFromEnum(enumValue));
        }

        return null;
    }

    /// <summary>
    /// Attributes come from the value's named field through the cached EnumExtensions.GetAttribute.
    /// A value with no named member, such as a combination of flags, therefore gets null here.
    /// </summary>
    internal static string GetDescriptionFromEnum(Enum value)
    {
        if (value == null)
        {
            throw new ArgumentNullException(nameof(value));
        }

        var d1 = value.GetAttribute<DisplayAttribute>()?.GetDescription();
        if (d1 != null)
        {
            return d1;
        }

        var d2 = value.GetAttribute<DescriptionAttribute>()?.Description;
        if (d2 != null)
        {
            return d2;
        }

        return null;
    }

    private static string GetDescriptionFromMemberInfo(MemberInfo member, bool inherit)
    {
        if (member is null)
        {
            throw new ArgumentNullException(nameof(member));
        }

        var d1 = member.GetCustomAttribute<DisplayAttribute>()?.GetDescription();
        if (d1 != null)
        {
            return d1;
        }

        var d2 = member.GetCustomAttribute<DescriptionAttribute>()?.Description;
        if (d2 != null)
        {
            return d2;
        }

        return null;
    }

    /// <summary>
    /// Same lookup as for descriptions but reading names. When neither DisplayAttribute nor
    /// DisplayNameAttribute gives one, the value's ToString is passed through Wordify; for an
    /// undefined value that string is its number.
    /// </summary>
    internal static string GetDisplayNameFromEnum(Enum value)
    {
        if (value == null)
        {
            throw new ArgumentNullException(nameof(value));
        }

        var d1 = value.GetAttribute<DisplayAttribute>()?.GetName();
        if (d1 != null)
        {
            return d1;
        }

        var d2 = value.GetAttribute<DisplayNameAttribute>()?.DisplayName;
        if (d2 != null)
        {
            return d2;
        }

        return value.ToString().Wordify();
    }

    /// <summary>
    /// The inherit flag is passed to the reflection lookup, so the second call in DisplayName also
    /// sees attributes inherited from base declarations.
    /// </summary>
    private static string GetDisplayNameFromMemberInfo(MemberInfo member, bool inherit)
    {
        if (member is null)
        {
            throw new ArgumentNullException(nameof(member));
        }

        var d1 = member.GetCustomAttribute<DisplayAttribute>(inherit)?.GetName();
        if (d1 != null)
        {
            return d1;
        }

        var d2 = member.GetCustomAttribute<DisplayNameAttribute>(inherit)?.DisplayName;
        if (d2 != null)
        {
            return d2;
        }

        return null;
    }

    /// <summary>
    /// A UnaryExpression body arises when the lambda's result is converted, for example a
    /// value-type property returned as object. Its operand is cast to MemberExpression, so any
    /// other operand throws InvalidCastException. A ConstantExpression counts only if its value is
    /// an Enum.
    /// </summary>
    private static (MemberInfo?, Enum?) GetPropertyFromExpression(LambdaExpression lambda)
    {
        if (lambda == null)
        {
            throw new ArgumentNullException(nameof(lambda));
        }

        MemberInfo? memberInfo = null;
        Enum? e = null;

        if (lambda.Body is UnaryExpression)
        {
            var unaryExpression = (UnaryExpression)lambda.Body;
            memberInfo = ((MemberExpression)unaryExpression.Operand).Member;
        }
        else if (lambda.Body is MemberExpression)
        {
            memberInfo = ((MemberExpression)lambda.Body).Member;
        }
        else if (lambda.Body is ConstantExpression)
        {
            var constantExpression = (ConstantExpression)lambda.Body;
            e = constantExpression.Value as Enum;
        }

        return (memberInfo, e);
    }
}
