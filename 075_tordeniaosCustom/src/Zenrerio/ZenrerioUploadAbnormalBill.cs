/*
 * Builds the request for reporting an abnormal parking bill. The bill sits under key data of a
 * ZenrerioRequest, and its fields serialize under their property names. From copies a payment
 * application into this shape, turning the plate colour into the platform's code through
 * ZenrerioUtil.GetPlateColorCode and passing the other values through as they are.
 */
using System.Runtime.Serialization;


namespace tordenia.os.Custom.Zenrerio
{
    /// <summary>
    /// 上报异常停车账单请求
    /// </summary>
    [DataContract]
    public class ZenrerioUploadAbnormalBill:ZenrerioRequest
    {
        /// <summary>
        /// 账单数据
        /// </summary>
        [DataMember(Name = "data")]
        public ZenrerioUploadAbnormalBillModel Data;

    }


    /// <summary>
    /// 上传账单数据
    /// </summary>
    [DataContract()]
    public class ZenrerioUploadAbnormalBillModel
    {

        /// <summary>
        /// DataMember carries no Name here, so the key is the property name billID, not the field
        /// name.
        /// </summary>
        private string _bill_id;
        /// <summary>
        /// （必传）停车账单ID
        /// </summary>
        [DataMember]
        public string billID
        {
            get { return _bill_id; }
            set
            {
                _bill_id = value;
            }
        }

        /// <summary>
        /// From does not set parkingCode, so it stays null unless the caller assigns it after
        /// conversion.
        /// </summary>
        private string _parking_code;
        /// <summary>
        /// （必传）车场编号
        /// </summary>
        [DataMember]
        public string parkingCode
        {
            get { return _parking_code; }
            set
            {
                _parking_code = value;
            }
        }

        private string _uid;
        /// <summary>
        /// （必传）车主ID
        /// </summary>
        [DataMember]
        public string uid
        {
            get { return _uid; }
            set
            {
                _uid = value;
            }
        }

        private string _plate_no;
        /// <summary>
        /// （必传）车牌号
        /// </summary>
        [DataMember]
        public string plateNo
        {
            get { return _plate_no; }
            set
            {
                _plate_no = value;
            }
        }

        /// <summary>
        /// The default 0 is the blue-plate code; From overwrites it with the converted colour.
        /// </summary>
        private int _plate_color = 0;
        /// <summary>
        /// （必传）车牌颜色（取值0.蓝牌，1.黄牌，2.白牌，3.黑牌，5.其他）
        /// </summary>
        [DataMember]
        public int plateColor
        {
            get { return _plate_color; }
            set
            {
                _plate_color = value;
            }
        }

        /// <summary>
        /// Times are plain strings taken as given; no format is checked or applied here.
        /// </summary>
        private string _arrive_time;
        /// <summary>
        ///（必传）入场时间
        /// </summary>
        [DataMember]
        public string arriveTime
        {
            get { return _arrive_time; }
            set
            {
                _arrive_time = value;
            }
        }

        private string _end_time;
        /// <summary>
        /// （必传）出场时间
        /// </summary>
        [DataMember]
        public string endTime
        {
            get { return _end_time; }
            set
            {
                _end_time = value;
            }
        }

        private string _bill_time;
        /// <summary>
        ///（必传）生成账单时间
        /// </summary>
        [DataMember]
        public string billTime
        {
            get { return _bill_time; }
            set
            {
                _bill_time = value;
            }
        }

        /// <summary>
        /// The amount is an integer in fen, so 12.50 yuan is sent as 1250.
        /// </summary>
        private int _should_pay = 0;
        /// <summary>
        ///（必传）总费用（单位：分），通过服务计算所得
        /// </summary>
        [DataMember]
        public int shouldPay
        {
            get { return _should_pay; }
            set
            {
                _should_pay = value;
            }
        }  

        /// <summary>
        /// From copies PayStatus without mapping, so the payment model must already use 0, 1 or 2
        /// as listed.
        /// </summary>
        private int _payStatus = 0;
        /// <summary>
        ///（必传）支付状态（取值0-未支付，1-支付失败，2-支付中）
        /// </summary>
        [DataMember]
        public int payStatus
        {
            get { return _payStatus; }
            set
            {
                _payStatus = value;
            }
        }

        public static ZenrerioUploadAbnormalBillModel From(tordenia.os.Park.Payment.ApplyPaymentModel model)
        {
            // A null model yields null rather than an empty bill, so callers must check the result
            // before putting it in Data.
            if (model == null)
            {
                return null;
            }

            return new ZenrerioUploadAbnormalBillModel
            {
                billID = model.BillID,
                uid = model.Uid,
                plateNo = model.PlateNo,
                plateColor = ZenrerioUtil.GetPlateColorCode(model.PlateColor),
                payStatus = model.PayStatus,
                shouldPay = model.ShouldPay,
                arriveTime = model.ArriveTime,
                endTime = model.EndTime,
                billTime = model.BillTime
            };
        }
    }
}
