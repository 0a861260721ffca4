/*
 * Empty parameterless constructor; a new Task keeps default member values.
 */
#pragma warning disable CS1591


#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
{
    internal partial class Task
    {
        public Task()
        {
        }
    }
}
