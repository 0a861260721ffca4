using System;

namespace Seldavex.PowerTools.Server.Data
{
    public static class ITableauRequestIdExtensions
    {
        /// <summary>
        /// How far apart two rows with the same request id may start and still be the same request.
        /// </summary>
        public static readonly TimeSpan REQUEST_ID_FUZZY_DELTA = TimeSpan.FromMinutes(5);

        /// <summary>
        /// The same request: equal request ids (ordinal) and timestamps no further apart than <see cref="REQUEST_ID_FUZZY_DELTA"/>.
        /// </summary>
        public static bool FuzzyEquals(this ITableauRequestId request, ITableauRequestId other)
        {
            if (request == null || other == null)
            {
                return false;
            }

            return string.Equals(request.TableauRequestId, other.TableauRequestId, StringComparison.Ordinal)
                   && request.TimestampUtc.FuzzyEquals(other.TimestampUtc, REQUEST_ID_FUZZY_DELTA);
        }
    }
}
