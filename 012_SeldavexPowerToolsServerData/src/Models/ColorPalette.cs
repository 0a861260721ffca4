/*
 * Named palette entity that owns a list of swatches and turns them into hex colour codes ordered
 * by swatch index.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Models;

public class ColorPalette : Identifiable<int>
{
    public override int Id { get; set; }

    [MaxLength(512)]
    public string Name { get; set; }

    /// <summary>
    /// Sorts by swatch Index rather than list position. OrderBy is stable, so swatches with equal
    /// indexes keep their list order, and a palette with no swatches yields an empty list.
    /// </summary>
    public IList<string> GetColorCodes()
        => ColorSwatches
            .OrderBy(x => x.Index)
            .Select(x => x.GetHex())
            .ToList();

    public virtual List<ColorSwatch> ColorSwatches { get; set; } = new List<ColorSwatch>();
}
