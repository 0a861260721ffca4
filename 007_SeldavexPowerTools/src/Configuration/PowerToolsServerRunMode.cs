namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// The role a server runs in, or why it does not run.
	/// </summary>
	public enum PowerToolsServerRunMode
	{
		Disabled = 0,
		Master,
		Worker,
		Both,
		UpgradingDatabase,
		DatabaseIncompatible,
	}
}
