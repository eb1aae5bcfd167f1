/*
 * Turns a billing record into a payment-record upload request. EltelixUploadPayRecord nests one
 * UploadPayRecordModel under the data key, and From fills that model from a BillModel. From copies
 * ids and amounts as they are, reads the park code from configuration, and formats the three times
 * as yyyy-MM-dd HH:mm:ss. It also maps the bill's numeric codes onto payType, paidType and
 * billWay; a later step can overwrite payType, so the steps must keep their order.
 */
using tordenia.os.Util;
using tordenia.os.Park;
using tordenia.os.Park.Bill;
using tordenia.os.Custom.Zenrerio;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Eltelix
{
    [DataContract]
    public class EltelixUploadPayRecord : ZenrerioRequest
    {
        [DataMember(Name = "data")]
        public UploadPayRecordModel data;
    }

    [DataContract]
    public class UploadPayRecordModel
    {
        /// <summary>
        /// 支付流水订单号(每笔支付订单唯一)
        /// </summary>
        private string _billID;
        [DataMember]
        public string billID
        {
            get { return _billID; }
            set { _billID = value; }
        }
        /// <summary>
        /// 支付用户
        /// </summary>
        private string _uid;
        [DataMember]
        public string uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        /// <summary>
        /// 车牌
        /// </summary>
        private string _plateNo;
        [DataMember]
        public string plateNo
        {
            get { return _plateNo; }
            set { _plateNo = value; }
        }
        /// <summary>
        /// 停车场编码
        /// </summary>
        private string _parkingCode;
        [DataMember]
        public string parkingCode
        {
            get { return _parkingCode; }
            set { _parkingCode = value; }
        }

        /// <summary>
        /// 应付费用
        /// </summary>
        private int _chargeFee;
        [DataMember]
        public int chargeFee
        {
            get { return _chargeFee; }
            set { _chargeFee = value; }
        }

        /// <summary>
        /// 实际应缴费用(优惠后结果)
        /// </summary>
        private int _shouldPay;
        [DataMember]
        public int shouldPay
        {
            get { return _shouldPay; }
            set { _shouldPay = value; }
        }
        /// <summary>
        /// 实际支付费用
        /// </summary>
        private int _actualPay;
        [DataMember]
        public int actualPay
        {
            get { return _actualPay; }
            set { _actualPay = value; }
        }
        /// <summary>
        /// 开票日期
        /// </summary>
        private string _billTime;
        [DataMember]
        public string billTime
        {
            get { return _billTime; }
            set { _billTime = value; }
        }
        /// <summary>
        /// 交易日期
        /// </summary>
        private string _dealTime;
        [DataMember]
        public string dealTime
        {
            get { return _dealTime; }
            set { _dealTime = value; }
        }

        /// <summary>
        /// 支付方式
        /// 1 支付宝
        /// 2 微信
        /// 3 银联
        /// 4 现金
        /// 5 积分抵扣
        /// 6 优惠券
        /// </summary>
        private int _paidType;
        [DataMember]
        public int paidType
        {
            get { return _paidType; }
            set { _paidType = value; }
        }
        /// <summary>
        /// 	付费方式
        /// 101 离场计费
        /// 102 预付费
        /// 103 场内计费
        /// </summary>
        private int _payType;
        [DataMember]
        public int payType
        {
            get { return _payType; }
            set { _payType = value; }
        }

        /// <summary>
        /// 	数据推送时间格式yyyy-mm-dd HH:ii:ss
        /// </summary>
        private string _uploadTime;
        [DataMember]
        public string uploadTime
        {
            get { return _uploadTime; }
            set { _uploadTime = value; }
        }

        /// <summary>
        /// 计费线下方式
        /// 0 线下
        /// 1 线上
        /// </summary>
        private int _billWay;
        [DataMember]
        public int billWay
        {
            get { return _billWay; }
            set { _billWay = value; }
        }

        /// <summary>
        /// 车牌颜色
        /// </summary>
        private int _plateColor;
        [DataMember]
        public int plateColor
        {
            get { return _plateColor; }
            set { _plateColor = value; }
        }

        /// <summary>
        /// Only payType can be left unset. When calcChargeInsert is neither 0 nor 1 and billWay
        /// ends up 0, payType keeps its current value, which is 0 on a new instance.
        /// </summary>
        public void From(BillModel model)
        {
            billID = model.billID;
            uid = model.uid;
            plateNo = model.plateNo;
            // Plate colour is converted through ZenrerioUtil.GetPlateColorCode into this request's
            // integer code, not copied from the bill.
            plateColor = ZenrerioUtil.GetPlateColorCode(model.plateColor);
            // The park code comes from the system.parkID setting, not from the bill, so records
            // built in one installation share that code.
            parkingCode = Config.Get("system.parkID");
            chargeFee = model.chargeFee;
            shouldPay = model.shouldPay;
            actualPay = model.actualPay;
            billTime = model.billTime.ToString("yyyy-MM-dd HH:mm:ss");
            dealTime = model.dealTime.ToString("yyyy-MM-dd HH:mm:ss");
            // uploadTime is the local clock when From runs, not a time taken from the bill.
            uploadTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // calcChargeInsert 0 gives payType 103 (in-lot charging) and 1 gives 102 (prepaid);
            // any other value sets nothing here.
            int tmp_calcCharge = Convert.ToInt32(model.calcChargeInsert);
            if (tmp_calcCharge == 0)
            {
                payType = 103;
            }
            else if (tmp_calcCharge == 1)
            {
                payType = 102;
            }

            // Source codes are grouped into paidType: 7 or 27 give 4 (cash), and 5, 11 or 26 give
            // 3 (UnionPay). 4, 28 or 13 through 20 give 5 (points deduction), and anything else
            // gives 1; for example 15 falls in 13-20 and yields 5.
            int tmp_payType = Convert.ToInt32(model.payType);
            if (tmp_payType == 7 || tmp_payType == 27)
            {
                paidType = 4;
            }
            else if (tmp_payType == 5 || tmp_payType == 11 || tmp_payType == 26)
            {
                paidType = 3;
            }
            else if (tmp_payType == 4 || tmp_payType == 28 || (tmp_payType >= 13 && tmp_payType <= 20))
            {
                paidType = 5;
            }
            else
            {
                paidType = 1;
            }

            // Source codes below 23 count as offline billing (0) and 23 or above as online (1); 22
            // gives 0 and 23 gives 1.
            billWay = Convert.ToInt32(model.payType) < 23 ? 0 : 1;

            // Online billing replaces the payType chosen from calcChargeInsert with 101 (charged
            // on exit). For example, source code 27 gives paidType 4, billWay 1 and payType 101
            // whatever calcChargeInsert holds.
            if (billWay == 1)
            {
                payType = 101;
            }
        }
    }
}
