/*
 * Internal three-way option with None as default, FileName and BracketedColumnInstanceName.
 */
using Seldavex.PowerTools.Workbook;

namespace Seldavex.PowerTools.Workbook
{
    internal enum ConflictBusterOption
    {
        None,
        FileName,
        BracketedColumnInstanceName
    }
}
