/*
 * One styling-output flag; a default instance leaves verbose attributes off.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    public struct StylingDomOptions
    {
        public bool IncludeVerboseAttributes { get; set; }
    }
}
