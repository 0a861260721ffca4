/*
 * Holds one row-count result: a table name and its row count, with an optional numeric category
 * code and category name; the constructor's rowCategory argument fills RowCategoryName.
 */
namespace Seldavex.PowerTools.Server.Data.Repositories
{
    public class TableRowCountWithCategoryResult
    {
        public TableRowCountWithCategoryResult(string tableName, long rowCount, long? rowCategoryCode, string rowCategory)
        {
            TableName = tableName;
            RowCount = rowCount;
            RowCategoryCode = rowCategoryCode;
            RowCategoryName = rowCategory;
        }

        public string TableName { get; set; }
        public long? RowCount { get; set; }
        public long? RowCategoryCode { get; set; }
        public string RowCategoryName { get; set; }
    }
}
