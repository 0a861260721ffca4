/*
 * Pairs the arguments of a search for an initial load request baseline with the baseline that
 * search found. Both are set once in the constructor, exposed read-only, and not checked for null.
 */
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Queries.Postgres;

namespace Seldavex.PowerTools.Server.Data.Queries.Results
{
    public class InitialLoadRequestBaselineSearchResult
    {
        public InitialLoadRequestBaselineSearchResult(
            InitialLoadRequestBaselineSearchArgs searchArgs,
            InitialLoadRequestBaseline foundBaseline
        ) {
            this.SearchArgs = searchArgs;
            this.FoundBaseline = foundBaseline;
        }

        public InitialLoadRequestBaselineSearchArgs SearchArgs { get; }

        public InitialLoadRequestBaseline FoundBaseline { get; }
    }
}
