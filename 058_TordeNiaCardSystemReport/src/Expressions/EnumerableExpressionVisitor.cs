/*
 * Flattens a tree of binary expressions: nodes of type Logic are descended into, and every other
 * binary node is pushed onto a stack that Expressions exposes.
 */
using System.Collections.Generic;

namespace TordeNia.CardSystem.Report.Expressions
{
    /// <summary>
    /// 可以把表达式树遍历的结果放在一个集合里
    /// </summary>
    public class EnumerableExpressionVisitor : ExpressionVisitor
    {
        /// <summary>
        /// The stack is never cleared, so visiting a second tree with the same instance adds to the
        /// first tree's results.
        /// </summary>
        private Stack<BinaryExpression> expressions =
            new Stack<BinaryExpression>();

        public override Expression Visit(BinaryExpression expression)
        {
            if (expression.NodeType == ExpressionType.Logic)
            {
                Visit(expression.Left);
                Visit(expression.Right);
            }
            else
            {
                expressions.Push(expression);
            }
            return expression;
        }

        public IEnumerable<BinaryExpression> Expressions
        {
            // Enumerating a Stack yields the last node pushed first, so nodes come out in reverse
            // of the order they were visited.
            get { return expressions; }
        }
    }
}
