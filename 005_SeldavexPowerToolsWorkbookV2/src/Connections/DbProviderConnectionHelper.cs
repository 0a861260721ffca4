/*
 * Wraps one ADO.NET provider name and asks DbProviderFactories for its factory on every call, to
 * test whether the provider is registered, fetch the factory, or create a new unopened
 * DbConnection from it. Nothing is cached, so a provider registered later is seen on the next
 * call.
 */
using System;
using System.Data.Common;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    /// <summary>
    /// Allows inspection of a database provider.
    /// </summary>
    sealed class DbProviderConnectionHelper
    {
        readonly string _providerName;

        public DbProviderConnectionHelper(string providerName)
        {
            _providerName = providerName;
        }

        public bool IsDbProviderAvailable()
        {
            try
            {
                DbProviderFactories.GetFactory(_providerName);
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        public DbProviderFactory GetDbProviderFactory()
        {
            return DbProviderFactories.GetFactory(_providerName);
        }

        public DbConnection CreateConnection()
        {
            return GetDbProviderFactory().CreateConnection();
        }
    }
}
