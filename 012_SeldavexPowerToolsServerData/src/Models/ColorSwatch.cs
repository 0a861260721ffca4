/*
 * One palette colour stored as an integer, with a byte Index that orders it within its palette.
 */
using Seldavex.PowerTools.Data;

namespace Seldavex.PowerTools.Server.Data.Models;

public class ColorSwatch : Identifiable<int>
{
    public override int Id { get; set; }

    public ColorPalette ColorPalette { get; set; }

    public int ColorPaletteId { get; set; }

    public int Color { get; set; } 

    public byte Index { get; set; } 

    /// <summary>
    /// X6 pads to at least six uppercase hex digits, so 255 gives #0000FF.
    /// </summary>
    public string GetHex() => "#" + Color.ToString("X6");
}
