/*
 * Server version strings: product version, build and REST API version.
 */
namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface IServerInfoVersion
    {
        string ProductVersion { get; }

        string Build { get; }

        string RestApiVersion { get; }
    }
}
