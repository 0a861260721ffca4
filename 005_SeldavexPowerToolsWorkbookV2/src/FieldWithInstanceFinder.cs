/*
 * Resolves a field by name into a FieldWithInstance. The search covers a worksheet's use of a data
 * source first, then falls back to the dashboard's data source of the same name. The shorter
 * overloads funnel into the worksheet overload: one passes no worksheet, the other looks the
 * worksheet up by name. Null is returned when neither a field instance nor field info is found.
 */
using System;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal static class FieldWithInstanceFinder
    {
        public static IFieldWithInstance FindFromDashboard(IDashboard dashboard, string dataSourceName, string fieldName)
        {
            return FindFromDashboard(dashboard, dataSourceName, fieldName, (IWorksheet)null);
        }

        public static IFieldWithInstance FindFromDashboard(IDashboard dashboard, string dataSourceName, string fieldName, string worksheetName)
        {
            Guard.AgainstNull(dashboard, nameof(dashboard));
            var worksheet = dashboard.Worksheets?.ByName(worksheetName);
            return FindFromDashboard(dashboard, dataSourceName, fieldName, worksheet);
        }

        public static IFieldWithInstance FindFromDashboard(IDashboard dashboard, string dataSourceName, string fieldName, IWorksheet worksheet)
        {
            Guard.AgainstNull(dashboard, nameof(dashboard));
            // Any null link in this chain (no worksheet, data sources or instance) falls through
            // to the dashboard-level lookup below.
            var worksheetDataSource = worksheet?.DataSources?.ByName(dataSourceName);
            var fieldInstance = worksheetDataSource?.FieldInstances?.ByName(fieldName);
            if (fieldInstance != null)
            {
                var fieldInfo = fieldInstance.GetFieldInfo();
                return new FieldWithInstance(worksheetDataSource.GetDataSource(), fieldInfo, fieldInstance);
            }
            var dataSource = dashboard.DataSourceByName(dataSourceName);
            // If the dashboard lookup yields null, FindFromDataSource throws
            // ArgumentNullException.
            return FindFromDataSource(dataSource, fieldName);
        }

        public static IFieldWithInstance FindFromDataSource(IDataSource dataSource, string name)
        {
            if (dataSource == null) throw new ArgumentNullException(nameof(dataSource));

            var fieldInstance = dataSource.FieldInstances?.ByName(name);
            IFieldInfo fieldInfo;
            if (fieldInstance != null)
            {
                // With an instance found, only GetField is used, so fieldInfo may stay null here
                // without falling back to the field info collection.
                fieldInfo = fieldInstance.GetField();
            }
            else
            {
                fieldInfo = dataSource.FieldInfo?.ByName(name);
            }

            return fieldInfo is null && fieldInstance is null ? null : new FieldWithInstance(dataSource, fieldInfo, fieldInstance);
        }
    }
}
