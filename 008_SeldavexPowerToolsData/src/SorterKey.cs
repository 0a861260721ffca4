/*
 * Pairs a sort key expression with a required default alias and with the name of the member the
 * expression reads, which SortableField uses as its default SQL expression. GetKeyType reports the
 * key's type so enum keys can be detected.
 */
using System;
using System.Linq.Expressions;

namespace Seldavex.PowerTools.Data
{
    public class SorterKey<TEntity, TKey>
    {
        public Expression<Func<TEntity, TKey>> KeySelector { get; }
        public string DefaultAlias { get; }
        public string KeyPropertyName { get; }

        public SorterKey(Expression<Func<TEntity, TKey>> keySelector, string defaultAlias)
        {
            KeySelector = Guard.AgainstNull(keySelector, nameof(keySelector));

            if (string.IsNullOrEmpty(defaultAlias))
            {
                throw new ArgumentNullOrEmptyException(nameof(defaultAlias));
            }
            else
            {
                DefaultAlias = defaultAlias;
            }

            KeyPropertyName = GetPropertyName(keySelector);
        }

        private static string GetPropertyName(Expression<Func<TEntity, TKey>> keySelector)
        {
            if (keySelector == null) throw new ArgumentNullException(nameof(keySelector));

            // Only a direct member access such as x => x.Name yields a name; a body like x =>
            // x.Name.ToUpper() or a converted value such as (object)x.Id gives null.
            if (keySelector.Body is MemberExpression member)
            {
                return member.Member.Name;
            }

            return null!;
        }

        public Type? GetKeyType()
        {
            if (KeySelector.Body is MemberExpression member)
            {
                return member.Type;
            }

            // A method-call body reports its return type; any other body, such as a conversion,
            // returns null.
            if (KeySelector.Body is MethodCallExpression method)
            {
                return method.Type;
            }

            return null;
        }
    }
}
