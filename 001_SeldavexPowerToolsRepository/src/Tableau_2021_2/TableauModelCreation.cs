using System;

namespace Seldavex.PowerTools.Repository.Tableau_2021_2
{
    /// <summary>
    /// Npgsql settings the repository model relies on.
    /// </summary>
    internal static class TableauModelCreation
    {
        /// <summary>
        /// The repository keeps its times in "timestamp without time zone" columns; Npgsql's legacy
        /// timestamp behaviour lets DateTime values of any kind be sent for them.
        /// </summary>
        public static void NpgsqlSetup()
        {
            AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
        }
    }
}
