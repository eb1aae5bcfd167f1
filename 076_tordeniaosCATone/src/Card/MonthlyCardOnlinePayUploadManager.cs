/*
 * Spreads batches of monthly-card online-payment records over a growing pool of upload processors
 * held in static state. AddData takes a lock, bumps a running batch counter and hands the batch to
 * the processor with the fewest queued records. A new processor starts when none exists, or when
 * even the least busy one holds more than MaxRecordCount and the pool is below MaxProcessorCount.
 * Both limits are read from configuration and cached once they are positive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using tordenia.os.Util;

namespace tordenia.os.CATone.Card
{
    public class MonthlyCardOnlinePayUploadManager
    {
        #region 字段与属性
        /// <summary>
        /// 避让处理处理中的队列的锁定
        /// </summary>
        private static object _lockDodgingRecordSaveQueue = new Object();

        /// <summary>
        /// 处理器
        /// </summary>
        private static IList<MonthlyCardOnlinePayUploadProcessor> _processors = new List<MonthlyCardOnlinePayUploadProcessor>();

        /// <summary>
        /// 处理器最大队列个数
        /// </summary>
        private static int _maxRecordCount = 0;

        /// <summary>
        /// 处理器最大队列个数
        /// </summary>
        public static int MaxRecordCount
        {
            get
            {
                // A positive cached value is returned at once; the config is reread only while the
                // cache is zero.
                if (_maxRecordCount > 0) return _maxRecordCount;

                var val = Config.Get("MonthlyCardOnlinePay.Upload.MaxRecordCount.OnProcessor");

                if (!string.IsNullOrEmpty(val))
                {
                    try
                    {
                        // An unparsable value is swallowed and leaves the field at zero, so the
                        // default below applies.
                        _maxRecordCount = int.Parse(val);
                    }
                    catch (Exception)
                    {
                    }

                }

                // Zero, negative or missing settings fall back to 1000 records per processor.
                if (_maxRecordCount <= 0) _maxRecordCount = 1000;

                return _maxRecordCount;
            }
        }

        /// <summary>
        /// 处理器最大个数
        /// </summary>
        private static int _maxProcessorCount = 0;

        /// <summary>
        /// 处理器最大个数
        /// </summary>
        public static int MaxProcessorCount
        {
            get
            {
                if (_maxProcessorCount > 0) return _maxProcessorCount;

                var val = Config.Get("MonthlyCardOnlinePay.Upload.MaxProcessorCount");

                if (!string.IsNullOrEmpty(val))
                {
                    try
                    {
                        _maxProcessorCount = int.Parse(val);
                    }
                    catch (Exception)
                    {
                    }

                }

                // Same fallback rule as MaxRecordCount, with a default pool size of 10 processors.
                if (_maxProcessorCount <= 0) _maxProcessorCount = 10;

                return _maxProcessorCount;
            }
        }
        /// <summary>
        /// Counts batches handed out, not records. AddData wraps it to 0 at long.MaxValue before
        /// incrementing, so the value right after a wrap is 1.
        /// </summary>
        private static long _recordTotal;
        /// <summary>
        /// 总分配记录数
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
        /// 处理器
        /// </summary>
        public static IList<MonthlyCardOnlinePayUploadProcessor> Processors
        {
            get { return _processors; }
        }
        #endregion

        #region 方法

        #region 公开方法

        /// <summary>
        /// 分配数据
        /// </summary>
        /// <param name="monthlyCardOnlinePay">车场月卡在线办理审批记录</param>
        public static void AddData(List<MonthlyCardOnlinePayModel> monthlyCardOnlinePay)
        {
            try
            {
                // The lock covers both the counter and GetProcess, so two callers cannot both see
                // an empty pool and add two processors.
                lock (_lockDodgingRecordSaveQueue)
                {
                    if (RecordTotal == long.MaxValue)
                    {
                        RecordTotal = 0;
                    }
                    RecordTotal++;

                    var processor = GetProcess();

                    // An exception here or in GetProcess is logged with the batch size and not
                    // rethrown, so the caller is not told of the failure.
                    processor.AddData(monthlyCardOnlinePay);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error(string.Format("把数据分配到特定的车场月卡在线办理审批记录上传处理器进行处理【count={0}】时出现错误。", monthlyCardOnlinePay.Count), e);
            }
        }

        #endregion

        #region 内部方法

        /// <summary>
        /// 获取处理器
        /// </summary>
        /// <returns></returns>
        private static MonthlyCardOnlinePayUploadProcessor GetProcess()
        {
            // Called only from AddData, inside the lock.
            MonthlyCardOnlinePayUploadProcessor p = null;

            if (Processors.Count == 0)
            {
                p = new MonthlyCardOnlinePayUploadProcessor();
                Processors.Add(p);
            }
            else
            {
                // Zero doubles as "nothing chosen yet", so the first processor is always taken,
                // and a later one replaces it only if its Count is smaller. Example: counts 5, 3,
                // 8 pick the processor with 3, and a processor with 0 ends the loop at once.
                int leastDodgingRecords = 0;
                foreach (var cp in Processors)
                {
                    if (leastDodgingRecords == 0 || leastDodgingRecords > cp.Count)
                    {
                        leastDodgingRecords = cp.Count;
                        p = cp;
                    }

                    //空闲的处理器，退出循环
                    if (leastDodgingRecords == 0) break;
                }

                // Example: with the defaults, counts 1200 and 1500 give a least value of 1200.
                // That exceeds 1000 while the pool holds 2 of 10, so a third processor is created
                // and chosen instead.
                if (leastDodgingRecords > MaxRecordCount && Processors.Count < MaxProcessorCount)
                {
                    p = new MonthlyCardOnlinePayUploadProcessor();
                    Processors.Add(p);
                    Logger.GetRoot().Info(string.Format("启动新的车场月卡在线办理审批记录上传处理器[{0}]", Processors.Count));
                }
            }

            return p;
        }
        #endregion

        #endregion
    }
}
