/*
 * Adds a flag showing whether deserializing the response data failed.
 */
namespace Seldavex.PowerTools.Server.Interfaces
{
    public interface IDeserializedResult : IResult
    {
        bool ErrorDeserializingData { get; }
    }
}
