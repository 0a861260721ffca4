using System.Collections.Immutable;

namespace Seldavex.PowerTools.Server.Common.Service
{
    public class ServiceDescription : IServiceDescription
    {
        private static readonly object _lock = new object();
        private static ImmutableArray<string> _detailArguments = ImmutableArray<string>.Empty;

        /// <summary>
        /// The host arguments that name a single service; every description adds its <see cref="ArgumentIdentifier"/>.
        /// </summary>
        public static ImmutableArray<string> ServiceControlDetailArguments => _detailArguments;

        /// <summary>
        /// The service control commands and the service detail arguments.
        /// </summary>
        public static ImmutableArray<string> AllServiceControlArguments => ImmutableArray.Create("start", "stop", "install", "uninstall").AddRange(_detailArguments);

        public ServiceDescription(string name, string displayName, string description, string argumentIdentifier, int order)
        {
            Name = name;
            DisplayName = displayName;
            Description = description;
            ArgumentIdentifier = argumentIdentifier;
            Order = order;
            lock (_lock)
            {
                if (!_detailArguments.Contains(argumentIdentifier))
                {
                    _detailArguments = _detailArguments.Add(argumentIdentifier);
                }
            }
        }

        protected ServiceDescription(IServiceDescription description)
        {
            Name = description.Name;
            DisplayName = description.DisplayName;
            Description = description.Description;
            ArgumentIdentifier = description.ArgumentIdentifier;
            Order = description.Order;
        }

        public string Name { get; }

        public string DisplayName { get; }

        public string Description { get; }

        public string ArgumentIdentifier { get; }

        public int Order { get; }
    }
}
