using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Connections.Relations
{
    internal sealed class FileRelationHelper : RelationHelper
    {
        public FileRelationHelper(Connection connection) : this(connection.Raw) { }
        public FileRelationHelper(IRawDataSourceConnection connectionXml) : base(connectionXml) { }

        /// <summary>
        /// Normalizes relations like [Text#csv] in the context of a file-based connection
        /// which supports table names referencing file paths and not just valid tables.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetTableNamesAsFileNames(string rootDir)
        {
            return GetAllTableRelations()
                .SelectMany(relGroup => relGroup)
                .Select(rel =>
                {
                    // Returns full paths for the names that convert; names that don't are skipped.
                    string fileName = ConvertTableNameToFileName(rel.Table.DefaultNonEmptyValue());
                    if (fileName == null)
                        return null;

                    return System.IO.Path.Combine(rootDir, fileName);
                })
                .Where(x => x != null);
        }

        /// <param name="tableName"></param>
        /// <returns></returns>
        private string ConvertTableNameToFileName(string tableName)
        {
            if (tableName == null)
                return null; // not set!

            // Strip brackets first!
            tableName = tableName.UnwrapSquareBrackets();

            // Uses the last '#', so "[a#b#csv]" becomes "a#b.csv".
            int lastPound = tableName.LastIndexOf('#');
            if (lastPound < 0)
                return tableName; // If no file type extension given, use the name as is

            // A trailing '#' with nothing after it gives no usable name, so null is returned.
            if (lastPound == tableName.Length - 1)
                return null; // no file type extension

            string extension = tableName.Substring(lastPound + 1);
            tableName = tableName.Substring(0, lastPound) + '.' + extension;

            return tableName;
        }

        private string ConvertFileNameToTableName(string baseFileName)
        {
            // "data.csv" becomes "[data#csv]", the reverse of the conversion above.
            string fileName = System.IO.Path.GetFileNameWithoutExtension(baseFileName);
            string fileExt = System.IO.Path.GetExtension(baseFileName);

            // A name without an extension cannot form the "#ext" form, so null is returned.
            if (string.IsNullOrEmpty(fileExt)) {
                return null;
            }

            fileExt = fileExt.Substring(1); // Move passed the "."

            return $"[{fileName}#{fileExt}]";
        }


        /// <summary>
        /// Update all references to the underlying file. This is often useful when changing from one file to another (file 
        /// extensions don't matter, only the base names are used).
        ///
        /// Typically use this to point from fileA(_old).ext to fileB(_new).ext.
        ///
        /// File copy operations are not performed as a part of this method.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="newFileName"></param>
        public void ReplaceFileName(string fileName, string newFileName)
        {
            if (fileName == null)
                throw new ArgumentNullException(nameof(fileName));

            if (newFileName == null)
                throw new ArgumentNullException(nameof(newFileName));

            // Paths that PathComparer treats as equal are left alone.
            if (PathComparer.Default.Equals(fileName, newFileName))
                return; // file names are the same, try next file to replace

            string findTableName = ConvertFileNameToTableName(fileName);
            string replaceTableName = ConvertFileNameToTableName(newFileName);

            // If either name has no extension, nothing changes and no error is raised.
            if (findTableName == null || replaceTableName == null)
                return; // no extension, can't find/replace the file name

            foreach (IEnumerable<DataConnectionRelation> xRelationSet in GetAllTableRelations())
            {
                foreach (DataConnectionRelation xRelation in xRelationSet)
                {
                    foreach (XFeatureFlagTypedAttribute<string> xTable in xRelation.Table)
                    {
                        // Uses an exact ordinal match on the bracketed form, so a table name that
                        // differs only by case is not replaced.
                        if (String.Equals(xTable.Value, findTableName, StringComparison.Ordinal))
                        {
                            xTable.Value = replaceTableName;
                        }
                    }
                }
            }
        }
    }
}
