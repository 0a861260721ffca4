/*
 * Extends Lazy<T> so that load options can turn lazy loading off: each constructor passes its
 * other arguments to the matching Lazy<T> constructor, then Init forces the value at once when
 * DisableLazyLoading is set.
 */
using System;

namespace Seldavex.PowerTools.Workbook.Internals
{
    internal class Lazier<T> : System.Lazy<T>
    {
        public Lazier(TableauFileLoadOptions lo) { Init(lo); }
        public Lazier(TableauFileLoadOptions lo, bool b) : base(b) { Init(lo); }
        public Lazier(TableauFileLoadOptions lo, Func<T> predicate) : base(predicate) { Init(lo); }
        public Lazier(TableauFileLoadOptions lo, System.Threading.LazyThreadSafetyMode l) : base(l) { Init(lo); }
        public Lazier(TableauFileLoadOptions lo, Func<T> p, bool b) : base(p, b) { Init(lo); }
        public Lazier(TableauFileLoadOptions lo, Func<T> p, System.Threading.LazyThreadSafetyMode l) : base(p, l) { Init(lo); }
        private void Init(TableauFileLoadOptions options)
        {
            if (options.DisableLazyLoading)
            {
                // Reading Value runs the factory now, after the base constructor has stored it, so
                // any failure happens during construction.
                _ = Value;
            }
        }
    }
}
