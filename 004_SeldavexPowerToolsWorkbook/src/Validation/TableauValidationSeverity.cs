namespace Seldavex.PowerTools.Workbook.Validation
{
    /// <summary>How serious a validation finding is.</summary>
    public enum TableauValidationSeverity
    {
        Error,
        Warning,
    }
}
