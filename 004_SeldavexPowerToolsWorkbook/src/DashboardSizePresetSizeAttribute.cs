/*
 * Attribute that attaches a fixed width and height to the member it decorates, both read-only.
 */
using System;

namespace Seldavex.PowerTools.Workbook
{
    internal sealed class DashboardSizePresetSizeAttribute : Attribute
    {
        public int Width { get; }

        public int Height { get; }

        public DashboardSizePresetSizeAttribute(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }
}
