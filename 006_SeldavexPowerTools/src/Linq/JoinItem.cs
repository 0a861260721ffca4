using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Linq
{
    /// <summary>
    /// One row of a join: the left and right items, either of which is the default value when the other
    /// side had no match. Two rows are equal when both their items are equal.
    /// </summary>
    public sealed class JoinItem<TLeft, TRight> : IEquatable<JoinItem<TLeft, TRight>>
    {
        public JoinItem(TLeft left, TRight right)
        {
            Left = left;
            Right = right;
        }

        public TLeft Left { get; }

        public TRight Right { get; }

        public bool Equals(JoinItem<TLeft, TRight> other)
        {
            return other != null
                && EqualityComparer<TLeft>.Default.Equals(Left, other.Left)
                && EqualityComparer<TRight>.Default.Equals(Right, other.Right);
        }

        public override bool Equals(object obj) => Equals(obj as JoinItem<TLeft, TRight>);

        public override int GetHashCode() => HashCode.Combine(Left, Right);
    }
}
