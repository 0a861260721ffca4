/*
 * Carries one action reference found by a dependency search, with the search context handed to the
 * base class, and gives handlers a settable replacement name.
 */
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Physical.Search
{
    /// <summary>Encapsulates data from a search for action dependencies in a Seldavex document.</summary>
    public sealed class ActionFoundEventArgs : SearchResultEventArgs
    {
        public ActionFoundEventArgs(
            Workbook.ActionsLocalType.ActionLocalType action,
            string actionName,
            DependencySearchResultContext context)
            : base(context)
        {
            if (actionName == null)
                throw new System.ArgumentNullException(nameof(actionName));
            // Action may be null for an unresolved reference; when present, its Name values must
            // include actionName so the two properties agree.
            if (action != null && !action.Name.ContainsValue(actionName))
                throw new System.ArgumentException("action name must match", nameof(actionName));

            Action = action;
            ActionName = actionName;
        }

        public Workbook.ActionsLocalType.ActionLocalType? Action { get; }
        public string ActionName { get; }
        public string? ReplacementActionName { get; set; }
    }
}
