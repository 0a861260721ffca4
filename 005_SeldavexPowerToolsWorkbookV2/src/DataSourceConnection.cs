/*
 * Exposes one raw data-source connection record through typed get and set helpers that read from
 * and write to lists of DataConnection entries. Every helper goes through RawCommon, which uses
 * the named connections when there are any and otherwise falls back to the plain connections.
 * Getters return the first entry that holds a valid value, while setters write to every entry so
 * that all entries stay in step. Some connection types keep the port inside the server field after
 * a separator, and the server and port helpers split and rebuild that field. Equality and hashing
 * depend only on the Raw object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using Seldavex.PowerTools.Workbook.Connections;

namespace Seldavex.PowerTools.Workbook.V2
{
    public class DataSourceConnection : IDataSourceConnection
    {
        /// <summary>
        /// The connection type comes from the named connection type and falls back to
        /// ConnectionType only when that is null; the data preparation options are built from the
        /// same Raw object.
        /// </summary>
        internal DataSourceConnection(IDataSourceConnectionContext context)
        {
            Raw = context.RawConnectionFfsXmlSet;
            ConnectionType = context.RawConnectionFfsXmlSet.NamedConnectionType ?? context.RawConnectionFfsXmlSet.ConnectionType;
            FileResolver = context.FileResolver;
            DataSource = context.DataSource;
            DataPreparation = new DataPreparationOptions(Raw);
        }

        /// <summary>
        /// This is evaluated again on each access and nothing is cached, so if named connections
        /// are added or removed, later reads and writes switch lists.
        /// </summary>
        protected IEnumerable<DataConnection> RawCommon 
        { 
            get 
            {
                IEnumerable<DataConnection> rawConnections = Raw.NamedConnections;
                if (rawConnections.IsNullOrEmpty())
                {
                    rawConnections = Raw.Connections;
                }
                return rawConnections;
            }
        }

        public IDataPreparationOptions DataPreparation { get; }

        public IDataSource DataSource { get; }
        protected IFileResolver FileResolver { get; }
        public IRawDataSourceConnection Raw { get; }
        public IConnectionType ConnectionType { get; }

        /// <summary>
        /// This is the default validity test for GetRawValue: any non-null value passes, so for a
        /// non-nullable value type every value passes, including 0.
        /// </summary>
        private bool IsNonDefault<T>(T val) => !Object.Equals(val, null);

        /// <summary>
        /// Entries are checked in RawCommon order, and the first DefaultNonEmptyValue that passes
        /// valid is returned; if none passes, the result is default(T), for example null for int?
        /// or string.
        /// </summary>
        protected T GetRawValue<T>(Func<DataConnection, XFeatureFlagTypedAttributeList<T>> prop, Func<T, bool> valid = null)
        {
            valid = valid ?? IsNonDefault;

            foreach (var c in RawCommon)
            {
                var value = prop(c).DefaultNonEmptyValue();
                if (valid(value))
                {
                    return value;
                }
            }

            return default;
        }

        /// <summary>
        /// An empty value counts as missing here, so such an entry is skipped and the next one is
        /// tried.
        /// </summary>
        protected string GetRawString(Func<DataConnection, XFeatureFlagTypedAttributeList<string>> prop) 
            => GetRawValue(prop, s => !string.IsNullOrEmpty(s));

        protected void SetRawString(Func<DataConnection, XFeatureFlagTypedAttributeList<string>> prop, string value) 
            => SetRawValue(prop, value);

        /// <summary>
        /// A null value clears the attribute list on every entry instead of storing null; any other
        /// value is written to each entry through SetAllOrCreateSingle.
        /// </summary>
        protected void SetRawValue<T>(Func<DataConnection, XFeatureFlagTypedAttributeList<T>> prop, T value)
        {
            foreach (var c in RawCommon)
            {
                if (value == null)
                {
                    prop(c).Clear();
                }
                else
                {
                    prop(c).SetAllOrCreateSingle(value);
                }
            }
        }

        /// <summary>
        /// Returns the value from the first entry whose attribute parses as T, or null when no
        /// entry yields a value that parses.
        /// </summary>
        protected T? GetRawEnum<T>(Func<DataConnection, XFeatureFlagTypedAttributeList<string>> prop) where T : struct, IConvertible
        {
            foreach (var c in RawCommon)
            {
                var value = prop(c).DefaultParsableValue<T>();
                if (value != null)
                {
                    return value;
                }
            }

            return default;
        }

        protected void SetRawEnum<T>(Func<DataConnection, XFeatureFlagTypedAttributeList<string>> prop, T? value) where T : struct, IConvertible
        {
            // Null clears each entry here because SetRawValue only receives the string form used
            // for non-null values.
            if (value == null)
            {
                foreach (var c in RawCommon)
                {
                    prop(c).Clear();
                }
                return;
            }

            // Non-null enums are stored in their GetSeldavexValue string form.
            SetRawValue(prop, value.Value.GetSeldavexValue());
        }

        /// <summary>
        /// The default enum value is never stored: the setter turns it into null, which clears
        /// WorkgroupAuthMode, and the getter maps a missing or unparsable attribute back to
        /// default.
        /// </summary>
        public WorkbookAuthMode WorkbookAuthMode
        {
            get => GetRawEnum<WorkbookAuthMode>(x => x.WorkgroupAuthMode) ?? default;
            set
            {
                var mode = value == default ? null : (WorkbookAuthMode?)value;
                SetRawEnum(x => x.WorkgroupAuthMode, mode);  
            }
        }

        /// <summary>
        /// Throws whenever Raw has any named connections, which is exactly the case in which
        /// RawCommon reads the named list.
        /// </summary>
        protected void AssertNotANamedConnection()
        {
            if (!Raw.NamedConnections.IsNullOrEmpty())
            {
                throw new NamedConnectionNotSupportedException();
            }

        }

        /// <summary>
        /// A null, zero or negative port is not stored; instead Port is set to null on every entry.
        /// For example, setting 0 or -1 removes the port, while 5000 is written to all entries.
        /// </summary>
        protected int? RawPort
        {
            get => GetRawValue<int?>(c => c.Port);
            set
            {
                if ((value ?? 0) <= 0)
                {
                    foreach (var c in RawCommon)
                    {
                        c.Port = null;
                    }

                    return;
                }

                SetRawValue(c => c.Port, value.Value);
            }
        }

        /// <summary>
        /// The host is read once before the loop, so every entry gets the host from the first
        /// non-empty server value. With separator ":" and host "db", port 5000 gives "db:5000", and
        /// null or 0 gives plain "db".
        /// </summary>
        protected void SetPortInServerField(int? port, string separator)
        {
            var server = GetServerFromServerField(separator);

            foreach (var c in RawCommon)
            {
                if ((port ?? 0) <= 0)
                {
                    c.Server.SetAllOrCreateSingle(server);
                    continue;
                }

                c.Server.SetAllOrCreateSingle(server + separator  + port.ToString());
            }
        }

        /// <summary>
        /// Takes the text right after the first separator of each non-empty server value. With ":",
        /// "db:5000" yields 5000; "db" or "db:x" yields nothing, and the search moves on to the
        /// next value.
        /// </summary>
        protected int? GetPortFromServerField(string separator)
        {
            foreach (var c in RawCommon)
            {
                if (c.Server.IsNullOrEmpty()) continue;

                foreach (var s in c.Server.NonEmptyAttributeValues())
                {
                    var parts = s.Split(new[]{separator}, StringSplitOptions.None);
                    if (parts.Length >= 2 && int.TryParse(parts[1].Trim(), out var port))
                    {
                        return port;
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Returns the trimmed text before the first separator of the first non-empty server value,
        /// so "db : 5000" with ":" gives "db"; if no entry has a server value, the result is empty.
        /// </summary>
        protected string GetServerFromServerField(string separator)
        {
            foreach (var c in RawCommon)
            {
                if (c.Server.IsNullOrEmpty()) continue;

                foreach (var s in c.Server.NonEmptyAttributeValues())
                {
                    var parts = s.Split(new[]{separator}, StringSplitOptions.None);
                    if (parts.Length >= 1)
                    {
                        return parts[0].Trim();
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// An existing positive port is kept: with ":" and a stored "old:5000", setting "new"
        /// writes "new:5000" to every entry.
        /// </summary>
        protected void SetServerInServerField(string server, string separator)
        {
            var port = GetPortFromServerField(separator);
            if ((port ?? 0) > 0)
            {
                server = server + separator + port.Value.ToString();
            }

            foreach (var c in RawCommon)
            {
                c.Server.SetAllOrCreateSingle(server);
            }
        }

        /// <summary>
        /// The full path is split into the Directory and FileName attributes of every entry, and
        /// GetFileNameAndDirectory joins them back together.
        /// </summary>
        protected void SetFileNameAndDirectory(string fileName)
        {
            foreach (var c in RawCommon)
            {
                c.Directory.SetAllOrCreateSingle(Path.GetDirectoryName(fileName));
                c.FileName.SetAllOrCreateSingle(Path.GetFileName(fileName));
            }
        }

        /// <summary>
        /// Uses the first entry that has a directory or a file name; if only one of them is
        /// present, Path.Combine returns that part alone, for example "a.xlsx".
        /// </summary>
        protected string GetFileNameAndDirectory()
        {
            foreach (var c in RawCommon)
            {
                var dir = c.Directory.DefaultNonEmptyValue() ?? string.Empty;
                var file = c.FileName.DefaultNonEmptyValue() ?? string.Empty;

                if (!string.IsNullOrEmpty(dir) || !string.IsNullOrEmpty(file))
                {
                    return Path.Combine(dir, file);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// The instance URL is read from the first entry that has one, passed through
        /// ReplaceInsensitive, and the result is stored on every entry.
        /// </summary>
        protected void ReplaceInstanceUrlServer(string oldServer, string newServer)
        {
            var instanceUrl = GetRawString(c => c.InstanceUrl);

            // No instance URL, nothing to do
            if (instanceUrl.IsNullOrEmpty()) return;

            SetRawString(c => c.InstanceUrl, instanceUrl.ReplaceInsensitive(oldServer, newServer));
        }

        /// <summary>
        /// The casts to object force a reference comparison and avoid calling this operator again.
        /// Because Raw has an interface type, the final == compares references, so two connections
        /// are equal only when they share the same Raw object.
        /// </summary>
        public static bool operator ==(DataSourceConnection a, DataSourceConnection b)
        {
            // Same object or both null   
            if (a == (object)b) return true;

            // Only one is null
            if ((object)a == null || (object)b == null)
            {
                return false;
            }

            // Now just check the raw stuff
            return a.Raw == b.Raw;
        }

        public static bool operator !=(DataSourceConnection a, DataSourceConnection b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Follows ==, so a null obj or an obj of another type gives false, since this is never
        /// null.
        /// </summary>
        public override bool Equals(object obj) => (obj as DataSourceConnection) == this;

        /// <summary>
        /// Hashes Raw so that instances sharing one Raw object get the same hash, which matches ==.
        /// </summary>
        public override int GetHashCode() => Raw?.GetHashCode() ?? 0;
    }
}
