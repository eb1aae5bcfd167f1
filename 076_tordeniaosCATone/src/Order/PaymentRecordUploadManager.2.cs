using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using tordenia.os.Park.Order;
using tordenia.os.Util;

namespace tordenia.os.CATone.Order
{
    /// <summary>
    /// 支付记录上传管理器
    /// </summary>
    public class PaymentRecordUploadManager
    {
        /// <summary>
        /// 每一个处理器在处理队列中缓冲的最大数据量
        /// </summary>
        public static int MaxRecordCount
        {
            get
            {
                if (_maxRecordCount > 0) return _maxRecordCount;
                var strMaxRecordCount = Config.Get("PaymentRecord.Upload.MaxRecordCount.OnProcessor");
                if (!String.IsNullOrEmpty(strMaxRecordCount))
                {
                    try
                    {
                        _maxRecordCount = Int32.Parse(strMaxRecordCount);
                    }
                    catch (Exception) { }
                }
                if (_maxRecordCount <= 0)
                {
                    _maxRecordCount = 1000;
                }
                return _maxRecordCount;
            }
        }

        /// <summary>
        /// 最大处理器数量
        /// </summary>
        public static int MaxProcessorCount
        {
            get
            {
                if (_maxProcessorCount > 0) return _maxProcessorCount;
                var strMaxProcessorCount = Config.Get("PaymentRecord.Upload.MaxProcessorCount");
                if (!String.IsNullOrEmpty(strMaxProcessorCount))
                {
                    try
                    {
                        _maxProcessorCount = Int32.Parse(strMaxProcessorCount);
                    }
                    catch (Exception) { }
                }
                if (_maxProcessorCount <= 0)
                {
                    _maxProcessorCount = 10;
                }
                return _maxProcessorCount;
            }
        }

        /// <summary>
        /// 上传处理器集合
        /// </summary>
        public static IList<PaymentRecordUploadProcessor> Processors
        {
            get { return _processors; }
        }
        private static long _recordTotal;

        /// <summary>
        /// 支付记录总数
        /// </summary>
        public static long RecordTotal
        {
            get { return _recordTotal; }
            set { _recordTotal = value; }
        }
        /// <summary>
        /// The whole list is handed to one processor, and RecordTotal counts calls, not orders. It
        /// wraps to 0 at long.MaxValue. The lock serialises choosing a processor with adding to the
        /// processor list.
        /// </summary>
        public static void AddData(List<OrderModel> order)
        {
            try
            {
                lock (_lockPaymentRecordSaveQueue)
                {
                    if (RecordTotal == long.MaxValue)
                    {
                        RecordTotal = 0;
                    }
                    //记录总数加1
                    RecordTotal++;
                    var processor = GetProcess();
                    processor.AddData(order);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("把数据分配到特定的车场支付记录上传处理器进行处理【count={0}】时出现错误。", order.Count), ex);
            }
        }

        private static object _lockPaymentRecordSaveQueue = new object();
        private static IList<PaymentRecordUploadProcessor> _processors = new List<PaymentRecordUploadProcessor>();

        private static int _maxRecordCount = 0;
        private static int _maxProcessorCount = 0;

        /// <summary>
        /// Picks the processor with the smallest Count and stops early at one with Count 0. A new
        /// processor is added only when even the smallest backlog exceeds MaxRecordCount and the
        /// limit on processor count has not been reached.
        /// </summary>
        static PaymentRecordUploadProcessor GetProcess()
        {
            PaymentRecordUploadProcessor processor = null;
            if (Processors.Count == 0)
            {
                processor = new PaymentRecordUploadProcessor();
                Processors.Add(processor);
            }
            else
            {
                int count = 0;
                foreach (var item in Processors)
                {
                    // count == 0 works both as "nothing chosen yet" and as "found an idle
                    // processor", so the first item is always taken as the starting minimum.
                    if (count == 0 || count > item.Count)
                    {
                        count = item.Count;
                        processor = item;
                    }
                    if (count == 0) break;
                }
                if (count > MaxRecordCount && Processors.Count < MaxProcessorCount)
                {
                    processor = new PaymentRecordUploadProcessor();
                    Processors.Add(processor);
                    Logger.GetRoot().Info(string.Format("启动新的车场支付记录上传处理器[{0}]", Processors.Count));
                }
            }
            return processor;
        }
    }
}
