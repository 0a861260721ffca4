/*
 * A resolver that applies no fallbacks: Resolve hands back the very style it receives, after the
 * null guard, through the single shared Instance built by the private constructor.
 */
namespace Seldavex.PowerTools.Workbook.TextStyles
{
    internal class SelfishFormattedTextStyleResolver : IFormattedTextStyleResolver
    {
        private SelfishFormattedTextStyleResolver()
        { }

        internal static SelfishFormattedTextStyleResolver Instance = new SelfishFormattedTextStyleResolver();

        public IFormattedTextStyle Resolve(IFormattedTextStyle textStyle)
        {
            return Guard.AgainstNull(textStyle, nameof(textStyle));
        }
    }
}
