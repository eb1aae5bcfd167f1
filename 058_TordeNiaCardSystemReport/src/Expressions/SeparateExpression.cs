/*
 * Splits a condition tree in two for a given set of field names. Every binary node whose left side
 * is a parameter named in the set is copied into Expressions, and that same node in the original
 * tree is then rewritten in place to 1=1. Seperate runs the collecting pass before the rewriting
 * pass; in the other order the conditions would already be gone when collected. Results accumulate
 * across calls on one instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TordeNia.CardSystem.Report.Expressions
{
    public class SeparateExpression
    {

        private IEnumerable<string> _fields;
        public IEnumerable<BinaryExpression> Expressions
        {
            get { return exps; }
        }
        private List<BinaryExpression> exps = new List<BinaryExpression>();
        public SeparateExpression(IEnumerable<string> fields)
        {
            _fields = fields;
        }

        public void Seperate(BinaryExpression exp)
        {
            Visit1(exp);
            Visit2(exp);
        }

        /// <summary>
        /// Walks the tree iteratively with a stack, pushing the left child and then the right, so
        /// right subtrees are visited first and Expressions lists matches right to left. For
        /// example, (a=1) AND (b=2) with both fields selected yields b=2 and then a=1.
        /// </summary>
        protected void Visit1(BinaryExpression exp)
        {
            Stack<BinaryExpression> stack = new Stack<BinaryExpression>();
            stack.Push(exp);
            while (stack.Count > 0)
            {
                var current = stack.Pop();
                //当该二元表达式的左侧为参数表达式(Parameter),根据其参数名称,检查其是否包含在条件中.
                if (current.Left is ParameterExpression)
                {
                    string paramName = (current.Left as ParameterExpression).Name;
                    if (_fields.Contains(paramName))
                    {
                        //如果包含在条件中,则在分隔表达式中添加该条件.
                        var add = new BinaryExpression()
                        {
                            Left = current.Left,
                            Operator = current.Operator,
                            Right = current.Right,
                        };
                        exps.Add(add);
                    }
                }
                if (current.Left is BinaryExpression)
                {
                    stack.Push(current.Left as BinaryExpression);
                }
                if (current.Right is BinaryExpression)
                {
                    stack.Push(current.Right as BinaryExpression);
                }
            }
        }
        protected void Visit2(BinaryExpression exp)
        {
            Stack<BinaryExpression> stack = new Stack<BinaryExpression>();
            stack.Push(exp);
            while (stack.Count > 0)
            {
                var current = stack.Pop();
                //当该二元表达式的左侧为参数表达式(Parameter),根据其参数名称,检查其是否包含在条件中.
                if (current.Left is ParameterExpression)
                {
                    string paramName = (current.Left as ParameterExpression).Name;
                    if (_fields.Contains(paramName))
                    {
                        //如果包含在条件中,则在原始条件中将该条件替换为 1=1
                        current.Left = new ConstantExpression() { Value = 1 };
                        current.Operator = "=";
                        current.Right = new ConstantExpression() { Value = 1 };
                    }
                }
                if (current.Left is BinaryExpression)
                {
                    stack.Push(current.Left as BinaryExpression);
                }
                if (current.Right is BinaryExpression)
                {
                    stack.Push(current.Right as BinaryExpression);
                }
            }
        }

        


    }
}
