using System.Globalization;

namespace Seldavex.PowerTools.Globalization
{
    /// <summary>
    /// The culture for text the program writes and reads back (settings, logs, numbers in
    /// messages), so the machine locale never changes it.
    /// </summary>
    public static class PTCulture
    {
        public static CultureInfo Default { get; } = CultureInfo.InvariantCulture;
    }
}
