// Stand-in for the Evaluant.Calculator package: a formula evaluator that hands the work to the
// NCalcSync package.
using System.Collections.Generic;

namespace Evaluant.Calculator
{
    /// <summary>
    /// A formula such as "PP * 0.19" whose named parameters are set before it is evaluated.
    /// </summary>
    public class Expression
    {
        private readonly string formula;

        /// <summary>
        /// The values of the formula's parameters, by name.
        /// </summary>
        public Dictionary<string, object> Parameters { get; set; } = new Dictionary<string, object>();

        public Expression(string formula)
        {
            this.formula = formula;
        }

        /// <summary>
        /// Evaluates the formula with the current parameters.
        /// </summary>
        public object Evaluate()
        {
            NCalc.Expression expression = new NCalc.Expression(formula);
            foreach (KeyValuePair<string, object> parameter in Parameters)
                expression.Parameters[parameter.Key] = parameter.Value;
            return expression.Evaluate();
        }
    }
}
