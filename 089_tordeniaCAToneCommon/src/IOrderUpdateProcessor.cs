/*
 * Declares a processor that accepts OrderCouter items through AddData and reports a Count.
 */
namespace tordenia.CATone.Common
{
    public interface IOrderUpdateProcessor
    {
        int Count { get; }
        void AddData(OrderCouter order);
    }
}
