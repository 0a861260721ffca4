using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    /// <summary>
    /// Encapsulates all required data for a Hyper query execution
    /// </summary>
    [Index(nameof(StartTimestampUtc))]
    [Index(nameof(Duration))]
    [Index(nameof(QueryHash))]
    [Index(nameof(Spooling))]
    [Index(nameof(PeakMemory))]
    [Index(nameof(RowCount))]
    public class HyperQueryExecution : Identifiable<System.Guid>
    {
        /// <summary>
        /// Unique ID for instance
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public override Guid Id { get; set; }

        /// <summary>
        /// Represents the hash that represents a query. This hash is normalized such that if the same query is executed with different literals, it will still have the same hash. This allows for aggregating data about the "type" of query that is being executed.
        /// </summary>
        public string QueryHash { get; set; } = string.Empty;

        /// <summary>
        /// Represents the start time of the execution in UTC time.
        /// </summary>
        public DateTime StartTimestampUtc { get; set; }
        
        /// <summary>
        /// Represents the end time of the execution in UTC time.
        /// </summary>
        public DateTime EndTimestampUtc { get; set; }
        
        /// <summary>
        /// Backing field for TableauProcess. It stays null until the navigation is assigned or
        /// loaded.
        /// </summary>
        private TableauProcess _tableauProcess;
        
        /// <summary>
        /// The ID for the process that created this event
        /// (required, no default)
        /// </summary>
        public int TableauProcessId { get; set; }

        /// <summary>
        /// Process what produced the Hyper query
        /// </summary>
        public TableauProcess TableauProcess
        {
            // Reading the navigation before it has been loaded or set throws instead of returning
            // null. Use TableauProcessId when only the key is needed.
            get => _tableauProcess ?? throw new UninitializedPropertyException(nameof(TableauProcess));
            set => _tableauProcess = value;
        } 
        

        /// <summary>
        /// Represents the Tableau Server process that produced the Hyper query
        /// </summary>
        public string LogProcess { get; set; } = string.Empty;

        /// <summary>
        /// Boolean indicating that the execution spooled data to disk, writing the data instead to disk.
        /// </summary>
        public bool Spooling { get; set; }

        /// <summary>
        /// The peak memory usage in bytes of the execution
        /// </summary>
        [Column(TypeName = "decimal(18,4)")]
        public decimal PeakMemory { get; set; }

        /// <summary>
        /// The total number of rows in the result set. For queries thta do not have a result set (For example, an INSERT query), the value will be 0.
        /// </summary>
        public int RowCount { get; set; }

        /// <summary>
        /// The VizQL session id that led to the issuing of this query. May be null, for instance, if this was a manually executed query
        /// </summary>
        public long? VizQLSessionId { get; set; }

        /// <summary>
        /// Vizql session that led to the issuing of this query. May be null
        /// </summary>
        public VizQLSession VizQLSession { get; set; }
        
        /// <summary>
        /// The gateway request that led to the issuing of this query.
        /// </summary>
        public long? GatewayRequestId { get; set; }
        
        /// <summary>
        /// Get the gateway request instance that led to the issuing of this query.
        /// </summary>
        public GatewayRequest GatewayRequest { get; set; }
        
        /// <summary>
        /// The extract refresh that led to the issuing of this query
        /// </summary>
        public long? TableauBackgroundJobId { get; set; }

        /// <summary>
        /// Get the extract refresh that led to the issuing of this query
        /// </summary>
        public TableauBackgroundJob TableauBackgroundJob { get; set; }

        /// <summary>
        /// Timestamp of the row insertion into the repository's database.
        /// </summary>
        /// <remarks>Generated on insert in database.</remarks>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTime InsertedAtUtc
        {
            // Both get and set normalise the kind to UTC. The column value itself is computed by
            // the database on insert.
            get => _insertedAtUtc.EnsureUtcKind();
            set => _insertedAtUtc = value.EnsureUtcKind();
        }

        /// <summary>
        /// Gets the duration of the query
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetDuration()
        {
            // This is computed in memory from the two timestamps. It may differ from the
            // database-computed Duration until the entity is reloaded, for example when the
            // timestamps were edited after insert. A start of 12:00:00 and an end of 12:00:01.5
            // give 1.5 seconds.
            return EndTimestampUtc.Subtract(StartTimestampUtc);
        }
        
        /// <summary>
        /// Represents the duration of the query execution
        /// (using a subtraction behind the scenes in the database to make speedy)
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public TimeSpan Duration { get; set; }

        /// <summary>
        /// The number of columns in the result set. For queries thta do not have a result set (For example, an INSERT query), the value will be 0.
        /// </summary>
        public int ColumnCount { get; set; }

        /// <summary>
        /// Backing field for InsertedAtUtc.
        /// </summary>
        private DateTime _insertedAtUtc;
    }
}
