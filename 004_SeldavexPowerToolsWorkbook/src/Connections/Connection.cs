/*
 * Wraps one set of raw data-source connection XML elements and exposes typed connection settings
 * over them. Every getter and setter goes through RawCommonConnections, which picks the named
 * connections when there are any and the plain connections otherwise. Reads return the first
 * usable value found across that set, while writes are applied to every element in it so the
 * copies stay in step. A connection can be attached to at most one DataSource at a time, and the
 * attach, detach and flush steps call virtual hooks that subclasses override. Subclasses build
 * their public properties from the protected Raw* properties and the server, port and file
 * helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    using Physical.FeatureFlag;

    /// <summary>
    /// Base type for concrete connection kinds, which add their own properties on top of the shared
    /// raw accessors and hooks defined here.
    /// </summary>
    public abstract class Connection : IBufferChanges
    {
        /// <summary>
        /// Null until AttachDataSource succeeds and null again after DetachDataSource;
        /// GetPackagedFile returns null while it is unset.
        /// </summary>
        internal DataSource DataSource { get; private set; }

        /// <summary>
        /// In Tableau Server 10.x and newer, when connected to Tableau Server,
        /// authentication to underlying data sources can be defined to use the hosted keychain.
        /// Setting this value must be a complete XML snippet which is injected to the XML as described.
        /// </summary>
        /// <example>
        /// <dis><sharedWorkbookCredentialsMode>specify_keychains</sharedWorkbookCredentialsMode></dis>
        /// <dis>
        /// <credentials>
        ///     <keychain>
        ///         <value>
        ///             <keyChainItem>
        ///                 <username>test</username>
        ///                 <isSensitive>true</isSensitive>
        ///                 <id>KEYCHAIN-ITEM-ID</id>
        ///                 <authType>Keychain</authType>
        ///             </keyChainItem>
        ///         </value>
        ///     </keychain>
        /// </credentials>
        /// </dis>
        /// <dis>
        /// <extendeds>
    	///     <preconnect />
    	/// </extendeds>
        /// </dis>
        /// <dis><execution /></dis>
        /// </example>
        public string KeychainAuthenticationOverride { get; set; } = string.Empty;

        /// <summary>
        /// Raw must be assigned before Type, because Type is derived from RawCommonConnections,
        /// which reads Raw; the named connections are therefore used for the type when they exist.
        /// </summary>
        protected internal Connection(IRawDataSourceConnection xml)
        {
            Raw = Guard.AgainstNull(xml, nameof(xml));
            Type = ConnectionType.FromFeatureFlaggedConnection(RawCommonConnections);
            DataPreparation = new DataPreparationOptions(xml);
        }

        /// <summary>
        /// Builds a fresh single-connection XML tree instead of wrapping existing XML. A null type
        /// throws before anything is built.
        /// </summary>
        protected internal Connection(IConnectionType connectionType)
        {
            if (connectionType == null)
            {
                throw new ArgumentNullException(nameof(connectionType));
            }

            // The new connection is seeded with a calculation named "[Number of Records]" whose
            // formula is "1".
            var column = new DataConnectionCalculations.CalculationLocalType();
            column.Column.SetSingleValue("[Number of Records]");
            column.Formula.SetSingleValue("1");

            var calculations = new DataConnectionCalculations
            {
                Calculation = new List<DataConnectionCalculations.CalculationLocalType> { column }
            };

            var defaultConnection = new DataConnection
            {
                Calculations = new List<DataConnectionCalculations> { calculations }
            };

            // The class attribute is set to the type's token.
            defaultConnection.Class.SetSingleValue(connectionType.Token);

            Raw = new RawDataSourceConnection(new[] { defaultConnection }, null);
            Type = connectionType;
            // Built from the newly created Raw, since there is no caller-supplied XML in this
            // constructor.
            DataPreparation = new DataPreparationOptions(Raw);
        }

        public IDataPreparationOptions DataPreparation { get; }

        public IConnectionType Type { get; }

        /// <summary>
        /// Named connections take precedence, so once any exist, plain connections are neither read
        /// nor written by any helper in this class.
        /// </summary>
        protected internal IEnumerable<DataConnection> RawCommonConnections =>
            Raw.NamedConnections.IsNullOrEmpty() ? Raw.Connections : Raw.NamedConnections;

        protected internal IRawDataSourceConnection Raw { get; }

        public WorkbookAuthMode WorkbookAuthMode
        {
            // A missing or unparsable value reads as Invalid. Setting Invalid passes null to
            // SetRawEnum, which clears the attribute on every raw connection instead of writing a
            // value.
            get => GetRawEnum<WorkbookAuthMode>(c => c.WorkgroupAuthMode) ?? WorkbookAuthMode.Invalid;
            set => SetRawEnum<WorkbookAuthMode>(c => c.WorkgroupAuthMode, value == WorkbookAuthMode.Invalid ? null : (WorkbookAuthMode?)value);
        }

        /// <summary>
        /// Builds a one-line summary such as "Name, File: a.csv, Tables: t1, t2, Custom SQL: select
        /// 1", adding each part only when the subclass implements the matching interface.
        /// </summary>
        public override string ToString()
        {
            var sb = Type.FriendlyName;

            if (this is IFileBasedConnection fileBasedConnection && fileBasedConnection.FileName != null)
            {
                sb = sb + ", File: " + fileBasedConnection.FileName;
            }

            if (this is ITableSpecificConnection tableSpecificConnection)
            {
                var tableNames = tableSpecificConnection.GetTableNames().ToArray();
                if (tableNames.Length > 0)
                {
                    sb += ", ";
                    // One table yields "Table: t1"; two or more yield "Tables: t1, t2".
                    if (tableNames.Length > 1)
                    {
                        sb += "Tables: ";
                    }
                    else
                    {
                        sb += "Table: ";
                    }
                    sb += string.Join(", ", tableNames);
                }
            }

            if (this is ICustomSqlConnection customSqlConnection)
            {
                foreach (var query in customSqlConnection.GetCustomSqlQueries())
                {
                    // Queries with null or empty text are left out, so a custom SQL connection
                    // with no text adds nothing.
                    if (!string.IsNullOrEmpty(query.QueryText))
                    {
                        sb = sb + ", " + query.Caption + " SQL: " + query.QueryText;
                    }
                }
            }

            return sb;
        }

        /// <summary>
        /// Attaching the same data source again does nothing. Attaching a different one while
        /// already attached throws, so callers must detach first.
        /// </summary>
        internal void AttachDataSource(DataSource ds)
        {
            if (ds == null)
            {
                throw new ArgumentNullException(nameof(ds));
            }

            if (Equals(ds, DataSource))
            {
                return;
            }
            if (DataSource != null)
            {
                throw new InvalidOperationException(
                    "Connection is already attached to a data source. Must detach first.");
            }
            DataSource = ds;
            // Runs after the field is set, so an override can already use DataSource.
            OnDataSourceAttached();
        }

        /// <summary>
        /// Does nothing when the connection is not attached.
        /// </summary>
        internal void DetachDataSource()
        {
            if (DataSource != null)
            {
                // The hook runs before the field is cleared, so an override can still reach the
                // outgoing DataSource.
                OnDataSourceDetaching();
                DataSource = null;
            }
        }

        protected virtual void OnDataSourceAttached()
        {

        }

        protected virtual void OnDataSourceDetaching()
        {

        }

        /// <summary>
        /// Explicit interface implementation, so flushing is only reachable through IBufferChanges
        /// and always goes to OnSaving.
        /// </summary>
        void IBufferChanges.FlushChanges()
        {
            OnSaving();
        }

        protected virtual void OnSaving()
        {

        }

        /// <summary>
        /// Subclasses call this to reject operations that cannot be applied while the connection
        /// uses named connections.
        /// </summary>
        protected void AssertNotANamedConnection()
        {
            if (!Raw.NamedConnections.IsNullOrEmpty())
            {
                throw new NamedConnectionNotSupportedException();
            }
        }

        /// <summary>
        /// Default validity test for GetRawValue: it accepts any non-null value.
        /// </summary>
        private bool IsNonDefault<T>(T val) => !Equals(val, null);

        /// <summary>
        /// Returns the first value that passes the validity test, walking the connections in order.
        /// For example, with two connections whose DbName values are "" and "sales", GetRawString
        /// returns "sales".
        /// </summary>
        protected T GetRawValue<T>(Func<DataConnection, XFeatureFlagTypedAttributeList<T>> prop, Func<T, bool> valid = null)
        {
            valid = valid ?? IsNonDefault;
            foreach (var conn in RawCommonConnections)
            {
                var val = prop(conn).DefaultNonEmptyValue();
                if (valid(val))
                {
                    return val;
                }
            }

            // Nothing passed the test, so the result is null for reference and nullable types and
            // the type's default otherwise.
            return default(T);
        }

        /// <summary>
        /// Empty strings count as absent, so a later connection with real text wins over an earlier
        /// blank one.
        /// </summary>
        protected string GetRawString(Func<DataConnection, XFeatureFlagTypedAttributeList<string>> prop)
            => GetRawValue(prop, s => !string.IsNullOrEmpty(s));

        /// <summary>
        /// Returns the first value that DefaultParsableValue turns into a non-null T, and null when
        /// no connection has one.
        /// </summary>
        protected T? GetRawEnum<T>(Func<DataConnection, XFeatureFlagTypedAttributeList<string>> prop)
            where T : struct, IConvertible
        {
            foreach (var conn in RawCommonConnections)
            {
                var val = prop(conn).DefaultParsableValue<T>();
                if (val != null)
                    return val;
            }

            return null;
        }

        /// <summary>
        /// Writes the same value to every connection in the current set, so later reads get the
        /// same answer whichever element is found first.
        /// </summary>
        protected void SetRawValue<T>(Func<DataConnection, XFeatureFlagTypedAttributeList<T>> prop, T value)
        {
            foreach (var rawConn in RawCommonConnections)
                prop(rawConn).SetAllOrCreateSingle(value);
        }

        protected void SetRawString(Func<DataConnection, XFeatureFlagTypedAttributeList<string>> prop, string value)
            => SetRawValue(prop, value);

        /// <summary>
        /// A null value clears the attribute on every connection. Any other value is converted with
        /// GetSeldavexValue and written as a string.
        /// </summary>
        protected void SetRawEnum<T>(Func<DataConnection, XFeatureFlagTypedAttributeList<string>> prop, T? value)
            where T : struct, IConvertible
        {
            if (value == null)
            {
                foreach (var rawConn in RawCommonConnections)
                    prop(rawConn).Clear();
            }
            else
            {
                SetRawValue(prop, value.Value.GetSeldavexValue());
            }
        }

        protected string RawDatabaseName
        {
            get => GetRawString(c => c.DbName);
            set => SetRawString(c => c.DbName, value);
        }

        protected string RawDirectory
        {
            get => GetRawString(c => c.Directory);
            set => SetRawString(c => c.Directory, value);
        }

        /// <summary>
        /// Reads the first non-null extract update time. Setting writes the value to every
        /// connection, including null.
        /// </summary>
        public DateTime? RawExtractUpdateTime
        {
            get
            {
                foreach (var conn in RawCommonConnections)
                {
                    var val = conn.GetExtractUpdateTime();
                    if (val != null)
                        return val;
                }

                return null;
            }
            set
            {
                foreach (var conn in RawCommonConnections)
                    conn.SetExtractUpdateTime(value);
            }
        }

        protected string RawFileName
        {
            get => GetRawString(c => c.FileName);
            set => SetRawString(c => c.FileName, value);
        }

        protected string RawOneTimeSql
        {
            get => GetRawString(c => c.OneTimeSql);
            set => SetRawString(c => c.OneTimeSql, value);
        }

        protected string RawPassword
        {
            get => GetRawString(c => c.Password);
            set => SetRawString(c => c.Password, value);
        }

        /// <summary>
        /// Null, zero and negative values all remove the Port setting from every connection instead
        /// of writing it. For example, 0 clears it and 5432 is written to each connection.
        /// </summary>
        protected int? RawPort
        {
            get => GetRawValue(c => c.Port);
            set
            {
                if (value.GetValueOrDefault() <= 0)
                {
                    foreach (var rawConn in RawCommonConnections)
                    {
                        rawConn.Port = null;
                    }
                }
                else
                {
                    SetRawValue(c => c.Port, value.Value);
                }
            }
        }

        protected string RawSchema
        {
            get => GetRawString(c => c.Schema);
            set => SetRawString(c => c.Schema, value);
        }

        protected string RawServer
        {
            get => GetRawString(c => c.Server);
            set => SetRawString(c => c.Server, value);
        }

        protected string RawService
        {
            get => GetRawString(c => c.Service);
            set => SetRawString(c => c.Service, value);
        }

        protected string RawUsername
        {
            get => GetRawString(c => c.Username);
            set => SetRawString(c => c.Username, value);
        }
        protected string RawInstanceUrl
        {
            get => GetRawString(c => c.InstanceUrl);
            set => SetRawString(c => c.InstanceUrl, value);
        }

        /// <summary>
        /// Set the Tableau 9 style connection settings for port in field applied
        /// as ServerName:Port from legacy implementation
        /// </summary>
        /// <param name="port"></param>
        protected void SetPortInServerField(int? port, string separator)
        {
            // The server part is read once, before the loop, so every connection gets the same
            // server. For example, with a field of "db01:1521", separator ":" and port 1600, each
            // field becomes "db01:1600"; with port 0 or null it becomes "db01".
            var server = GetServerFromServerField(separator);
            foreach (var rawConn in RawCommonConnections)
            {
                if (port.GetValueOrDefault() <= 0)
                {
                    rawConn.Server.SetAllOrCreateSingle(server);
                }
                else
                {
                    rawConn.Server.SetAllOrCreateSingle(server + separator + port.ToString());
                }
            }
        }

        /// <summary>
        /// Retrieve the Tableau 9 port connection setting from field
        /// as ServerName:Port from a legacy implementation
        /// </summary>
        /// <returns></returns>
        protected int? GetPortFromServerField(string separator)
        {
            // Only the segment right after the first separator is parsed. "db01:1521" gives 1521,
            // while "db01" and "db01:abc" are skipped and the search moves on to the next value or
            // connection.
            foreach (var rawConn in RawCommonConnections)
            {
                if (!rawConn.Server.IsNullOrEmpty())
                {
                    foreach (var value in rawConn.Server.NonEmptyAttributeValues())
                    {
                        var serverParts = value.Split(new[] { separator }, StringSplitOptions.None);
                        if (serverParts.Length >= 2 && int.TryParse(serverParts[1].Trim(), out var port))
                        {
                            return port;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Retrieve the Tableau 9 server name from the legacy ServerName:port
        /// implementation
        /// </summary>
        /// <returns></returns>
        protected string GetServerFromServerField(string separator)
        {
            // String.Split always returns at least one element, so the first non-empty value found
            // decides the result. Its text before the separator is returned trimmed, for example
            // "db01" from "db01 :1521".
            foreach (var rawConn in RawCommonConnections)
            {
                if (!rawConn.Server.IsNullOrEmpty())
                {
                    foreach (var value in rawConn.Server.NonEmptyAttributeValues())
                    {
                        var serverParts = value.Split(new[] { separator }, StringSplitOptions.None);
                        if (serverParts.Length >= 1)
                        {
                            return serverParts[0].Trim();
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Keeps the port already stored in the field. For example, with an existing field of
        /// "db01:1521", SetServerInServerField("db02", ":") writes "db02:1521" to every connection.
        /// </summary>
        protected void SetServerInServerField(string server, string separator)
        {
            var port = GetPortFromServerField(separator);
            // When no port is stored, port is null, so this lifted comparison is false and the
            // server is written without a port.
            if (port > 0)
            {
                server = server + separator + port.Value.ToString();
            }

            foreach (var rawConn in RawCommonConnections)
            {
                rawConn.Server.SetAllOrCreateSingle(server);
            }
        }

        /// <summary>
        /// Splits the path into its two attributes; for example, "C:\data\sales.xlsx" becomes
        /// directory "C:\data" and file name "sales.xlsx".
        /// </summary>
        protected void SetFileNameAndDirectory(string fileName)
        {
            foreach (var rawConn in RawCommonConnections)
            {
                rawConn.Directory.SetAllOrCreateSingle(System.IO.Path.GetDirectoryName(fileName));
                rawConn.FileName.SetAllOrCreateSingle(System.IO.Path.GetFileName(fileName));
            }
        }

        /// <summary>
        /// Returns the combined path from the first connection that has a directory or a file name,
        /// and an empty string when none has either.
        /// </summary>
        protected string GetFileNameAndDirectory()
        {
            foreach (var rawConn in RawCommonConnections)
            {
                var directory = rawConn.Directory.DefaultNonEmptyValue() ?? string.Empty;
                var filename = rawConn.FileName.DefaultNonEmptyValue() ?? string.Empty;
                // A connection with only one of the two parts still counts; Path.Combine then
                // returns just that part.
                if (!string.IsNullOrEmpty(directory) || !string.IsNullOrEmpty(filename))
                {
                    return System.IO.Path.Combine(directory, filename);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns null for a blank name or while detached. Otherwise the lookup goes to the
        /// attached data source's container.
        /// </summary>
        protected PackagedFile GetPackagedFile(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName) || DataSource == null)
            {
                return null;
            }

            return DataSource.GetContainerPackagedFile(fileName);
        }

        /// <summary>
        /// Does nothing when there is no instance URL. Otherwise it replaces oldServer with
        /// newServer using ReplaceInsensitive and writes the result back to every connection
        /// through RawInstanceUrl.
        /// </summary>
        protected void ReplaceInstanceUrlServer(string oldServer, string newServer)
        {
            var existingUrl = RawInstanceUrl;
            if(existingUrl.IsNullOrEmpty())
                return;

            RawInstanceUrl = existingUrl.ReplaceInsensitive(oldServer, newServer);
        }
    }
}
