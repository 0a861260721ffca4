/*
 * Empty parameterless constructor for HistTask, which implements IHistTask; it initializes
 * nothing.
 */
#pragma warning disable CS1591


#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
{
    internal partial class HistTask : IHistTask
    {
        public HistTask()
        {
        }
    }
}
