/*
 * Three visibility modes for a floating toolbar; Automatic is the zero default.
 */
namespace Seldavex.PowerTools.Workbook;

public enum FloatingToolbarVisibility : byte
{
    Automatic,
    ShowOnHover,
    Hide
}
