namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// How long log files are kept.
	/// </summary>
	public static class LogFileRetentionConfig
	{
		public const int DEFAULT_LOG_FILE_RETENTION_DAYS = 30;

		/// <summary>Number of days log files are kept before they are deleted.</summary>
		public static readonly IntegerSetting LogFileRetentionDays = new IntegerSetting("logging:retentionDays", DEFAULT_LOG_FILE_RETENTION_DAYS);
	}
}
