namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Unknown has no SeldavexValue, so it stands for a role attribute that is absent or cannot be
    /// read.
    /// </summary>
    public enum FieldRoleType
    {
        Unknown,

        [SeldavexValue("measure")]
        Measure,

        [SeldavexValue("dimension")]
        Dimension
    }
}
