/*
 * Entity holding one set of totals for a container on a UTC date. It records view request, query,
 * extract query and extract refresh durations in milliseconds, plus extract disk space in
 * kilobytes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Models;

public class DailyAggregate : Identifiable<long>
{
    /// <summary>
    /// The database assigns Id on insert.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public override long Id { get; set; }

    public long ContainerId { get; set; }
    public TableauContainer Container { get; set; }

    public DateTime DateUtc { get; set; }

    public long TotalViewRequestDurationMilliseconds { get; set; }

    public long TotalQueryDurationMilliseconds { get; set; }

    public long TotalExtractQueryDurationMilliseconds { get; set; }

    public long TotalExtractRefreshJobDurationMilliseconds { get; set; }

    public long TotalExtractDiskSpaceKB { get; set; }
}
