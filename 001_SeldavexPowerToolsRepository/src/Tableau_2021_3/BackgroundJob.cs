/*
 * Gives the partial BackgroundJob entity its empty parameterless constructor.
 */
namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
#nullable disable

    internal partial class BackgroundJob
    {
        public BackgroundJob()
        {
        }
    }
}
