using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{

    /// <summary>
    /// Factory class for the Connection implementation that can be used to deserialize or create
    /// a connection from a specific type or token/key class.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public sealed class ConnectionFactory
    {

        /// <summary>
        /// A singleton instance for the Connection Factory.
        /// </summary>
        public static readonly ConnectionFactory Default = new ConnectionFactory();

        /// <summary>
        /// Maps each connection type token to its concrete Connection class. It is filled once by
        /// the static constructor; a later class with the same token replaces an earlier one.
        /// </summary>
        private static Dictionary<string, Type> _connectionTypeClasses = new Dictionary<string, Type>();

        static ConnectionFactory()
        {
            // Only the assembly containing WorkbookSdk is scanned. Classes are registered only if
            // they are concrete, derive from Connection and carry SeldavexConnectionTypeAttribute.
            // The first attribute's token is used.
            var connectionTypes = typeof(WorkbookSdk).Assembly.GetTypes()
                .Where(x => typeof(Connection).IsAssignableFrom(x) && !x.IsAbstract && x.IsClass);
            foreach (var t in connectionTypes)
            {
                var name = t.GetCustomAttributes(typeof(SeldavexConnectionTypeAttribute), false)
                    .Cast<SeldavexConnectionTypeAttribute>().Select(x => x.Token).FirstOrDefault();
                if (name != null)
                {
                    // The FromClass call here is to verify the token/class is valid, it
                    // throws an exception if not (which is a dev error), nothing to handle at runtime.
                    ConnectionType.FromClass(name);
                    _connectionTypeClasses[name] = t;
                }
            }

        }
        /// <summary>
        /// Create a connection instance with the given XML for the connection for a connection.
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public Connection CreateConnection(IRawDataSourceConnection xml)
        {
            if (xml == null)
            {
                throw new ArgumentNullException(nameof(xml));
            }

            Connection conn;
            // The named connection type takes precedence, matching how Connection picks named
            // connections over plain ones.
            var type = xml.NamedConnectionType ?? xml.ConnectionType;
            if (!string.IsNullOrEmpty(type?.Token) && _connectionTypeClasses.ContainsKey(type.Token))
            {
                var args = new object[] { xml };
                // Each registered class needs a non-public instance constructor taking the raw
                // XML. Without one, Activator throws MissingMethodException.
                conn = (Connection)Activator.CreateInstance(_connectionTypeClasses[type.Token],
                    BindingFlags.Instance | BindingFlags.NonPublic, null, args, null);
            }
            else
            {
                // A missing or unregistered token falls back to GenericConnection instead of
                // failing.
                conn = new GenericConnection(xml);
            }

            return conn;
        }

        /// <summary>
        /// Creates a new connection based on the connection type. The resulting object of T is
        /// based on the connection type.
        /// </summary>
        /// <param name="connectionType"></param>
        /// <returns></returns>
        [Obsolete("The ability to create new data sources and connections using the Logical API was removed in " +
                  "1.13.0 due to the complexity of properly supporting these features with Tableau 10's new cross " +
                  "database JOIN functionality. The recommended alternative is to create a \"template\" TDS file for " +
                  "the type of data connection you need and use the Logical API to manipulate this TDS as needed by " +
                  "editing, copying, or importing it into workbooks.")]
        public Connection CreateConnection(IConnectionType connectionType)
        {
            return CreateConnection(connectionType?.Token);
        }

        private Connection CreateConnection(string connectionTypeToken)
        {

            var defaultConnection = new DataConnection();
            // The new element carries only the class token, with no default calculations.
            defaultConnection.Class.SetSingleValue(connectionTypeToken);

            var xml = new RawDataSourceConnection(new[] { defaultConnection }, null);

            return CreateConnection(xml);
        }

        public T CreateConnection<T>()
            where T : Connection
        {
            // A T that is not registered, for example one lacking the attribute, is rejected with
            // ArgumentException.
            if (!_connectionTypeClasses.ContainsValue(typeof(T)))
            {
                throw new ArgumentException("Cannot create connection of the specified type. Type: " + typeof(T).Name);
            }

            // If several tokens map to T, the first one in dictionary enumeration order is used.
            var connectionTypeToken = _connectionTypeClasses.First(mapping => mapping.Value == typeof(T)).Key;

            return (T)CreateConnection(connectionTypeToken);
        }

        /// <summary>
        /// Returns the class for the given connection type.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public Type GetClassForConnectionType(IConnectionType type)
        {
            // Returns null when the token is not registered.
            if (_connectionTypeClasses.TryGetValue(type.Token, out var result))
            {
                return result;
            }

            return null;
        }
    }
}
