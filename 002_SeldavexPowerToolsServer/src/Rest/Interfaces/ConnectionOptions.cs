/*
 * Plain settable connection details: server address and port, credentials, and whether the
 * password is embedded; nothing is validated here.
 */
namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public class ConnectionOptions
    {
        public string? ServerAddress { get; set; }

        public string? ServerPort { get; set; }

        public string? Username { get; set; }

        public string? Password { get; set; }

        public bool EmbedPassword { get; set; }
    }
}
