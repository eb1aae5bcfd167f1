/*
 * Spreads incoming park-in records across a static pool of upload processors. AddData takes a
 * shared lock, bumps a running record counter and asks GetProcess for the least-loaded processor,
 * which then receives the record. The pool starts empty and grows by one when every processor
 * holds more than MaxRecordCount records and the pool is below MaxProcessorCount; nothing here
 * shrinks it. Both limits are read from Config once and then cached.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;

namespace tordenia.os.CATone.Car
{
    /// <summary>
    /// 入场数据上传管理器(单实例)
    /// </summary>
    public class ParkInDataUploadManager
    {

        /// <summary>
        /// Guards the processor list and RecordTotal, and GetProcess relies on AddData holding it.
        /// </summary>
        private static object _lockParkInDataSaveQueue = new object();
        private static IList<ParkInDataUploadProcessor> _processors = new List<ParkInDataUploadProcessor>();
        private static int _maxRecordCount = 0;
        private static int _maxProcessorCount = 0;


        /// <summary>
        /// 最大记录积压数
        /// </summary>
        public static int MaxRecordCount
        {
            get
            {
                // A positive cached value means Config was already read, so later calls skip it. A
                // missing, unparsable or non-positive setting falls back to 1000, so "abc" and
                // "-5" both yield 1000.
                if (_maxRecordCount > 0)
                {
                    return _maxRecordCount;
                }
                string strMaxRecordCount = Config.Get("ParkInData.Upload.MaxRecordCount.OnProcessor");
                if (!string.IsNullOrEmpty(strMaxRecordCount))
                {
                    try
                    {
                        _maxRecordCount = int.Parse(strMaxRecordCount);
                    }
                    catch (Exception)
                    {
                        _maxRecordCount = 0;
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
        /// 最大处理器数
        /// </summary>
        public static int MaxProcessorCount
        {
            get
            {
                if (_maxProcessorCount > 0)
                {
                    return _maxProcessorCount;
                }
                // This uses the same lazy read as MaxRecordCount, with a default of 10 processors.
                string strMaxProcessorCount = Config.Get("ParkInData.Upload.MaxProcessorCount");
                if (!string.IsNullOrEmpty(strMaxProcessorCount))
                {
                    try
                    {
                        _maxProcessorCount = int.Parse(strMaxProcessorCount);
                    }
                    catch (Exception)
                    {
                        _maxProcessorCount = 0;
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
        /// 所有记录处理器
        /// </summary>
        public static IList<ParkInDataUploadProcessor> Processors
        {
            get
            {
                return _processors;
            }
        }

        private static long recordTotal = 0L;
        public static long RecordTotal
        {
            get { return recordTotal; }
            set { recordTotal = value; }
        }

        /// <summary>
        /// 添加待处理数据
        /// </summary>
        /// <param name="inInfo">数据</param>
        public static void AddData(InInfo inInfo)
        {
            try
            {
                ParkInDataUploadProcessor validProcessor;
                lock (_lockParkInDataSaveQueue)
                {
                    // The counter wraps to 0 before the increment so it cannot overflow, and after
                    // a wrap it reads 1.
                    if (RecordTotal == long.MaxValue)
                    {
                        RecordTotal = 0;
                    }
                    RecordTotal++;

                    validProcessor = GetProcess();
                    validProcessor.AddData(inInfo);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so a record that fails to reach a
                // processor is not retried here.
                Logger.GetRoot().Error(String.Format("把数据分配到特定的处理器进行处理【AreaID={0},CardNo={1},Date={2}】时出现错误。", inInfo.AreaId, inInfo.CardNo, DateUtil.Format(inInfo.InDate)), ex);
            }
        }




        /// <summary>
        /// 获取处理器
        /// </summary>
        /// <returns></returns>
        private static ParkInDataUploadProcessor GetProcess()
        {
            ParkInDataUploadProcessor validProcessor = null;
            // The first record ever creates the first processor and goes to it.
            if (Processors.Count == 0)
            {
                validProcessor = new ParkInDataUploadProcessor();
                Processors.Add(validProcessor);
            }
            else
            {
                //寻找一个可用的处理器 对数据量最少的处理器进行优先处理
                int mical = 0;
                foreach (ParkInDataUploadProcessor processor in Processors)
                {
                    if (mical == 0 || mical > processor.Count)
                    {
                        mical = processor.Count;
                        validProcessor = processor;
                    }
                    if (mical == 0)//已找到数据量为0的优先使用
                    {
                        break;
                    }
                }

                // A new processor is added only if even the least-loaded one exceeds
                // MaxRecordCount and the cap allows it. With limits 1000 and 10, counts [1200,
                // 1500] add a third processor, but at the cap the 1200 one still takes the record.
                if (mical > MaxRecordCount && Processors.Count < MaxProcessorCount)
                {
                    validProcessor = new ParkInDataUploadProcessor();
                    Processors.Add(validProcessor);
                    Logger.GetRoot().Info(String.Format("启动新的入场记录上传处理器[{0}]", Processors.Count));
                }
            }
            return validProcessor;
        }



    }
}
