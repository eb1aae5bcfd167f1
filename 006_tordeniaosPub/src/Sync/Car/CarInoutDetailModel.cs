using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.Sync.Car
{
    /// <summary>
    /// Field names under DataMember are the wire names, so renaming a property does not change the
    /// payload. The fields without DataMember are left out of serialization.
    /// </summary>
    [DataContract]
    public class CarInOutDetailModel
    {
        /// <summary>
        /// 停车场ID
        /// </summary>
        [DataMember(Name = "carParkId")]
        public string CarParkID { get; set; }

        /// <summary>
        /// 设备类型
        /// </summary>
        [DataMember(Name = "terminalType")]
        public int TerminalType { get; set; }

        /// <summary>
        /// 系统唯一ID
        /// </summary>
        [DataMember(Name = "ThirdSaleNo")]
        public string SeqNo { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "plateNumber")]
        public string LicensePlate { get; set; }

        /// <summary>
        /// 卡号
        /// </summary>
        [DataMember(Name = "cardNo")]
        public string CardNo { get; set; }

        /// <summary>
        /// 卡类型
        /// </summary>
        [DataMember(Name = "cardType")]
        public int CardType { get; set; }

        /// <summary>
        /// 应收
        /// </summary>
        [DataMember(Name = "receivable")]
        public string Receivable { get; set; }

        /// <summary>
        /// 实收
        /// </summary>
        [DataMember(Name = "receipts")]
        public string Receipts { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        [DataMember(Name = "discount")]
        public string Discount { get; set; }

        /// <summary>
        /// 进场时间
        /// </summary>
        [DataMember(Name = "startDate")]
        public string InDate { get; set; }

        /// <summary>
        /// 出场时间
        /// </summary>
        [DataMember(Name = "endDate")]
        public string OutDate { get; set; }

        /// <summary>
        /// 上传时间
        /// </summary>
        [DataMember(Name = "createDate")]
        public string CreateDate { get; set; }

        /// <summary>
        /// 上传标志
        /// </summary>
        public int UploadFlag { get; set; }

        /// <summary>
        /// 上传时间
        /// </summary>
        public DateTime UploadDate { get; set; }

        /// <summary>
        /// 出场支付列表
        /// </summary>
        [DataMember(Name = "payList")]
        public List<CarOutPayDetailModel> PayList { get; set; }
    }
}
