#region Using Directives

using System;

#endregion

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    /// <summary>
    /// None comes first, so default(SSDataType) is None.
    /// </summary>
    public enum SSDataType
    {
        // ReSharper disable once InconsistentNaming
        None,
        // ReSharper disable once InconsistentNaming
        Int,
        // ReSharper disable once InconsistentNaming
        Long,
        // ReSharper disable once InconsistentNaming
        Decimal,
        // ReSharper disable once InconsistentNaming
        Boolean,
        // ReSharper disable once InconsistentNaming
        String
    }
}
