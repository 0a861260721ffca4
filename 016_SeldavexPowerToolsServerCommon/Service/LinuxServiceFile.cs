namespace Seldavex.PowerTools.Server.Common.Service
{
    /// <summary>
    /// A systemd unit file: where it goes and what it says.
    /// </summary>
    public sealed class LinuxServiceFile
    {
        public LinuxServiceFile(string path, string contents)
        {
            Path = path;
            Contents = contents;
        }

        public string Path { get; }

        public string Contents { get; }
    }
}
