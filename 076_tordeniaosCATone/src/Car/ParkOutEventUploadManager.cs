/*
 * Spreads incoming park-out events across a static pool of ParkOutEventUploadProcessor objects.
 * AddData holds a single lock while it counts the event, picks a processor through GetProcess and
 * hands the event over, so selection and pool growth happen one call at a time. GetProcess picks
 * the processor with the fewest queued items. It adds a new processor only when even the
 * least-loaded one is over MaxRecordCount and the pool is below MaxProcessorCount. Both limits are
 * read lazily from Config and fall back to 1000 and 10.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace tordenia.os.CATone.Car
{
    public class ParkOutEventUploadManager
    {
        /// <summary>
        /// Guards RecordTotal and the processor list while a processor is chosen and possibly
        /// added.
        /// </summary>
        static object _lockParkOutEventSaveQueue = new object();
        static IList<ParkOutEventUploadProcessor> _processors = new List<ParkOutEventUploadProcessor>();

        /// <summary>
        /// 获取车牌出场事件上传处理器每次上传数据量。
        /// </summary>
        public static int MaxRecordCount
        {
            get
            {
                // Once a positive value is cached, Config is not read again.
                if (_maxRecordCount > 0)
                {
                    return _maxRecordCount;
                }

                string tmp = Config.Get("ParkOutEvent.Upload.MaxRecordCount.OnProcessor");
                if (!string.IsNullOrEmpty(tmp))
                {
                    try
                    {
                        // A parse failure is ignored, which leaves the field at 0. That triggers
                        // the default below, so "abc" or "-5" both give 1000.
                        _maxRecordCount = int.Parse(tmp);
                    }
                    catch (Exception)
                    {
                    }
                }

                if (_maxRecordCount <= 0)
                {
                    _maxRecordCount = 1000;
                }

                return _maxRecordCount;
            }
        }

        private static int _maxRecordCount = 0;

        /// <summary>
        /// 获取允许的车牌出场事件上传处理器的最大数量。
        /// </summary>
        public static int MaxProcessorCount
        {
            get
            {
                if (_maxProcessorCount > 0)
                {
                    return _maxProcessorCount;
                }

                string tmp = Config.Get("ParkOutEvent.Upload.MaxProcessorCount");
                if (!string.IsNullOrEmpty(tmp))
                {
                    try
                    {
                        // Same fallback as MaxRecordCount: an unparsable or non-positive setting
                        // gives 10.
                        _maxProcessorCount = int.Parse(tmp);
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

        private static int _maxProcessorCount = 0;


        /// <summary>
        /// 获取车牌出场事件上传处理器列表。
        /// </summary>
        public static IList<ParkOutEventUploadProcessor> Processors
        {
            get
            {
                // Returns the live list itself, not a copy.
                return _processors;
            }
        }

        /// <summary>
        /// Counts received events. AddData resets it to 0 when it reaches long.MaxValue and then
        /// increments it, so the next value is 1.
        /// </summary>
        public static long RecordTotal { get; set; }

        /// <summary>
        /// 添加数据。
        /// </summary>
        /// <param name="inInfo"></param>
        public static void AddData(ParkOutEventModel inInfo)
        {
            try
            {
                lock (_lockParkOutEventSaveQueue)
                {
                    //用于统计记录线路的接收情况。
                    if (RecordTotal == long.MaxValue)
                    {
                        RecordTotal = 0;
                    }
                    RecordTotal++;

                    var processor = GetProcess();

                    // The processor's AddData runs inside the lock, so hand-offs are also
                    // serialized.
                    processor.AddData(inInfo);
                }
            }
            catch (Exception e)
            {
                // A failure while choosing or handing off is logged with the event's details, and
                // the caller sees no exception.
                Logger.GetRoot().Error(String.Format("把数据分配到特定的车牌出场事件上传处理器进行处理【AreaID={0},车牌={1},事件={2}/{3},时间={4}】时出现错误。",
                    inInfo.AreaID, inInfo.LicensePlate, inInfo.EventType, inInfo.EventValue, DateUtil.Format(inInfo.EventTime)), e);
            }
        }

        /// <summary>
        /// 获取处理器。
        /// <remarks>如果处理器队列中存在剩余空间大于0的处理器，则返回该处理器；
        /// 否则将创建一个新的处理器再返回。但不会超过最大允许的处理器数量{参见<see cref="MaxProcessorCount"/>}。
        /// </remarks>
        /// </summary>
        /// <returns></returns>
        private static ParkOutEventUploadProcessor GetProcess()
        {
            ParkOutEventUploadProcessor find = null;
            // An empty pool always gets its first processor here, whatever the limits are.
            if (Processors.Count == 0)
            {
                find = new ParkOutEventUploadProcessor();
                Processors.Add(find);
            }
            else
            {
                // min == 0 serves as "not set yet" and also as "an empty processor was found",
                // which stops the scan. Counts [5, 0, 3] pick the second processor and stop there.
                // Counts [7, 4] pick the second, with min 4.
                int min = 0;
                foreach (var item in Processors)
                {
                    if (min == 0 || min > item.Count)
                    {
                        min = item.Count;
                        find = item;
                    }

                    if (min == 0)
                    {
                        break;
                    }
                }

                // The comparison is strictly greater than. With the default limit of 1000, a
                // least-loaded count of 1000 reuses that processor, while 1001 adds a new one if
                // fewer than 10 exist. At the cap, the least-loaded processor is returned even if
                // it is over the limit.
                if (min > MaxRecordCount && Processors.Count < MaxProcessorCount)
                {
                    find = new ParkOutEventUploadProcessor();
                    Processors.Add(find);
                    Logger.GetRoot().Info(string.Format("启动新的车牌出场事件上传处理器[{0}]", Processors.Count));
                }
            }

            return find;
        }
    }
}
