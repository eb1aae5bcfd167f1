/*
 * Supplies the payment record upload manager with two tuning limits: the number of records one
 * processor may buffer and the number of processors allowed. Each limit is read from configuration
 * on first use and kept in a static field for the life of the process. A missing, unparsable or
 * non-positive setting falls back to 1000 and 10.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using tordenia.os.Park.Order;
using tordenia.os.Util;

namespace tordenia.os.CATone.Order
{
    /// <summary>
    /// 支付记录上传管理器
    /// </summary>
    public partial class PaymentRecordUploadManager
    {
        /// <summary>
        /// 每一个处理器在处理队列中缓冲的最大数据量
        /// </summary>
        public static int MaxRecordCount
        {
            get
            {
                // Any positive cached value is final, so a later change to the setting is not seen
                // while the process runs.
                if (_maxRecordCount > 0) return _maxRecordCount;
                var strMaxRecordCount = Config.Get("PaymentRecord.Upload.MaxRecordCount.OnProcessor");
                if (!String.IsNullOrEmpty(strMaxRecordCount))
                {
                    try
                    {
                        // If parsing fails, the exception is swallowed and the field keeps its
                        // non-positive value, so the default below applies.
                        _maxRecordCount = Int32.Parse(strMaxRecordCount);
                    }
                    catch (Exception) { }
                }
                // This catches both a failed parse and a parsed value of 0 or below; for example,
                // "-5" ends as 1000.
                if (_maxRecordCount <= 0)
                {
                    _maxRecordCount = 1000;
                }
                return _maxRecordCount;
            }
        }

        /// <summary>
        /// 最大处理器数量
        /// </summary>
        public static int MaxProcessorCount
        {
            get
            {
                if (_maxProcessorCount > 0) return _maxProcessorCount;
                var strMaxProcessorCount = Config.Get("PaymentRecord.Upload.MaxProcessorCount");
                if (!String.IsNullOrEmpty(strMaxProcessorCount))
                {
                    try
                    {
                        _maxProcessorCount = Int32.Parse(strMaxProcessorCount);
                    }
                    catch (Exception) { }
                }
                // Same fallback as above: "abc", "0" and "-2" all give 10 processors.
                if (_maxProcessorCount <= 0)
                {
                    _maxProcessorCount = 10;
                }
                return _maxProcessorCount;
            }
        }
        private static long _recordTotal;
    }
}
