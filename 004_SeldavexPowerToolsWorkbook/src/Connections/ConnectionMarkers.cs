namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>Marks a connection that signs in to its source (credentials, keys or tokens).</summary>
    public interface ISecureConnection
    {
    }

    /// <summary>Marks a connection whose schema plays the part of the database.</summary>
    public interface ISchemaAsDatabaseConnection
    {
    }

    /// <summary>Marks a connection to files kept in a cloud store.</summary>
    public interface ICloudFileConnection
    {
    }

    /// <summary>A connection whose instance address is derived from its other settings.</summary>
    public interface IDerivedInstanceUrl
    {
        string InstanceUrl { get; }
    }
}
