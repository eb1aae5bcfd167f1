/*
 * Request body for a car rule check. It carries the car number, pass time and in/out flag as plain
 * strings, on top of the ParkReq fields. Each property is serialized under the lower-case name
 * given in its DataMember attribute.
 */
using System.Runtime.Serialization;

namespace ALROREN.Pub.TelneVia
{
    [DataContract]
    public class CheckCarRuleReq : ParkReq
    {
        /// <summary>
        /// 车牌号
        /// </summary>
        private string _carNo;
        [DataMember(Name = "carNo")]
        public string CarNo
        {
            get { return _carNo; }
            set { _carNo = value; }
        }

        /// <summary>
        /// 通行时间
        /// </summary>
        private string _passTime;
        /// <summary>
        /// PassTime is a string, so its format is whatever the caller sets; nothing here checks it.
        /// </summary>
        [DataMember(Name = "passTime")]
        public string PassTime
        {
            get { return _passTime; }
            set { _passTime = value; }
        }

        /// <summary>
        /// 进出标志
        /// </summary>
        private string _flag;
        [DataMember(Name = "flag")]
        public string Flag
        {
            get { return _flag; }
            set { _flag = value; }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public CheckCarRuleReq() { }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="companyNo">平台给出的停车场唯一标识</param>
        /// <param name="companyKey">平台登记时提供的秘钥（由平台提供）</param>
        public CheckCarRuleReq(string companyNo, string companyKey)
            : base(companyNo, companyKey)
        { }
    }
}
