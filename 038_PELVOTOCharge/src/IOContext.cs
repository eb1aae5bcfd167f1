/*
 * Holds one vehicle's parking records for charging: the records of the current stay and,
 * separately, older history records. Each list is kept sorted by IORecord's own ordering through
 * binary-search insertion. Current, GroupId and OriginInTime are derived from the sorted current
 * list rather than stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELVOTO.Charge.Cards;

namespace PELVOTO.Charge
{
    /// <summary>
    /// 领域名称：计费
    /// 
    /// 上下文名称  :计费环境
    /// 
    /// 聚合：计费记录，冲正计费记录
    /// 
    /// 是否为聚合根: 
    ///         
    /// </summary>
    public class IOContext
    {
        private List<IORecord> _histories;
        private List<IORecord> _list;

        /// <summary>
        /// 本次停车记录所属小区
        /// </summary>
        public string GroupId
        {
            get { return Current.GroupId; }
        }


        /// <summary>
        /// 本次停车记录
        /// </summary>
        public IORecord Current
        {
            // The last record in sort order counts as current. It is null until a record has been
            // added, and GroupId reads through it.
            get { return _list.LastOrDefault(); }
        }

        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo
        {
            get
            {
                return Card.CardNo;
            }
        }

        /// <summary>
        /// 车型
        /// </summary>
        public int CarType { get; set; }

        /// <summary>
        /// 原始入场时间
        /// </summary>
        public DateTime OriginInTime
        {
            get
            {
                // Entry time of the first record in sort order; Enumerable.First throws
                // InvalidOperationException when no record has been added.
                return this.IORecords.First().InTime;

            }
        }

        /// <summary>
        /// 卡信息
        /// </summary>
        public PELVOTO.Charge.Cards.Card Card { get; set; }

        /// <summary>
        /// 历史停车记录
        /// </summary>
        public IEnumerable<IORecord> Histories
        {
            get
            {
                return _histories;
            }
        }
        /// <summary>
        /// 所有的入场离场记录,用于构建计费时间轴,内部排序
        /// </summary>
        public IEnumerable<IORecord> IORecords
        {
            get
            {
                return _list;
            }
        }
        /// <summary>
        /// 增加当前IORecord
        /// </summary>
        /// <param name="record"></param>
        public void Add(IORecord record)
        {
            // BinarySearch uses IORecord's default comparer and returns the bitwise complement of
            // the insertion point when no equal element exists, which keeps the list sorted. A
            // record that compares equal to one already present is silently dropped.
            var index=_list.BinarySearch(record);
            if (index < 0)
            {
                _list.Insert(~index, record);
            }
        }


        /// <summary>
        ///  增加历史IORecord
        /// </summary>
        /// <param name="record"></param>
        public void AddHistory(IORecord record)
        {
            var index = _histories.BinarySearch(record);
            if (index < 0)
            {
                _histories.Insert(~index, record);
            }
        }
        public IOContext()
        {
            this._list = new List<IORecord>();
            this._histories = new List<IORecord>();
        }
    }
}
