using System;

namespace Seldavex.PowerTools.Configuration.ChangeDetection
{
	/// <summary>
	/// Raised when the stored configuration changed outside the setting containers, so they can
	/// reload their values.
	/// </summary>
	public interface IConfigChangeEventNotifier
	{
		event EventHandler ConfigChanged;
	}
}
