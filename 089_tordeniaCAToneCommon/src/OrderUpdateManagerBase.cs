/*
 * Spreads incoming orders over a growing pool of update processors that a derived class creates.
 * AddData, under a single lock, counts the order, picks the least-loaded processor through
 * GetProcess, and hands it the order paired with a time MaxTime minutes ahead. GetProcess adds a
 * processor when the pool is empty. It also adds one when even the least-loaded processor holds
 * more than MaxRecordCount records and the pool is below MaxProcessorCount. The limits are read
 * lazily from configuration and cached in their backing fields, falling back to fixed defaults
 * when missing, unparsable or not positive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using tordenia.Util;
using System.Timers;
using tordenia.CATone.WSModel;

namespace tordenia.CATone.Common
{
    /// <summary>
    /// 实时订单更新管理器基类
    /// </summary>
    public abstract class OrderUpdateManagerBase : IOrderUpdateManager
    {
        /// <summary>
        /// 加入队列的锁
        /// </summary>
        private object _lockQueue = new object();
        /// <summary>
        /// 队列
        /// </summary>
        private IList<IOrderUpdateProcessor> _processors = new List<IOrderUpdateProcessor>();
        /// <summary>
        /// 创建新的订单处理器
        /// </summary>
        /// <returns></returns>
        protected abstract IOrderUpdateProcessor NewProcess();
        /// <summary>
        /// 每个处理器中的记录数超过该值时，开始启动新的处理器进行处理
        /// </summary>
        private int _maxRecordCount = 0;
        /// <summary>
        /// 取得或是设置每个处理器中的记录数超过该值时，开始启动新的处理器进行处理
        /// </summary>
        public virtual int MaxRecordCount
        {
            get
            {
                // A positive cached value skips the config read; setting 0 or a negative value
                // makes the next get read configuration again.
                if (_maxRecordCount > 0) return _maxRecordCount;

                string strMaxRecordCount = Config.Get("Order.Update.MaxRecordCountOnProcessor");

                if (!string.IsNullOrEmpty(strMaxRecordCount))
                {
                    try
                    {
                        // Unparsable text is swallowed and leaves the field non-positive, so the
                        // default below applies.
                        _maxRecordCount = int.Parse(strMaxRecordCount);
                    }
                    catch (Exception)
                    {
                    }
                }

                if (_maxRecordCount <= 0)
                {
                    // With the default of 30, a new processor starts only once the least-loaded
                    // one holds 31 or more records.
                    _maxRecordCount = 30;
                }

                return _maxRecordCount;
            }
            set
            {
                _maxRecordCount = value;
            }
        }
        /// <summary>
        /// 处理器最大数量，超过该数字将不再建立新的处理器，结对列中的项目大于该值时，影响性能
        /// 默认为10
        /// </summary>
        private int _maxProcessorCount = 0;
        /// <summary>
        /// 取得或是设置处理器最大数量，超过该数字将不再建立新的处理器，结对列中的项目大于该值时，影响性能
        /// </summary>
        public virtual int MaxProcessorCount
        {
            get
            {
                if (_maxProcessorCount > 0) return _maxProcessorCount;

                string strMaxProcessorCount = Config.Get("Order.Update.MaxProcessorCount");

                if (!string.IsNullOrEmpty(strMaxProcessorCount))
                {
                    try
                    {
                        _maxProcessorCount = int.Parse(strMaxProcessorCount);
                    }
                    catch (Exception)
                    {
                    }
                }

                if(_maxProcessorCount <= 0)
                {
                    // Once the pool reaches this size, orders keep going to the least-loaded
                    // existing processor however full it is.
                    _maxProcessorCount = 10;
                }

                return _maxProcessorCount;
            }
            set 
            { 
                _maxProcessorCount = value; 
            }
        }
        /// <summary>
        /// 最大时间限制（分）
        /// </summary>
        private int _maxTime = 0;
        /// <summary>
        /// 取得或是设置最大时间限制（分）
        /// </summary>
        public virtual int MaxTime
        {
            get
            {
                if (_maxTime > 0) return _maxTime;

                string maxTime = Config.Get("Order.Update.MaxTime");

                if (!string.IsNullOrEmpty(maxTime))
                {
                    try
                    {
                        _maxTime = int.Parse(maxTime);
                    }
                    catch (Exception)
                    {
                    }
                }

                if(_maxTime <= 0)
                {
                    // Minutes; AddData stamps each order with now plus this value, so the default
                    // gives a time ten minutes after queuing.
                    _maxTime = 10;
                }

                return _maxTime;
            }
            set
            {
                _maxTime = value;
            }
        }
        /// <summary>
        /// 默认的每次更新时间间隔（毫秒）
        /// </summary>
        private int _updateInterval = 0;
        /// <summary>
        /// 取得默认的每次更新时间间隔（毫秒）
        /// </summary>
        public virtual int UpdateInterval 
        {
            get
            {
                // Has no setter, so only configuration or the 10000 ms default decide it; this
                // class never reads it itself.
                if (_updateInterval > 0) return _updateInterval;

                string strUpdateInterval = Config.Get("Order.Update.DefaultInterval");
                if(!string.IsNullOrEmpty(strUpdateInterval))
                {
                    try
                    {
                        _updateInterval = int.Parse(strUpdateInterval);
                    }
                    catch (Exception)
                    {
                    }
                }
                if(_updateInterval <= 0)
                {
                    _updateInterval = 10000;//默认为10秒
                }

                return _updateInterval;
            } 
        }
        /// <summary>
        /// 取得处理器列表
        /// </summary>
        public virtual IList<IOrderUpdateProcessor> Processors
        {
            get { return _processors; }
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="order"></param>
        public virtual void AddData(OrderModel order)
        {
            #region 判断是否启动新的处理器
            // Null orders are ignored without touching RecordTotal.
            if (order == null) return;
            IOrderUpdateProcessor process;
            try
            {
                //加锁，避免并发时出现错误
                lock (_lockQueue)
                {
                    // Resets to 0 before incrementing, so after Int64.MaxValue the next count is
                    // 1.
                    if (RecordTotal == Int64.MaxValue) RecordTotal = 0;
                    RecordTotal = RecordTotal + 1;
                    // Choosing and adding inside the same lock keeps two threads from both seeing
                    // an empty or overloaded pool and each creating a processor.
                    process = GetProcess();
                    process.AddData(new OrderCouter(order, DateTime.Now.AddMinutes(MaxTime)));
                }
            }
            catch (Exception ex)
            {
                // The order is logged with its area, card number and date and then dropped, not
                // rethrown.
                Logger.GetRoot().Error(string.Format("把数据分配到特定的订单更新处理器进行处理【AreaID={0},CardNo={1},Date={2}】时出现错误。", order.AreaID, order.CardNo, DateUtil.Format(order.CDateTime)), ex);
            }
            #endregion
        }
        /// <summary>
        /// 取得处理器
        /// </summary>
        /// <returns></returns>
        private IOrderUpdateProcessor GetProcess()
        {
            IOrderUpdateProcessor process = null;
            if (Processors.Count == 0)
            {
                // The first call creates a processor without consulting the limits.
                process = NewProcess();
                Processors.Add(process);
            }
            else
            {
                int recordCount = 0;
                foreach (IOrderUpdateProcessor processor in Processors)
                {
                    // Keeps the smallest Count seen: counts 12, 5, 8 end on the 5. Because
                    // recordCount 0 also means nothing is chosen yet, the first processor is
                    // always the initial pick, and one with Count 0 is taken at once by the break
                    // below.
                    if (recordCount == 0 || recordCount > processor.Count)
                    {
                        recordCount = processor.Count;
                        process = processor;
                    }

                    if (recordCount == 0)
                    {
                        break;
                    }
                }

                // With defaults, counts 40 and 35 pick 35, and since 35 > 30 and 2 < 10 a third
                // processor is created and used instead. Counts 30 and 35 pick 30, which does not
                // exceed 30, so none is added.
                if (recordCount > MaxRecordCount && Processors.Count < MaxProcessorCount)
                {
                    process = NewProcess();
                    Processors.Add(process);

                    Logger.GetRoot().Info(string.Format("启动新的订单更新处理器[{0}]", Processors.Count));
                }

            }

            // Non-null here, since the empty-pool branch creates one and the loop always picks at
            // least the first processor.
            return process;
        }
        /// <summary>
        /// 取得或是设置总记录数
        /// </summary>
        public virtual long RecordTotal { get; set; }
    }
}
