namespace Seldavex.PowerTools.Server.Common.LogMonitoring
{
    public class LogSource : ILogSource
    {
        public LogSource(LogGenerator generator, string fileName, uint? tableauProcessIndex = null)
        {
            Generator = generator;
            FileName = fileName;
            TableauProcessIndex = tableauProcessIndex;
        }

        public LogGenerator Generator { get; }

        public string FileName { get; }

        public uint? TableauProcessIndex { get; }

        public override string ToString() => $"{Generator}: {FileName}";
    }
}
