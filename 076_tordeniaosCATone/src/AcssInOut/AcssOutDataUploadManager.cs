/*
 * Spreads access-control exit records (OutInfo) across a pool of AcssOutDataUploadProcessor
 * instances. AddData takes one static lock, bumps RecordTotal, asks GetProcess for the
 * least-loaded processor and hands the record to it. GetProcess adds a processor only when every
 * existing one holds more than MaxRecordCount records and the pool is still below
 * MaxProcessorCount. Both limits are read lazily from Config and cached in static fields. All
 * state is static, so every caller shares one pool and one counter.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;

using tordenia.os.Pub;
using tordenia.os.Util;
using tordenia.os.CATone.AcssInOut;

namespace tordenia.os.CATone.AcssInOut
{
    /// <summary>
    /// acss出场记录上传数据队列管理器
    /// </summary>
    public class AcssOutDataUploadManager 
    {
        #region 处理器控制信息

        /// <summary>
        /// 处理器中最大记录数，当某个处理器中存储的记录数大于本参数取值，并且处理器总个数不超过
        /// 处理器最大个数时将启动新的处理器来分流处理
        /// </summary>
        public static int MaxRecordCount
        {
            get
            {
                // Zero means the limit is not loaded yet. The fallback is always positive, so
                // Config is read on the first call only and the cached number is returned after
                // that.
                if (_maxRecordCount <= 0)
                {
                    string value = Config.Get("AcssOutData.Upload.MaxRecordCount.OnProcessor");
                    if (!string.IsNullOrEmpty(value))
                    {
                        try
                        {
                            // Unparsable text such as "abc" throws here and is swallowed. A parsed
                            // value such as -5 fails the check below. Both cases end at the
                            // default of 1000.
                            _maxRecordCount = Int32.Parse(value);
                        }
                        catch (Exception) { }
                    }
                    if (_maxRecordCount <= 0)
                    {
                        _maxRecordCount = 1000;
                    }
                }
                return _maxRecordCount;
            }
        }
        private static int _maxRecordCount = 0;

        /// <summary>
        /// 处理器的最大个数，一定要作出限制，否则可能会启动很多处理器来耗尽系统资源
        /// </summary>
        public static int MaxProcessorCount
        {
            get
            {
                // Uses the same lazy load as MaxRecordCount: a missing, non-numeric or
                // non-positive setting gives 10, and the result is cached.
                if (_maxProcessorCount <= 0)
                {
                    string value = Config.Get("AcssOutData.Upload.MaxProcessorCount");
                    if (!string.IsNullOrEmpty(value))
                    {
                        try
                        {
                            _maxProcessorCount = Int32.Parse(value);
                        }
                        catch (Exception) { }
                    }
                    if (_maxProcessorCount <= 0)
                    {
                        _maxProcessorCount = 10;
                    }
                }
                return _maxProcessorCount;
            }
        }
        private static int _maxProcessorCount = 0;
        #endregion

        #region 处理器池
        /// <summary>
        /// 入口队列中待处理的数据缓存对象
        /// </summary>
        private static Object _lockAcssOutDataSaveQueue = new Object();

        /// <summary>
        /// 异步存储AcssOutData记录的处理器池
        /// </summary>
        private static IList<AcssOutDataUploadProcessor> _processors = new List<AcssOutDataUploadProcessor>();
        /// <summary>
        /// Returns the live pool list itself, so code outside this class sees processors as soon as
        /// they are added.
        /// </summary>
        public static IList<AcssOutDataUploadProcessor> Processors
        {
            get
            {
                return _processors;
            }
        }
        #endregion

        /// <summary>
        /// 添加新数据
        /// </summary>
        public static void AddData(OutInfo outInfo)
        {
            try
            {
                lock (_lockAcssOutDataSaveQueue)
                {
                    // The counter wraps before the increment, so the value after Int64.MaxValue is
                    // 1, not 0.
                    if (RecordTotal == Int64.MaxValue)
                    {
                        RecordTotal = 0;
                    }
                    RecordTotal++;
                    AcssOutDataUploadProcessor pro = GetProcess();
                    pro.AddData(outInfo);
                }
            }
            catch (Exception e)
            {
                // Any failure while choosing a processor or in the processor's AddData is logged
                // with the record's area, card number and date and is not rethrown to the caller.
                Logger.GetRoot().Error(string.Format("把数据分配到特定的门禁出场记录上传处理器进行处理【AreaID={0},CardNo={1},Date={2}】时出现错误。"
                    , outInfo.AreaId, outInfo.CardNo, DateUtil.Format(outInfo.OutDate)),e);
            }
        }

        /// <summary>
        /// 获取现有的处理器，如果现有处理器没有合适的，则新建一个处理器（注意最大处理器个数的限制）
        /// 注意：线程不安全，外界调用时需要注意线程同步
        /// </summary>
        /// <returns></returns>
        private static AcssOutDataUploadProcessor GetProcess()
        {
            AcssOutDataUploadProcessor pro = null;
            // The first record creates the first processor with no limit check, because the pool
            // is empty.
            if (Processors.Count == 0)
            {
                pro = new AcssOutDataUploadProcessor();
                Processors.Add(pro);
            }
            else
            {
                int min = 0;
                foreach (AcssOutDataUploadProcessor p in Processors)
                {
                    // min is 0 only on the first pass or once an idle processor is found, so the
                    // first processor is always the starting candidate and any later one with
                    // fewer records replaces it. Example: counts 1200, 800 and 900 select the 800
                    // processor.
                    if (min == 0 || min > p.Count)
                    {
                        min = p.Count;
                        pro = p;
                    }
                    if (min == 0 /*说明已经找到了未被占用的处理器*/)
                    {
                        break;
                    }
                }

                // A processor is added only when even the least-loaded one is over the limit.
                // Example: limit 1000, counts 1200 and 1500, pool 2 of 10; min is 1200, so a third
                // processor is created and logged as [3]. At the cap, the least-loaded existing
                // processor is used however full it is.
                if (min > MaxRecordCount && Processors.Count < MaxProcessorCount)
                {
                    pro = new AcssOutDataUploadProcessor();
                    Processors.Add(pro);
                    Logger.GetRoot().Info(string.Format("启动新的门禁出场记录上传处理器[{0}]",  Processors.Count));
                }
            }

            return pro;
        }

        /// <summary>
        /// 记录上传总数，该数字会一直累加，直到溢出的时候才会归零
        /// </summary>
        public static long RecordTotal { get; set; }

    }
}
