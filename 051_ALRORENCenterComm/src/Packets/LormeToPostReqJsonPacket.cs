/*
 * Carries one request's payment details as plain get/set properties with no validation: CommType,
 * PayNo, CarNo, CompanyNo and GlideNo. It also holds separate day and night time and sum values,
 * plus an optional Data token. Strings start as null and integers as 0 until assigned, so an unset
 * PayNo cannot be told apart from an explicit 0.
 */
using Newtonsoft.Json.Linq;

namespace ALROREN.Center.Comm.Packets
{
    /// <summary>
    ///  请求json包
    ///  HTTP响应包的主体是json数据
    /// </summary>
    public class LormeToPostReqJsonPacket : JsonPacket
    {

        /// <summary>
        /// CommType
        /// </summary>
        private string _commType = null;
        public string CommType
        {
            get { return _commType; }
            set { _commType = value; }
        }

        private int _payNo = 0;
        public int PayNo
        {
            get { return _payNo; }
            set { _payNo = value; }
        }

        private string _carNo = null;
        public string CarNo
        {
            get { return _carNo; }
            set { _carNo = value; }
        }

        private string _companyNo = null;
        public string CompanyNo
        {
            get { return _companyNo; }
            set { _companyNo = value; }
        }

        private string _glideNo = null;
        public string GlideNo
        {
            get { return _glideNo; }
            set { _glideNo = value; }
        }

        /// <summary>
        /// Day and night values are kept in separate fields for both time and sum; nothing in the
        /// class combines them or checks them against each other.
        /// </summary>
        private int _dayPayTime = 0;
        public int DayPayTime
        {
            get { return _dayPayTime; }
            set { _dayPayTime = value; }
        }

        private int _nightPayTime = 0;
        public int NightPayTime
        {
            get { return _nightPayTime; }
            set { _nightPayTime = value; }
        }

        private int _dayPaySum = 0;
        public int DayPaySum
        {
            get { return _dayPaySum; }
            set { _dayPaySum = value; }
        }

        private int _nightPaySum = 0;
        public int NightPaySum
        {
            get { return _nightPaySum; }
            set { _nightPaySum = value; }
        }

        /// <summary>
        ///  Data json数据
        /// </summary>
        private JToken _data = null;
        /// <summary>
        /// Data keeps the token reference exactly as assigned; the packet neither parses nor
        /// inspects it.
        /// </summary>
        public override JToken Data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// 把包转换成json数据
        /// </summary>
        public override JObject ToJObject()
        {
            var jObject = new JObject();

            return jObject;
        }

    }
}
