/*
 * Gives the partial HistTask entity, which implements IHistTask, an empty parameterless
 * constructor.
 */
namespace Seldavex.PowerTools.Repository.Tableau_2021_3
{
#nullable disable

    internal partial class HistTask : IHistTask
    {
        public HistTask()
        {
        }
    }
}
