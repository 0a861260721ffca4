/*
 * Turns a lambda such as `() => Name` into the name "Name". Only the lambda's body is used.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel;

namespace Seldavex.PowerTools.Workbook
{
    internal static class INotifyPropertyChangedExtensions
    {
        public static string GetPropertyNameFromExpression<T>(this INotifyPropertyChanged src, Expression<Func<T>> property)
        {
            LambdaExpression expression = property;
            // A conversion wrapping the member access, as in `() => (object)Count`, is unwrapped
            // first. Any other body shape throws InvalidCastException.
            var memberExpression = expression.Body is UnaryExpression ? (MemberExpression)((UnaryExpression)expression.Body).Operand : (MemberExpression)expression.Body;
            return memberExpression.Member.Name;
        }
    }
}
