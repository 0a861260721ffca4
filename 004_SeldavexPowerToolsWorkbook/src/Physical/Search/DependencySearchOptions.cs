/*
 * Holds dependency search settings; a default value leaves IgnoreColumnChildren false.
 */
namespace Seldavex.PowerTools.Workbook.Physical.Search
{
    public struct DependencySearchOptions
    {
        public bool IgnoreColumnChildren { get; set; }
    }
}
