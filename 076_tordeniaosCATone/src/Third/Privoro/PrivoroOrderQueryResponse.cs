/*
 * Data contracts for a Privoro order query reply: a top-level code, a message and a list of result
 * entries. Each entry describes one stay order with its account, customer, room, deposit, credit,
 * payment amount, check-in time and colour tag. DataMember names map the lowercase JSON keys onto
 * these properties, and the classes hold no logic.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Third.Privoro
{
    /// <summary>
    /// With DataContract present, DataContract serialization ignores Serializable and reads only
    /// the DataMember properties.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PrivoroOrderQueryResponse : PrivoroResponse
    {
        /// <summary>
        /// code
        /// </summary>
        [DataMember(Name = "code", IsRequired = false)]
        public string Code
        {
            // IsRequired = false is also the DataMember default, so Msg and Results are optional
            // in the same way.
            get;
            set;
        }

        /// <summary>
        /// msg
        /// </summary>
        [DataMember(Name = "msg")]
        public string Msg
        {
            get;
            set;
        }

        /// <summary>
        /// 返回的结果
        /// </summary>
        [DataMember(Name = "results")]
        public List<PrivoroOrderQueryResponseResult> Results
        {
            // Null when the reply has no results key, so callers check for null as well as for an
            // empty list.
            get;
            set;
        }
    }

    [Serializable]
    [DataContract]
    public class PrivoroOrderQueryResponseResult
    {
        /// <summary>
        /// 组织账户
        /// </summary>
        [DataMember(Name = "accnt", IsRequired = false)]
        public string Accnt
        {
            get;
            set;
        }

        /// <summary>
        /// 入住订单号
        /// </summary>
        [DataMember(Name = "resno", IsRequired = false)]
        public string ResNo
        {
            get;
            set;
        }
        /// <summary>
        /// 商场代码
        /// </summary>
        [DataMember(Name = "crsno", IsRequired = false)]
        public string CrsNo
        {
            get;
            set;
        }
        /// <summary>
        /// 顾客标识
        /// </summary>
        [DataMember(Name = "cusno", IsRequired = false)]
        public string CusNo
        {
            get;
            set;
        }
        /// <summary>
        /// 顾客类型
        /// </summary>
        [DataMember(Name = "cusnodesc", IsRequired = false)]
        public string CusNoDesc
        {
            get;
            set;
        }
        /// <summary>
        /// 入住人姓名
        /// </summary>
        [DataMember(Name = "name", IsRequired = false)]
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// 押金(已支付额度)
        /// </summary>
        [DataMember(Name = "charge", IsRequired = false)]
        public double Charge
        {
            // Charge and Credit are doubles, so a non-numeric JSON value fails deserialization of
            // the whole reply, whereas Dep is kept as a string and never parsed here.
            get;
            set;
        }
        /// <summary>
        /// 信用额度
        /// </summary>
        [DataMember(Name = "credit", IsRequired = false)]
        public double Credit
        {
            get;
            set;
        }
        /// <summary>
        /// 入住人手机
        /// </summary>
        [DataMember(Name = "mobile", IsRequired = false)]
        public string Mobile
        {
            get;
            set;
        }
        /// <summary>
        /// 所在楼层房间号
        /// </summary>
        [DataMember(Name = "roomno", IsRequired = false)]
        public string Roomno
        {
            get;
            set;
        }
        /// <summary>
        /// 订单支付金额
        /// </summary>
        [DataMember(Name = "dep", IsRequired = false)]
        public string Dep
        {
            get;
            set;
        }
        /// <summary>
        /// 入住时间(yyyymmdd HH:mm:ss)
        /// </summary>
        [DataMember(Name = "citime", IsRequired = false)]
        public string Citime
        {
            // Left as text in the format given above; nothing here converts it to DateTime.
            get;
            set;
        }
        /// <summary>
        /// 色标(y=黄色/s=红色)
        /// </summary>
        [DataMember(Name = "sta", IsRequired = false)]
        public string Sta
        {
            // Holds the raw code; nothing maps it to a colour or enum.
            get;
            set;
        }
    }
}
