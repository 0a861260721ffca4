using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces.Keychains;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces;

/// <summary>
///     Options to customize the publish to Seldavex Server
/// </summary>
public class DataSourcePublishOptions
{
    /// <summary>
    ///     Sets the name of the published Seldavex datasource
    /// </summary>
    public string? Name { get; set; }

    /// <summary>
    ///     Sets the description of the published Seldavex datasource
    /// </summary>
    public string? Description { get; set; }

    /// <summary>
    ///     Sets the type of Seldavex datasource to publish (TDS, TDE, or Hyper)
    /// </summary>
    public DataSourceType DataSourceType { get; set; }

    /// <summary>
    ///     Indicates whether or not the datasource should show tabs
    /// </summary>
    public bool ShowTabs { get; set; }

    /// <summary>
    ///     Sets the target project for the published Seldavex datasource
    /// </summary>
    public IProject? Project { get; set; }

    /// <summary>
    ///     Sets whether or not to overwrite an existing datasource
    /// </summary>
    public bool Overwrite { get; set; }

    /// <summary>
    ///     Add a keychain to the file
    /// </summary>
    public IKeychain? Keychain { get; set; }

    /// <summary>
    ///     In the event the target file has a keychain and you want to overwrite it
    /// </summary>
    public bool DiscardKeychain { get; set; }

    /// <summary>
    /// Not described by the types shown; it is left null unless a caller sets it.
    /// </summary>
    public ProgressDelegate? Progress { get; set; }

    /// <summary>
    /// Null and an empty array are distinct values. The type does not show how each is handled when
    /// publishing.
    /// </summary>
    public string[]? Tags { get; set; }

    /// <summary>
    /// Grantees are given as interfaces, so any IGrantee implementation may be passed in.
    /// </summary>
    public IGrantee[]? Grantees { get; set; }

    /// <summary>
    /// Sets whether or not to make an excel or csv datasource use remote queries.
    /// </summary>
    public bool UseRemoteQuery { get; set; }
}
