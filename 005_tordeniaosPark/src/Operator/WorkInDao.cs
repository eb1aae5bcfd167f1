using System;
using System.Runtime.Serialization;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.Park.Operator
{
    /// <summary>
    /// 签到基础模型
    /// </summary>
    [DataContract]
    public class WorkInBase
    {
        /// <summary>
        /// 签到序号
        /// </summary>
        [DataMember]
        public long SeqNo { get; set; }

        /// <summary>
        /// 岗亭机号
        /// </summary>
        [DataMember]
        public string WorkStationNo { get; set; }

        /// <summary>
        /// 交易编号
        /// </summary>
        [DataMember]
        public string ExchangeID { get; set; }

        /// <summary>
        /// 交易次序
        /// </summary>
        [DataMember]
        public int ExchangeWorkID { get; set; }

        /// <summary>
        /// 操作员编号
        /// </summary>
        [DataMember]
        public string OperNo { get; set; }

        /// <summary>
        /// 操作员ID
        /// </summary>
        [DataMember]
        public int OperId { get; set; }

        /// <summary>
        /// 操作员姓名
        /// </summary>
        [DataMember]
        public string OperName { get; set; }

        /// <summary>
        /// 考勤卡
        /// </summary>
        [DataMember]
        public string CardNo { get; set; }
    }

    /// <summary>
    /// 签到查询对象
    /// </summary>
    [DataContract]
    public class WorkInConditionModel : WorkInBase
    {
        /// <summary>
        /// 签到时间
        /// </summary>
        [DataMember]
        public DateTime SyncTime { get; set; }


        /// <summary>
        /// 开始时间
        /// </summary>
        [DataMember]
        public DateTime SignInDateStart { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        [DataMember]
        public DateTime SignInDateEnd { get; set; }

    }
}
