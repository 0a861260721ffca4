using System.IO.Abstractions;
using System.Text;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Security.Cryptography;

namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// Message queue client settings bound to a settings container; every property reads and writes
	/// the container. Passwords are kept encrypted through <see cref="IDataProtection" />.
	/// </summary>
	public class MessageQueueClientConfiguration : IMessageQueueClientSettingsGroup
	{
		public const int DEFAULT_PORT = 5672;
		public const int DEFAULT_MANAGEMENT_PORT = 15672;
		public const string DEFAULT_VIRTUAL_HOST = "/";

		private readonly ISettingValueContainer _parentContainer;
		private readonly IPowerToolsStartupConfiguration _startupConfig;

		public MessageQueueClientConfiguration(ISettingValueContainer parentContainer, IPowerToolsStartupConfiguration startupConfig, IDataProtection dataProtection)
		{
			_parentContainer = Guard.AgainstNull(parentContainer, nameof(parentContainer));
			Guard.AgainstNull(dataProtection, nameof(dataProtection));
			_startupConfig = startupConfig;

			Settings = new SettingsContainer(dataProtection);
		}

		/// <summary>
		/// Binds to the container and writes the copy's values into it.
		/// </summary>
		public MessageQueueClientConfiguration(ISettingValueContainer parentContainer, IPowerToolsStartupConfiguration startupConfig, IDataProtection dataProtection, MessageQueueClientConfiguration copy)
			: this(parentContainer, startupConfig, dataProtection)
		{
			Guard.AgainstNull(copy, nameof(copy));

			this.CopyFrom(copy);
			LogLevel = copy.LogLevel;
		}

		public SettingsContainer Settings { get; }

		/// <summary>
		/// Whether the client has what it needs to connect: a server and a user name.
		/// </summary>
		public bool Connect => !string.IsNullOrWhiteSpace(Server) && !string.IsNullOrWhiteSpace(Username);

		/// <inheritdoc />
		public string Server
		{
			get => _parentContainer.GetValue(Settings.Server);
			set => _parentContainer.SetValue(Settings.Server, value);
		}

		/// <inheritdoc />
		public int Port
		{
			get => _parentContainer.GetValue(Settings.Port);
			set => _parentContainer.SetValue(Settings.Port, value);
		}

		/// <inheritdoc />
		public string VirtualHost
		{
			get => _parentContainer.GetValue(Settings.VirtualHost);
			set => _parentContainer.SetValue(Settings.VirtualHost, value);
		}

		/// <inheritdoc />
		public MessageQueueAuthentication Authentication
		{
			get => _parentContainer.GetValue(Settings.Authentication);
			set => _parentContainer.SetValue(Settings.Authentication, value);
		}

		/// <inheritdoc />
		public string Username
		{
			get => _parentContainer.GetValue(Settings.Username);
			set => _parentContainer.SetValue(Settings.Username, value);
		}

		/// <inheritdoc />
		public ISecureString Password
		{
			get => _parentContainer.GetValue(Settings.Password);
			set => _parentContainer.SetValue(Settings.Password, value);
		}

		/// <inheritdoc />
		public bool ManagementHttps
		{
			get => _parentContainer.GetValue(Settings.ManagementHttps);
			set => _parentContainer.SetValue(Settings.ManagementHttps, value);
		}

		/// <inheritdoc />
		public int ManagementPort
		{
			get => _parentContainer.GetValue(Settings.ManagementPort);
			set => _parentContainer.SetValue(Settings.ManagementPort, value);
		}

		/// <inheritdoc />
		public bool PublishMandatoryByDefault
		{
			get => _parentContainer.GetValue(Settings.PublishMandatoryByDefault);
			set => _parentContainer.SetValue(Settings.PublishMandatoryByDefault, value);
		}

		/// <inheritdoc />
		public bool EnableTls
		{
			get => _parentContainer.GetValue(Settings.EnableTls);
			set => _parentContainer.SetValue(Settings.EnableTls, value);
		}

		/// <inheritdoc />
		public string CertificateHostName
		{
			get => _parentContainer.GetValue(Settings.CertificateHostName);
			set => _parentContainer.SetValue(Settings.CertificateHostName, value);
		}

		/// <inheritdoc />
		public string ServerCertificateThumbprint
		{
			get => _parentContainer.GetValue(Settings.ServerCertificateThumbprint);
			set => _parentContainer.SetValue(Settings.ServerCertificateThumbprint, value);
		}

		/// <inheritdoc />
		public ISecureString ClientCertificatePassword
		{
			get => _parentContainer.GetValue(Settings.ClientCertificatePassword);
			set => _parentContainer.SetValue(Settings.ClientCertificatePassword, value);
		}

		/// <summary>Log level of the message queue client.</summary>
		public LogLevel LogLevel
		{
			get => _parentContainer.GetValue(Settings.LogLevel);
			set => _parentContainer.SetValue(Settings.LogLevel, value);
		}

		/// <summary>
		/// Stores the passwords encrypted where they were stored as plain text.
		/// </summary>
		/// <returns>True if a value changed and should be saved.</returns>
		public bool Encrypt()
		{
			var hasChanged = false;

			var password = Password;
			if (password != null && !password.IsOriginalValueEncrypted)
			{
				_parentContainer.SetValue(Settings.Password, password.Encrypted);
				hasChanged = true;
			}

			var clientCertificatePassword = ClientCertificatePassword;
			if (clientCertificatePassword != null && !clientCertificatePassword.IsOriginalValueEncrypted)
			{
				_parentContainer.SetValue(Settings.ClientCertificatePassword, clientCertificatePassword.Encrypted);
				hasChanged = true;
			}

			return hasChanged;
		}

		/// <summary>
		/// Clears what identifies the server and the user, so the client no longer connects.
		/// </summary>
		public void ClearAllConnectionSettings()
		{
			Server = null;
			Port = Settings.Port.DefaultValue;
			VirtualHost = Settings.VirtualHost.DefaultValue;
			Authentication = Settings.Authentication.DefaultValue;
			Username = null;
			Password = null;
			ManagementHttps = Settings.ManagementHttps.DefaultValue;
			ManagementPort = Settings.ManagementPort.DefaultValue;
			EnableTls = Settings.EnableTls.DefaultValue;
			CertificateHostName = null;
			ServerCertificateThumbprint = null;
			ClientCertificatePassword = null;
		}

		/// <summary>
		/// Describes the connection for logs, without passwords.
		/// </summary>
		public string ToConnectionString(IFileSystem fileSystem)
		{
			var scheme = EnableTls ? "amqps" : "amqp";
			var builder = new StringBuilder()
				.Append($"Server={scheme}://{Server}:{Port}{(VirtualHost?.StartsWith('/') == true ? "" : "/")}{VirtualHost}")
				.Append($"; Username={Username}")
				.Append($"; Authentication={Authentication}")
				.Append($"; Management={(ManagementHttps ? "https" : "http")}:{ManagementPort}")
				.Append($"; PublishMandatoryByDefault={PublishMandatoryByDefault}");

			if (EnableTls)
			{
				builder.Append($"; CertificateHostName={CertificateHostName}");
				builder.Append($"; ServerCertificateThumbprint={ServerCertificateThumbprint}");

				var clientCertificatePath = this.GetClientCertificateFilePath(_startupConfig);
				if (clientCertificatePath != null)
				{
					var exists = fileSystem?.File.Exists(clientCertificatePath) == true;
					builder.Append($"; ClientCertificate={clientCertificatePath} ({(exists ? "found" : "missing")})");
				}
			}

			return builder.ToString();
		}

		public class SettingsContainer
		{
			private const string KEY = "mq";

			public readonly StringSetting Server = new StringSetting($"{KEY}:server", null);
			public readonly IntegerSetting Port = new IntegerSetting($"{KEY}:port", DEFAULT_PORT);
			public readonly StringSetting VirtualHost = new StringSetting($"{KEY}:virtualHost", DEFAULT_VIRTUAL_HOST);
			public readonly EnumSetting<MessageQueueAuthentication> Authentication = new EnumSetting<MessageQueueAuthentication>($"{KEY}:authentication", MessageQueueAuthentication.UsernamePassword);
			public readonly StringSetting Username = new StringSetting($"{KEY}:username", null);
			public readonly ISecureStringSetting Password;
			public readonly BooleanSetting ManagementHttps = new BooleanSetting($"{KEY}:management:https", false);
			public readonly IntegerSetting ManagementPort = new IntegerSetting($"{KEY}:management:port", DEFAULT_MANAGEMENT_PORT);
			public readonly BooleanSetting PublishMandatoryByDefault = new BooleanSetting($"{KEY}:publishMandatoryByDefault", false);
			public readonly BooleanSetting EnableTls = new BooleanSetting($"{KEY}:tls:enabled", false);
			public readonly StringSetting CertificateHostName = new StringSetting($"{KEY}:tls:certificateHostName", null);
			public readonly StringSetting ServerCertificateThumbprint = new StringSetting($"{KEY}:tls:serverCertificateThumbprint", null);
			public readonly ISecureStringSetting ClientCertificatePassword;
			public readonly EnumSetting<LogLevel> LogLevel = new EnumSetting<LogLevel>($"{KEY}:logLevel", Microsoft.Extensions.Logging.LogLevel.Warning);

			public SettingsContainer(IDataProtection dataProtection)
			{
				Password = new ISecureStringSetting($"{KEY}:password", dataProtection, null);
				ClientCertificatePassword = new ISecureStringSetting($"{KEY}:tls:clientCertificatePassword", dataProtection, null);
			}
		}
	}
}
