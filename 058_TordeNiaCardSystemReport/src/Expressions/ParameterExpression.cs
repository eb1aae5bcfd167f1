/*
 * A named parameter node in the report's expression tree, always typed as object and reporting the
 * Parameter node type.
 */
using System;

namespace TordeNia.CardSystem.Report.Expressions
{
    public class ParameterExpression : Expression
    {
        public string Name { get; set; }

        /// <summary>
        /// Double dispatch: the node hands itself to the visitor's Visit overload.
        /// </summary>
        public override Expression Accept(ExpressionVisitor visitor)
        {
            return visitor.Visit(this);
        }

        public override Type Type
        {
            get { return typeof(object); }
        }

        public override ExpressionType NodeType
        {
            get { return ExpressionType.Parameter; }
        }
    }
}
