/*
 * Defines the Valnoto charge-record upload request and its payload for DataContract serialization.
 * The DataMember names set the wire field names, and the payload is nested under "params".
 * UploadChargeRecordModel.From maps a historical park record onto the payload, turning times into
 * millisecond timestamps and dividing the paid amount by 100.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Valnoto
{
    // 上传收费记录
    [DataContract]
    public class ValnotoUploadChargeRecord : ValnotoRequest
    {
        private UploadChargeRecordModel m_param;
        /// <summary>
        /// Only members marked DataMember are serialized, so the backing field is not written
        /// itself; its value appears once, under "params".
        /// </summary>
        [DataMember(Name = "params")]
        public UploadChargeRecordModel Params
        {
            get { return m_param; }
            set { m_param = value; }
        }
    }

    [DataContract]
    public class UploadChargeRecordModel
    {
        private string m_chargeRecordId;
        private string m_parkRecordId;
        private string m_parkId;
        private long m_chargeStartTime;
        private long m_chargeEndTime;
        private string m_carNum;
        private string m_carNumType;
        private int m_payType;
        private double m_payment;

        /// <summary>
        /// The private fields carry no DataMember, so each value goes out only through its
        /// property, under the name given in the attribute.
        /// </summary>
        [DataMember(Name = "chargeRecordId")]
        public string ChargeRecordId
        {
            get { return m_chargeRecordId; }
            set { m_chargeRecordId = value; }
        }
        [DataMember(Name = "parkRecordId")]
        public string ParkRecordId
        {
            get { return m_parkRecordId; }
            set { m_parkRecordId = value; }
        }
        [DataMember(Name = "parkId")]
        public string ParkId
        {
            get { return m_parkId; }
            set { m_parkId = value; }
        }
        [DataMember(Name = "chargeStartTime")]
        public long ChargeStartTime
        {
            get { return m_chargeStartTime; }
            set { m_chargeStartTime = value; }
        }
        [DataMember(Name = "chargeEndTime")]
        public long ChargeEndTime
        {
            get { return m_chargeEndTime; }
            set { m_chargeEndTime = value; }
        }
        /// <summary>
        /// The wire name "carNum" comes from the attribute, not from the property name.
        /// </summary>
        [DataMember(Name = "carNum")]
        public string carNum
        {
            get { return m_carNum; }
            set { m_carNum = value; }
        }
        [DataMember(Name = "carNumType")]
        public string CarNumType
        {
            get { return m_carNumType; }
            set { m_carNumType = value; }
        }
        [DataMember(Name = "payType")]
        public int PayType
        {
            get { return m_payType; }
            set { m_payType = value; }
        }
        [DataMember(Name = "payment")]
        public double Payment
        {
            get { return m_payment; }
            set { m_payment = value; }
        }

        public static UploadChargeRecordModel From(Pub.Sync.HstParkRecord.HstParkRecordModel model)
        {
            // A null source yields a null payload rather than an exception, so callers must check
            // the result.
            if (model == null)
            {
                return null;
            }
            // ParkId is read from the "system.parkID" setting on every call rather than taken from
            // the record. ParkingTime and LeavingTime are parsed by DateUtil.FromLongText and
            // converted to millisecond timestamps. CarNumType and PayType are fixed at "1" and 2.
            // Payment is PayMoney divided by 100.0, so 1250 becomes 12.5.
            return new UploadChargeRecordModel
            {
                ChargeRecordId = System.Convert.ToString(model.AutoId),
                ParkRecordId = System.Convert.ToString(model.ParkingBizSn),
                ParkId = Util.Config.Get("system.parkID"),
                ChargeStartTime = Util.DateUtil.GetTimestampMs(Util.DateUtil.FromLongText(model.ParkingTime)),
                ChargeEndTime = Util.DateUtil.GetTimestampMs(Util.DateUtil.FromLongText(model.LeavingTime)),
                carNum = model.CarNumber,
                CarNumType = "1",
                PayType = 2,
                Payment = System.Convert.ToDouble(model.PayMoney) / 100.0
            };
        }
    }
}
