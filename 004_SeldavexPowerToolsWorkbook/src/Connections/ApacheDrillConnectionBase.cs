using System.Collections.Generic;
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// Abstract base class for ApacheDrill connections.
    /// </summary>
    public abstract class ApacheDrillConnectionBase : Connection, ISecureConnection, IUserConnection, IPasswordProtectedConnection, IServerConnection,
        IServerNameConnection, ICustomSqlConnection, ITableSpecificConnection, ISupportInitialSql, IServiceConnection, ISchemaAsDatabaseConnection,
        IDatabaseConnection, ISchemaConnection
    {
        /// <summary>
        /// Custom SQL and table lookups are delegated to helpers built over this connection, so
        /// every Drill subtype shares one reading of the XML.
        /// </summary>
        private readonly ICustomSqlConnection _customSql;
        private readonly ITableSpecificConnection _tables;

        /// <summary>
        /// Use when creating a connection
        /// </summary>
        /// <param name="xml">The raw XML.</param>
        internal ApacheDrillConnectionBase(IRawDataSourceConnection xml)
            : base(xml)
        {
            _customSql = new CustomSqlConnectionHelper(this);
            // Table relations here are keyed by plain table name, unlike Azure Synapse which uses
            // schema-prefixed relations.
            _tables = new TableRelationHelper<TableNameConnectionRelation>(this);
        }

        /// <summary>
        /// Gets or sets the AuthenticationType for this connection
        /// </summary>
        /// <value>The ApacheDrillAuthenticationType.</value>
        public ApacheDrillAuthenticationType ApacheDrillAuthType
        {
            get
            {
                // The first connection whose attribute parses to a Drill authentication type wins;
                // later connections are not consulted once one is found.
                foreach (var conn in RawCommonConnections)
                {
                    ApacheDrillAuthenticationType? rawAuthType = (conn.AuthenticationType).DefaultParsableValue<ApacheDrillAuthenticationType>();
                    // A null parse means the attribute is missing or not a recognised value, so
                    // the search moves on to the next connection.
                    if (rawAuthType != null)
                    {
                        return rawAuthType.GetValueOrDefault();
                    }
                }

                // The Tableau default is Noauthentication.
                return ApacheDrillAuthenticationType.None;
            }
            set
            {
                // Set the connection type value.
                string? valueOrNothing = value.GetSeldavexValue();
                // A value with no Tableau string form is written as removal of the attribute on
                // every common connection, not as an empty value.
                if (valueOrNothing == null)
                {
                    foreach (var c in RawCommonConnections)
                    {
                        c.AuthenticationType = null;
                    }
                }
                else
                {
                    // The Tableau value is stored as an integer, so it must parse with the XML
                    // culture; a non-numeric Tableau value would throw here.
                    SetRawValue(c => c.AuthenticationType, int.Parse(valueOrNothing, TableauCulture.XmlCulture));
                }
            }
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        public string Password
        {
            get { return this.RawPassword; }
            set { this.RawPassword = value; }
        }

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// <value>The username.</value>
        public string Username
        {
            get { return this.RawUsername; }
            set { this.RawUsername = value; }
        }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        /// <value>The port.</value>
        public int? Port
        {
            get { return this.RawPort; }
            set { this.RawPort = value; }
        }

        /// <summary>
        /// Gets or sets the server.
        /// </summary>
        /// <value>The server.</value>
        public string Server
        {
            get { return this.RawServer; }
            set { this.RawServer = value; }
        }

        /// <summary>
        /// Gets or sets the service.
        /// </summary>
        /// <value>The service.</value>
        public string Service
        {
            get { return this.RawService; }
            set { this.RawService = value; }
        }

        /// <summary>
        /// Gets or sets the connection type.
        /// </summary>
        /// <value>The ApacheDrillType.</value>
        public ApacheDrillType ConnectionType
        {
            get
            {
                // A missing or unparsable type falls back to the enum's default member rather than
                // null.
                return GetRawEnum<ApacheDrillType>(c => c.ConnectionType).GetValueOrDefault();
            }
            set
            {
                SetRawEnum<ApacheDrillType>(c => c.ConnectionType, value);
            }
        }

        /// <summary>
        /// retrieve all tables associated with this connection
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetTableNames()
        {
            return _tables.GetTableNames();
        }

        /// <summary>
        /// retrieve logical tables and relations
        /// </summary>
        /// <returns></returns>
        public IConnectionRelation[] GetTables()
        {
            return _tables.GetTables();
        }

        /// <summary>
        /// Gets the custom sql queries associated with this connection
        /// </summary>
        /// <returns></returns>
        public IReadOnlyList<ICustomSqlQuery> GetCustomSqlQueries()
        {
            return _customSql.GetCustomSqlQueries();
        }

        /// <summary>
        /// Gets or sets the initial sql connection attribute
        /// </summary>
        /// <value>The initial SQL.</value>
        public string InitialSql
        {
            get
            {
                return this.RawOneTimeSql;
            }
            set
            {
                this.RawOneTimeSql = value;
            }
        }

        /// <summary>
        /// Gets or sets the database name.
        /// </summary>
        /// <value>The name of the database.</value>
        public string DatabaseName
        {
            get
            {
                // DatabaseName and Schema both read and write the same schema attribute, so
                // setting one always changes the other.
                return this.RawSchema;
            }
            set
            {
                this.RawSchema = value;
            }
        }

        /// <summary>
        /// The schema that the connection is bound to
        /// </summary>
        public string Schema
        {
            get
            {
                // Shares storage with DatabaseName; the last of the two to be set wins.
                return this.RawSchema;
            }
            set
            {
                this.RawSchema = value;
            }
        }
    }
}
