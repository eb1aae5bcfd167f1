/*
 * Spreads incoming access-control entry records across a pool of AcssInDataUploadProcessor queues,
 * and grows the pool when needed. AddData counts each record and, under one static lock, asks
 * GetProcess for a target. The target is the processor with the shortest queue, or a new processor
 * when even that queue holds more than MaxRecordCount records and the pool is below
 * MaxProcessorCount. Both limits are read from configuration on first use and cached in static
 * fields. Nothing in this class removes a processor, and a failure while routing a record is
 * logged and not passed on to the caller.
 */
using tordenia.os.Park.Area;
using tordenia.os.Util;
using tordenia.os.WSProxy;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using tordenia.os.Park.Order;
using System.ServiceModel;
using System.Linq;

namespace tordenia.os.CATone.AcssInOut
{
    public class AcssInDataUploadManager
    {
        /// <summary>
        /// Mark:设备入场数据管理锁定对象
        /// </summary>
        private static object _lockAcssInDataSaveQueue = new object(); 

        /// <summary>
        /// Mark:入场记录处理进程管理
        /// </summary>
        private static IList<AcssInDataUploadProcessor> _processors = new List<AcssInDataUploadProcessor>();

        /// <summary>
        /// Mark:单个入场记录处理进程最大处理记录数
        /// </summary>
        private static int _maxRecordCount = 0;

        /// <summary>
        /// Mark:最大入场记录处理进程数
        /// </summary>
        private static int _maxProcessorCount = 0;

        /// <summary>
        /// Mark:入场记录处理进程最大记录数
        /// </summary>
        public static int MaxRecordCount
        {
            // A positive cached value is reused as is. Otherwise the setting is read, and a
            // missing, non-numeric or non-positive value falls back to 1000. The result is
            // therefore always positive, so after the first call the configuration is not read
            // again.
            get
            {
                if (_maxRecordCount > 0)
                {
                    return _maxRecordCount;
                }
                string str = Config.Get("AcssInData.Upload.MaxRecordCount.OnProcessor");
                if (!string.IsNullOrEmpty(str))
                {
                    try
                    {
                        _maxRecordCount = Int32.Parse(str);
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

        /// <summary>
        /// Mark:最大入场记录处理进程数
        /// </summary>
        public static int MaxProcessorCount
        {
            // Uses the same lazy scheme as MaxRecordCount, with a fallback of 10 processors.
            get
            {
                if (_maxProcessorCount > 0)
                {
                    return _maxProcessorCount;
                }

                string str = Config.Get("AcssInData.Upload.MaxProcessorCount");
                if (!string.IsNullOrEmpty(str))
                {
                    try
                    {
                        _maxProcessorCount = Int32.Parse(str);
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

        /// <summary>
        /// Mark:入场记录处理进程
        /// </summary>
        public static IList<AcssInDataUploadProcessor> Processors
        {
            get
            {
                return _processors;
            }
        }

        /// <summary>
        /// Mark:入场记录总数
        /// </summary>
        public static long RecordTotal { get; set; }

        /// <summary>
        /// 添加数据队列。
        /// </summary>
        /// <param name="inInfo">准备添加的入场数据</param>
        public static void AddData(InInfo inInfo)
        {
            try
            {
                lock (_lockAcssInDataSaveQueue)
                {
                    // The reset happens before the increment so the counter never overflows; after
                    // a wrap it starts again at 1.
                    if (RecordTotal == Int64.MaxValue)
                    {
                        RecordTotal = 0;
                    }

                    RecordTotal++;
                    // Choosing and enqueueing inside the lock stops two callers from both seeing a
                    // backlog and each starting a new processor. GetProcess relies on this lock
                    // because it reads and grows the shared list.
                    AcssInDataUploadProcessor processor = GetProcess();
                    processor.AddData(inInfo);
                }
            }
            catch (Exception ex)
            {
                // The record is dropped after this log entry, and the caller gets no exception.
                Logger.GetRoot().Error(string.Format("把数据分配到特定的门禁入场记录上传处理器进行处理【AreaID={0},CardNo={1},Date={2}】时出现错误。",
                    inInfo.AreaId, inInfo.CardNo, DateUtil.Format(inInfo.InDate)), ex);
            }
        }

        /// <summary>
        /// 获取处理器。
        /// </summary>
        /// <returns>处理器</returns>
        private static AcssInDataUploadProcessor GetProcess()
        {
            // Returns the least-loaded processor, and creates the first one when the pool is
            // empty.
            AcssInDataUploadProcessor processor = null;
            if (Processors.Count == 0)
            {
                processor = new AcssInDataUploadProcessor();
                Processors.Add(processor);
            }
            else
            {
                int size = 0;
                foreach (AcssInDataUploadProcessor p in Processors)
                {
                    // Keeps a running minimum in which size 0 also means "nothing chosen yet". A
                    // processor with an empty queue therefore ends the scan at once. For example,
                    // counts 5, 3, 7 pick the second (3), and counts 5, 0, 7 pick the second and
                    // stop.
                    if(size== 0 || size > p.Count)
                    {
                        size = p.Count;
                        processor = p;
                    }

                    if(size==0)
                    {
                        break;
                    }
                }

                // Example with limits 1000 and 10: if the shortest queue holds 1001 records and 4
                // processors exist, a fifth is created and receives this record. With 10
                // processors already running, the record still goes to the shortest queue, however
                // long it is.
                if (size > MaxRecordCount && Processors.Count < MaxProcessorCount)
                {
                    //如果队列中存在堆积的数据，并且上传处理器的数量还有额外的宽绰空间，就新开一个新的上传处理器。
                    processor = new AcssInDataUploadProcessor();
                    Processors.Add(processor);

                    // The logged number is the new pool size, which is also the new processor's
                    // 1-based position in the list.
                    Logger.GetRoot().Info(string.Format("启动新的门禁入场记录上传处理器[{0}]", Processors.Count));
                }
            }

            return processor;
        }
    }
}
