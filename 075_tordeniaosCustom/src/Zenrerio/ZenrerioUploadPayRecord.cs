/*
 * Defines the request that reports a single payment. ZenrerioUploadPayRecord carries an
 * UploadPayRecordModel under "data". Its From method copies a BillModel and converts the local
 * codes into the channel codes payType, user-type codes paidType and billWay.
 */
using tordenia.os.Park.Bill;
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zenrerio
{
    /// <summary>
    /// 停车记录
    /// </summary>
    [DataContract]
    public class ZenrerioUploadPayRecord : ZenrerioRequest
    {
        /// <summary>
        /// A public field, not a property, but DataMember still serializes it as "data".
        /// </summary>
        [DataMember( Name = "data" )]
        public UploadPayRecordModel data;

        public ZenrerioUploadPayRecord()
        {
        }
    }

    /// <summary>
    /// 实时缴费上报模型
    /// </summary>
    [DataContract]
    public class UploadPayRecordModel
    {
        /// <summary>
        /// 唯一性约束
        /// </summary>
        [DataMember]
        public String billID { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        [DataMember]
        public String uid { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember]
        public String plateNo { get; set; }

        /// <summary>
        /// 停车场编号
        /// </summary>
        [DataMember]
        public String parkingCode { get; set; }

        /// <summary>
        /// 应缴费用
        /// </summary>
        [DataMember]
        public Int32 chargeFee { get; set; }

        /// <summary>
        /// 收费金额
        /// </summary>
        [DataMember]
        public Int32 shouldPay { get; set; }

        /// <summary>
        /// 实缴金额 
        /// </summary>
        [DataMember]
        public Int32 actualPay { get; set; }

        /// <summary>
        /// 开票时间
        /// 格式：2016-01-01 00:00:00
        /// </summary>
        [DataMember]
        public String billTime { get; set; }

        /// <summary>
        /// 收费时间
        /// 格式：2016-01-01 00:00:00
        /// </summary>
        [DataMember]
        public String dealTime { get; set; }

        /// <summary>
        /// 用户类型 
        /// 1：临时泊车用户
		///2：月租缴费用户
		///3：固定用户来访
		///4：充电车车主
        /// </summary>
        [DataMember]
        public Int32 paidType { get; set; }

        /// <summary>
        /// 支付渠道
        /// 101：POS机刷卡
        /// 102：市民卡APP
        /// 103：否
        /// </summary>
        [DataMember]
        public Int32 payType { get; set; }

        /// <summary>
        /// 数据上传时间
        /// 格式：2016-01-01 00:00:00
        /// </summary>
        [DataMember]
        public String uploadTime { get; set; }

        /// <summary>
        /// 缴费方式
        /// </summary>
        [DataMember]
        public Int32 billWay { get; set; }

        /// <summary>
        /// Fills this instance in place and returns nothing. A null model throws
        /// NullReferenceException at the first line. parkingCode comes from configuration, not from
        /// the bill.
        /// </summary>
        public void From( BillModel model )
        {
            this.billID = model.billID;
            this.uid = model.uid;
            this.plateNo = model.plateNo;
            this.parkingCode = Config.Get( "system.parkID" );
            this.chargeFee = model.chargeFee;
            this.shouldPay = model.shouldPay;
            this.actualPay = model.actualPay;
            this.billTime = model.billTime.ToString( "yyyy-MM-dd HH:mm:ss" );
            this.dealTime = model.dealTime.ToString( "yyyy-MM-dd HH:mm:ss" );
            this.uploadTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            // A value of 3 is folded into 0, so it maps to channel 103. A value of 1 maps to 102.
            // Any other value leaves payType at its default 0, unless the billWay step below
            // overrides it.
            int dealType = Convert.ToInt32(model.calcChargeInsert);
            ///null表示当前计费时插入的
            if (dealType == 3)
            {
                dealType = 0;
            }
            if (dealType == 0)
            {
                this.payType = 103;
            }
            else if (dealType == 1)
            {
                this.payType = 102;
            }

            // This local payType is the bill's payment code and is different from this.payType,
            // the reported channel. Examples: 7 or 27 gives paidType 4; 5, 11 or 26 gives 3; 4, 28
            // or 13–20 gives 5; anything else gives 1. The branches are tested in order, so 27
            // stops at the first one.
            int payType = Convert.ToInt32(model.payType);
            if ((payType == 7)||(payType == 27))
            {
                this.paidType = 4;
            }
            else if ((payType == 5)||(payType == 11)||(payType == 26))
            {
                this.paidType = 3;
            }
            else if ((payType == 4)||(payType == 28)||(payType >= 13&&payType<=20))
            {
                this.paidType = 5;
            }
            else
            {
                this.paidType = 1;
            }

            ///目前状态为不支持车主卡和停车劵---车牌缴费和停车卡缴费
            if (Convert.ToInt32(model.payType) >= 23)
            {
                // Payment codes of 23 and above count as billWay 1. For example, 26 gives billWay
                // 1.
                this.billWay = 1;
            }
            else
            {
                // Codes below 23, including 0 when the value converts to 0, give billWay 0.
                this.billWay = 0;
            }
            // Runs last, so billWay 1 replaces whatever channel the calcChargeInsert mapping chose
            // with 101.
            if(this.billWay == 1)
            {
                this.payType = 101;
            }
        }
    }
}
