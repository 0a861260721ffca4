/*
 * Holds one item from the Wg side and its matching Rest side item as a pair, and rejects null for
 * either at construction.
 */
using System;

namespace Seldavex.PowerTools.Server.Utility
{
    public abstract class Joined<TWg, TRest> : IJoined<TWg, TRest> where TWg : class where TRest : class
    {
        public TWg WgItem { get; }
        /// <summary>
        /// The protected setter lets a subclass replace the Rest side after construction.
        /// </summary>
        public TRest RestItem { get; protected set; }

        public Joined(TWg wgItem, TRest restItem)
        {
            WgItem = wgItem ?? throw new ArgumentNullException(nameof(wgItem));
            RestItem = restItem ?? throw new ArgumentNullException(nameof(restItem));
        }
    }
}
