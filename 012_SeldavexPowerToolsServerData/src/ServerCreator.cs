/*
 * Builds a new server entity for an environment and gives it the colour palette index that the
 * fewest servers in that environment already use. Create asks the server repository for a fresh
 * entity and sets its environment. GetServerColor then counts each used index from the server
 * repository against the maximum index from the colour swatch repository.
 */
using System;
using System.Linq;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Repositories;

namespace Seldavex.PowerTools.Server.Data
{
    public class ServerCreator : IServerCreator
    {
        private readonly IServerRepository _serverRepository;
        private readonly IColorSwatchRepository _colorSwatchRepository;

        public ServerCreator(IServerRepository serverRepository, IColorSwatchRepository colorSwatchRepository)
        {
            _serverRepository = serverRepository ?? throw new ArgumentNullException(nameof(serverRepository));
            _colorSwatchRepository = colorSwatchRepository ?? throw new ArgumentNullException(nameof(colorSwatchRepository));
        }

        public Models.Server Create(int environmentId)
        {
            var newServer = _serverRepository.Create();
            newServer.ServerEnvironmentId = environmentId;
            // The colour count looks only at servers in the same environment, so the same index
            // can repeat across environments.
            newServer.ColorPaletteIndex = GetServerColor(environmentId);
            return newServer;
        }

        private byte GetServerColor(int environmentId)
        {
            var maxColorIndex = _colorSwatchRepository.GetMaxColorIndex();

            // This fetches all server color index values and GroupBy the values
            var colorIndexCounts =
                            _serverRepository.GetUsedColorIndexesByEnvironmentId(environmentId)
                                             .GroupBy(x => x)
                                             .ToDictionary(
                                                           x => x.Key,
                                                           y => y.Count());

            // Initial Group By count will be 0
            Tuple<byte, int> colorToUse = null;
            var count = 0;
            // Scans every index from 0 to the maximum. The strict < keeps the first index with the
            // lowest count, so ties go to the smaller index. Example: max 3 with used indexes [0,
            // 0, 1, 2] gives counts {0:2, 1:1, 2:1}; index 3 has count 0 and wins.
            for (byte i = 0; i <= maxColorIndex; i++)
            {
                if (!colorIndexCounts.TryGetValue(i, out count))
                {
                    count = 0;
                }

                if (colorToUse == null || count < colorToUse.Item2)
                {
                    colorToUse = Tuple.Create(i, count);
                }
            }

            // colorToUse stays null only if the loop ran no iteration, and then index 0 is used.
            if (colorToUse == null) return 0;

            return colorToUse.Item1;
        }
    }
}
