/*
 * These are categories that expression nodes report through NodeType; unrecognised binary
 * operators get Default.
 */
namespace TordeNia.CardSystem.Report.Expressions
{
    public enum ExpressionType
    {
        Default,
        Compare,
        Like,
        Logic,
        Constant,
        Parameter
    }
}
