namespace Seldavex.PowerTools.Server.Common.Diagnostics.Logging
{
	/// <summary>
	/// Creates loggers that work both before and after the application's logging services are built.
	/// </summary>
	public interface IBootstrappableLoggerFactory
	{
		IBootstrappableLogger<T> CreateBootstrappableLogger<T>();
	}
}
