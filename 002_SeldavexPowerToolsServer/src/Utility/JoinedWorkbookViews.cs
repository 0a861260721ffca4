/*
 * Sorts the items of a view join into matched pairs and into leftovers from each side, and exposes
 * all three as read-only lists. The constructor walks the join sequence once. It wraps each item
 * that has both sides in a JoinedView and puts each one-sided item in the unmatched list for that
 * side. Success is true only when neither unmatched list has any entries.
 */
using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Linq;

namespace Seldavex.PowerTools.Server.Utility
{
    internal class JoinedWorkbookViews : IJoinedWorkbookViews
    {
        public bool Success { get; }
        public IReadOnlyList<IJoinedView> Views { get; }

        public IReadOnlyList<Rest.Interfaces.IView> UnmatchedRestViews { get; }

        public IReadOnlyList<WgServer.Interfaces.IView> UnmatchedWgServerViews { get; }

        internal JoinedWorkbookViews(IEnumerable<JoinItem<WgServer.Interfaces.IView, Rest.Interfaces.IView>> joinResults)
        {
            if (joinResults == null)
            {
                throw new ArgumentNullException(nameof(joinResults));
            }

            var views = new List<IJoinedView>();
            var unmatchedRestViews = new List<Rest.Interfaces.IView>();
            var unmatchedWgViews = new List<WgServer.Interfaces.IView>();
            var results = joinResults;
            // If the join sequence is computed lazily, its matching work happens during this loop.
            foreach (var joinItem in results)
            {
                var wgView = joinItem.Left;
                var restView = joinItem.Right;

                // joined rows that do not contain any data are skipped
                if (wgView == null && restView == null)
                {
                    continue;
                }

                // items without a partner on the other side are tracked as not-joined
                if (wgView == null)
                {
                    // The case where both sides are null was skipped above, so restView is not
                    // null here.
                    unmatchedRestViews.Add(restView);
                    continue;
                }
                if (restView == null)
                {
                    unmatchedWgViews.Add(wgView);
                    continue;
                }
                var joinedView = new JoinedView(wgView, restView);
                views.Add(joinedView);
            }

            // Example: two matched views and one Rest-only view give a Views count of 2, an
            // UnmatchedRestViews count of 1 and Success false. An empty join gives Success true
            // with all lists empty.
            Success = unmatchedRestViews.Count == 0 && unmatchedWgViews.Count == 0;
            Views = views.AsReadOnly();
            UnmatchedRestViews = unmatchedRestViews.AsReadOnly();
            UnmatchedWgServerViews = unmatchedWgViews.AsReadOnly();
        }
    }
}
