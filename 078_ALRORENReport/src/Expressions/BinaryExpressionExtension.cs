/*
 * Combines a sequence of binary expressions into one left-nested tree joined by a single operator,
 * and copies an expression tree so that every parameter node on a left side becomes a new
 * parameter with a given name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ALROREN.Report.Expressions
{
    public static class BinaryExpressionExtension
    {
        public static BinaryExpression BuildExpression(this IEnumerable<BinaryExpression> exps, string oper = "and")
        {
            if (exps == null || exps.Count() == 0) return null;

            if (exps.Count() == 1) return exps.First();

            var exp = exps.First();
            // This folds from the left: for a, b, c with "and" the result is ((a and b) and c),
            // because each pass wraps the tree built so far as the left operand.
            for (int i = 1, n = exps.Count(); i < n; i++)
            {
                exp = new BinaryExpression
                {
                    Left = exp,
                    Operator = oper,
                    Right = exps.ElementAt(i)
                };
            }

            return exp;
        }

        public static BinaryExpression ReplaceCascade(this BinaryExpression exp, string paramName)
        {
            var newexp = new BinaryExpression();
            // Only parameter nodes on a left side are renamed; a parameter on the right is kept as
            // the same object, and other leaf nodes are shared with the source tree, not copied.
            if (exp.Left is ParameterExpression)
            {
                newexp.Left = new ParameterExpression { Name = paramName };
            }
            else
            {
                if (exp.Left is BinaryExpression)
                {
                    newexp.Left = (exp.Left as BinaryExpression).ReplaceCascade(paramName);
                }
                else
                {
                    newexp.Left = exp.Left;
                }
            }

            newexp.Operator = exp.Operator;
            if (exp.Right is BinaryExpression)
            {
                newexp.Right = (exp.Right as BinaryExpression).ReplaceCascade(paramName);
            }
            else
            {
                newexp.Right = exp.Right;
            }

            return newexp;
        }
    }
}
