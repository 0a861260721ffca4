/*
 * Constructor part of the partial HistTask entity, which implements IHistTask; it sets nothing.
 */
namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal partial class HistTask : IHistTask
    {
        public HistTask()
        {
        }
    }
}
