/*
 * Constructor part of the partial BackgroundJob entity; it sets nothing.
 */
namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal partial class BackgroundJob
    {
        public BackgroundJob()
        {
        }
    }
}
