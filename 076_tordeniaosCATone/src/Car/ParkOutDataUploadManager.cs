/*
 * Hands park-exit records to a pool of upload processors shared by the whole process through
 * static state. AddData holds one static lock while it counts the record, chooses a processor with
 * GetProcess and passes the record on. GetProcess picks the processor with the fewest queued
 * records, and grows the pool when even that one holds more than MaxRecordCount and the pool is
 * below MaxProcessorCount. Both limits are read from Config on first use and cached.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.CATone.Car
{
    /// <summary>
    /// 进出场记录上传处理器管理类
    /// </summary>
    public class ParkOutDataUploadManager
    {
        /// <summary>
        /// 每一个处理器的最大的记录数
        /// </summary>
        public static int MaxRecordCount
        {
            get
            {
                // A cached positive value is returned at once. A missing, non-numeric or
                // non-positive setting falls back to 1000; for example "abc" fails to parse, stays
                // 0 and becomes 1000.
                if (_maxRecordCount > 0) return _maxRecordCount;
                string value = Config.Get("ParkOutData.Upload.MaxRecordCount.OnProcessor");
                if (!string.IsNullOrEmpty(value))
                {
                    try
                    {
                        _maxRecordCount = int.Parse(value);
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

        public static int MaxProcessorCount
        {
            get
            {
                // Same caching rule as MaxRecordCount, with a default of 10 processors.
                if (_maxProcessorCount > 0) return _maxProcessorCount;
                string value = Config.Get("ParkOutData.Upload.MaxProcessorCount");
                if (!string.IsNullOrEmpty(value))
                {
                    try
                    {
                        _maxProcessorCount = int.Parse(value);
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
        /// 处理器列表
        /// </summary>
        public static IList<ParkOutDataUploadProcessor> Processors
        {
            get { return _processors; }
        }

        public static long RecordTotal { get; set; }

        public static void AddData(OutInfo outInfo)
        {
            try
            {
                lock (_lockParkOutDataSaveQueue)
                {
                    // The total is reset before the increment, so after long.MaxValue counting
                    // resumes at 1.
                    if (RecordTotal == long.MaxValue) RecordTotal = 0;
                    RecordTotal++;
                    // Choosing and adding happen inside the lock, so two records cannot both
                    // create a new processor at the same moment.
                    ParkOutDataUploadProcessor saver = GetProcess();
                    saver.AddData(outInfo);
                }
            }
            catch (Exception ex)
            {
                // A failure is logged with the record's area, card and date and is not rethrown,
                // so the caller continues and the record is not queued.
                Logger.GetRoot().Error(
                string.Format("把数据分配到特定的车场出场记录上传处理器进行处理【AreaID={0},CardNo={1},Date={2}】时出现错误。",
                outInfo.AreaId, outInfo.CardNo, DateUtil.Format(outInfo.OutDate)), ex);
            }
        }

        #region Private Member

        private static object _lockParkOutDataSaveQueue = new object();

        private static ParkOutDataUploadProcessor GetProcess()
        {
            ParkOutDataUploadProcessor saver = null;
            // An empty pool gets its first processor without any load check.
            if (Processors.Count == 0)
            {
                saver = new ParkOutDataUploadProcessor();
                Processors.Add(saver);
            }
            else
            {
                int count = 0;
                foreach (ParkOutDataUploadProcessor s in Processors)
                {
                    // Zero doubles as "nothing chosen yet" and as "idle". An idle processor ends
                    // the search at once; for example, counts [5, 0, 3] select the second.
                    if (count == 0 || count > s.Count)
                    {
                        count = s.Count;
                        saver = s;
                    }
                    if (count == 0) break;
                }
                // For example, with loads [1200, 1500], a MaxRecordCount of 1000 and 2 of 10
                // processors, the lightest is over the limit, so a third processor is created. At
                // the cap, the record goes to the lightest one anyway.
                if (count > MaxRecordCount && Processors.Count < MaxProcessorCount)
                {
                    saver = new ParkOutDataUploadProcessor();
                    Processors.Add(saver);
                    Logger.GetRoot().Info(string.Format("启动新的车场出场记录上传处理器[{0}]", Processors.Count));
                }
            }
            return saver;
        }

        private static IList<ParkOutDataUploadProcessor> _processors = new List<ParkOutDataUploadProcessor>();

        private static int _maxRecordCount = 0;
        private static int _maxProcessorCount = 0;
        #endregion
    }
}
