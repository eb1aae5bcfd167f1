/*
 * Spreads incoming outdoor parking-detector samples across a pool of upload processors held in
 * static state. AddData takes one lock, counts the record, and asks GetProcess for the processor
 * holding the fewest records. GetProcess creates the first processor on demand. It adds another
 * only when even the least-loaded processor exceeds MaxRecordCount and the pool is still below
 * MaxProcessorCount. Both limits are read from configuration on first use and cached, with
 * fallbacks of 1000 records and 10 processors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using tordenia.os.Util;

namespace tordenia.os.CATone.DetectionDev
{
    /// <summary>
    /// 室外车位检测器信息上传管理器
    /// </summary>
    public class OutdoorDetectionDevUploadManager
    {
        /// <summary>
        /// 处理器每个最大存储的记录数目
        /// </summary>
        public static int MaxRecordCount
        {
            get
            {
                // After the first call the field is always positive, either parsed or defaulted,
                // so configuration is consulted only once.
                if (_maxRecordCount > 0)
                {
                    return _maxRecordCount;
                }
                else
                {
                    string str = tordenia.os.Util.Config.Get("OutdoorDetectionDev.Upload.MaxRecordCount.OnProcessor");
                    if (!String.IsNullOrEmpty(str))
                    {
                        try
                        {
                            _maxRecordCount = int.Parse(str);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // A missing, non-numeric ("abc"), zero or negative setting leaves the field at
                    // or below 0, so the default of 1000 applies.
                    if (_maxRecordCount <= 0)
                    {
                        _maxRecordCount = 1000;
                    }
                    return _maxRecordCount;
                }
            }
        }

        /// <summary>
        /// 最大创建处理器数目
        /// </summary>
        public static int MaxProcessorCount
        {
            get
            {
                if (_maxProcessorCount > 0)
                {
                    return _maxProcessorCount;
                }
                else
                {
                    string str = tordenia.os.Util.Config.Get("OutdoorDetectionDev.Upload.MaxProcessorCount");
                    if (!String.IsNullOrEmpty(str))
                    {
                        try
                        {
                            _maxProcessorCount = int.Parse(str);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // Same fallback rule as MaxRecordCount: any unusable setting ends up as 10
                    // processors.
                    if (_maxProcessorCount <= 0)
                    {
                        _maxProcessorCount = 10;
                    }
                    return _maxProcessorCount;
                }
            }
        }

        /// <summary>
        /// 处理器集合
        /// </summary>
        public static IList<OutdoorDetectionDevUploadProcessor> Processors
        {
            get
            {
                return _processors;
            }
        }

        /// <summary>
        /// 记录共计
        /// </summary>
        public static long RecordTotal
        {
            // Incremented inside AddData's lock, but the public setter lets other code change it
            // outside that lock.
            get;
            set;
        }

        /// <summary>
        /// Guards the counter update and the processor selection together, so concurrent AddData
        /// calls see and extend the processor list one at a time.
        /// </summary>
        private static object _lockOutdoorDetectionDevSaveQueue = new object();
        private static IList<OutdoorDetectionDevUploadProcessor> _processors = new List<OutdoorDetectionDevUploadProcessor>();

        private static int _maxRecordCount = 0;
        private static int _maxProcessorCount = 0;

        /// <summary>
        /// 添加样本数据
        /// </summary>
        /// <param name="parkLot"></param>
        public static void AddData(OutdoorDetectionDevModel parkLot)
        {
            try
            {
                lock (_lockOutdoorDetectionDevSaveQueue)
                {
                    // Resetting before the increment makes the count wrap to 1 instead of
                    // overflowing to a negative value.
                    if (RecordTotal == Int64.MaxValue)
                    {
                        RecordTotal = 0;
                    }

                    RecordTotal++;
                    var processor = GetProcess();
                    // If this throws, the handler logs the sample's area, device number and name,
                    // and the sample is not retried here.
                    processor.AddData(parkLot);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("把数据分配到特定的处理器进行处理【AreaID={0},No={1},Name={2}】时出现错误。",
                    parkLot.AreaID,
                    parkLot.DevNo,
                    parkLot.FullName),
                    ex);

            }
        }

        private static OutdoorDetectionDevUploadProcessor GetProcess()
        {
            OutdoorDetectionDevUploadProcessor processor = null;
            if (Processors.Count == 0)
            {
                processor = new OutdoorDetectionDevUploadProcessor();
                Processors.Add(processor);
            }
            else
            {
                // A minCount of 0 doubles as "no candidate yet", so the first processor always
                // becomes the candidate, and any processor with zero records ends the scan at
                // once.
                int minCount = 0;
                foreach (var pross in Processors)
                {
                    if (minCount == 0 || minCount > pross.Count)
                    {
                        minCount = pross.Count;
                        processor = pross;
                    }

                    if (minCount == 0)
                    {
                        break;
                    }
                }
                // Example: with MaxRecordCount 1000 and processors holding 1200, 1050 and 1001
                // records, minCount is 1001, so a fourth processor is added if the pool limit
                // allows. At the limit, the least-loaded existing processor is used anyway and
                // keeps growing past 1000. Exactly 1000 records does not trigger a new processor.
                if (minCount > MaxRecordCount && Processors.Count < MaxProcessorCount)
                {
                    processor = new OutdoorDetectionDevUploadProcessor();
                    Processors.Add(processor);
                    Logger.GetRoot().Info(string.Format("启动新的室外车位检测器信息上传处理器[{0}]", Processors.Count));
                }
            }
            return processor;
        }
    }
}
