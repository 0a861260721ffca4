/*
 * Exposes an OData data source whose server is an absolute URL. The URL is cached as a parsed Uri
 * alongside the raw string, and Port is derived from it and written back into it.
 */
using System;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
	[SeldavexConnectionType("odata")]
	public sealed class ODataConnection : Connection,
										  ISecureConnection, IUserConnection, IPasswordProtectedConnection,
										  IServerConnection, IServerNameConnection
	{
		System.Uri _serverUri;

		internal ODataConnection(IRawDataSourceConnection xml) : base(xml)
		{
			// If the stored value is not an absolute URL, the cache stays null and Server falls
			// back to the raw text.
			Uri.TryCreate(RawServer, UriKind.Absolute, out _serverUri);
		}

		public string Server
		{
			get { return _serverUri != null ? _serverUri.ToString() : RawServer; }
			set
			{
				// Null or relative values fail to parse and throw, so this setter only ever stores
				// a normalized absolute URL.
				if (Uri.TryCreate(value, UriKind.Absolute, out var uri))
				{
					_serverUri = uri;
					RawServer = uri.ToString();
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
				System.Uri uri;
				if (Uri.TryCreate(Server, UriKind.Absolute, out uri))
					return uri.Port;
				return null;
			}
			set
			{
				if (Uri.TryCreate(Server, UriKind.Absolute, out var uri))
				{
					var newPort = value ?? 0;
					if (newPort > 0 && uri.Port == value) // already set to that port, do nothing
						return;
					if (newPort <= 0 && uri.IsDefaultPort) // already set to default port, do nothing
						return;

					var builder = new UriBuilder(uri);
					builder.Port = newPort > 0 ? newPort : -1; // -1 will reset the port to the default

					_serverUri = builder.Uri;
					RawServer = builder.Uri.ToString();
				}
				else
				{
					throw new InvalidOperationException(string.Format("Cannot set the port. Server URL is invalid. [URL: {0}]", Server));
				}
			}
		}

		public string Username
		{
			get { return RawUsername; }
			set { RawUsername = value; }
		}

		public string Password
		{
			get { return RawPassword; }
			set { RawPassword = value; }
		}
	}
}
