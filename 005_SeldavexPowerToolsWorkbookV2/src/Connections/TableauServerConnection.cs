/*
 * Maps a Tableau Server connection onto raw connection attributes, with the channel deciding
 * whether the shared DbName attribute holds a local file name or a published data source
 * repository URL. Changing the channel clears the attributes that belong to the other mode, and
 * the Server, Port, FileName and DataSourceRepositoryUrl setters throw when the channel does not
 * match. Site id and repository URL are mirrored into repository-location elements on each
 * distinct parent data source of the raw common records. BuildServerUrl and BuildSiteUrl compose
 * URLs from the channel scheme, server, port and site id, and return null in file mode.
 */
namespace Seldavex.PowerTools.Workbook.V2.Connections;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using static Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources;

/// <summary>
///  Tableau server connection.
/// </summary>
[SeldavexConnectionType("sqlproxy")]
public sealed class TableauServerConnection : DataSourceConnection, IServerConnection, IFileBasedConnection
{
    /// <summary>
    ///  Constructor.
    /// </summary>
    /// <param name="context">Context.</param>
    internal TableauServerConnection(IDataSourceConnectionContext context)
        : base(context)
    {
        AssertNotANamedConnection();
    }

    /// <inheritdoc />
    public TableauServerChannel Channel
    {
        // When no channel attribute is stored, the channel is inferred from the port and server
        // instead.
        get => GetRawEnum<TableauServerChannel>(x => x.Channel) ?? GuessChannel();
        set
        {
            string str = value.GetSeldavexValue();
            // Returning early on an unchanged value keeps a no-op assignment from clearing any
            // fields.
            if (str == GetRawString(x => x.Channel))
            {
                return;
            }
            // Captured before the write because afterwards the getter reports the new channel, and
            // the old one is needed to detect leaving file mode.
            TableauServerChannel originalSetting = Channel;

            SetRawString(x => x.Channel, str);

            // Entering file mode drops every server-side attribute, including DbName, which the
            // FileName setter then refills.
            if (value == TableauServerChannel.File)
            {
                // clear out fields
                SetRawString(x => x.Directory, null);
                RawPort = null;
                SetRawString(x => x.Server, null);
                SetRawString(x => x.DbName, null);
            }

            // Leaving file mode removes the file name from DbName and strips the repository
            // locations from all parent data sources.
            if (originalSetting == TableauServerChannel.File && value != TableauServerChannel.File)
            {
                // clear out fields
                SetRawString(x => x.DbName, null);
                SetRepositoryLocation(null);
            }
        }
    }

    /// <inheritdoc />
    public string? Server
    {
        get => GetRawString(x => x.Server);
        set
        {
            if (Channel == TableauServerChannel.File)
            {
                throw new InvalidOperationException("Cannot set Server when connection is using a file channel.");
            }

            SetRawString(x => x.Server, value);
        }
    }

    /// <inheritdoc />
    public int? Port
    {
        get => RawPort;
        set
        {
            if (Channel == TableauServerChannel.File)
            {
                throw new InvalidOperationException("Cannot set Port when connection is using a file channel.");
            }

            RawPort = value;
        }
    }

    /// <inheritdoc />
    public string? FileName
    {
        // DbName is read as a file name only in file mode; otherwise it holds the repository URL.
        get => Channel == TableauServerChannel.File ? GetRawString(x => x.DbName) : null;
        set
        {
            // Callers must switch Channel to File before assigning a file name.
            if (Channel != TableauServerChannel.File)
            {
                throw new InvalidOperationException("Cannot set FileName when connection is not using a file channel.");
            }

            // Persists the File channel explicitly when it was only guessed from missing
            // attributes; when the stored string already matches, the setter returns early.
            Channel = TableauServerChannel.File;
            SetRawString(x => x.DbName, value);
            SetRawString(x => x.Server, null);
            RawPort = null;
            SetRawString(x => x.Directory, null);
        }
    }

    /// <summary>
    ///  Gets or sets Site Id.
    /// </summary>
    public string? SiteId
    {
        get
        {
            // Returns the first non-empty site across all repository locations of all distinct
            // parent data sources, or null when none has one.
            foreach (var loc in GetRepositoryLocationFfsXmlSet())
            {
                if (loc.Site.DefaultNonEmptyValue() is { } siteId)
                {
                    return siteId;
                }
            }

            return null;
        }

        set
        {
            // Also rewrites each location's Id from DataSourceRepositoryUrl, so set the repository
            // URL before the site id.
            UpdateRepositoryLocation(value);
        }
    }

