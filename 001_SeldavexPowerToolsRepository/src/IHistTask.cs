/*
 * Describes a task history record as five read-only members, outside the generic entity family.
 */
namespace Seldavex.PowerTools.Repository
{
  internal interface IHistTask
  {
    int Id { get; }
    int? TaskId { get; }
    string Type { get; }
    int? Priority { get; }
    int? State { get; }
  }
}
