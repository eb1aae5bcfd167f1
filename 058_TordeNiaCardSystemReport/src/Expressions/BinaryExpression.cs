/*
 * Models a two-operand filter condition as a mutable node holding an operator string and left and
 * right subexpressions. The node classifies itself from that operator string and passes itself to
 * an ExpressionVisitor for processing.
 */
namespace TordeNia.CardSystem.Report.Expressions
{
    using System;

    public class BinaryExpression : Expression
    {
        private string @operator;

        private Expression left;

        private Expression right;

        private bool @readonly;

        public BinaryExpression()
        {
        }

        public string Operator
        {
            get
            {
                return this.@operator;
            }

            set
            {
                this.@operator = value;
            }
        }

        public Expression Left
        {
            get
            {
                return this.left;
            }

            set
            {
                this.left = value;
            }
        }

        public Expression Right
        {
            get
            {
                return this.right;
            }

            set
            {
                this.right = value;
            }
        }

        public bool Readonly
        {
            get
            {
                return this.@readonly;
            }

            set
            {
                this.@readonly = value;
            }
        }

        /// <summary>
        /// This is double dispatch: the call selects the visitor's BinaryExpression overload, and
        /// whatever expression the visitor returns becomes the result.
        /// </summary>
        public override Expression Accept(ExpressionVisitor visitor)
        {
            return visitor.Visit(this);
        }

        public override ExpressionType NodeType
        {
            get
            {
                ExpressionType type = ExpressionType.Default;
                // Matching is exact and case-sensitive, so "AND", "!=" or a null Operator match no
                // case and leave Default. For example, "not like" yields Like, while "<>" yields
                // Default.
                switch (this.Operator)
                {
                    case ">":
                    case ">=":
                    case "=":
                    case "<=":
                    case "<":
                        type = ExpressionType.Compare;
                        break;

                    case "like":
                    case "not like":
                        type = ExpressionType.Like;
                        break;

                    case "and":
                    case "or":
                        type = ExpressionType.Logic;
                        break;
                }

                return type;
            }
        }

        /// <summary>
        /// Bool is reported for every operator, including ones that NodeType classifies as Default.
        /// </summary>
        public override Type Type
        {
            get
            {
                return typeof(bool);
            }
        }
    }
}
