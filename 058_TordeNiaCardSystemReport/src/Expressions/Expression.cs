/*
 * Abstract base for expression nodes: each one reports a type and node kind and accepts a visitor.
 */
using System;

namespace TordeNia.CardSystem.Report.Expressions
{
    public abstract class Expression
    {
        public abstract Type Type { get; }

        public abstract ExpressionType NodeType { get; }

        public abstract Expression Accept(ExpressionVisitor visitor);
    }
}