    private void UpdateRepositoryLocation(string? siteId)
    {
        var list = GetRepositoryLocationFfsXmlSet();
        // When no location exists, one is created and inserted as a clone into each parent data
        // source, then re-read so the loop edits the inserted clones rather than the detached
        // original.
        if (list.IsNullOrEmpty())
        {
            RepositoryLocation location = new RepositoryLocation();
            location.Revision.SetSingleValue("1.0");

            SetRepositoryLocation(location);
            list = GetRepositoryLocationFfsXmlSet().ToList();
        }

        foreach (RepositoryLocation location in list)
        {
            // In file mode DataSourceRepositoryUrl is null, so the Id is cleared.
            if (DataSourceRepositoryUrl is null)
            {
                location.Id.Clear();
            }
            else
            {
                location.Id.SetAllOrCreateSingle(DataSourceRepositoryUrl);
            }

            // For example, site "sales" gives Site "sales" and Path "/t/sales/datasources"; null
            // or whitespace clears Site and sets Path "/datasources".
            if (!string.IsNullOrWhiteSpace(siteId))
            {
                location.Site.SetAllOrCreateSingle(siteId);
                location.Path.SetAllOrCreateSingle("/t/" + siteId + "/datasources");
            }
            else
            {
                location.Site.Clear();
                location.Path.SetAllOrCreateSingle("/datasources");
            }
        }
    }

    /// <summary>
    ///  Gets or sets Data source repository url.
    ///  The portion of the URL within a published data source that identifies the path to a data source that is part of a workbook.
    /// </summary>
    public string? DataSourceRepositoryUrl
    {
        get
        {
            if (Channel != TableauServerChannel.File)
            {
                return GetRawString(x => x.DbName);
            }

            return null;
        }

        set
        {
            if (Channel == TableauServerChannel.File)
            {
                throw new InvalidOperationException("Cannot set DataSourceRepositoryUrl when connection is using a file channel.");
            }

            SetRawString(x => x.DbName, value);
        }
    }

    private TableauServerChannel GuessChannel()
    {
        // Port and Server read raw values without consulting Channel, so guessing cannot recurse;
        // no port with a server gives Https, no port and no server gives File, port 443 gives
        // Https, and any other port such as 8080 gives Http.
        int? port = Port;
        if (port is null)
        {
            if (!string.IsNullOrEmpty(Server))
            {
                return TableauServerChannel.Https;
            }
            else
            {
                return TableauServerChannel.File;
            }
        }
        else
        {
            if (port.Value == 443)
            {
                return TableauServerChannel.Https;
            }
            else
            {
                return TableauServerChannel.Http;
            }
        }
    }

    private IEnumerable<RepositoryLocation> GetRepositoryLocationFfsXmlSet()
    {
        // Distinct keeps a data source shared by several common records from being visited twice.
        var sets = RawCommon
            .Select(x => x.GetParentDataSource())
            .Distinct()
            .SelectMany(ds => ds.RepositoryLocation);
        return sets;
    }

    private void SetRepositoryLocation(RepositoryLocation? repoLocation)
    {
        foreach (var ds in RawCommon.Select(x => x.GetParentDataSource()).Distinct())
        {
            // Existing locations are removed first, so passing null only deletes; each data source
            // receives its own clone as its first child.
            ds.RepositoryLocation = null;
            if (repoLocation is not null)
            {
                ds.Untyped.AddFirst(repoLocation.Clone().Untyped);
            }
        }
    }

    /// <summary>
    /// Builds a server url from the data provided.
    /// </summary>
    /// <returns>Returns a url usable to access the server.</returns>
    public string? BuildServerUrl()
    {
        if (Channel == TableauServerChannel.File)
        {
            return null;
        }

        string http = $"{Channel.GetSeldavexValue()}://";
        string portNumber = Port is int x ? $":{x}" : string.Empty;

        StringBuilder builder = new StringBuilder();

        if (!Server!.StartsWith(http, StringComparison.OrdinalIgnoreCase))
        {
            builder.Append(http);
        }

        builder.Append(Server!.TrimEnd('/'));

        if (!Server.EndsWith(portNumber, StringComparison.OrdinalIgnoreCase))
        {
            builder.Append(portNumber);
        }

        return builder.ToString();
    }

    /// <summary>
    /// Builds a site url from the data provided.
    /// </summary>
    /// <returns>Returns a url usable to access the site.</returns>
    public string? BuildSiteUrl()
    {
        if (Channel == TableauServerChannel.File)
        {
            return null;
        }

        return string.Format("{0}{1}",
            BuildServerUrl(),
            string.IsNullOrEmpty(SiteId) ? string.Empty : "/t/" + SiteId);
    }
}
