/*
 * Treats a Salesforce server as an absolute URL and derives the port from it instead of storing a
 * port separately. Server and Port both go through System.Uri, so any port change rewrites
 * RawServer. When the stored URL is not a valid absolute URL, Port reads as null and its setter
 * throws. Credentials are plain pass-throughs.
 */
using System;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// This connection type corresponds to a Salesforce connection
    /// </summary>
    [SeldavexConnectionType("salesforce")]
    public sealed class SalesforceConnection : Connection,
        ISecureConnection,
        IServerNameConnection

    {
        internal SalesforceConnection(IRawDataSourceConnection xml) : base(xml)
        {
        }

        public string Server
        {
            get => RawServer;
            set
            {
                // Only absolute URLs are accepted, and the normalized AbsoluteUri is what gets
                // stored, so a host-only URL comes back with a trailing slash. A null value fails
                // TryCreate and is rejected with ArgumentException.
                if (Uri.TryCreate(value, UriKind.Absolute, out var uri))
                {
                    RawServer = uri.AbsoluteUri;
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
                if (Uri.TryCreate(Server, UriKind.Absolute, out var uri))
                {
                    // Uri.Port gives the scheme's default when no port is written, so an https URL
                    // without a port reads as 443.
                    return uri.Port;
                }

                return null;
            }
            set
            {
                if (Uri.TryCreate(Server, UriKind.Absolute, out var uri))
                {
                    if (value > 0 && uri.Port == value.Value) // if we requested a specific port, we have that port
                    {
                        return;
                    }
                    
                    // Null, zero and negative values all mean the scheme default, so setting null
                    // on a port-less https URL returns here and leaves RawServer unchanged.
                    if (value.GetValueOrDefault() <= 0 && uri.IsDefaultPort) // if we want the default port, and we have the default port
                    {
                        return;
                    }

                    var builder = new UriBuilder(uri);
                    
                    if (value > 0)
                    {
                        builder.Port = value.Value;
                    }
                    else
                    {
                        builder.Port = -1; // use default port
                    }

                    // For example, an https URL with an explicit 8443 and Port set to null gets
                    // -1, so the rewritten URL drops the port and later reads as 443.
                    RawServer = builder.Uri.AbsoluteUri;
                }
                else
                {
                    throw new InvalidOperationException($"Cannot set the port. Server URL is invalid. [URL: {Server}]");
                }
            }
        }

        public string Username
        {
            get => RawUsername;
            set => RawUsername = value;
        }

        public string Password
        {
            get => RawPassword;
            set => RawPassword = value;
        }
    }
}
