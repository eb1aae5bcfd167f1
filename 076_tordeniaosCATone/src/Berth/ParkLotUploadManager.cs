/*
 * Queues parking-lot (berth) records for upload by distributing each ParkLotModel to one of a pool
 * of ParkLotUploadProcessor instances. AddData serialises on one static lock, advances
 * RecordTotal, then calls GetProcess, which picks the processor holding the fewest records and
 * grows the pool under a per-processor record limit and a pool-size cap. The two limits come from
 * "ParkLot.Upload.*" Config keys, are read once and cached. The pool, the lock and the counter are
 * static and shared by all callers.
 */
using System;
using System.Collections.Generic;

using tordenia.os.Pub;
using tordenia.os.Util;
using tordenia.os.Park.BerthStatus;
using tordenia.os.CATone.Berth;

namespace tordenia.os.CATone.Berth
{
    /// <summary>
    /// 车位数据上传队列管理器
    /// </summary>
    public class ParkLotUploadManager 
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
                // The field starts at 0, which marks the limit as not loaded. Once set, the value
                // is always positive, so this branch runs only on the first access.
                if (_maxRecordCount <= 0)
                {
                    string value = Config.Get("ParkLot.Upload.MaxRecordCount.OnProcessor");
                    if (!string.IsNullOrEmpty(value))
                    {
                        try
                        {
                            // A non-numeric setting throws and is ignored, and zero or a negative
                            // value fails the check below. Both fall back to 1000 records per
                            // processor.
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
                // A missing, invalid or non-positive "ParkLot.Upload.MaxProcessorCount" falls back
                // to 10 processors. The value is cached after the first read.
                if (_maxProcessorCount <= 0)
                {
                    string value = Config.Get("ParkLot.Upload.MaxProcessorCount");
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
        private static Object _lockParkLotSaveQueue = new Object();

        /// <summary>
        /// 异步存储ParkLot记录的处理器池
        /// </summary>
        private static IList<ParkLotUploadProcessor> _processors = new List<ParkLotUploadProcessor>();
        /// <summary>
        /// Exposes the actual list instance that GetProcess appends to, not a snapshot.
        /// </summary>
        public static IList<ParkLotUploadProcessor> Processors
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
        /// <param name="parkLot"></param>
        public static void AddData(ParkLotModel parkLot)
        {
            try
            {
                lock (_lockParkLotSaveQueue)
                {
                    // Resets at Int64.MaxValue, so the total restarts at 1 rather than
                    // overflowing.
                    if (RecordTotal == Int64.MaxValue)
                    {
                        RecordTotal = 0;
                    }
                    RecordTotal++;
                    ParkLotUploadProcessor pro = GetProcess();
                    pro.AddData(parkLot);
                }
            }
            catch (Exception e)
            {
                // Errors are logged with the lot's area, number and name and then swallowed, so
                // AddData never throws to its caller.
                Logger.GetRoot().Error(string.Format("把数据分配到特定的处理器进行处理【AreaID={0},No={1},Name={2}】时出现错误。"
                    , parkLot.AreaID, parkLot.ParkLotNo, parkLot.ParkLotName), e);
            }
        }

        /// <summary>
        /// 获取现有的处理器，如果现有处理器没有合适的，则新建一个处理器（注意最大处理器个数的限制）
        /// 注意：线程不安全，外界调用时需要注意线程同步
        /// </summary>
        /// <returns></returns>
        private static ParkLotUploadProcessor GetProcess()
        {
            ParkLotUploadProcessor pro = null;
            // With no processors yet, one is created at once regardless of the limits.
            if (Processors.Count == 0)
            {
                pro = new ParkLotUploadProcessor();
                Processors.Add(pro);
            }
            else
            {
                int min = 0;
                foreach (ParkLotUploadProcessor p in Processors)
                {
                    // The first processor always becomes the candidate because min starts at 0,
                    // and a later processor replaces it only if it holds fewer records. A
                    // processor with 0 records ends the search immediately, because nothing can
                    // beat it.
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

                // Example: limit 1000, and the least-loaded of 3 processors has 1001 records;
                // since 3 < 10, a fourth processor is created, used and logged as [4]. With 1000
                // records, exactly at the limit, the existing processor is reused.
                if (min > MaxRecordCount && Processors.Count < MaxProcessorCount)
                {
                    pro = new ParkLotUploadProcessor();
                    Processors.Add(pro);
                    Logger.GetRoot().Info(string.Format("启动新的车位信息上传处理器[{0}]", Processors.Count));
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
