/*
 * Holds the retry and batch options for one message processor, with each value kept in a nullable
 * field backed by a setting keyed under the processor's config key. The constructors seed the
 * fields from the settings' defaults, then from a parent container or from another configuration.
 * Setters update the field and write through to the parent container when there is one.
 * RetryOptions and BatchOptions start from overridable defaults and apply only the values that are
 * set.
 */
using System;
using Seldavex.PowerTools.Configuration;

namespace Seldavex.PowerTools.Server.Configuration
{
	public abstract class MessageProcessorConfiguration : IMessageProcessorConfiguration
	{
		private readonly ISettingValueContainer _parentContainer;
		internal readonly SettingsContainer Settings;

		private int? _retryMaxAttempts;
		private TimeSpan? _retryDelay;
		private TimeSpan? _retryMaxTime;
		private bool? _retrySetTimeToLive;
		private int? _batchSize;
		private TimeSpan? _batchWaitTime;
		private int? _batchConcurrency;

		/// <summary>
		/// Used alone, this leaves the configuration without a parent container, so the property
		/// setters change only the local fields.
		/// </summary>
		public MessageProcessorConfiguration(string messageProcessorConfigKey)
		{
			// Settings must exist before the lines below read its defaults. Building it also reads
			// RetryOptions and BatchOptions while every field is still null.
			Settings = new SettingsContainer(messageProcessorConfigKey, this);

			_retryMaxAttempts = Settings.RetryMaxAttempts.DefaultValue;
			_retryDelay = Settings.RetryDelay.DefaultValue;
			_retryMaxTime = Settings.RetryMaxTime.DefaultValue;
			_retrySetTimeToLive = Settings.RetrySetTimeToLive.DefaultValue;

			_batchSize = Settings.BatchSize.DefaultValue;
			_batchWaitTime = Settings.BatchWaitTime.DefaultValue;
			_batchConcurrency = Settings.BatchConcurrency.DefaultValue;
		}

		public MessageProcessorConfiguration(string messageProcessorConfigKey, ISettingValueContainer parentContainer)
			: this(messageProcessorConfigKey)
		{
			// Fields are assigned directly rather than through the properties, so loading the
			// values does not write them back to the container.
			_parentContainer = Guard.AgainstNull(parentContainer, nameof(parentContainer));

			_retryMaxAttempts = _parentContainer.GetValue(Settings.RetryMaxAttempts);
			_retryDelay = _parentContainer.GetValue(Settings.RetryDelay);
			_retryMaxTime = _parentContainer.GetValue(Settings.RetryMaxTime);
			_retrySetTimeToLive = _parentContainer.GetValue(Settings.RetrySetTimeToLive);

			_batchSize = _parentContainer.GetValue(Settings.BatchSize);
			_batchWaitTime = _parentContainer.GetValue(Settings.BatchWaitTime);
			_batchConcurrency = _parentContainer.GetValue(Settings.BatchConcurrency);
		}

		public MessageProcessorConfiguration(string messageProcessorConfigKey, ISettingValueContainer parentContainer,
			MessageProcessorConfiguration copy)
			: this(messageProcessorConfigKey)
		{
			// The parent container is set before the property assignments below so that each
			// copied value is also written into that container through the setters.
			_parentContainer = Guard.AgainstNull(parentContainer, nameof(parentContainer));

			RetryMaxAttempts = copy.RetryMaxAttempts;
			RetryDelay = copy.RetryDelay;
			RetryMaxTime = copy.RetryMaxTime;
			RetrySetTimeToLive = copy.RetrySetTimeToLive;

			BatchSize = copy.BatchSize;
			BatchWaitTime = copy.BatchWaitTime;
			BatchConcurrency = copy.BatchConcurrency;
		}

		/// <summary>
		/// Rebuilt on every read, so a change to any retry or batch property shows up on the next
		/// access.
		/// </summary>
		public virtual RetryOptions RetryOptions => BuildRetryOptions();
		public virtual RmtBatchOptions BatchOptions => BuildBatchOptions();

		public int? RetryMaxAttempts
		{
			get => _retryMaxAttempts;
			set
			{
				_retryMaxAttempts = value;
				_parentContainer?.SetValue(Settings.RetryMaxAttempts, value);
			}
		}

		public TimeSpan? RetryDelay
		{
			get => _retryDelay;
			set
			{
				_retryDelay = value;
				_parentContainer?.SetValue(Settings.RetryDelay, value);
			}
		}

		public TimeSpan? RetryMaxTime
		{
			get => _retryMaxTime;
			set
			{
				_retryMaxTime = value;
				_parentContainer?.SetValue(Settings.RetryMaxTime, value);
			}
		}

