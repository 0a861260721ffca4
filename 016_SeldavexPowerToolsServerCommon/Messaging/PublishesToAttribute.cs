using System;

namespace Seldavex.PowerTools.Server.Common.Messaging
{
    /// <summary>
    /// Documents the processor that consumes what the marked class publishes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class PublishesToAttribute : Attribute
    {
        public PublishesToAttribute(string processorName)
        {
            ProcessorName = processorName;
        }

        public string ProcessorName { get; }
    }
}
