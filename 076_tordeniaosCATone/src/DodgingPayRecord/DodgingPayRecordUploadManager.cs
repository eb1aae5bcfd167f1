/*
 * Spreads batches of orders over a static pool of upload processors. AddData takes a single lock,
 * counts the call and asks GetProcess for the least-loaded processor, adding a new one when every
 * existing one is over the per-processor record limit and the pool is below its size limit. Both
 * limits are read from config once and cached. All changes to the pool happen under that lock.
 */
namespace tordenia.os.CATone.DodgingPayRecord
{
    using tordenia.os.Park.Order;
    using tordenia.os.Util;
    using System;
    using System.Collections.Generic;

    public class DodgingPayRecordUploadManager
    {
        /// <summary>
        /// Guards RecordTotal, the choice of processor and the growth of _processors; GetProcess
        /// relies on being called only while this lock is held.
        /// </summary>
        private static object _lockDodgingRecordSaveQueue = new object();
        private static IList<DodgingPayRecordUploadProcessor> _processors = new List<DodgingPayRecordUploadProcessor>();
        /// <summary>
        /// Zero means not yet loaded. The two properties below fill these fields on first use and
        /// cache them after that.
        /// </summary>
        private static int _maxProcessorCount = 0;
        private static int _maxRecordCount = 0;

        public static void AddData(List<OrderModel> order)
        {
            try
            {
                DodgingPayRecordUploadProcessor process;
                lock (_lockDodgingRecordSaveQueue)
                {
                    // When the counter reaches long.MaxValue it is reset to 0 and then
                    // incremented, so it wraps to 1 instead of overflowing.
                    if (RecordTotal == 0x7fffffffffffffffL)
                    {
                        RecordTotal = 0L;
                    }
                    // The count goes up by one per call, not per order, so a batch of 50 orders
                    // adds 1.
                    RecordTotal += 1L;
                    process = GetProcess();
                    process.AddData(order);
                }
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error(string.Format("把数据分配到特定的车场缴费记录上传处理器进行处理【count={0}】时出现错误。", order.Count), exception);
            }
        }

        private static DodgingPayRecordUploadProcessor GetProcess()
        {
            DodgingPayRecordUploadProcessor processor = null;
            // The first call creates the first processor. After that the pool only grows and is
            // never shrunk here.
            if (Processors.Count == 0)
            {
                processor = new DodgingPayRecordUploadProcessor();
                Processors.Add(processor);
            }
            else
            {
                int minCount = 0;
                foreach (DodgingPayRecordUploadProcessor candidate in Processors)
                {
                    // minCount == 0 seeds the first candidate; afterwards only a strictly smaller count
                    // replaces it.
                    if ((minCount == 0) || (minCount > candidate.Count))
                    {
                        minCount = candidate.Count;
                        processor = candidate;
                    }
                    // A processor reporting Count 0 cannot be beaten, so the search stops there.
                    if (minCount == 0)
                    {
                        break;
                    }
                }
                // Worked example with the defaults (10 processors, 1000 records): if 3 processors
                // hold 1500, 1200 and 1001, the minimum is 1001, which is over 1000, so a fourth
                // processor is created. Once 10 exist, the least-loaded one receives the data even
                // when it is over the limit.
                if ((minCount > MaxRecordCount) && (Processors.Count < MaxProcessorCount))
                {
                    processor = new DodgingPayRecordUploadProcessor();
                    Processors.Add(processor);
                    Logger.GetRoot().Info(string.Format("启动新的车场缴费记录上传处理器[{0}]", Processors.Count));
                }
            }
            return processor;
        }

        public static int MaxProcessorCount
        {
            get
            {
                if (_maxProcessorCount > 0)
                {
                    return _maxProcessorCount;
                }
                // A missing key, a value that will not parse (the exception is swallowed) or a
                // value of zero or less all fall back to 10.
                string source = Config.Get("DodgingRecord.Upload.MaxProcessorCount");
                if (!string.IsNullOrEmpty(source))
                {
                    try
                    {
                        _maxProcessorCount = int.Parse(source);
                    }
                    catch (Exception)
                    {
                    }
                }
                if (_maxProcessorCount <= 0)
                {
                    _maxProcessorCount = 10;
                }
                return _maxProcessorCount;
            }
        }

        public static int MaxRecordCount
        {
            get
            {
                if (_maxRecordCount > 0)
                {
                    return _maxRecordCount;
                }
                string source = Config.Get("DodgingRecord.Upload.MaxRecordCount.OnProcessor");
                if (!string.IsNullOrEmpty(source))
                {
                    try
                    {
                        _maxRecordCount = int.Parse(source);
                    }
                    catch (Exception)
                    {
                    }
                }
                if (_maxRecordCount <= 0)
                {
                    // The same fallback as MaxProcessorCount, with a default of 1000 records per
                    // processor.
                    _maxRecordCount = 0x3e8;
                }
                return _maxRecordCount;
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so code reading it outside the lock may see it while
        /// AddData is adding to it.
        /// </summary>
        public static IList<DodgingPayRecordUploadProcessor> Processors
        {
            get
            {
                return _processors;
            }
        }

        /// <summary>
        /// Changed by AddData only under the lock, but the public setter lets other code write it
        /// without the lock.
        /// </summary>
        public static long RecordTotal { get; set; }
    }
}
