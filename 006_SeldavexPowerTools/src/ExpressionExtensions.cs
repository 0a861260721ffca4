using System;
using System.Linq.Expressions;

namespace Seldavex.PowerTools.Linq.Expressions;

/// <summary>
/// Helpers for expression trees.
/// </summary>
public static class ExpressionExtensions
{
    /// <summary>
    /// The name of the member a selector reads, so <c>x =&gt; x.Id</c> gives "Id"; a boxing conversion
    /// around the member (as in <c>Expression&lt;Func&lt;T, object&gt;&gt;</c>) is looked through.
    /// </summary>
    public static string ToMemberName<T, TResult>(this Expression<Func<T, TResult>> expression)
    {
        Guard.AgainstNull(expression, nameof(expression));

        var body = expression.Body;
        while (body is UnaryExpression unary && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
        {
            body = unary.Operand;
        }

        if (body is MemberExpression member)
        {
            return member.Member.Name;
        }

        throw new ArgumentException($"The expression '{expression}' does not select a member.", nameof(expression));
    }
}
