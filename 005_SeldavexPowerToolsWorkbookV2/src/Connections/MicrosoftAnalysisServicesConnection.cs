/*
 * Presents an Analysis Services connection as typed properties over the raw connection record,
 * reading and writing each value through the base class GetRaw and SetRaw helpers. A single raw
 * Server field holds either a server name or a cube file path. Server and FileName both read that
 * field, and IsUsingACubeFile decides which of the two returns the value while the other returns
 * null. Both setters write the same field, so assigning FileName replaces Server and the reverse.
 */
using System;
using System.IO;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    [SeldavexConnectionType("msolap")]
    public sealed class MicrosoftAnalysisServicesConnection : DataSourceConnection, ISecureConnection, IUserConnection,
        IPasswordProtectedConnection, IFileBasedConnection, IDatabaseConnection
    {
        internal MicrosoftAnalysisServicesConnection(IDataSourceConnectionContext context) 
            : base(context)
        {
        }
        
        public MicrosoftAnalysisServicesAuthMode Authentication
        {
            get => GetRawEnum<MicrosoftAnalysisServicesAuthMode>(x => x.Authentication) ?? default;
            // Writing the default mode clears the raw field instead of storing it, so an unset
            // field and an explicit default read back the same through the getter's fallback.
            set => SetRawEnum<MicrosoftAnalysisServicesAuthMode>(x => x.Authentication, value == default ? null : value);
        }
        
        private string RawServer => GetRawString(x => x.Server);

        public string Server
        {
            get => IsUsingACubeFile() ? null : RawServer;
            set => SetRawString(c => c.Server, value);
        }

        public string DatabaseName
        {
            get => GetRawString(c => c.DbName);
            set => SetRawString(c => c.DbName, value);
        }
        
        public string FileName
        {
            get => IsUsingACubeFile() ? RawServer : null;
            set => SetRawString(c => c.Server, value);
        }

        /// <summary>
        /// A value counts as a file when it is a rooted path or ends in .cub in any letter case.
        /// For example, "C:\cubes\sales" and "sales.CUB" are files, "olapserver" is a server name,
        /// and a null field matches neither test.
        /// </summary>
        private bool IsUsingACubeFile()
        {
            // check for absolute path
            if (Path.IsPathRooted(RawServer))
                return true;

            // or if extension is '.cub'
            if (string.Equals(Path.GetExtension(RawServer), ".cub", StringComparison.OrdinalIgnoreCase))
                return true;

            return false;
        }

        public string Username
        {
            get => GetRawString(c => c.Username);
            set => SetRawString(c => c.Username, value);
        }

        public string Password
        {
            get => GetRawString(c => c.Password);
            set => SetRawString(c => c.Password, value);
        }
    }
}
