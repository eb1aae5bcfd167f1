/*
 * Represents one node of a filter condition tree: an operator string joining a Left and a Right
 * expression. NodeType is derived from the operator on every read and Type is fixed to bool, and
 * visitors reach the node through Accept.
 */
using System;

namespace ALROREN.Report.Expressions
{
    public class BinaryExpression : Expression
    {

        public BinaryExpression()
            : base()
        {


        }

        private string _operator;

        public string Operator
        {
            get { return this._operator; }
            set { this._operator = value; }
        }

        private Expression _left;

        public Expression Left
        {
            get { return this._left; }
            set { this._left = value; }
        }

        private Expression _right;

        public Expression Right
        {
            get { return this._right; }
            set { this._right = value; }
        }

        private bool _readonly;

        public bool Readonly
        {
            get { return this._readonly; }
            set { this._readonly = value; }
        }


        /// <summary>
        /// Hands this node, typed as BinaryExpression, to visitor.Visit and returns whatever that
        /// call produces.
        /// </summary>
        public override Expression Accept(ExpressionVisitor visitor)
        {
            return visitor.Visit(this);
        }

        public override ExpressionType NodeType
        {
            get
            {
                // Operators match exactly and case-sensitively, so null, "AND" or any unlisted
                // text falls back to Default. Both "like" and "not like" give Like, so code that
                // needs the negation must read Operator itself.
                ExpressionType type = ExpressionType.Default;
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
                        type = ExpressionType.Like;
                        break;
                    case "not like":
                        type = ExpressionType.Like;
                        break;
                    case "or":
                    case "and":
                        type = ExpressionType.Logic;
                        break;
                    case "in":
                        type = ExpressionType.Special;
                        break;
                }
                return type;
            }
        }

        public override Type Type
        {
            get
            {
                // Every binary node is a predicate, so the type is bool whatever the operands are,
                // including "and" joining two comparisons.
                return typeof(bool);
            }
        }
    }
}
