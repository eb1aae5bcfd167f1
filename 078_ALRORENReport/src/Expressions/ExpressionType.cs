/*
 * Kinds of expression nodes, each with a fixed numeric value.
 */
namespace ALROREN.Report.Expressions
{
    public enum ExpressionType
    {
        Default = 0,
        Compare = 1,
        Like = 2,
        Logic = 3,
        Constant = 4,
        Parameter = 5,
        Special = 6
    }
}
