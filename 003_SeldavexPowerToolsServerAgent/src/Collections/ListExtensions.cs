using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Collections.Generic
{
    internal static class ListExtensions
    {
        /// <summary>Index of the first item that matches, or -1.</summary>
        public static int IndexOf<T>(this IList<T> list, Func<T, bool> match)
        {
            for (var i = 0; i < list.Count; i++)
            {
                if (match(list[i]))
                {
                    return i;
                }
            }

            return -1;
        }
    }
}
