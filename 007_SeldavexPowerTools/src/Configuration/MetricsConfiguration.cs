namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// Metrics settings bound to a settings container: OpenTelemetry and New Relic.
	/// </summary>
	public class MetricsConfiguration
	{
		public MetricsConfiguration(ISettingValueContainer parentContainer)
		{
			Guard.AgainstNull(parentContainer, nameof(parentContainer));

			Otel = new OtelMetricsConfiguration(parentContainer);
			NewRelic = new NewRelicMetricsConfiguration(parentContainer);
		}

		/// <summary>
		/// Binds to the container and writes the copy's values into it.
		/// </summary>
		public MetricsConfiguration(ISettingValueContainer parentContainer, MetricsConfiguration copy)
			: this(parentContainer)
		{
			Guard.AgainstNull(copy, nameof(copy));

			Otel.Enabled = copy.Otel.Enabled;
			NewRelic.Enabled = copy.NewRelic.Enabled;
			NewRelic.BrowserEnabled = copy.NewRelic.BrowserEnabled;
			NewRelic.LogForwardingEnabled = copy.NewRelic.LogForwardingEnabled;
		}

		public OtelMetricsConfiguration Otel { get; }

		public NewRelicMetricsConfiguration NewRelic { get; }
	}

	/// <summary>
	/// OpenTelemetry metrics settings.
	/// </summary>
	public class OtelMetricsConfiguration
	{
		private readonly ISettingValueContainer _parentContainer;

		public OtelMetricsConfiguration(ISettingValueContainer parentContainer)
		{
			_parentContainer = Guard.AgainstNull(parentContainer, nameof(parentContainer));
		}

		/// <summary>Whether OpenTelemetry metrics are collected.</summary>
		public bool Enabled
		{
			get => _parentContainer.GetValue(Settings.Enabled);
			set => _parentContainer.SetValue(Settings.Enabled, value);
		}

		public static class Settings
		{
			public static readonly BooleanSetting Enabled = new BooleanSetting("metrics:otel:enabled", false);
		}
	}

	/// <summary>
	/// New Relic metrics settings.
	/// </summary>
	public class NewRelicMetricsConfiguration
	{
		private readonly ISettingValueContainer _parentContainer;

		public NewRelicMetricsConfiguration(ISettingValueContainer parentContainer)
		{
			_parentContainer = Guard.AgainstNull(parentContainer, nameof(parentContainer));
		}

		/// <summary>Whether New Relic metrics are collected.</summary>
		public bool Enabled
		{
			get => _parentContainer.GetValue(Settings.Enabled);
			set => _parentContainer.SetValue(Settings.Enabled, value);
		}

		/// <summary>Whether the web pages load the New Relic browser agent.</summary>
		public bool BrowserEnabled
		{
			get => _parentContainer.GetValue(Settings.BrowserEnabled);
			set => _parentContainer.SetValue(Settings.BrowserEnabled, value);
		}

		/// <summary>Whether log entries are forwarded to New Relic.</summary>
		public bool LogForwardingEnabled
		{
			get => _parentContainer.GetValue(Settings.LogForwardingEnabled);
			set => _parentContainer.SetValue(Settings.LogForwardingEnabled, value);
		}

		public static class Settings
		{
			public static readonly BooleanSetting Enabled = new BooleanSetting("metrics:newRelic:enabled", false);
			public static readonly BooleanSetting BrowserEnabled = new BooleanSetting("metrics:newRelic:browserEnabled", false);
			public static readonly BooleanSetting LogForwardingEnabled = new BooleanSetting("metrics:newRelic:logForwardingEnabled", false);
		}
	}
}
