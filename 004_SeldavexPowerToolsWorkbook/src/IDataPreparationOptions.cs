/*
 * Two settable data preparation switches: cleaning and interpretation mode.
 */
namespace Seldavex.PowerTools.Workbook;

public interface IDataPreparationOptions
{
    bool Cleaning { get; set; }
    bool InterpretationMode { get; set; }
}
