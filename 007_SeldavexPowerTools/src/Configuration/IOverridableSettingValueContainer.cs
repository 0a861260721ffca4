namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// A setting value container whose values can be overridden per <see cref="ISettingValueLevel" />.
	/// </summary>
	public interface IOverridableSettingValueContainer : ISettingValueContainer
	{
		/// <summary>
		/// Whether the level holds its own value for the key (or for keys under it).
		/// </summary>
		bool HasOverride(ISettingValueLevel level, string key);

		/// <summary>
		/// Removes the level's own values for the key.
		/// </summary>
		void RemoveOverride(ISettingValueLevel level, string key);

		/// <summary>
		/// Makes the level's values replace the base values until another level is chosen.
		/// </summary>
		void OverrideValues(ISettingValueLevel level);
	}
}
