/*
 * Base for data migration state that holds progress counters and an abstract completion flag.
 * Serialize writes compact JSON using T as the declared type, and leaves IsComplete out.
 */
using Newtonsoft.Json;

namespace Seldavex.PowerTools.Server.Data.DataMigrations;

public abstract class BaseDataMigrationState<T> : IDataMigrationState
{
    [JsonIgnore]
    public abstract bool IsComplete { get; }

    public string Serialize()
    {
        return JsonConvert.SerializeObject(this, typeof(T), Formatting.None, new JsonSerializerSettings());
    }

    public long TotalItems { get; set; }

    public long TotalItemsCompleted { get; set; }
}
