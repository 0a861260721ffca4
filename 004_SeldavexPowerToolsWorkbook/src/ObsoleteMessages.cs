/*
 * Holds shared message text for Obsolete attributes, kept as a const because attribute arguments
 * must be compile-time constants.
 */
namespace Seldavex.PowerTools.Workbook
{
    internal static class ObsoleteMessages
    {
        public const string CANT_CREATE_CONNECTIONS_IN_LOGICAL_API = "The ability to create new data sources and connections using the Logical API was removed in 1.13.0 due to the complexity of properly supporting these features with Tableau 10's new cross database JOIN functionality. The recommended alternative is to create a \"template\" TDS file for the type of data connection you need and use the Logical API to manipulate this TDS as needed by editing, copying, or importing it into workbooks.";
    }
}
