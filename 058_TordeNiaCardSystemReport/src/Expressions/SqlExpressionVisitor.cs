/*
 * Renders a condition tree into SQL WHERE text by appending to one StringBuilder. Binary nodes
 * become parenthesised "left op right" and parameters become column names checked against a
 * letters, digits, dot and underscore pattern. Constants become literals. Text accumulates across
 * calls, so one instance renders one tree and ToString returns the result.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace TordeNia.CardSystem.Report.Expressions
{
    public class SqlExpressionVisitor : ExpressionVisitor
    {
        private StringBuilder sb = new StringBuilder();

        private static Regex paramReg = new Regex("^[\\._0-9A-Za-z]+$",RegexOptions.Compiled);

        public override Expression Visit(BinaryExpression node)
        {
            sb.Append("(");
            base.Visit(node.Left);
            // The left side is already written before this check, so an operator whose NodeType is
            // Default aborts with partial text left in the builder.
            if (node.NodeType == ExpressionType.Default) throw new Exception("sql非法操作符");
            sb.AppendFormat(" {0} ", node.Operator);
            
            base.Visit(node.Right);
            sb.Append(")");

            return node;
        }

        /// <summary>
        /// Strings and LIKE values are quoted with single quotes doubled; other values are written as is.
        /// </summary>
        public override Expression Visit(ConstantExpression node)
        {
            object value = node.Value;
            if (node.Type == typeof(string) || node.InLike)
            {
                sb.Append("'");
                value = Convert.ToString(node.Value).Replace("'", "''");
            }
            if (node.InLike)
            {
                sb.Append("%");
                // Brackets are escaped first so the later [%] and [_] are not re-escaped; e.g.
                // LIKE value a'b_c becomes '%a''b[_]c%'.
                value = ((string)value).Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]");
            }
            sb.Append(value);
            if (node.InLike) sb.Append("%");
            if (node.Type == typeof(string) || node.InLike) sb.Append("'");

            return node;
        }

        public override Expression Visit(ParameterExpression node)
        {
            // Only names made of letters, digits, dots and underscores reach the SQL text;
            // anything else throws.
            if (!paramReg.IsMatch(node.Name)) throw new ArgumentException("sql变量名称非法");
            sb.Append(node.Name);
            return node;
        }

        public override string ToString()
        {
            return sb.ToString();
        }
    }
}
