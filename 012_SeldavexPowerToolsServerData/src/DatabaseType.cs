/*
 * Database kinds stored as a byte; Postgres, value 1, is the only member.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Server.Data
{
    public enum DatabaseType : byte
    {
        [Display(Name = "PostgreSQL")]
        Postgres = 1,
    }
}
