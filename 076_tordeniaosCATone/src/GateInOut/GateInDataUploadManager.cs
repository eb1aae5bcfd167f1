/*
 * Spreads gate-entry records over a pool of upload processors held in static fields. AddData
 * counts each record, chooses a processor through GetProcess and queues the record on it, all
 * under a single static lock. GetProcess prefers the least-loaded processor. It starts a new one
 * only when the lightest is above MaxRecordCount and fewer than MaxProcessorCount exist. The two
 * limits come from Config and are cached after the first positive value.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.CATone.GateInOut
{
    /// <summary>
    /// 闸机进场记录上传处理器管理类
    /// </summary>
    public class GateInDataUploadManager
    {
        /// <summary>
        /// 每一个处理器的最大的记录数
        /// </summary>
        public static int MaxRecordCount
        {
            get
            {
                // A positive cached value returns immediately. Otherwise an unset, unparsable or
                // non-positive setting becomes 1000; for example, "-5" parses but is reset to
                // 1000.
                if (_maxRecordCount > 0) return _maxRecordCount;
                string value = Config.Get("GateInData.Upload.MaxRecordCount.OnProcessor");
                if (!string.IsNullOrEmpty(value))
                {
                    try
                    {
                        _maxRecordCount = int.Parse(value);
                    }
                    catch (Exception) { }
                }
                if(_maxRecordCount <= 0)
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
                // Uses the same caching and fallback as MaxRecordCount, with 10 as the default.
                if (_maxProcessorCount > 0) return _maxProcessorCount;
                string value = Config.Get("GateInData.Upload.MaxProcessorCount");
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
        public static IList<GateInDataUploadProcessor> Processors
        {
            get { return _processors; }
        }

        public static long RecordTotal { get; set; }

        public static void AddData(InInfo inInfo)
        {
            try
            {
                lock (_lockGateInDataSaveQueue)
                {
                    // Wrap before incrementing, so the count that follows long.MaxValue is 1.
                    if (RecordTotal == long.MaxValue) RecordTotal = 0;
                    RecordTotal++;
                    // Selection and queuing share the lock, so the loads GetProcess compares
                    // cannot gain records from a parallel AddData.
                    GateInDataUploadProcessor saver = GetProcess();
                    saver.AddData(inInfo);
                }
            }
            catch (Exception ex)
            {
                // The error is logged with area, card and entry date and then swallowed, so this
                // record is lost without the caller being told.
                Logger.GetRoot().Error(
                string.Format("把数据分配到特定的通道闸入场记录上传处理器进行处理【AreaID={0},CardNo={1},Date={2}】时出现错误。",
                inInfo.AreaId, inInfo.CardNo, DateUtil.Format(inInfo.InDate)), ex);
            }
        }

        #region Private Member

        private static object _lockGateInDataSaveQueue = new object();

        private static GateInDataUploadProcessor GetProcess()
        {
            GateInDataUploadProcessor saver = null;
            // The first record always creates the first processor.
            if (Processors.Count == 0)
            {
                saver = new GateInDataUploadProcessor();
                Processors.Add(saver);
            }
            else
            {
                int count = 0;
                foreach (GateInDataUploadProcessor s in Processors)
                {
                    // A count of 0 serves both as "no choice yet" and as "empty processor". The
                    // scan stops at the first empty one; loads [4, 0, 2] pick the second.
                    if (count == 0 || count > s.Count)
                    {
                        count = s.Count;
                        saver = s;
                    }
                    if (count == 0) break;
                }
                // Loads [1001, 1300] against a limit of 1000 add a new processor while the pool is
                // below its cap. Once the cap is reached, the lightest processor is used even when
                // it is over the limit.
                if (count > MaxRecordCount && Processors.Count < MaxProcessorCount)
                {
                    saver = new GateInDataUploadProcessor();
                    Processors.Add(saver);
                    Logger.GetRoot().Info(string.Format("启动新的通道闸入场记录上传处理器[{0}]", Processors.Count));
                }
            }
            return saver;
        }

        private static IList<GateInDataUploadProcessor> _processors = new List<GateInDataUploadProcessor>();

        private static int _maxRecordCount = 0;
        private static int _maxProcessorCount = 0;
        #endregion
    }
}
