namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IDashboardLayout
    {
        /// <summary>
        /// Gets the name of the dashboard where this layout belongs.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the title of this layout displayed to the user.
        /// </summary>
        IFormattedText Title { get; }
    }
}
