/*
 * Lets an object hand out the style format providers it groups.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Formatting;

namespace Seldavex.PowerTools.Workbook.Formatting
{
    internal interface IStyleFormatProviderGroup
    {
        IEnumerable<StyleFormatProvider> GetStyleFormatProviders();
    }
}
