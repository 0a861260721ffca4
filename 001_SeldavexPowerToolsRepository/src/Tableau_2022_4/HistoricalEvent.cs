/*
 * Marks HistoricalEvent as an IHistoricalEvent and gives it an explicit parameterless constructor
 * that sets nothing.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal partial class HistoricalEvent
        : IHistoricalEvent
    {
        public HistoricalEvent()
        {
        }
    }
}
