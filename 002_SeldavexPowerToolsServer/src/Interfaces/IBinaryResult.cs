namespace Seldavex.PowerTools.Server.Interfaces
{
    /// <summary>
    /// A result whose data is the raw response body.
    /// </summary>
    public interface IBinaryResult : IResult<byte[]>
    {
    }
}
