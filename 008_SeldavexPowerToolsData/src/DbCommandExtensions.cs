using System;
using System.Data;
using System.Data.Common;

namespace Seldavex.PowerTools
{
    /// <summary>
    /// Adds named parameters to raw commands. In this namespace so every data file sees it.
    /// </summary>
    public static class DbCommandExtensions
    {
        /// <summary>
        /// Adds a parameter; a null value is sent as DBNull, and the provider infers the type when
        /// none is given.
        /// </summary>
        public static DbParameter AddParameter(this DbCommand cmd, string name, object? value, DbType? type = null)
        {
            if (cmd == null) throw new ArgumentNullException(nameof(cmd));

            var parameter = cmd.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value ?? DBNull.Value;
            if (type.HasValue)
            {
                parameter.DbType = type.Value;
            }

            cmd.Parameters.Add(parameter);
            return parameter;
        }
    }
}
