/*
 * One recorded run of a TableauProcess: its OS process id and parent id, start time, command and
 * arguments, plus nullable end time and exit code.
 */
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Server.Data.DataAnnotations;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public class TableauProcessHistory : Identifiable<int>
    {
        private TableauProcess _process;
        private DateTime _startTimestampUtc;
        private DateTime? _endTimestampUtc;

        public override int Id { get; set; }
        public int ProcessId { get; set; }
        /// <summary>
        /// Throws UninitializedPropertyException when read before the process is loaded or
        /// assigned.
        /// </summary>
        public TableauProcess Process { get => _process ?? throw new UninitializedPropertyException(nameof(Process)); set => _process = value; }
        public long PID { get; set; }
        public long ParentPID { get; set; }
        /// <summary>
        /// Both timestamps pass through EnsureUtcKind on get and on set.
        /// </summary>
        public DateTime StartTimestampUtc { get => _startTimestampUtc.EnsureUtcKind(); set => _startTimestampUtc = value.EnsureUtcKind(); }
        [MaxLength(2048)]
        public string StartCommand { get; set; }
        /// <summary>
        /// Arguments map to an unbounded text column, while StartCommand is capped at 2048
        /// characters.
        /// </summary>
        [Column(TypeName = "text")]
        public string StartArguments { get; set; }
        public DateTime? EndTimestampUtc { get => _endTimestampUtc.EnsureUtcKind(); set => _endTimestampUtc = value.EnsureUtcKind(); }
        public int? EndStatusCode { get; set; }
    }
}
