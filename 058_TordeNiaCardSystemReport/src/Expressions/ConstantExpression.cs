/*
 * A leaf node holding a literal value. Its Type follows the runtime type of Value, falling back to
 * object when Value is null, and Accept calls the visitor's constant overload.
 */
using System;

namespace TordeNia.CardSystem.Report.Expressions
{
    public class ConstantExpression : Expression
    {
        bool _inLike;
        object _value;
        public override Type Type { get { if (Value == null) return typeof(object); else return Value.GetType(); } } 
        public override ExpressionType NodeType { get { return ExpressionType.Constant; } }
        public bool InLike  { get => _inLike; set => _inLike = value; }
        public object Value  { get => _value; set => _value = value; }
        public override Expression Accept(ExpressionVisitor visitor) { return visitor.Visit(this); }
    }
}
