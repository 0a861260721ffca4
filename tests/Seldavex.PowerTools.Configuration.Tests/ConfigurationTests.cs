using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Security.Cryptography;
using Seldavex.PowerTools.Server.Configuration;

namespace Seldavex.PowerTools.Configuration.Tests
{
	public class ConfigurationTests
	{
		[Fact]
		public void EnvironmentVariableIsReadWithPrefix()
		{
			Environment.SetEnvironmentVariable("PTS_ConfigTestFlag", " TRUE ");
			Environment.SetEnvironmentVariable("PTS_ConfigTestName", "   ");
			try
			{
				Assert.True(EnvironmentVariableConfig.GetBoolean("ConfigTestFlag"));
				Assert.Null(EnvironmentVariableConfig.GetString("ConfigTestName"));
				Assert.False(EnvironmentVariableConfig.GetBoolean("ConfigTestUnset", true));
			}
			finally
			{
				Environment.SetEnvironmentVariable("PTS_ConfigTestFlag", null);
				Environment.SetEnvironmentVariable("PTS_ConfigTestName", null);
			}
		}

		[Fact]
		public async Task HttpsCertificateSettingsAreReadAndPasswordEncrypted()
		{
			using var file = new SettingsFile("{ \"server\": { \"https\": { \"enforce\": true, \"certificate\": { \"mode\": \"LocalFileSystem\", \"local\": { \"name\": \"web.pfx\", \"password\": \"secret\" } } } } }");
			var dataProtection = AesDataProtection.LoadOrCreateKeyFile(Path.Combine(file.Directory, "key.bin"));
			using (var settings = file.Open())
			{
				var https = new HttpsConfiguration(settings, dataProtection);

				Assert.True(https.Enforce);
				Assert.Equal(CertificateMode.LocalFileSystem, https.CertificateMode);
				Assert.Equal("web.pfx", https.LocalCertificateName);
				Assert.Equal("secret", https.LocalCertificatePassword.Decrypted);
				Assert.True(https.Encrypt());
				await settings.SaveAsync(CancellationToken.None);
			}

			Assert.DoesNotContain("secret", File.ReadAllText(file.FilePath));
			using var reopened = file.Open();
			var reread = new HttpsConfiguration(reopened, dataProtection);
			Assert.Equal("secret", reread.LocalCertificatePassword.Decrypted);
			Assert.False(reread.Encrypt());
		}

		[Fact]
		public void StoreCertificateModeIsRefusedOffWindows()
		{
			if (OperatingSystem.IsWindows())
				return;

			Assert.False(CertificateMode.StoreThumbprint.IsSupported());
			Assert.Throws<NotSupportedException>(() => new HttpsConfiguration { CertificateMode = CertificateMode.StoreThumbprint });
		}

		[Fact]
		public void DatabaseTimeOutDefaultsPerLevel()
		{
			using var file = new SettingsFile("{ \"db\": { \"timeOutLevelMilliseconds\": { \"cleanup\": 60000 } } }");
			using var settings = file.Open();

			Assert.Equal(TimeSpan.FromHours(1), settings.GetDefaultDbTimeOutSetting(DbTimeOutDefaultType.Journal));
			Assert.Equal(TimeSpan.FromHours(6), settings.GetDefaultDbTimeOutSetting(DbTimeOutDefaultType.AggregationRebuild));
			Assert.Equal(TimeSpan.FromMinutes(1), settings.GetDefaultDbTimeOutSetting(DbTimeOutDefaultType.Cleanup));

			var configured = new MillisecondTimespanSetting("db:queryTimeout");
			Assert.Equal(TimeSpan.FromHours(1), settings.GetConfiguredSettingOrDefault(configured, DbTimeOutDefaultType.DataMigration));
			settings.SetValue(configured, TimeSpan.FromSeconds(90));
			Assert.Equal(TimeSpan.FromSeconds(90), settings.GetConfiguredSettingOrDefault(configured, DbTimeOutDefaultType.DataMigration));
		}

		[Fact]
		public void MessageProcessorRetryAndBatchOptionsComeFromSettings()
		{
			using var file = new SettingsFile("{ \"mq\": { \"retries\": { \"orders\": { \"maxAttempts\": 3, \"retryDelay\": 2000 } }, \"batches\": { \"orders\": { \"size\": 10, \"waitTime\": 250 } } } }");
			using var settings = file.Open();

			var config = new OrdersProcessorConfiguration(settings);

			Assert.Equal(3, config.RetryOptions.MaxAttempts);
			Assert.Equal(TimeSpan.FromSeconds(2), config.RetryOptions.Delay);
			Assert.Equal(new RmtBatchOptions(10, TimeSpan.FromMilliseconds(250), 1), config.BatchOptions);

			config.BatchSize = 20;
			Assert.Equal(20, new OrdersProcessorConfiguration(settings).BatchOptions.MessageLimit);
		}

		[Fact]
		public void BatchOptionsRejectZeroTimeLimitWithMessages()
		{
			Assert.Throws<ArgumentException>(() => RmtBatchOptions.Single.WithTimeLimit(TimeSpan.Zero));
			Assert.True(RmtBatchOptions.Single != RmtBatchOptions.Single.WithMessageLimit(2));
		}

		[Fact]
		public void StartupConfigurationDirectoriesFollowRoot()
		{
			var root = Path.Combine(Path.GetTempPath(), "pt-startup-" + Guid.NewGuid().ToString("N"));
			IPowerToolsStartupConfiguration config = new PowerToolsStartupConfiguration(new[] { $"--RootDirectory={root}", $"--LogDirectory={root}/var/log" });
			try
			{
				Assert.Equal(Path.Combine(root, "config"), config.ConfigurationDirectory);
				Assert.Equal(Path.Combine(root, "var", "log", "rabbitmq"), config.RabbitMQLogDirectory);
				Assert.Equal(Path.Combine(root, "data", "postgresql13"), config.PostgreSqlDataDirectory);
				Assert.Equal(Path.Combine(root, "config", "certificates", "rabbitmq"), config.RabbitMQClientCertificatesDirectory);
				Assert.True(config.VerifyConfigurationDirectoryAccess(false));
			}
			finally
			{
				if (Directory.Exists(root))
					Directory.Delete(root, true);
			}
		}

		private sealed class OrdersProcessorConfiguration : MessageProcessorConfiguration
		{
			public OrdersProcessorConfiguration(ISettingValueContainer container) : base("orders", container) { }
		}
	}
}
