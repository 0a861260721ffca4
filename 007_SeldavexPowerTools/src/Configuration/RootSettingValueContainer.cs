using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Configuration.ChangeDetection;
using Seldavex.PowerTools.Server.Common.Diagnostics.Logging;

namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// The top container of an application's settings: reads them from the store, applies
	/// environment overrides and saves changes back to the store.
	/// </summary>
	public class RootSettingValueContainer : EnvironmentSettingValueContainer
	{
		public RootSettingValueContainer(ISettingValueStore store, IBootstrappableLoggerFactory loggerFactory, IConfigChangeEventNotifier configChangeEventNotifier = null)
			: base(store, loggerFactory, configChangeEventNotifier)
		{
		}

		/// <summary>
		/// Writes the held values to the store's file.
		/// </summary>
		/// <param name="cancel">Cancellation token.</param>
		/// <param name="reloadValues">Whether to read all values again from the store after saving.</param>
		public async Task SaveAsync(CancellationToken cancel, bool reloadValues = true)
		{
			await ValueStore.SaveAsync(cancel).ConfigureAwait(false);

			if (reloadValues)
			{
				OnConfigChanged();
			}
		}
	}
}
