/*
 * Holds one archived Tableau data query execution as a flat row. It copies the query text,
 * connection type, result count and request ids, together with the Tableau server and environment
 * details, and lists its columns through GetRowData. Its timestamps and Duration are non-nullable,
 * unlike those of the background job row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Archive
{
    public class TableauDataQueryArchiveRow : IArchiveDataRow
    {
        /// <summary>
        /// Fixed at 1 for this row type and not yielded as a column.
        /// </summary>
        public int DataSetSchemaVersion => 1;

        public DateTime ArchiveCreatedTimestampUtc { get; set; }
        
        public long PtsQueryExecutionId { get; set; }

        public DateTime StartTimestampUtc { get; set; }

        public DateTime EndTimestampUtc { get; set; }

        public TimeSpan Duration { get; set; }

        public string TableauRequestId { get; set; }

        public long? PtsGatewayRequestId { get; set; }

        public long ResultCount { get; set; }

        public long? PtsQueryId { get; set; }

        public string QueryText { get; set; }

        public string ConnectionType { get; set; }

        public int PtsServerId { get; set; }

        public string TableauServerHostName { get; set; }

        public string TableauServerName { get; set; }

        public string TableauServerDescription { get; set; }
        
        public int PtsEnvironmentId { get; set; }
        
        public string EnvironmentToken { get; set; }

        public string EnvironmentName { get; set; }

        public string TableauServerGatewayUrl { get; set; }

        /// <summary>
        /// Yields name and value pairs in declaration order, except that ArchiveCreatedTimestampUtc
        /// comes last. Column names come from nameof, so renaming a property renames its column.
        /// </summary>
        public IEnumerable<(string ColumnName, object Value)> GetRowData()
        {
            yield return (nameof(this.PtsQueryExecutionId), this.PtsQueryExecutionId);
            yield return (nameof(this.StartTimestampUtc), this.StartTimestampUtc);
            yield return (nameof(this.EndTimestampUtc), this.EndTimestampUtc);
            yield return (nameof(this.Duration), this.Duration);
            yield return (nameof(this.TableauRequestId), this.TableauRequestId);
            yield return (nameof(this.PtsGatewayRequestId), this.PtsGatewayRequestId);
            yield return (nameof(this.ResultCount), this.ResultCount);
            yield return (nameof(this.PtsQueryId), this.PtsQueryId);
            yield return (nameof(this.QueryText), this.QueryText);
            yield return (nameof(this.ConnectionType), this.ConnectionType);
            yield return (nameof(this.PtsServerId), this.PtsServerId);
            yield return (nameof(this.TableauServerHostName), this.TableauServerHostName);
            yield return (nameof(this.TableauServerName), this.TableauServerName);
            yield return (nameof(this.TableauServerDescription), this.TableauServerDescription);
            yield return (nameof(this.PtsEnvironmentId), this.PtsEnvironmentId);
            yield return (nameof(this.EnvironmentToken), this.EnvironmentToken);
            yield return (nameof(this.EnvironmentName), this.EnvironmentName);
            yield return (nameof(this.TableauServerGatewayUrl), this.TableauServerGatewayUrl);
            yield return (nameof(this.ArchiveCreatedTimestampUtc), this.ArchiveCreatedTimestampUtc);
        }

        /// <summary>
        /// Identifies the row by its source execution; PtsQueryExecutionId 42 prints
        /// "TableauDataQueryExecution.Id: 42".
        /// </summary>
        public override string ToString()
        {
            return $"{nameof(TableauDataQueryExecution)}.{nameof(TableauDataQueryExecution.Id)}: {this.PtsQueryExecutionId}";
        }
    }
}
