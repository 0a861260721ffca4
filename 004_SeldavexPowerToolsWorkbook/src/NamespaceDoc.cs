/*
 * An empty internal class in the workbook namespace that carries only a suppressed code-analysis
 * warning.
 */
using System.Diagnostics.CodeAnalysis;
namespace Seldavex.PowerTools.Workbook
{
    [SuppressMessage("Microsoft.Maintainability", "CA1015: Mark assemblies with AssemblyVersionAttribute")]
    internal class NamespaceDoc
    {

    }
}
