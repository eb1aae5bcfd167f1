/*
 * Describes a paid-result request as a data contract built on SMRequestEntity, with members
 * written under their own property names such as channel_id and toll_cost. The constructor gives
 * the inherited car_park_id and request_id, and the class's own members, empty or zero values.
 * billId stays null, and because it does not emit default values it is left out of the output
 * until set.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.PELRIRIO
{
    [System.Serializable()]
    [DataContract()]
    public class SMPaidResultRequest : SMRequestEntity
    {
        /// <summary>
        /// 用户编号
        /// </summary>
        private string _channel_id;
        /// <summary>
        /// 车牌
        /// </summary>
        private string _license_plate_number;
        /// <summary>
        /// 金额
        /// </summary>
        private int _toll_cost;
        /// <summary>
        /// 缴费时间
        /// </summary>
        private string _pay_time;
        /// <summary>
        /// 签名串
        /// </summary>
        private string _sign;
        /// <summary>
        /// 结算平台的缴费流水
        /// </summary>
        private string _billId;

        #region 属性
        /// <summary>
        /// 用户编号
        /// </summary>
        [DataMember(IsRequired = true,EmitDefaultValue =true)]
        public string channel_id
        {
            // Because IsRequired is true, a data-contract serializer rejects input that lacks
            // channel_id; the same holds for toll_cost, pay_time and sign.
            get { return _channel_id; }
            set { _channel_id = value; }
        }

        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string license_plate_number
        {
            get { return _license_plate_number; }
            set { _license_plate_number = value; }
        }

        /// <summary>
        /// 金额
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int toll_cost
        {
            get { return _toll_cost; }
            set { _toll_cost = value; }
        }

        /// <summary>
        /// 缴费时间
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string pay_time
        {
            get { return _pay_time; }
            set { _pay_time = value; }
        }

        /// <summary>
        /// 签名串
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string sign
        {
            get { return _sign; }
            set { _sign = value; }
        }

        /// <summary>
        /// 结算平台的缴费流水
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string billId
        {
            get
            {
                return _billId;
            }

            set
            {
                _billId = value;
            }
        }

        #endregion

        #region 构造实例
        /// <summary>
        /// 构造实例
        /// </summary>
        public SMPaidResultRequest()
        {
            // DataContractSerializer does not call constructors when deserializing, so these
            // defaults apply only to instances created in code.
            car_park_id = "";
            request_id = "";
            toll_cost = 0;
            // An empty string is not the default value of string, so this member is still written
            // despite EmitDefaultValue being false; only null is skipped.
            license_plate_number = "";
            channel_id = "";
            // pay_time starts from a fixed timestamp string, so this required member is never
            // null.
            pay_time = "1971-01-01 00:00:01";
            sign = "";
        }
        #endregion
    }
}
