/*
 * Forwards model building to an optional partial hook, which does nothing unless another part of
 * the class implements it.
 */
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Tableau_2022_1
{
    internal partial class TableauDbContext : DbContext
    {
        private void InvokeOnModelCreatingPartial(ModelBuilder modelBuilder)
        {
            OnModelCreatingPartial(modelBuilder);
        }

        partial void OnModelCreatingPartial(ModelBuilder modelBuilder);
    }
}
