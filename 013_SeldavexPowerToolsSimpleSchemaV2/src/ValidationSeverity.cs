/*
 * Severity levels a validation event can report.
 */
namespace Seldavex.PowerTools.SimpleSchemaV2
{
    public enum ValidationSeverity
    {
        Warning,
        Error
    }
}
