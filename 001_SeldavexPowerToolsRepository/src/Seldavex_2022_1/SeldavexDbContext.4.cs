using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Repository.Seldavex_2022_1
{
    internal partial class SeldavexDbContext : DbContext
    {
        /// <summary>
        /// Model setup is delegated entirely to the partial method, so every mapping for this
        /// context lives in the other half of the class.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            OnModelCreatingPartial(modelBuilder);
        }

        partial void OnModelCreatingPartial(ModelBuilder modelBuilder);
    }
}
