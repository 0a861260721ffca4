namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IDashboardParameter : IDashboardZone
    {
        /// <summary>
        /// Gets the title of this zone for display to the user.
        /// </summary>
        IFormattedText Title { get; }

        /// <summary>
        /// Gets the name (as defined in the datasource) of the parameter assigned to this parameter zone.
        /// </summary>
        string ParameterName { get; }

        /// <summary>
        /// Gets the parameter assigned to this parameter zone.
        /// </summary>
        IParameter GetParameter();
    }
}
