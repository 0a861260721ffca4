/*
 * Describes a historical event record through read-only members only, with no generic parameters,
 * so unlike the entity family it refers to related records solely by nullable int ids rather than
 * navigation members.
 */
using System;

namespace Seldavex.PowerTools.Repository
{
  internal interface IHistoricalEvent
  {
    /// <summary>
    /// HistoricalEventTypeId and CreatedAt are the only value-typed members that are not nullable;
    /// every Hist id, the duration and the failure flag may be absent.
    /// </summary>
    int HistoricalEventTypeId { get; }
    string Worker { get; }
    int? DurationInMs { get; }
    bool? IsFailure { get; }
    string Details { get; }
    DateTime CreatedAt { get; }
    int? HistActorUserId { get; }
    int? HistTargetUserId { get; }
    int? HistActorSiteId { get; }
    int? HistTargetSiteId { get; }
    int? HistProjectId { get; }
    int? HistWorkbookId { get; }
    int? HistViewId { get; }
    int? HistDatasourceId { get; }
    int? HistCommentId { get; }
    int? HistTagId { get; }
    int? HistGroupId { get; }
    int? HistLicensingRoleId { get; }
    int? HistScheduleId { get; }
    int? HistTaskId { get; }
    int? HistDataConnectionId { get; }
    int? HistConfigId { get; }
    int? HistCapabilityId { get; }
    int? HistRemoteAgentId { get; }
    int? HistFlowId { get; }
    int? HistDataRoleId { get; }
    int? HistDatabaseId { get; }
    int? HistTableId { get; }
    int? HistColumnId { get; }
    int? HistMetricId { get; }
    int? HistPublishedConnectionId { get; }
    int? HistCollectionId { get; }
    int? HistFlowDraftId { get; }
    int? HistDataQualityIndicatorId { get; }
  }
}
