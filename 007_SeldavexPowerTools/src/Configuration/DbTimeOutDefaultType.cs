namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// Kinds of database work that have their own default command time-out.
	/// </summary>
	public enum DbTimeOutDefaultType
	{
		Default = 0,
		Journal,
		DataMigration,
		AggregationRebuild,
		Cleanup,
	}
}
