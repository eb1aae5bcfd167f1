/*
 * Helpers over the report's own BinaryExpression trees. One folds a list of expressions into a
 * single left-nested chain joined by one operator. The other copies a tree and renames its
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TordeNia.CardSystem.Report.Expressions
{
    public static class BinaryExpressionExtension
    {
        /// <summary>
        /// Left fold: for [a, b, c] with "and", the result is ((a and b) and c). Null or empty
        /// input gives null, and a single item is returned unchanged instead of being wrapped.
        /// </summary>
        public static BinaryExpression BuildExpression(this IEnumerable<BinaryExpression> exps, string oper = "and")
        {
            if (exps == null || exps.Count() == 0) return null;
            if (exps.Count() == 1) return exps.First();
            var exp = exps.First();
            for (int i = 1, j = exps.Count(); i < j; i++)
            {
                exp = new BinaryExpression { Left = exp, Operator = oper, Right = exps.ElementAt(i) };
            }
            return exp;
        }
        /// <summary>
        /// 替换
        /// </summary>
        /// <param name="exp"></param>
        /// <param name="paramName"></param>
        /// <returns></returns>
        public static BinaryExpression ReplaceCascade(this BinaryExpression exp, string paramName)
        {
            // Builds new nodes instead of editing exp, so the input tree stays as it was. Only
            // Left operands that are ParameterExpression are replaced with one named paramName; a
            // ParameterExpression on the Right is copied over as is.
            BinaryExpression newBinaryExp = new BinaryExpression();
            if (exp.Left is ParameterExpression)
            {
                newBinaryExp.Left = new ParameterExpression { Name = paramName };
            }
            else
            {
                if (exp.Left is BinaryExpression)
                {
                    newBinaryExp.Left = (exp.Left as BinaryExpression).ReplaceCascade(paramName);
                }
                else
                {
                    newBinaryExp.Left = exp.Left;
                }
            }
            newBinaryExp.Operator = exp.Operator;
            if (exp.Right is BinaryExpression)
            {
                newBinaryExp.Right = (exp.Right as BinaryExpression).ReplaceCascade(paramName);
            }
            else
            {
                newBinaryExp.Right = exp.Right;
            }
            return newBinaryExp;
        }
    }
}
