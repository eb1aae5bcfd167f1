/*
 * Declares a manager that takes orders through AddData and exposes settable limits, a record total
 * and its processor list.
 */
using System.Collections.Generic;

namespace tordenia.CATone.Common
{
    public interface IOrderUpdateManager
    {
        int MaxRecordCount { get; set; }

        int MaxProcessorCount { get; set; }

        int MaxTime { get; set; }

        IList<IOrderUpdateProcessor> Processors { get; }

        long RecordTotal { get; set; }

        void AddData(WSModel.OrderModel order);
    }
}
