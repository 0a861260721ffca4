namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// What data-source fields, sets, parameters and connection metadata have in common.
    /// </summary>
    public interface IFieldInfo
    {
        string Name { get; }

        string Caption { get; }

        IDataSource DataSource { get; }

        FieldType FieldType { get; }

        FieldRoleType DefaultRole { get; }

        FieldRoleType Role { get; }

        FieldDataType DataType { get; }

        bool IsHidden { get; }

        string GetFolderName();
    }
}
