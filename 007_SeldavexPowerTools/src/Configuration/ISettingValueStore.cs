using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// The stored setting values, as colon-separated keys (for example "server:https:enforce")
	/// with their text values.
	/// </summary>
	public interface ISettingValueStore
	{
		/// <summary>
		/// All stored values with their full keys.
		/// </summary>
		IEnumerable<KeyValuePair<string, object>> LoadValues();

		/// <summary>
		/// The values whose keys lie under the prefix, with the prefix (and its colon) removed from
		/// their keys.
		/// </summary>
		IEnumerable<KeyValuePair<string, object>> LoadValues(string prefix);

		void SetValue(string key, object value);

		void RemoveValue(string key);

		/// <summary>
		/// Writes the values to where they are kept.
		/// </summary>
		Task SaveAsync(CancellationToken cancel);
	}
}
