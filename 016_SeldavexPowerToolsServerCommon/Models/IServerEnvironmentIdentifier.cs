namespace Seldavex.PowerTools.Server.Common.Models
{
    public interface IServerEnvironmentIdentifier
    {
        /// <summary>
        /// The environment's identifier in web interface URLs.
        /// </summary>
        string Identifier { get; }
    }
}
