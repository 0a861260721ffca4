namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// A level (such as an environment) that can hold its own values for settings, stored under
	/// "environments:{Key}:".
	/// </summary>
	public interface ISettingValueLevel
	{
		string Key { get; }
	}
}
