namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// State of the master's background process as reported to agents.
	/// </summary>
	public enum MasterBackgroundStatus
	{
		/// <summary>No status was received.</summary>
		Null = 0,
		Running,
		NotInstalled,
		Enabled,
		Disabled,
	}
}
