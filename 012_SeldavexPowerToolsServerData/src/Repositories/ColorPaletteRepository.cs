/*
 * Looks up colour palettes through the shared repository query builder, either by a
 * case-insensitive name match or as a default taken from the first row the unfiltered query
 * returns.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class ColorPaletteRepository : DbContextRepository<ColorPalette, int>, IColorPaletteRepository
    {
        public ColorPaletteRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }
        public ColorPalette GetByName(string colorPaletteName, params System.Func<IQueryable<ColorPalette>, IQueryable<ColorPalette>>[] eagerLoading)
        {
            var query = BuildQuery(eagerLoading)
            .Where(r => r.Name.ToLower() == colorPaletteName.ToLower());

            // SingleOrDefault gives null when no name matches, and throws if two palettes differ
            // only by letter case.
            return GetResults(query, null).SingleOrDefault();
        }
        public ColorPalette GetDefault()
        {
            return BuildQuery(System.Array.Empty<System.Func<IQueryable<ColorPalette>, IQueryable<ColorPalette>>>())
                .First();
        }
    }
}
