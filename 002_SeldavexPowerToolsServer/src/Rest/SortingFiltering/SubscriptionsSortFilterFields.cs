/*
 * Lists the one subscription field, createdAt, available for sorting and filtering.
 */
using System.ComponentModel;

namespace Seldavex.PowerTools.Server.Rest.SortingFiltering;

public enum SubscriptionsSortFilterFields
{
    [Description("createdAt")] CreatedAt
}
