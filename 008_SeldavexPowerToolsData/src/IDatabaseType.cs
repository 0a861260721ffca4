using System.Collections.Generic;

namespace Seldavex.PowerTools.Data
{
    /// <summary>
    /// A kind of database server, known by its key.
    /// </summary>
    public interface IDatabaseType
    {
        string Key { get; }
    }

    /// <summary>
    /// The registry of database types the application supports, by key.
    /// </summary>
    public interface ISupportedDatabaseTypes
    {
        IDatabaseType? this[string key] { get; }
        IEnumerable<IDatabaseType> GetAll();
        bool IsSupported(string key);
        bool IsSupported(IDatabaseType supportedType);
        void Register(IDatabaseType supportedType);
    }
}
