/*
 * Adds a by-name lookup of a field with its instance, passing the search entirely to
 * FieldWithInstanceFinder.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    public static class DataSourceExtensions 
    {
        public static IFieldWithInstance FieldWithInstanceByName(this IDataSource dataSource, string name)
        {
            return FieldWithInstanceFinder.FindFromDataSource(dataSource, name);
        }
    }
}
