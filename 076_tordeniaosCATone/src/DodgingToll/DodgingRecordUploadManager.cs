/*
 * Spreads batches of parking fee-evasion records across a growing pool of
 * DodgingRecordUploadProcessor instances kept in static state. Under one lock, AddData counts each
 * call in RecordTotal, picks the processor with the shortest queue through GetProcess and hands it
 * the batch. A new processor is added when even the shortest queue exceeds MaxRecordCount, up to
 * MaxProcessorCount processors. Both limits come from configuration, with defaults of 1000 and 10.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using tordenia.os.Park;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.CATone.DodgingToll
{
    /// <summary>
    /// 车场逃费记录信息上传管理器
    /// </summary>
    public class DodgingRecordUploadManager
    {
        
        private static object _lockDodgingRecordSaveQueue = new object();
        private static IList<DodgingRecordUploadProcessor> _processors = new List<DodgingRecordUploadProcessor>();
        private static int _maxRecordCount = 0;
        private static int _maxProcessorCount = 0;
        private static long _recordTotal = 0;

        /// <summary>
        /// 获取每个处理器的最大车场逃费记录信息上传数
        /// </summary>
        public static int MaxRecordCount
        {
            get
            {
                // The parsed value is cached only once it is positive; because the fallback below
                // always makes it positive, the configuration is read at most once.
                if (_maxRecordCount > 0)
                {
                    return _maxRecordCount;
                }
                string str = Config.Get("DodgingRecord.Upload.MaxRecordCount.OnProcessor");
                if (!String.IsNullOrEmpty(str))
                {
                    try
                    {
                        _maxRecordCount = int.Parse(str);
                    }
                    catch (Exception)
                    { }
                }
                // A missing, unparsable, zero or negative setting falls back to 1000.
                if (_maxRecordCount <= 0)
                {
                    _maxRecordCount = 1000;
                }
                return _maxRecordCount;
            }
        }

        /// <summary>
        /// 获取最大处理器数
        /// </summary>
        public static int MaxProcessorCount
        {
            get
            {
                if (_maxProcessorCount > 0)
                {
                    return _maxProcessorCount;
                }
                string str = Config.Get("DodgingRecord.Upload.MaxProcessorCount");
                if (!String.IsNullOrEmpty(str))
                {
                    try
                    {
                        _maxProcessorCount = int.Parse(str);
                    }
                    catch (Exception)
                    { }
                }
                // Same fallback rule as MaxRecordCount, with a default of 10 processors.
                if (_maxProcessorCount <= 0)
                {
                    _maxProcessorCount = 10;
                }
                return _maxProcessorCount;
            }
        }

        /// <summary>
        /// 获取车场逃费记录上传处理器列表
        /// </summary>
        public static IList<DodgingRecordUploadProcessor> Processors
        {
            get
            {
                return _processors;
            }
        }

        /// <summary>
        /// 获取或设置车场逃费记录总数
        /// </summary>
        public static long RecordTotal
        {
            get
            {
                return _recordTotal;
            }

            set
            {
                _recordTotal = value;
            }
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="order">订单列表</param>
        public static void AddData(List<DodgingTollModel> order)
        {
            try
            {
                // The lock serializes the counter, the processor choice and additions to
                // Processors, which is a plain List.
                lock (_lockDodgingRecordSaveQueue)
                {
                    // Wraps to 0 before incrementing, so after long.MaxValue the next total is 1.
                    // The counter grows by one per batch, not per record.
                    if (RecordTotal == long.MaxValue)
                    {
                        RecordTotal = 0;
                    }
                    RecordTotal++;
                    DodgingRecordUploadProcessor processor = GetProcess();
                    processor.AddData(order);
                }
            }
            catch (Exception ex)
            {
                // Errors, including those from the processor's AddData, are logged with the batch
                // size and not rethrown, so the caller does not see them.
                Logger.GetRoot().Error(String.Format("把数据分配到特定的车场逃费记录上传处理器进行处理【count={0}】时出现错误。", order.Count), ex);
            }
        }

        /// <summary>
        /// 获取车场逃费记录上传处理器
        /// </summary>
        /// <returns>车场逃费记录上传处理器</returns>
        private static DodgingRecordUploadProcessor GetProcess()
        {
            DodgingRecordUploadProcessor process = null;
            // 初始状态下新增一个车场逃费记录上传处理器
            if (Processors.Count == 0)    
            {
                process = new DodgingRecordUploadProcessor();  
                Processors.Add(process);
            }
            else
            {
                int count = 0;
                // Finds the shortest queue. A count of 0 at the start stands for none chosen yet,
                // so the first processor is always taken, and a strictly shorter queue replaces
                // it. With queue lengths 5, 3 and 8, the one holding 3 is chosen; an empty queue
                // ends the search at once.
                foreach (DodgingRecordUploadProcessor p in Processors)
                {
                    if (count == 0 || count > p.Count)
                    {
                        count = p.Count;
                        process = p;
                    }
                    if (count == 0)
                    {
                        break;
                    }
                }
                //检查该处理器的车场逃费记录上传队列是否已满
                //如果已满则新增一个车场逃费记录上传处理器
                if (count > MaxRecordCount &&
                    Processors.Count < MaxProcessorCount)
                {
                    // With the default limits, if the shortest of 4 queues holds 1200 items, a
                    // fifth processor is added and takes the batch. Once 10 exist, the shortest
                    // queue is used however long it is.
                    process = new DodgingRecordUploadProcessor();
                    Processors.Add(process);
                    Logger.GetRoot().Info(String.Format("启动新的车场逃费记录上传处理器[{0}]", Processors.Count));
                }
            }
            return process;
        }
    }
}
