/*
 * Parameterless constructor for BackgroundJob; it sets nothing itself.
 */
#pragma warning disable CS1591


#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
{
    internal partial class BackgroundJob
    {
        public BackgroundJob()
        {
        }
    }
}
