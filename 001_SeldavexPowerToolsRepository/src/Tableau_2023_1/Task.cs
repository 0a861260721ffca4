/*
 * Constructor part of the partial Task entity; within this namespace its name shadows the imported
 * System.Threading.Tasks.Task.
 */
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal partial class Task
    {
        public Task()
        {
        }
    }
}
