/*
 * Carries the running start time through the handler chain. IsEnd stops forwarding, and a list
 * collects ResultException entries. The list is exposed only as an enumerable, so entries are
 * added through AddResultException.
 */
using System;
using System.Collections.Generic;
namespace PELVOTO.Charge.BeginTimeComputers
{
    public class TimeResult
    {
        /// <summary>
        /// 结果
        /// </summary>
        public TimeResult()
        {
            _list = new List<ResultException>();
        }

        List<ResultException> _list;

        /// <summary>
        /// 时间信息
        /// </summary>
        public DateTime Time { get; set; }

        /// <summary>
        /// When true, ComputePayedRecordHandler does not call its successor.
        /// </summary>
        public bool IsEnd { get; set; }

        public IEnumerable<ResultException> ResultExceptions
        {
            get
            {
                return this._list;
            }
        }

        public void AddResultException(ResultException ex)
        {
            this._list.Add(ex);
        }
    }
}
