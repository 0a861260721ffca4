/*
 * Immutable record pairing environment, site and content identifiers with two timestamps; equality
 * compares all five values.
 */
using System;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

public record ExtractHealthJournalContentGroup(int EnvironmentId, long SiteId, TableauContentId ContentId, DateTime MinEffectiveAt, DateTime MinInsertedAt);
