/*
 * Maps one page of web users. The lowercase property names match the reply's field names as
 * written.
 */
using Seldavex.ContentMigration.Server.Interfaces;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Seldavex.PowerTools.Server.WgServer.Serialization;

internal sealed class WebUserPageResult
{
    /// <summary>
    /// Absent fields leave these defaults, so an empty reply reads as zero users, no further pages
    /// and an empty array.
    /// </summary>
    public WebUserPageResult()
    {
        this.totalCount = 0;
        this.moreItems = false;
        this.users = new WebUser[0];
    }

    public int totalCount { get; set; }

    public bool moreItems { get; set; }

    public WebUser[] users { get; set; }
}

public sealed class WebUser : IWebUser
{
    public string domainName { get; set; }

    /// <summary>
    ///     The locally unique Id of the user.
    /// </summary>
    public Guid luid { get; set; }
}
