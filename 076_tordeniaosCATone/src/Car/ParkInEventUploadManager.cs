/*
 * Spreads incoming plate park-in events across a growing pool of ParkInEventUploadProcessor
 * instances kept in static state. AddData counts each event and, under one lock, asks GetProcess
 * for the least-loaded processor. GetProcess creates the first processor on demand and adds more
 * while all are over MaxRecordCount, up to MaxProcessorCount. Both limits come from configuration
 * and are cached in static fields after the first read. Failures while handing an event over are
 * logged with the event details instead of being thrown.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;


namespace tordenia.os.CATone.Car
{
    /// <summary>
    /// 车牌进场事件上传管理器
    /// </summary>
    public class ParkInEventUploadManager
    {
        /// <summary>
        /// 最大的记录数
        /// </summary>
        public static int MaxRecordCount
        {
            get
            {
                // A positive cached value returns at once. A missing, non-numeric or non-positive
                // setting ends as 1000, which is cached too, so configuration is consulted only on
                // the first get.
                if (_maxRecordCount > 0) return _maxRecordCount;
                String val = Config.Get("ParkInEvent.Upload.MaxRecordCount.OnProcessor");
                if (!string.IsNullOrEmpty(val))
                {
                    try
                    {
                        _maxRecordCount = Int32.Parse(val);
                    }
                    catch (Exception)
                    {
                    }
                }
                if (_maxRecordCount <= 0) _maxRecordCount = 1000;
                return _maxRecordCount;
            }
        }
        
        /// <summary>
        /// 最大的处理器数
        /// </summary>
        public static int MaxProcessorCount
        {
            get
            {
                // Same caching rule as MaxRecordCount, with a fallback of 10 processors.
                if (_maxProcessorCount > 0) return _maxProcessorCount;
                String val = Config.Get("ParkInEvent.Upload.MaxProcessorCount");
                if (!string.IsNullOrEmpty(val))
                {
                    try
                    {
                        _maxProcessorCount = Int32.Parse(val);
                    }
                    catch (Exception)
                    {
                    }
                }
                if (_maxProcessorCount <= 0) _maxProcessorCount = 10;
                return _maxProcessorCount;
            }
        }

        /// <summary>
        /// 处理器列表
        /// </summary>
        public static IList<ParkInEventUploadProcessor> Processors
        {
            get
            {
                return _processors;
            }
        }

        /// <summary>
        /// 记录总数
        /// </summary>
        public static long RecordTotal { get; set; }


        /// <summary>
        /// 添加车牌进场事件信息
        /// </summary>
        /// <param name="inInfo"></param>
        public static void AddData(ParkInEventModel inInfo)
        {
            try
            {
                ParkInEventUploadProcessor processor;
                // Counting, choosing a processor and handing the event over happen under one lock,
                // so two callers cannot both pick and grow the list at once.
                lock (_lockParkInEventSaveQueue)
                {
                    // The counter wraps to 0 at long.MaxValue instead of overflowing.
                    if (RecordTotal == long.MaxValue)
                    {
                        RecordTotal = 0L;
                    }
                    RecordTotal++;

                    processor = GetProcess();
                    processor.AddData(inInfo);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("把数据分配到特定的车牌进场事件上传处理器进行处理【AreaID={0},车牌={1},事件={2}/{3},时间={4}】时出现错误。",
                    inInfo.AreaID, inInfo.LicensePlate, inInfo.EventType, inInfo.EventValue, DateUtil.Format(inInfo.EventTime)), ex);
            }
        }
        private static ParkInEventUploadProcessor GetProcess()
        {
            ParkInEventUploadProcessor processor = null;
            if (Processors.Count == 0)
            {
                processor = new ParkInEventUploadProcessor();
                Processors.Add(processor);
            }
            else
            {
                // 0 doubles as "nothing chosen yet", so the first processor is always taken. Any
                // processor with Count 0 ends the scan at once because it cannot be beaten.
                int minRecordCount = 0;
                foreach (var pcsor in Processors)
                {
                    if (minRecordCount == 0 || minRecordCount > pcsor.Count)
                    {
                        minRecordCount = pcsor.Count;
                        processor = pcsor;
                    }

                    if (minRecordCount == 0)
                    {
                        break;
                    }
                }

                // A new processor starts only when even the least-loaded one holds more than
                // MaxRecordCount and the pool is below MaxProcessorCount; otherwise the
                // least-loaded one takes the event over the cap. With the default 1000, counts
                // [1001, 1500] start a third processor, while [800, 1200] reuse the first.
                if (minRecordCount > MaxRecordCount && Processors.Count < MaxProcessorCount)
                {
                    // 每个队列最多储存MaxRecordCount条记录，如果已经满了，启动新的队列。
                    processor = new ParkInEventUploadProcessor();
                    Processors.Add(processor);
                    Logger.GetRoot().Info(string.Format("启动新的车牌进场事件上传处理器[{0}]", Processors.Count));
                }
            }
            return processor;
        }
        static object _lockParkInEventSaveQueue = new object();
        static IList<ParkInEventUploadProcessor> _processors = new List<ParkInEventUploadProcessor>();
        static int _maxRecordCount = 0;
        static int _maxProcessorCount = 0;
    }
}
