/*
 * Wraps the base formula parser, always constructing it with false as the second argument, and
 * wraps an IDataSource in a CalculationFormulaContext to produce the display formula.
 */
using Seldavex.PowerTools.Workbook;

namespace Seldavex.PowerTools.Workbook.V2
{
    public class CalculationFormulaParser : Seldavex.PowerTools.Workbook.CalculationFormulaParser
    {
        public CalculationFormulaParser(string formula) : base(formula, false)
        {
        }

        public string GetDisplayFormula(IDataSource context)
        {
            Guard.AgainstNull(context, nameof(context));
            return base.GetDisplayFormula(new CalculationFormulaContext(context));
        }
    }
}
