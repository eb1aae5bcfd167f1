/*
 * Builds a vehicle exit request for Valvotor from a parking leave model. The constructor fills the
 * two parking codes from ValvotorConfig. The static From method fills the rest: the record IDs,
 * the exit time, the picture as Base64 text, a count from the berth totals and the fees in cents.
 * A null model or one without a picture file gives null, and no request is built.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Util;

namespace tordenia.os.Custom.Valvotor
{
    [DataContract]
    public class ValvotorCarOutRequest
    {
        private string sysParkingCode;
        [DataMember(Name = "sysParkingCode")]
        public string SysParkingCode
        {
            get { return sysParkingCode; }
            set { sysParkingCode = value; }
        }
        private string sysParkingOutCode;
        [DataMember(Name = "sysParkingOutCode")]
        public string SysParkingOutCode
        {
            get { return sysParkingOutCode; }
            set { sysParkingOutCode = value; }
        }
        private string recordId;
        [DataMember(Name = "recordId")]
        public string RecordId
        {
            get { return recordId; }
            set { recordId = value; }
        }
        private string inRecodeId;
        [DataMember(Name = "inRecodeId")]
        public string InRecodeId
        {
            get { return inRecodeId; }
            set { inRecodeId = value; }
        }
        private long createTime;
        [DataMember(Name = "createTime")]
        public long CreateTime
        {
            get { return createTime; }
            set { createTime = value; }
        }
        private string pictureData;
        [DataMember(Name = "pictureData")]
        public string PictureData
        {
            get { return pictureData; }
            set { pictureData = value; }
        }
        private int inAmount;
        [DataMember(Name = "inAmount")]
        public int InAmount
        {
            get { return inAmount; }
            set { inAmount = value; }
        }
        private int chargeFee;
        [DataMember(Name = "chargeFee")]
        public int ChargeFee
        {
            get { return chargeFee; }
            set { chargeFee = value; }
        }
        private int realCharge;
        [DataMember(Name = "realCharge")]
        public int RealCharge
        {
            get { return realCharge; }
            set { realCharge = value; }
        }
        private string chargeType;
        [DataMember(Name = "chargeType")]
        public string ChargeType
        {
            get { return chargeType; }
            set { chargeType = value; }
        }
        private string remark;
        [DataMember(Name = "remark")]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        /// <summary>
        /// Every instance, including one made by From, starts with the configured parking code and
        /// exit code.
        /// </summary>
        public ValvotorCarOutRequest()
        {
            this.SysParkingCode = ValvotorConfig.SysParkingCode;
            this.SysParkingOutCode = ValvotorConfig.SysParkingOutCode;
        }

        public static ValvotorCarOutRequest From(HstParkLeaveModel model)
        {
            // 没有图片就不推送
            if (model == null || string.IsNullOrEmpty(model.HZfile))
            {
                return null;
            }

            // The service looks up InRecodeId by the model's business serial, converted to text.
            HstParkLeaveService hstParkLeaveService = ObjectFactory.GetService<HstParkLeaveService>();
            ValvotorCarOutRequest request = new ValvotorCarOutRequest();
            if (string.IsNullOrEmpty(model.HZfile))
            {
                return null;
            }
            request.RecordId = model.HZuId;
            request.InRecodeId = hstParkLeaveService.GetHzidByBizsn(Convert.ToString(model.BizSn));
            // ActTime is parsed from long text, converted by DateUtil to a local timestamp and
            // stored as a long.
            request.CreateTime = DateUtil.CreateLocalTimestampMs(DateUtil.FromLongText(model.ActTime));
            // HZfile is passed to ImageConvertUtil, and the Base64 text it returns is what the
            // request carries.
            request.PictureData = ImageConvertUtil.ImageToBase64String(model.HZfile);
            // InAmount is total berths minus remaining berths; 200 and 35 give 165.
            request.InAmount = Convert.ToInt32(model.Spot_TotBerthNum) - Convert.ToInt32(model.Spot_TotRemainNum);
            // Amounts are sent in cents, so 12 becomes 1200; the amount is scaled before the
            // conversion, so a decimal amount such as 12.5 becomes 1250.
            request.ChargeFee = Convert.ToInt32(Convert.ToDecimal(model.Aeceivable) * 100);
            // Convert.ToInt32 on a decimal rounds to the nearest even integer. So 12.345 scales to
            // 1234.5 and becomes 1234, while 12.355 scales to 1235.5 and becomes 1236.
            request.RealCharge = Convert.ToInt32(Convert.ToDecimal(model.PayMoney) * 100);
            // ChargeType is always the fixed code PC01.
            request.ChargeType = "PC01";
            return request;
        }
    }
}
