/*
 * A tag, exposed only by its label text.
 */
namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public interface ITag
    {
        string Label { get; }
    }
}
