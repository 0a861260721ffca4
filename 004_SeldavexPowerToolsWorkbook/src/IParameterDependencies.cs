using Seldavex.PowerTools.Workbook.Parameters;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Swaps parameter references by name.
    /// </summary>
    public interface IParameterDependencies
    {
        /// <summary>
        /// This doesn't re-map members of hierarchies, etc.
        /// </summary>
        void ReplaceParameterReferences(string parameterName, Parameter newParameter);
    }
}
