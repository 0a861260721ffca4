/*
 * Carries a resolved parameter's name and caption, copied at construction; the internal
 * constructor takes the two strings directly without a parameter object.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
  internal sealed class CalculationFormulaContextParameterResult : ICalculationFormulaContextParameterResult
  {
    public CalculationFormulaContextParameterResult(IParameter parameter)
    {
      ParameterName = parameter.Name;
      ParameterCaption = parameter.Caption;
    }

    internal CalculationFormulaContextParameterResult(string parameterName, string parameterCaption)
    {
      ParameterName = parameterName;
      ParameterCaption = parameterCaption;
    }

    public string ParameterName { get; }
    public string ParameterCaption { get; }
  }
}
