/*
 * Copies a parameter's name and caption once at construction. The get-only properties keep those
 * values even if the parameter changes afterwards.
 */
using Seldavex.PowerTools.Workbook.Parameters;

namespace Seldavex.PowerTools.Workbook
{
    internal class CalculationFormulaContextParameterResultV1 : ICalculationFormulaContextParameterResult
    {
        public CalculationFormulaContextParameterResultV1(Parameter parameter)
        {
            ParameterName = parameter.Name;
            ParameterCaption = parameter.Caption;
        }

        public string ParameterName { get; }

        public string ParameterCaption { get; }
    }
}
