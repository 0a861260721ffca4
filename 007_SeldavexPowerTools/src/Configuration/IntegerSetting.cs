using Seldavex.PowerTools.Globalization;

namespace Seldavex.PowerTools.Configuration
{
    /// <summary>
    /// A strongly-typed setting that holds an integer number.
    /// </summary>
    public class IntegerSetting : Setting<int>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IntegerSetting" /> class.
        /// </summary>
        /// <param name="key">The setting key.</param>
        /// <param name="defaultValue">The default setting value.</param>
        public IntegerSetting(string key, int defaultValue = 0)
            : base(key, defaultValue)
        {
        }

        /// <inheritdoc />
        protected override int Parse(string text)
            => int.Parse(text, PTCulture.Default); // Culture-safe representation
    }
}
