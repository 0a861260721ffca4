/*
 * Gives Postgres query classes a helper that builds an NpgsqlParameter from a name and a value,
 * leaving Npgsql to infer the database type from the value.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore.Internal;
using Npgsql;

namespace Seldavex.PowerTools.Server.Data.Queries.Postgres
{
    public abstract class BasePostgresQuery
    {
        public NpgsqlParameter CreateParameter(string name, object value)
        {
            return new NpgsqlParameter
            {
                ParameterName = name,
                Value = value
            };
        }
    }
}