		public bool? RetrySetTimeToLive
		{
			get => _retrySetTimeToLive;
			set
			{
				_retrySetTimeToLive = value;
				_parentContainer?.SetValue(Settings.RetrySetTimeToLive, value);
			}
		}

		public int? BatchSize
		{
			get => _batchSize;
			set
			{
				_batchSize = value;
				_parentContainer?.SetValue(Settings.BatchSize, value);
			}
		}

		public TimeSpan? BatchWaitTime
		{
			get => _batchWaitTime;
			set
			{
				_batchWaitTime = value;
				_parentContainer?.SetValue(Settings.BatchWaitTime, value);
			}
		}

		public int? BatchConcurrency
		{
			get => _batchConcurrency;
			set
			{
				_batchConcurrency = value;
				_parentContainer?.SetValue(Settings.BatchConcurrency, value);
			}
		}

		protected virtual RmtBatchOptions GetDefaultBatchOptions() => RmtBatchOptions.Single;

		protected virtual RetryOptions GetDefaultRetryOptions() => RetryOptions.None;

		/// <summary>
		/// Starts from the overridable default and applies only the properties that have values.
		/// For example, BatchSize 10 with the other two null gives the default with
		/// WithMessageLimit(10) applied.
		/// </summary>
		private RmtBatchOptions BuildBatchOptions()
		{
			var options = GetDefaultBatchOptions();

			if (BatchSize.HasValue)
				options = options.WithMessageLimit(BatchSize.Value);
			if (BatchWaitTime.HasValue)
				options = options.WithTimeLimit(BatchWaitTime.Value);
			if (BatchConcurrency.HasValue)
				options = options.WithConcurrency(BatchConcurrency.Value);

			return options;
		}

		/// <summary>
		/// Works like BuildBatchOptions for the four retry properties; a null property leaves the
		/// default's value in place.
		/// </summary>
		private RetryOptions BuildRetryOptions()
		{
			var options = GetDefaultRetryOptions();

			if (RetryMaxAttempts.HasValue)
				options = options.WithMaxAttempts(RetryMaxAttempts.Value);
			if (RetryDelay.HasValue)
				options = options.WithDelay(RetryDelay.Value);
			if (RetryMaxTime.HasValue)
				options = options.WithMaxRetryTime(RetryMaxTime.Value);
			if (RetrySetTimeToLive.HasValue)
				options = options.WithTimeToLive(RetrySetTimeToLive.Value);

			return options;
		}

		/// <summary>
		/// Creates one setting per property under two key roots. For config key "orders", the retry
		/// attempts key is "mq:retries:orders:maxAttempts" and the batch size key is
		/// "mq:batches:orders:size".
		/// </summary>
		internal class SettingsContainer
		{
			public readonly NullableIntegerSetting RetryMaxAttempts;
			public readonly NullableMillisecondTimespanSetting RetryDelay;
			public readonly NullableMillisecondTimespanSetting RetryMaxTime;
			public readonly NullableBooleanSetting RetrySetTimeToLive;

			public readonly NullableIntegerSetting BatchSize;
			public readonly NullableMillisecondTimespanSetting BatchWaitTime;
			public readonly NullableIntegerSetting BatchConcurrency;

#pragma warning disable 618
			public SettingsContainer(string messageProcessorConfigKey, MessageProcessorConfiguration parentConfig)
			{
				var retryKey = $"mq:retries:{messageProcessorConfigKey}";
				// This runs while the outer constructor is still building Settings and every
				// property field is null. These defaults are therefore exactly what
				// GetDefaultRetryOptions and GetDefaultBatchOptions return, and overrides of those
				// run before any derived constructor body.
				var retryDefaults = parentConfig.RetryOptions;
				RetryMaxAttempts = new NullableIntegerSetting($"{retryKey}:maxAttempts", retryDefaults.MaxAttempts);
				RetryDelay = new NullableMillisecondTimespanSetting($"{retryKey}:retryDelay", retryDefaults.Delay);
				RetryMaxTime = new NullableMillisecondTimespanSetting($"{retryKey}:maxRetryTime", retryDefaults.MaxRetryTime);
				RetrySetTimeToLive = new NullableBooleanSetting($"{retryKey}:setTimeToLive", retryDefaults.SetTimeToLive);

				var batchKey = $"mq:batches:{messageProcessorConfigKey}";
				var batchDefaults = parentConfig.BatchOptions;
				BatchSize = new NullableIntegerSetting($"{batchKey}:size", batchDefaults.MessageLimit);
				BatchWaitTime = new NullableMillisecondTimespanSetting($"{batchKey}:waitTime", batchDefaults.TimeLimit);
				BatchConcurrency = new NullableIntegerSetting($"{batchKey}:concurrency", batchDefaults.Concurrency);
			}
#pragma warning restore 618
		}
	}
}
