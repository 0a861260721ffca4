using System;
using System.IO;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.Diagnostics.Logging;

namespace Seldavex.PowerTools.Configuration.Tests
{
	/// <summary>
	/// A settings file in a temporary directory, opened as the programs open theirs.
	/// </summary>
	public sealed class SettingsFile : IDisposable
	{
		public SettingsFile(string json = null)
		{
			Directory = Path.Combine(Path.GetTempPath(), "pt-config-tests", Guid.NewGuid().ToString("N"));
			System.IO.Directory.CreateDirectory(Directory);
			FilePath = Path.Combine(Directory, JsonFileSettingValueStore.FILE_NAME);
			if (json != null)
				File.WriteAllText(FilePath, json);
		}

		public string Directory { get; }

		public string FilePath { get; }

		public RootSettingValueContainer Open() => new RootSettingValueContainer(new JsonFileSettingValueStore(FilePath), NullBootstrappableLoggerFactory.Instance);

		public void Dispose() => System.IO.Directory.Delete(Directory, true);
	}

	internal sealed class NullBootstrappableLoggerFactory : IBootstrappableLoggerFactory
	{
		public static readonly NullBootstrappableLoggerFactory Instance = new NullBootstrappableLoggerFactory();

		public IBootstrappableLogger<T> CreateBootstrappableLogger<T>() => new Logger<T>();

		private sealed class Logger<T> : IBootstrappableLogger<T>
		{
			public IDisposable BeginScope<TState>(TState state) => null;
			public bool IsEnabled(LogLevel logLevel) => false;
			public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter) { }
		}
	}

	internal sealed class Level : ISettingValueLevel
	{
		public Level(string key) => Key = key;
		public string Key { get; }
	}
}
