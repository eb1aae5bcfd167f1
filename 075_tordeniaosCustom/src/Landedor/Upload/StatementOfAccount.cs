/*
 * Defines the body of a fee push for one car park: a merchant id, a request timestamp, a park id
 * and a list of per-car payment rows. The outer StatementOfAccount holds the list, and each
 * StatementOfAccountList instance is one row, not a list, keyed by plate and record id. Every
 * property only passes its value to and from a backing field; nothing is checked or computed, so
 * ranges and units rest on the field comments.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Landedor.Upload
{
    /// <summary>
    /// 该类为反向寻车费用推送数据定义对象
    /// </summary>
        [DataContract]
    public class StatementOfAccount
    {
            #region 请求属性
            /// <summary>
            /// 商户号
            /// </summary>
            private string _mchId;
            /// <summary>
            /// 商户号
            /// </summary>
            [DataMember(Name = "mchId")]
            public string mchId
            {
                // Stored as given; a null value is serialized as a JSON null.
                get { return _mchId; }
                set { _mchId = value; }
            }
            /// <summary>
            /// 请求时时间戳
            /// </summary>
            private long _ts;
            /// <summary>
            /// 请求时时间戳
            /// </summary>
            [DataMember(Name = "ts")]
            public long ts
            {
                // A long, so millisecond-scale values fit; its unit is set by whoever fills it.
                get { return _ts; }
                set { _ts = value; }
            }

            /// <summary>
            /// 停车场ID
            /// </summary>
            private string _parkingId;
            /// <summary>
            /// 停车场ID
            /// </summary>
            [DataMember(Name = "parkingId")]
            public string parkingId
            {
                get { return _parkingId; }
                set { _parkingId = value; }
            }

            /// <summary>
            /// 当月车辆列表
            /// </summary>
            private List<StatementOfAccountList> _list;
            /// <summary>
            /// 当月车辆列表
            /// </summary>
            [DataMember(Name = "list")]
            public List<StatementOfAccountList> list
            {
                // Starts as null; a caller must assign a list, even an empty one, to send an empty
                // array rather than null.
                get { return _list; }
                set { _list = value; }
            }
            #endregion
    }

        /// <summary>
        /// Each instance is one payment row inside StatementOfAccount.list.
        /// </summary>
        [DataContract]
    public class StatementOfAccountList
    {
            #region 请求属性
            /// <summary>
            /// 车牌号
            /// </summary>
            private string _carNo;
            /// <summary>
            /// 车牌号
            /// </summary>
            [DataMember(Name = "carNo")]
            public string carNo
            {
                get { return _carNo; }
                set { _carNo = value; }
            }

            /// <summary>
            /// carNo数据库对应记录id
            /// </summary>
            private string _recordId;
            /// <summary>
            /// carNo数据库对应记录id
            /// </summary>
            [DataMember(Name = "recordId")]
            public string recordId
            {
                get { return _recordId; }
                set { _recordId = value; }
            }

            /// <summary>
            /// 单号的全额费用（单位:分）
            /// </summary>
            private int _fullFee;
            /// <summary>
            /// 单号的全额费用（单位:分）
            /// </summary>
            [DataMember(Name = "fullFee")]
            public int fullFee
            {
                // Amounts are integer fen, so 1500 means 15.00 yuan, and no fraction of a fen can
                // be held.
                get { return _fullFee; }
                set { _fullFee = value; }
            }

           /// <summary>
            /// 单号的实际支付金额（单位:分）
            /// </summary>
            private int _payFee;
            /// <summary>
            /// 单号的实际支付金额（单位:分）
            /// </summary>
            [DataMember(Name = "payFee")]
            public int payFee
            {
                // Held apart from fullFee; with fullFee 1500 and payFee 1200, the 300 fen
                // difference is left to the receiver, as nothing here computes it.
                get { return _payFee; }
                set { _payFee = value; }
           }

            /// <summary>
            /// 支付时间
            /// </summary>
            private long _payTime;
            /// <summary>
            /// 支付时间
            /// </summary>
            [DataMember(Name = "payTime")]
            public long payTime
            {
                // An int field left unset serializes as 0, so a zero payTime or payType may mean
                // unset rather than a real value.
                get { return _payTime; }
                set { _payTime = value; }
            }

            /// <summary>
            /// 支付方式
            /// </summary>
            private int _payType;
            /// <summary>
            /// 支付方式
            /// </summary>
            [DataMember(Name = "payType")]
            public int payType
            {
                get { return _payType; }
                set { _payType = value; }
            }

            /// <summary>
            /// 支付缘由 1：收费车场预缴结算出场/2：收费车场离场补缴/3：免费车场读PC二维码报备 
            /// </summary>
            private int _payReason;
            /// <summary>
            /// 支付缘由
            /// </summary>
            [DataMember(Name = "payReason")]
            public int payReason
            {
                // Accepts any int; the field comment lists 1 to 3, but other values are not
                // rejected.
                get { return _payReason; }
                set { _payReason = value; }
            }
            #endregion
    }
}
