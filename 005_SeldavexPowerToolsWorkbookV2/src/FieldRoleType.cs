namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Unknown has no TableauValue, so it stands for a role attribute that is absent or cannot be
    /// read.
    /// </summary>
    public enum FieldRoleType
    {
        Unknown,

        [TableauValue("measure")]
        Measure,

        [TableauValue("dimension")]
        Dimension
    }
}
