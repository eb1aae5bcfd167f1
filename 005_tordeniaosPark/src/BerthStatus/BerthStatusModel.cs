/*
 * Berth status row returned by BerthStatusDaoSqlServer, adding state name, entry and leave times
 * and send state to the base fields. For live rows SeqNo is -1 and OutDate stays at its default;
 * history rows get SendStatus -1.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.BerthStatus
{
    [DataContract]
    public class BerthStatusModel : tordenia.os.Park.BerthStatus.BerthStatusBase
    {
        

        /// <summary>
        /// BerthStatusDaoSqlServer fills this from the StateName column of the joined state table.
        /// </summary>
        private String _name;

        /// <summary>
        /// 车位名称
        /// s5存入车位时从Berth表中获取
        /// </summary>
        [DataMember]
        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private DateTime _inDate;

        /// <summary>
        /// 进入日期
        /// </summary>
        [DataMember]
        public DateTime InDate
        {
            get { return _inDate; }
            set { _inDate = value; }
        }

        /// <summary>
        /// Stays at default(DateTime) when the source OutDate is null, which is how live rows and
        /// open periods appear.
        /// </summary>
        private DateTime _outDate;

        /// <summary>
        /// 离开日期
        /// </summary>
        [DataMember]
        public DateTime OutDate
        {
            get { return _outDate; }
            set { _outDate = value; }
        }

        private int _sendStatus;

        /// <summary>
        /// 状态发送状态,该状态不传输
        /// 0：未处理
        /// 1.：已处理已发送=未发送
        /// 2：IBOX收到请求返回true
        /// 3：IBOX收到请求返回false
        /// 4：未收到IBOX返回信息
        /// </summary>
        public int SendStatus
        {
            get 
            {
                return _sendStatus; 
            }
            set 
            {
                _sendStatus = value; 
            }
        }

    }
}
