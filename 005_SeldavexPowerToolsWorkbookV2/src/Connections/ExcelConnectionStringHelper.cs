/*
 * Builds OLE DB connection strings for Excel workbooks through the ACE provider, and checks
 * whether that provider is registered on Windows. IsProviderInstalled looks for the provider's key
 * under HKEY_CLASSES_ROOT. BuildConnectionString resolves the connection's file name through the
 * given resolver, sets the path as the data source, and chooses the Extended Properties from the
 * file extension. Both methods are marked as Windows-only.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Runtime.Versioning;
using Microsoft.Win32;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    internal static class ExcelConnectionStringHelper
    {
        internal static string ProviderName { get; } = "System.Data.OleDb";

        private const string OLEDB_PROVIDER = "Microsoft.ACE.OLEDB.12.0";

        [SupportedOSPlatform("windows")]
        public static bool IsProviderInstalled()
        {
            // If reading the registry throws a SecurityException, control falls through to return
            // true. Only a key that opens as null gives false.
            try
            {
                using var provider = Registry.ClassesRoot.OpenSubKey(OLEDB_PROVIDER);

                if (provider is null)
                    return false;
            }
            catch (System.Security.SecurityException)
            {
            }

            return true;
        }

        [SupportedOSPlatform("windows")]
        public static string BuildConnectionString(IFileBasedConnection conn, IFileResolver fileResolver)
        {
            var builder = new OleDbConnectionStringBuilder();

            builder.Provider = OLEDB_PROVIDER;
            
            // The resolver turns the stored file name into the path that is used as the data
            // source. A null result stops the build with FileNotFoundException, which carries the
            // unresolved name.
            var xlsDataSource = fileResolver.Resolve(conn.FileName);
            
            if(xlsDataSource is null) {
                throw new FileNotFoundException("Failed to locate file referenced by connection.", conn.FileName);
            }
            
            builder.DataSource = xlsDataSource;

            // The extension comes from the stored file name, not from the resolved path. The
            // comparisons ignore case, so "Report.XLSX" takes the first branch and is the only
            // case that gets IMEX=1. ".xls" or any other unmatched extension gets the Excel 8.0
            // setting.
            var extension = Path.GetExtension(conn.FileName);

            if (extension.Equals(".xlsx", StringComparison.OrdinalIgnoreCase))
                builder.Add("Extended Properties", "Excel 12.0 Xml; HDR=YES; IMEX=1");
            else if (extension.Equals(".xlsm", StringComparison.OrdinalIgnoreCase))
                builder.Add("Extended Properties", "Excel 12.0 Macro; HDR=YES");
            else if (extension.Equals(".xlsb", StringComparison.OrdinalIgnoreCase))
                builder.Add("Extended Properties", "Excel 12.0; HDR=YES");
            else
                builder.Add("Extended Properties", "Excel 8.0; HDR=YES");

            return builder.ConnectionString;
        }
    }
}
