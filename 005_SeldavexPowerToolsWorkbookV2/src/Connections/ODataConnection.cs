/*
 * Wraps an OData connection whose Server is a URL, keeping a parsed absolute Uri cached next to
 * the raw stored string. The constructor parses the stored value once. The Server setter rejects
 * anything that is not an absolute URL and stores the Uri's normalized text. The Port setter
 * rewrites the port inside that URL rather than keeping a separate value, and Username and
 * Password pass straight to raw attributes.
 */
using System;
using Seldavex.PowerTools.Workbook.Connections;
namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    [SeldavexConnectionType("odata")]
    public sealed class ODataConnection : DataSourceConnection,
        ISecureConnection,
        IServerConnection
    {
        // Cache value so that any local logic can be easily performed on it.
        private Uri _serverUri;

        internal ODataConnection(IDataSourceConnectionContext context)
            : base(context)
        {
            // TryCreate leaves _serverUri null on failure, so a malformed stored value stays
            // readable through the getter's fallback instead of throwing during construction.
            Uri.TryCreate(GetRawString(x => x.Server), UriKind.Absolute, out _serverUri);
        }

        public string Server
        {
            get => _serverUri is not null
                ? _serverUri.ToString()
                : GetRawString(x => x.Server);

            set
            {
                if (Uri.TryCreate(value, UriKind.Absolute, out var uri))
                {
                    _serverUri = uri;
                    SetRawString(x => x.Server, uri.ToString());
                }
                else
                {
                    throw new ArgumentException("value must be a valid URL", nameof(value));
                }
            }
        }

        public int? Port
        {
            get
            {
                return Uri.TryCreate(Server, UriKind.Absolute, out var uri)
                    ? uri.Port
                    : (int?)null;
            }
            set
            {
                if (Uri.TryCreate(Server, UriKind.Absolute, out var uri))
                {
                    var port = value ?? 0;
                    if (port > 0 && uri.Port == value)
                    {
                        return;
                    }
                    if (port <= 0 && uri.IsDefaultPort)
                    {
                        return;
                    }

                    var ub = new UriBuilder(uri);
                    ub.Port = port > 0 ? port : -1;
                    _serverUri = ub.Uri;
                    SetRawString(x => x.Server, ub.Uri.ToString());
                }
                else
                {
                    throw new InvalidOperationException(
                        $"Cannot set the port. Server URL is invalid. [URL: {Server}]");
                }
            }
        }

        public string Username
        {
            get => GetRawString(x => x.Username);
            set => SetRawString(x => x.Username, value);
        }

        public string Password
        {
            get => GetRawString(x => x.Password);
            set => SetRawString(x => x.Password, value);
        }
    }
}
