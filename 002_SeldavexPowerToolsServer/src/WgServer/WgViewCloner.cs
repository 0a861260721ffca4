using System;
using System.Collections.Generic;
using System.Linq;
using static Seldavex.PowerTools.Server.WgServer.Serialization.Views;

namespace Seldavex.PowerTools.Server.WgServer
{
    /// <summary>
    /// Copies view records so that a workbook can hold views taken from a shared cache; a view seen
    /// before is returned as the same copy.
    /// </summary>
    internal class WgViewCloner
    {
        private readonly Dictionary<View, View> _viewCloneMap = new Dictionary<View, View>();

        internal WgViewCloner()
        {
        }

        public View Clone(View view)
        {
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            if (!this._viewCloneMap.TryGetValue(view, out var result))
            {
                result = new View
                {
                    Id = view.Id,
                    Index = view.Index,
                    Name = view.Name,
                    RepositoryUrl = view.RepositoryUrl,
                    WorkbookUrl = view.WorkbookUrl
                };
                this._viewCloneMap[view] = result;
            }

            return result;
        }

        /// <summary>
        /// Deferred: nothing is cloned until the result is enumerated.
        /// </summary>
        public IEnumerable<View> Clone(IEnumerable<View> views)
        {
            if (views == null)
            {
                throw new ArgumentNullException(nameof(views));
            }

            return
                from x in views
                select this.Clone(x);
        }
    }
}
