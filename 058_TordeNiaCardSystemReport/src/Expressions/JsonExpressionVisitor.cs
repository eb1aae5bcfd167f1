/*
 * Serializes an expression tree into JavaScript-style text by visiting its nodes and appending to
 * one shared StringBuilder. ToString returns everything appended so far, so an instance
 * accumulates across visits and serves one tree.
 */
using System;
using System.Linq;
using System.Text;

namespace TordeNia.CardSystem.Report.Expressions
{
    public class JsonExpressionVisitor: ExpressionVisitor
    {
        int tabs = 0;
        StringBuilder sb = new StringBuilder();
      

        /// <summary>
        /// Emits {left:…,operator:"…",right:…,readonly:true|false}, handing each operand to the
        /// base visitor so that nested nodes are written inline.
        /// </summary>
        public override Expression Visit(BinaryExpression node)
        {
            sb.Append("{");
            tabs++;
            sb.Append("left:");
            base.Visit(node.Left);
            sb.Append(",");
            sb.AppendFormat("operator:\"{0}\"",node.Operator);
            sb.Append(",");
            sb.Append("right:");
            base.Visit(node.Right);
            sb.Append(",");
            sb.Append("readonly:");
            sb.Append(node.Readonly ? "true" : "false");
            tabs--;
            sb.Append("}");
            return node;
        }

        public override Expression Visit(ConstantExpression node)
        {
            if (node.Type == typeof(string)) sb.Append("'").Append(Convert.ToString(node.Value).Replace("\\", "\\\\").Replace("'", "\\u0027")).Append("'");
            else sb.Append(node.Value);
            return node;
        }

        public override Expression Visit(ParameterExpression node)
        {
            sb.Append("'");
            sb.Append(node.Name);
            sb.Append("'");
            return node;
        }

        public override string ToString()
        {
            return sb.ToString();
        }

    }
}
