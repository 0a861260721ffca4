namespace Seldavex.PowerTools.Workbook.Physical
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Namespace documentation.
    /// </summary>
    [CompilerGenerated]
    internal class NamespaceDoc
    {
    }
}
