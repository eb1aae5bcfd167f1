using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Landedor.Upload
{
    /// <summary>
    /// 车场缴费报文上传
    /// </summary>
    [DataContract]
    public class CarPaymentRecord
    {
        /// <summary>
        /// 商户编号
        /// </summary>
        [DataMember(Name = "mchId")]
        public String mchId { set; get; }
        /// <summary>
        /// 时间戳
        /// </summary>
        [DataMember(Name = "ts")]
        public long ts { set; get; }

        /// <summary>
        /// 停车场标识
        /// </summary>
        [DataMember(Name = "parkingId")]
        public String parkingId { set; get; }

        /// <summary>
        /// 缴费详情列表
        /// </summary>
        [DataMember(Name = "list")]
        public List<CarPaymentRecordList> list { set; get; }
    }

    /// <summary>
    /// One payment record; recordId identifies the transaction, fullFee is the total owed and
    /// payFee the amount actually paid, so they may differ.
    /// </summary>
    [DataContract]
    public class CarPaymentRecordList
    {
        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "carNo")]
        public String carNo { set; get; }
        /// <summary>
        /// 流水编号
        /// </summary>
        [DataMember(Name = "recordId")]
        public string recordId { set; get; }
        /// <summary>
        /// 总费用
        /// </summary>
        [DataMember(Name = "fullFee")]
        public int fullFee { set; get; }
        /// <summary>
        /// 支付金额
        /// </summary>
        [DataMember(Name = "payFee")]
        public int payFee { set; get; }
        /// <summary>
        /// 支付时间
        /// </summary>
        [DataMember(Name = "payTime")]
        public long payTime { set; get; }

        /// <summary>
        /// 支付方式
        /// </summary>
        [DataMember(Name = "payType")]
        public int payType { set; get; }
        /// <summary>
        /// 支付原因
        /// </summary>
        [DataMember(Name = "payReason")]
        public int payReason { set; get; }
        /// <summary>
        /// 缴费类别
        /// </summary>
        [DataMember(Name = "scheduling")]
        public int scheduling { set; get; }

    }
}
