/*
 * Defines the yellow and red extract-health thresholds of a server environment, each as an hours
 * value and a multiplier. New instances take their defaults from
 * ExtractHealthSystemDefaultThreshold.Latest. ThresholdNumbersMatches compares only the four
 * numbers.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    public class ExtractHealthThreshold : Identifiable<Guid>
    {
        /// <summary>
        /// These bounds feed the Range attributes below. They are checked only when data-annotation
        /// validation runs, not on assignment.
        /// </summary>
        public const int MinHours = 1;
        public const int MaxHours = 2232;

        public const int MinMultiplier = 1;
        public const int MaxMultiplier = 2232;

        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public override Guid Id { get; set;  }

        public int EnvironmentId { get; set; }
        public ServerEnvironment Environment { get => _environment ?? throw new UninitializedPropertyException(nameof(Environment)); set => _environment = value; }
        private ServerEnvironment? _environment;

        public bool IsUserSpecified { get; set; }

        [Range(MinMultiplier, MaxMultiplier)]
        public int YellowMultiplier { get; set;  } = ExtractHealthSystemDefaultThreshold.Latest.YellowMultiplier;

        [Range(MinHours, MaxHours)]
        public int YellowHours { get; set;  } = ExtractHealthSystemDefaultThreshold.Latest.YellowHours;

        [Range(MinMultiplier, MaxMultiplier)]
        public int RedMultiplier { get; set;  } = ExtractHealthSystemDefaultThreshold.Latest.RedMultiplier;

        [Range(MinHours, MaxHours)]
        public int RedHours { get; set;  } = ExtractHealthSystemDefaultThreshold.Latest.RedHours;

        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTime InsertedAt { get => _insertedAt.EnsureUtcKind(); set => _insertedAt = value.EnsureUtcKind(); }
        private DateTime _insertedAt;

        /// <summary>
        /// Ignores Id, EnvironmentId, IsUserSpecified and InsertedAt, so two rows from different
        /// environments can match. A null argument throws NullReferenceException.
        /// </summary>
        public bool ThresholdNumbersMatches(ExtractHealthThreshold other)
        {
            return other.YellowHours == YellowHours &&
                   other.YellowMultiplier == YellowMultiplier &&
                   other.RedHours == RedHours &&
                   other.RedMultiplier == RedMultiplier;
        }
    }
}
