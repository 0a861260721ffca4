/*
 * Entity recording a data migration's id, its state flags and text, and its elapsed time and
 * progress estimate as of the last update.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Models;

public class DataMigrationHistory : Identifiable<int>
{
    [Key]
    public override int Id { get; set; }

    public bool IsInitialized { get; set; }

    public bool IsFinalized { get; set; }

    public bool IsCompleted { get; set; }

    [Required]
    public string MigrationId { get; set; }

    public string State { get; set; }

    public TimeSpan Elapsed { get; set; }

    public DateTime LastUpdatedAtUtc { get; set; }

    public TimeSpan EstimatedTimeRemaining { get; set; }

    /// <summary>
    /// Validated as a fraction from 0 to 1, so half done is stored as 0.5, not 50.
    /// </summary>
    [Range(0, 1)]
    public decimal EstimatedPercentComplete { get; set; }
}
