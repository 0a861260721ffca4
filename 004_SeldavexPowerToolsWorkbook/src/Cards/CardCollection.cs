/*
 * Wraps a list of cards so callers can read and enumerate them, while only code in this assembly
 * can add to it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

#nullable enable

namespace Seldavex.PowerTools.Workbook.Cards
{
    public class CardCollection : IEnumerable<Card>
    {
        private readonly IList<Card> _collection;

        internal CardCollection()
        {
            _collection = new List<Card>();
        }

        public int Count => _collection.Count;
        /// <summary>
        /// The index goes straight to the backing List, so an index below zero or at least Count
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        [NotNull] public Card this[int index] => _collection[index];

        internal void Add(Card item)
        {
            _collection.Add(item);
        }

        public IEnumerator<Card> GetEnumerator()
        {
            return _collection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _collection.GetEnumerator();
        }
    }
}
