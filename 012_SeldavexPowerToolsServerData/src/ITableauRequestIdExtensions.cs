using System;

namespace Seldavex.PowerTools.Server.Data
{
    public static class ITableauRequestIdExtensions
    {
        /// <summary>
        /// How far apart two rows with the same request id may start and still be the same request.
        /// </summary>
        public static readonly TimeSpan REQUEST_ID_FUZZY_DELTA = TimeSpan.FromMinutes(5);
    }
}
