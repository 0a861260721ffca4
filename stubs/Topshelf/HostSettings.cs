// Stand-in for the Topshelf package (not served by the registry): the settings handed to a service factory.
namespace Topshelf
{
    /// <summary>
    /// The names the host was configured with.
    /// </summary>
    public sealed class HostSettings
    {
        internal HostSettings(string serviceName, string displayName, string description)
        {
            ServiceName = serviceName;
            DisplayName = displayName;
            Description = description;
        }

        public string ServiceName { get; }

        public string DisplayName { get; }

        public string Description { get; }
    }
}
