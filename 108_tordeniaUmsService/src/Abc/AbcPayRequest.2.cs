/*
 * A data-contract message for a parking payment: each string field holds one wire value and is
 * exposed through a public property whose name, exactly as written, is also the serialized member
 * name. Members marked required must be present when the message is deserialized. The coin,
 * free-time and picture members are left out of the output whenever they are null. Everything,
 * including amounts and times, travels as text, so callers format numbers and dates before
 * assigning them.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Abc
{
    /// <summary>
    /// DataContractSerializer follows the DataContract here and writes the DataMember properties,
    /// not the private fields.
    /// </summary>
    [Serializable, DataContract]
    public class AbcPayRequest : AbcRequest
    {
        /// <summary>
        /// No property sets a Name, so renaming a property changes the member name on the wire and
        /// breaks any peer that expects the old name.
        /// </summary>
        private string _parkId;//标准字段：停车场编号
        private string _merchantId;//标准字段：商户编号
        private string _carNo;//标准字段：车牌号
        private string _entrySeqNo;//标准字段：入场流水号
        private string _seqNo;//标准字段：缴费流水号
        private string _payType;//标准字段：缴费类型
        private string _payTime;//标准字段：缴费时间
        /// <summary>
        /// Amounts are plain strings with no parsing or range check in this class; whatever text is
        /// assigned is sent unchanged.
        /// </summary>
        private string _payTotal;//标准字段：停车费
        private string _payAmt;//标准字段：应缴金额
        /// <summary>
        /// This field and the free-time and picture-path fields back the only optional members;
        /// with EmitDefaultValue false, a null value produces no element at all rather than an
        /// empty one.
        /// </summary>
        private string _payCoin;//标准字段：抵扣停车币
        private string _payFree;//标准字段：抵扣免费时长
        private string _entryTime;//标准字段：入场时间
        private string _exitTime;//标准字段：出场时间
        private string _exitPicPath;//标准字段：出场抓拍照片相对于ftp http根目录的地址

        /// <summary>
        /// Leaves every field null; required members are still written on serialization, as nil, so
        /// callers fill them before sending.
        /// </summary>
        public AbcPayRequest()
        {

        }

        /// <summary>
        /// 标准字段：停车场系统分配的停车场编号
        /// </summary>
        [DataMember(IsRequired = true)]
        public string parkId { get { return _parkId; } set { _parkId = value; } }
        /// <summary>
        /// 标准字段：商户编号
        /// </summary>
        [DataMember(IsRequired = true)]
        public string merchantId { get { return _merchantId; } set { _merchantId = value; } }

        /// <summary>
        /// 标准字段：车牌号
        /// </summary>
        [DataMember(IsRequired = true)]
        public string carNo { get { return _carNo; } set { _carNo = value; } }

        /// <summary>
        /// 标准字段：入场流水号
        /// </summary>
        [DataMember(IsRequired = true)]
        public string entrySeqNo { get { return _entrySeqNo; } set { _entrySeqNo = value; } }

        /// <summary>
        /// 标准字段：缴费流水号
        /// </summary>
        [DataMember(IsRequired = true)]
        public string seqNo { get { return _seqNo; } set { _seqNo = value; } }

        /// <summary>
        /// 标准字段：缴费类型
        /// </summary>
        [DataMember(IsRequired = true)]
        public string payType { get { return _payType; } set { _payType = value; } }

        /// <summary>
        /// 标准字段：缴费时间
        /// </summary>
        [DataMember(IsRequired = true)]
        public string payTime { get { return _payTime; } set { _payTime = value; } }

        /// <summary>
        /// 标准字段：停车费
        /// </summary>
        [DataMember(IsRequired = true)]
        public string payTotal { get { return _payTotal; } set { _payTotal = value; } }

        /// <summary>
        /// 标准字段：应缴金额
        /// </summary>
        [DataMember(IsRequired = true)]
        public string payAmt { get { return _payAmt; } set { _payAmt = value; } }

        /// <summary>
        /// 标准字段：抵扣停车币
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string payCoin { get { return _payCoin; } set { _payCoin = value; } }

        /// <summary>
        /// 标准字段：抵扣免费时长
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string payFree { get { return _payFree; } set { _payFree = value; } }

        /// <summary>
        /// 入场时间
        /// </summary>
        [DataMember(IsRequired = true)]
        public string entryTime { get { return _entryTime; } set { _entryTime = value; } }


        /// <summary>
        /// 出场时间
        /// </summary>
        [DataMember(IsRequired = true)]
        public string exitTime { get { return _exitTime; } set { _exitTime = value; } }

        /// <summary>
        /// 出场抓拍照片相对于ftp http根目录的地址
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string exitPicPath { get { return _exitPicPath; } set { _exitPicPath = value; } }
    }
}
