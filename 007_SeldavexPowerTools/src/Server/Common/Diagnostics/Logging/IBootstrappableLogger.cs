using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Common.Diagnostics.Logging
{
	/// <summary>
	/// A logger that can be used before the application's logging services are built: it writes to
	/// the bootstrap log until they are available.
	/// </summary>
	public interface IBootstrappableLogger<out T> : ILogger<T>
	{
	}
}
