/*
 * Picks the class used to build a data-source connection. A static constructor scans this assembly
 * once for concrete classes implementing IDataSourceConnection. It maps the token from each one's
 * SeldavexConnectionTypeAttribute, via ConnectionType.FromClass, to that class. Create looks up
 * the context's connection type in that map and builds the mapped class, or falls back to
 * DataSourceConnection.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    using Seldavex.PowerTools.Workbook.Connections;

    internal sealed class DataSourceConnectionFactory : IDataSourceConnectionFactory
    {
        internal static readonly DataSourceConnectionFactory Default;
        private static Dictionary<IConnectionType, Type> _connectionTypeClasses;

        static DataSourceConnectionFactory()
        {
            Default = new DataSourceConnectionFactory();
            _connectionTypeClasses = new Dictionary<IConnectionType, Type>();
            var thisAssembly = typeof(DataSourceConnectionFactory).Assembly;

            var connectionTypeClasses = thisAssembly.GetTypes()
                .Where(x => typeof(IDataSourceConnection).IsAssignableFrom(x)
                            && !x.IsAbstract
                            && x.IsClass);

            foreach (var type in connectionTypeClasses)
            {
                // Only the first attribute's token is used, and classes without the attribute are
                // never registered.
                var att = type.GetCustomAttributes(typeof(SeldavexConnectionTypeAttribute), false)
                        .Cast<SeldavexConnectionTypeAttribute>()
                        .Select(a => a.Token)
                        .FirstOrDefault();

                if (att != null)
                {
                    var connectionType = ConnectionType.FromClass(att);
                    // Indexer assignment means a later class with an equal connection type
                    // replaces the earlier one without error.
                    _connectionTypeClasses[connectionType] = type;
                }
            }
        }

        private DataSourceConnectionFactory()
        {
        }

        public IDataSourceConnection Create(IDataSourceConnectionContext context)
        {
            context.AgainstNull("context");
            IDataSourceConnection result;
            // A named connection type takes precedence; the plain connection type is used only
            // when it is null.
            var cType = context.RawConnectionFfsXmlSet.NamedConnectionType ?? context.RawConnectionFfsXmlSet.ConnectionType;

            if (cType != null && _connectionTypeClasses.ContainsKey(cType))
            {
                var parms = new object[] { context };

                // Only non-public instance constructors are searched, so a mapped class needs one
                // taking a single context argument.
                result = (IDataSourceConnection)Activator.CreateInstance(
                    _connectionTypeClasses[cType],
                    BindingFlags.Instance | BindingFlags.NonPublic,
                    null,
                    parms,
                    null);
            }
            else
            {
                result = new DataSourceConnection(context);
            }

            return result;
        }
    }
}
