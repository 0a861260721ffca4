/*
 * Holds an immutable pair of a record id and whether that record is populated, with a readable
 * ToString.
 */
namespace Seldavex.PowerTools.Server.Data.Repositories;

public class StubUpsertResult
{
    public StubUpsertResult(long id, bool isPopulated)
    {
        Id = id;
        IsPopulated = isPopulated;
    }

    public long Id { get; }

    public bool IsPopulated { get; }

    public override string ToString()
    {
        return $"{nameof(Id)}: {Id}, {nameof(IsPopulated)}: {IsPopulated}";
    }
}
