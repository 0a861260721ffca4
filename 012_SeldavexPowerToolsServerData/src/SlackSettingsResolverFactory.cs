/*
 * Builds a fresh SlackSettingsResolver from the stored Slack settings and the IDs of all server
 * environments. The resolver keeps its own immutable map, so settings changed later need another
 * CreateAsync call.
 */
namespace Seldavex.PowerTools.Server.Data
{
    using System.Threading;
    using System.Threading.Tasks;
    using Seldavex.PowerTools.Server.Data.Repositories;

    public class SlackSettingsResolverFactory : ISlackSettingsResolverFactory
    {
        private readonly ISlackSettingsRepository _slackSettingsRepository;
        private readonly IServerEnvironmentRepository _environmentRepository;

        public SlackSettingsResolverFactory(
            ISlackSettingsRepository slackSettingsRepository,
            IServerEnvironmentRepository environmentRepository)
        {
            _slackSettingsRepository = slackSettingsRepository;
            _environmentRepository = environmentRepository;
        }

        public async Task<ISlackSettingsResolver> CreateAsync(CancellationToken cancel)
        {
            var allSettings = await _slackSettingsRepository.GetAllAsync(cancel);
            // Only environments in this list receive an entry in the resolver's map.
            var environmentIds = await _environmentRepository.GetAllIdsAsync(cancel);
            return new SlackSettingsResolver(allSettings, environmentIds);
        }
    }
}
