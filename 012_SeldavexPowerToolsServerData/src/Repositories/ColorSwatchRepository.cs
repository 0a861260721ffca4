/*
 * Reads color swatches belonging to one palette from the database. Each lookup can be called with
 * a palette object, which is reduced to its Id and forwarded, or with the Id itself. The Id form
 * builds the query with optional eager-loading steps and filters it by palette Id. A palette Id
 * with an index picks out one swatch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class ColorSwatchRepository : DbContextRepository<ColorSwatch, int>, IColorSwatchRepository
    {

        public ColorSwatchRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }

        public IList<ColorSwatch> GetByColorPalette(ColorPalette colorPalette, params Func<IQueryable<ColorSwatch>, IQueryable<ColorSwatch>>[] eagerLoading)
        {
            // Reads colorPalette.Id directly, so the palette passed in must not be null.
            return GetByColorPaletteId(colorPalette.Id, eagerLoading);
        }

        public IList<ColorSwatch> GetByColorPaletteId(int colorPaletteId, params Func<IQueryable<ColorSwatch>, IQueryable<ColorSwatch>>[] eagerLoading)
        {
            var query = BuildQuery(eagerLoading).Where(r => r.ColorPaletteId == colorPaletteId);

            // Returns an empty list when the palette has no swatches.
            return GetResults(query).ToList();
        }

        public ColorSwatch GetByColorPaletteAndIndex(ColorPalette colorPalette, int index, params Func<IQueryable<ColorSwatch>, IQueryable<ColorSwatch>>[] eagerLoading)
        {
            return GetByColorPaletteIdAndIndex(colorPalette.Id, index, eagerLoading);
        }

        public ColorSwatch GetByColorPaletteIdAndIndex(int colorPaletteId, int index, params Func<IQueryable<ColorSwatch>, IQueryable<ColorSwatch>>[] eagerLoading)
        {
            var query = BuildQuery(eagerLoading).Where(r => r.ColorPaletteId == colorPaletteId && r.Index == index);

            // Returns null when no swatch matches. SingleOrDefault throws if more than one swatch
            // shares the same palette and index.
            return GetResults(query).SingleOrDefault();
        }

        public byte GetMaxColorIndex()
        {
            // Returns a fixed number and does not query the database.
            return 8;
        }

    }
}
