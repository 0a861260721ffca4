/*
 * Maps a database timeout level to a millisecond timespan setting and reads its value from a
 * setting value container. Each known level has its own setting, built once in the static
 * constructor with a default counted in hours. Any other level falls back to a setting created
 * without a default. GetConfiguredSettingOrDefault prefers a setting passed in by the caller and
 * uses the level's setting only when that one is absent or reads as zero.
 */
using System;

namespace Seldavex.PowerTools.Configuration
{
	public static class DatabaseConfigDefaultsExtensions
	{
		public static TimeSpan GetDefaultDbTimeOutSetting(this ISettingValueContainer container, DbTimeOutDefaultType level)
		{
			var timeoutSetting = GetTimeSpanSettingBasedOnLevel(level);

			return container.GetValue(timeoutSetting);
		}

		public static TimeSpan GetConfiguredSettingOrDefault(this ISettingValueContainer container, MillisecondTimespanSetting configuredTimeoutSetting, DbTimeOutDefaultType defaultTimeoutLevel)
		{
			// A null setting, or one whose value in the container is TimeSpan.Zero, counts as not
			// configured. Zero is therefore returned only if the level's own setting reads as
			// zero.
			if (configuredTimeoutSetting != null)
			{
				if (container.GetValue(configuredTimeoutSetting) != TimeSpan.Zero)
				{
					return container.GetValue(configuredTimeoutSetting);
				}
			}

			return GetDefaultDbTimeOutSetting(container, defaultTimeoutLevel);
		}

		private static readonly MillisecondTimespanSetting _journalTimeout;
		private static readonly MillisecondTimespanSetting _aggRebuildDefault;
		private static readonly MillisecondTimespanSetting _dataMigrationDefault;
		private static readonly MillisecondTimespanSetting _cleanupDefault;
		private static readonly MillisecondTimespanSetting _fallbackDefault;

		static DatabaseConfigDefaultsExtensions()
		{
			_journalTimeout = new MillisecondTimespanSetting("db:timeOutLevelMilliseconds:journal", TimeSpan.FromHours(DEFAULT_JOURNAL_TIMEOUT_HOURS));
			_aggRebuildDefault = new MillisecondTimespanSetting("db:timeOutLevelMilliseconds:aggregationRebuild", TimeSpan.FromHours(DEFAULT_REBUILD_AGGREGATION_TIMEOUT_HOURS));
			_dataMigrationDefault = new MillisecondTimespanSetting("db:timeOutLevelMilliseconds:dataMigration", TimeSpan.FromHours(DEFAULT_DATA_MIGRATION_TIMEOUT_HOURS));
			_cleanupDefault = new MillisecondTimespanSetting("db:timeOutLevelMilliseconds:cleanup", TimeSpan.FromHours(DEFAULT_CLEANUP_TIMEOUT_HOURS));
			// Unlike the other four, this key sits under "db:timeOutLevels" rather than
			// TIMEOUT_CONFIG_KEY_PREFIX, and no default value is passed.
			_fallbackDefault = new MillisecondTimespanSetting("db:timeOutLevels:default");
		}

		internal static MillisecondTimespanSetting GetTimeSpanSettingBasedOnLevel(DbTimeOutDefaultType level)
		{
			switch (level)
			{
				case DbTimeOutDefaultType.Journal:
					return _journalTimeout;

				case DbTimeOutDefaultType.DataMigration:
					return _dataMigrationDefault;

				case DbTimeOutDefaultType.AggregationRebuild:
					return _aggRebuildDefault;

				case DbTimeOutDefaultType.Cleanup:
					return _cleanupDefault;

				default:
					return _fallbackDefault;
			}
		}

		/// <summary>
		/// Hour counts are converted with TimeSpan.FromHours, so 6 becomes a six-hour default for
		/// aggregation rebuild and 24 a one-day default for cleanup.
		/// </summary>
		internal const int DEFAULT_REBUILD_AGGREGATION_TIMEOUT_HOURS = 6;
		internal const int DEFAULT_JOURNAL_TIMEOUT_HOURS = 1;
		internal const int DEFAULT_DATA_MIGRATION_TIMEOUT_HOURS = 1;
		internal const int DEFAULT_CLEANUP_TIMEOUT_HOURS = 24;
		internal const string TIMEOUT_CONFIG_KEY_PREFIX = "db:timeOutLevelMilliseconds";
	}
}
