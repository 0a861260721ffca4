using Seldavex.PowerTools.Security.Cryptography;

namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// How a client connects to the message queue server (RabbitMQ).
	/// </summary>
	public interface IMessageQueueClientSettingsGroup
	{
		/// <summary>Host name of the message queue server.</summary>
		string Server { get; set; }

		/// <summary>AMQP port.</summary>
		int Port { get; set; }

		string VirtualHost { get; set; }

		/// <summary>Whether the client signs in with its user name and password or with its client certificate.</summary>
		MessageQueueAuthentication Authentication { get; set; }

		string Username { get; set; }

		ISecureString Password { get; set; }

		/// <summary>Whether the management API is reached over HTTPS.</summary>
		bool ManagementHttps { get; set; }

		/// <summary>Port of the management API.</summary>
		int ManagementPort { get; set; }

		/// <summary>Whether messages are published as mandatory unless said otherwise.</summary>
		bool PublishMandatoryByDefault { get; set; }

		bool EnableTls { get; set; }

		/// <summary>Host name the server's certificate is checked against.</summary>
		string CertificateHostName { get; set; }

		/// <summary>When set, the server's certificate must have this thumbprint.</summary>
		string ServerCertificateThumbprint { get; set; }

		/// <summary>Password of the client certificate file.</summary>
		ISecureString ClientCertificatePassword { get; set; }
	}

	/// <summary>
	/// How a message queue client signs in.
	/// </summary>
	public enum MessageQueueAuthentication
	{
		/// <summary>User name and password.</summary>
		UsernamePassword = 0,

		/// <summary>The client certificate (the EXTERNAL mechanism), which requires TLS.</summary>
		ClientCertificate,
	}
}
