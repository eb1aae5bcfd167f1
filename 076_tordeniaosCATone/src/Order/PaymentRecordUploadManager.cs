/*
 * Spreads lists of parking payment orders across a pool of upload processors held in static state.
 * AddData takes one static lock, bumps RecordTotal and passes the list to the processor that
 * GetProcess picks, so picking and handing over never interleave between callers. GetProcess
 * creates the first processor on demand and adds another only when even the least-loaded one holds
 * more than MaxRecordCount and the pool is below MaxProcessorCount.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Park.Order;
using tordenia.os.Util;

namespace tordenia.os.CATone.Order
{
    /// <summary>
    /// 停车支付上传管理器
    /// </summary>
    public partial class PaymentRecordUploadManager
    {
        /// <summary>
        /// 停车缴费记录上传处理器列表
        /// </summary>
        private static IList<PaymentRecordUploadProcessor> _processors = new List<PaymentRecordUploadProcessor>();

        /// <summary>
        /// 缴费记录保存消息队列锁定变量
        /// </summary>
        private static object _lockPaymentRecordSaveQueue = new object();
        /// <summary>
        /// Processor中保存的最大记录数
        /// </summary>
        private static int _maxRecordCount = 0;

        /// <summary>
        /// 最大支持的Process个数
        /// </summary>
        private static int _maxProcessorCount = 0;

        /// <summary>
        /// 上传Processors
        /// </summary>
        public static IList<PaymentRecordUploadProcessor> Processors
        {
            get { return _processors; }
        }

        /// <summary>
        /// 停车记录需上传总量
        /// </summary>
        private static long _RecordTotal;

        /// <summary>
        /// 停车记录需上传总量
        /// </summary>
        public static long RecordTotal
        {
            get { return _RecordTotal; }
            set { _RecordTotal = value; }
        }

        /// <summary>
        /// 增加数据
        /// </summary>
        public static void AddData(List<OrderModel> order)
        {
            try
            {
                lock (_lockPaymentRecordSaveQueue)
                {
                    //计数
                    if (RecordTotal == long.MaxValue)
                    {
                        // Wraps the counter to 0 before the increment so it cannot overflow; it
                        // counts calls, not orders, because a whole list adds one.
                        RecordTotal = 0;
                    }
                    RecordTotal++;
                    //获取Processor
                    PaymentRecordUploadProcessor processor = GetProcess();
                    processor.AddData(order);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so the caller does not see them.
                Logger.GetRoot().Error(string.Format("把数据分配到特定的车场停车缴费记录上传处理器进行处理【count={0}】时出现错误。", order.Count), ex);
            }
        }

        /// <summary>
        /// 获取处理器
        /// </summary>
        private static PaymentRecordUploadProcessor GetProcess()
        {
            PaymentRecordUploadProcessor process = null;
            // With an empty pool, the first call always creates and registers a processor,
            // whatever the limits are.
            if (Processors.Count == 0)
            {
                process = new PaymentRecordUploadProcessor();
                Processors.Add(process);
            }
            else
            {
                // 0 doubles as "nothing picked yet", so the first processor is always taken and
                // any lower Count replaces it; counts 5, 3, 0, 7 pick 5, then 3, then 0, and the
                // scan stops.
                int minProcessCount = 0;
                foreach (PaymentRecordUploadProcessor temp in Processors)
                {
                    if (minProcessCount == 0 || minProcessCount > temp.Count)
                    {
                        minProcessCount = temp.Count;
                        process = temp;
                    }
                    // A processor with Count 0 cannot be beaten, so the scan ends early.
                    if (minProcessCount == 0)
                    {
                        break;
                    }
                }
                //若process的个数超出了MaxRecordCount并且Processors的数量未达到上限，则再新建一个Processors
                if (minProcessCount > MaxRecordCount && Processors.Count < MaxProcessorCount)
                {
                    // With MaxRecordCount 100, MaxProcessorCount 4 and counts 120 and 150, the
                    // minimum 120 exceeds 100 and 2 < 4, so a third processor is added; once the
                    // cap is reached, the least-loaded processor is reused.
                    process = new PaymentRecordUploadProcessor();
                    Processors.Add(process);
                    Logger.GetRoot().Info(string.Format("启动新的车场停车缴费记录上传处理器[{0}]", Processors.Count));
                }
            }
            return process;
        }
    }
}
