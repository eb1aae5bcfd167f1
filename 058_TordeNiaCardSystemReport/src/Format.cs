/*
 * Names three output shapes: plain, JSON, or dynamic.
 */
namespace TordeNia.CardSystem.Report
{
    public enum Format
    {
        Plain,

        Json,

        Dynamic
    }
}
