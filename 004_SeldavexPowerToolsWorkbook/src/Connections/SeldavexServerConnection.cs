using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using static Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources;

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// Handles published data source connections. The database-name slot holds either the
    /// repository id or, on the file channel, the packaged file name.
    /// </summary>
    [SeldavexConnectionType("sqlproxy")]
    public sealed class SeldavexServerConnection : Connection, IServerConnection, IServerNameConnection, IFileBasedConnection, IPackagedFileConnection
    {
        private string _siteId;

        /// <summary>
        /// Rejects named connections at load; this type only works against the unnamed connection
        /// layout.
        /// </summary>
        internal SeldavexServerConnection(IRawDataSourceConnection xml)
            : base(xml)
        {
            AssertNotANamedConnection();
        }

        /// <summary>
        /// Creates a new Seldavex Server (sqlproxy) connection for the logical model using a Seldavex Server 
        /// URL, Seldavex Server Site, and published data source repository URL.
        /// </summary>
        [Obsolete("The ability to create new data sources and connections using the Logical API was removed in 1.13.0 due to the complexity of properly supporting these features with Seldavex 10's new cross database JOIN functionality. The recommended alternative is to create a \"template\" TDS file for the type of data connection you need and use the Logical API to manipulate this TDS as needed by editing, copying, or importing it into workbooks.")]
        internal SeldavexServerConnection(Uri server, string siteUrlNamespace, string repositoryUrl)
            : base(ConnectionType.TableauServer)
        {
            // Only http and https map to a channel; any other scheme, including a relative URI,
            // throws before any field is written.
            if (string.Equals(server.Scheme, "http", StringComparison.OrdinalIgnoreCase))
                SetRawEnum<TableauServerChannel>(c => c.Channel, TableauServerChannel.Http);
            else if (string.Equals(server.Scheme, "https", StringComparison.OrdinalIgnoreCase))
                SetRawEnum<TableauServerChannel>(c => c.Channel, TableauServerChannel.Https);
            else
                throw new ArgumentException("server must be an HTTP and HTTPS absolute URL", nameof(server));

            Server = server.Host;
            if (server.LocalPath != "/") {
                Server += server.LocalPath;
            }

            // Uri.Port reports the scheme default when none is given, so Port is always set here,
            // for example 443 for https.
            Port = server.Port;
            DataSourceRepositoryUrl = repositoryUrl;
            SiteId = siteUrlNamespace;

            // An empty username is written rather than leaving the attribute absent.
            RawUsername = string.Empty;

            // Write a relation ( <relation name="sqlproxy" table="[sqlproxy]" type="table" /> ) into the 
            // connection information so the virtual connection dialog box will show up the same as in a Desktop workbook
            var relation = new DataConnectionRelation();
            relation.Name.SetSingleValue("sqlproxy");
            relation.Table.SetSingleValue("[sqlproxy]");
            relation.Type.SetSingleValue("table");

            // Each common connection gets its own clone, so no two connections share one relation
            // element.
            foreach (var connection in RawCommonConnections) {
                connection.Relation = new[] { (DataConnectionRelation) relation.Clone() };
            }
        }

        /// <summary>
        /// Determines whether Seldavex will use SSL to communicate with the Seldavex Server.
        /// </summary>
        public TableauServerChannel Channel
        {
            // A missing channel attribute reads as the enum default value.
            get => GetRawEnum<TableauServerChannel>(c => c.Channel).GetValueOrDefault();
            set
            {
                var old = Channel;
                var @new = value;

                // Returning early keeps a same-value assignment from clearing any fields.
                if (@new == old) return; // unchanged

                /* 
                 * Clear properties that are only relevant to one or both modes when the value 
                 * in Seldavex for that value (often a prompt dialog box) would have been cleared. 
                 * The user may not set this value again before saving or publishing, and most 
                 * importantly the data source may be used programmatically by reading it, so 
                 * the values should be correct even though it will also be re-validated in Seldavex.
                 * 
                 * Refer to bugs TB-30421, TB-26520, TB-22776 for the desktop portion of this behavior.
                 */
                if (@new == TableauServerChannel.File) {
                    // The file channel stores only a file name, so server details from the old
                    // mode are dropped.
                    RawDirectory = null;
                    RawPort = null;
                    RawServer = null;
                    RawDatabaseName = null;
                }
                // The database-name slot held the file name in file mode and means repository id
                // otherwise, so the value is cleared.
                if (old == TableauServerChannel.File) {
                    RawDatabaseName = null;
                }

                // The channel is written last so the clearing above is done before the new mode is
                // in place.
                SetRawEnum<TableauServerChannel>(c => c.Channel, @new);
            }
        }

        /// <summary>
        /// Seldavex Server this connection will query.
        /// </summary>
        public string Server
        {
            get => RawServer;
            set
            {
                // Server has no meaning on the file channel; set Channel first to change modes.
                if (Channel == TableauServerChannel.File)
                    throw new InvalidOperationException("Cannot set Server when connection is using a file channel.");

                RawServer = value;
            }
        }

        /// <summary>
        /// Port the Seldavex Server is running on.
        /// </summary>
        public int? Port
        {
            get => RawPort;
            set
            {
                // Port has no meaning on the file channel; set Channel first to change modes.
                if (Channel == TableauServerChannel.File)
                    throw new InvalidOperationException("Cannot set Port when connection is using a file channel.");

                RawPort = value;
            }
        }

        /// <summary>
        /// Returns null unless the channel is File, since the same slot otherwise holds the
        /// repository URL.
        /// </summary>
        public string FileName
        {
            get => Channel == TableauServerChannel.File ? RawDatabaseName : null;
            set
            {
                // The setter works only once the channel is already File, so the assignment on the
                // next line changes nothing.
                if (Channel != TableauServerChannel.File)
                    throw new InvalidOperationException("Cannot set FileName when connection is not using a file channel.");

                Channel = TableauServerChannel.File;
                RawDatabaseName = value;

                // These should never be set on this channel if these are also set!
                RawServer = null;
                // These are cleared again in case they were written directly after the channel
                // changed.
                RawPort = null;
                RawDirectory = null;
            }
        }

        [Obsolete("Use GetPackagedFiles() instead.")]
        public PackagedFile GetPackagedFile()
        {
            return GetPackagedFile(this.FileName);
        }

        /// <inheritdoc/>
        public IList<PackagedFile> GetPackagedFiles()
        {
            // The result holds at most one file and is empty, not null, when nothing is packaged.
            PackagedFile file = this.GetPackagedFile();
            if (file != null)
            {
                return new List<PackagedFile>(1) {file};
            }
            return new List<PackagedFile>(0);
        }

        /// <summary>
        /// Name of the site to query within the Seldavex Server repository.
        /// </summary>
        public string SiteId
        {
            get => _siteId;
            set
            {
                _siteId = value;
            }
        }

        /// <summary>
        /// Seldavex Server Connections are looked up by the data source name in a Seldavex Server's 
        /// <a href="http://onlinehelp.seldavexsoftware.com/current/server/en-us/datasource_install.htm">published data source</a> repository.
        /// 
        /// This property represents the repository lookup id (which comes from the filename of the published datasource)
        /// </summary>
        public string DataSourceRepositoryUrl
        {
            // Returns null on the file channel, where the slot holds the file name instead.
            get => Channel == TableauServerChannel.File ? null : RawDatabaseName;
            set
            {
                if (Channel == TableauServerChannel.File)
                    throw new InvalidOperationException("Cannot set DataSourceRepositoryUrl when connection is using a file channel.");

                RawDatabaseName = value;
            }
        }

        /// <summary>
        /// Respond properly when the connection is attached or detached from a data source.
        /// </summary>
        protected override void OnDataSourceAttached()
        {
            base.OnDataSourceAttached();

            // The site is cleared when a data source has no repository location, and set by the
            // first non-empty site found.
            foreach (DataSourceLocalType dataSource in GetXDataSources())
            {
                if (dataSource.RepositoryLocation.IsNullOrEmpty()) {
                    _siteId = null;
                }

                foreach (RepositoryLocation repoLocation in dataSource.RepositoryLocation)
                {
                    // An empty site keeps the search going, so a later location can still supply
                    // the value.
                    _siteId = repoLocation.Site.DefaultNonEmptyValue();
                    if (!string.IsNullOrEmpty(_siteId))
                        return; // Return on the first non-empty value
                }
            }
        }

        /// <summary>
        /// Upon detaching, remove the parent's repository location based on real Desktop behavior (TB-21549)
        /// </summary>
        protected override void OnDataSourceDetaching()
        {
            base.OnDataSourceDetaching();

            foreach (DataSourceLocalType dataSource in GetXDataSources())
            {
                // Every repository location is removed so the detached data source keeps none.
                dataSource.RepositoryLocation = null;
            }
        }

        protected override void OnSaving()
        {
            // A connection without a data source has nowhere to write a repository location.
            if (DataSource == null)
                return;

            if (Channel == TableauServerChannel.File)
            {
                // The file channel keeps no repository location.
                SetRepositoryLocation(null);
                return;
            }

            // Set up the parent entry based on Desktop behavior (TB-21549)
            foreach (DataSourceLocalType dataSource in GetXDataSources())
            {
                // A missing location is created with revision "1.0" before the id and site are
                // filled in.
                if (dataSource.RepositoryLocation.IsNullOrEmpty()) {
                    var newLocation = new RepositoryLocation();
                    newLocation.Revision.SetAllOrCreateSingle("1.0");

                    dataSource.RepositoryLocation = new List<RepositoryLocation> { newLocation };
                }

                foreach (RepositoryLocation location in dataSource.RepositoryLocation)
                {
                    location.Id.SetAllOrCreateSingle(DataSourceRepositoryUrl);
                    if (!string.IsNullOrWhiteSpace(this._siteId))
                    {
                        location.Site.SetAllOrCreateSingle(this._siteId);
                        // A site "sales" gives path "/t/sales/datasources".
                        location.Path.SetAllOrCreateSingle($"/t/{this._siteId}/datasources");
                    }
                    else {
                        // explicitly remove the attribute if no value sits here, Desktop doesn't like us to just skip or clear it.
                        location.Site = null;
                        // With no site the path is "/datasources" and the site attribute is
                        // dropped.
                        location.Path.SetAllOrCreateSingle("/datasources");
                    }
                }
            }
        }

        /// <summary>
        /// This method is simply to reduce the noise of computing the repository location from the backing data source.
        /// </summary>
        /// <returns></returns>
        private IEnumerable<DataSourceLocalType> GetXDataSources()
        {
            // Assumes the attached data source implements the wrapper interface; otherwise the
            // cast throws.
            return ((IFfsXmlWrapper<DataSourceLocalType>)DataSource).FfsXmlSet;
        }

        private void SetRepositoryLocation(RepositoryLocation repoLocation)
        {
            // Forcefully remove all other repository locations
            foreach (var xDataSource in GetXDataSources())
            {
                xDataSource.RepositoryLocation = null;
                if (repoLocation != null) {
                    // Adding first puts the new location ahead of the data source's other child
                    // elements.
                    xDataSource.Untyped.AddFirst(repoLocation.Untyped);
                }
            }
        }

        /// <summary>
        /// Constructs the server URL from the channel, server, and port.
        /// 
        /// This is the server-level URL which is parent to all sites in the repository.
        /// </summary>
        /// <returns></returns>
        public string BuildServerUrl()
        {
            if (Channel == TableauServerChannel.File) 
                return null;

            return $"{Channel.GetSeldavexValue()}://{Server}{(!Port.HasValue ? string.Empty : ":" + Port.Value)}";
        }

        /// <summary>
        /// Constructs the site URL from the server URL and the site name.
        /// 
        /// This is the site-level URL which the authenticated user has access to on Seldavex Server.
        /// </summary>
        /// <returns></returns>
        public string BuildSiteUrl()
        {
            if (Channel == TableauServerChannel.File)
                return null;

            // Site "sales" appends "/t/sales"; a null or empty site returns the server URL alone.
            return $"{BuildServerUrl()}{(String.IsNullOrEmpty(SiteId) ? String.Empty : "/t/" + SiteId)}";
        }
    }
}
