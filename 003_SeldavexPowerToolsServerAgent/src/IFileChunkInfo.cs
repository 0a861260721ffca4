/*
 * Describes a span of a file between two positions, with a hash and the file's existence and lock
 * state.
 */
namespace Seldavex.PowerTools.Server.Agent
{
    public interface IFileChunkInfo
    {
        long StartPosition { get; }
        long EndPosition { get; }
        string Hash { get;  }
        bool Exists { get; }
        bool IsFileLocked { get; }
    }
}
