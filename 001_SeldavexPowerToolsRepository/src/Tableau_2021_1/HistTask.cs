/*
 * A hist_tasks row holding a task's priority, state and type as captured at event time.
 */
using System;

#nullable disable

namespace Seldavex.PowerTools.Repository.Tableau_2021_1
{
    internal partial class HistTask
    {
        public int Id { get; set; }
        public int? Priority { get; set; }
        public int? State { get; set; }
        public int? TaskId { get; set; }
        public string Type { get; set; }
    }
}
