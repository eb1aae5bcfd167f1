/*
 * Holds the Landedor result envelope and the plain payload classes for payment lists and for
 * monthly and stored-value additions. WSHardResult redeclares Msg so that it serializes as
 * "message", and its setter also writes the inherited Msg so both stay equal. Data is serialized
 * as "data" and is skipped when null. The monthList and depositList types describe per-car
 * customer and vehicle records.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Landedor
{
    [DataContract]
    public class WSHardResult : WSResult
    {
        /// <summary>
        /// Backing field for the serialized message; it changes only through the Msg setter or the
        /// status constructor.
        /// </summary>
        private string _msg = null;

        /// <summary>
        /// The new keyword hides base.Msg, so code that reads through a WSResult reference sees the
        /// base value, which the setter updates as well.
        /// </summary>
        [DataMember(Name = "message", EmitDefaultValue = false)]
        public new string Msg
        {
            get
            {
                return _msg;
            }
            set
            {
                _msg = value;
                base.Msg = value;
            }
        }

        [DataMember(Name = "data", EmitDefaultValue = false)]
        public ResultList Data { get; set; }

        public WSHardResult()
        { }

        /// <summary>
        /// Passes status and msg to the base constructor, then assigns Msg again so that _msg,
        /// which feeds "message", is set too.
        /// </summary>
        public WSHardResult(int status, string msg)
            : base(status, msg)
        {
            Msg = msg;
        }
    }

    public class payLisMessage
    {
        public List<payList> payList { get; set; }
    }
    public class payList
    {
        public string carNo { get; set; }
        public int fullFee { get; set; }
        public int payFee { get; set; }
        public long payTime { get; set; }
        public int payType { get; set; }
    }
    /// <summary>
    /// Groups monthly and stored-value records in two separate lists, and each entry also carries
    /// its own type code of 1 or 2.
    /// </summary>
    public class MonthlyAndStoredAdd
    {
        public List<monthList> monthList { get; set; }
        public List<depositList> depositList { get; set; }
    }
    /// <summary>
    /// monthList and depositList share the same customer and vehicle fields; only their trailing
    /// fields differ, with month type and millisecond start/end here against deposit type and
    /// balance there.
    /// </summary>
    public class monthList
    {
        /// <summary>
        /// 类型 1-月租 2-储值
        /// </summary>
        public int type { get; set; }
        /// <summary>
        /// 车牌
        /// </summary>
        public string carNo { get; set; }
        /// <summary>
        /// 客户编码
        /// </summary>
        public string custCode { get; set; }
        public string propertyCode { get; set; }
        public string custName { get; set; }
        public string propertyName { get; set; }
        public int carType { get; set; }
        public int carNoColor { get; set; }
        public int carColor { get; set; }
        public int carMaker { get; set; }
        public string carMakerType { get; set; }
        public string certificateId { get; set; }
        /// <summary>
        /// 月卡类型Id
        /// </summary>
        public string monthTypeId { get; set; }
        /// <summary>
        /// 月卡类型名称
        /// </summary>
        public string monthTypeName { get; set; }
        /// <summary>
        /// 开始时间(时间戳单位毫秒)
        /// </summary>
        public long startTime { get; set; }
        /// <summary>
        /// 结束时间(时间戳，单位:毫秒)
        /// </summary>
        public long endTime { get; set; }
    }
    public class depositList
    {
        /// <summary>
        /// 类型 1-月租 2-储值
        /// </summary>
        public int type { get; set; }
        /// <summary>
        /// 车牌
        /// </summary>
        public string carNo { get; set; }
        /// <summary>
        /// 客户编码
        /// </summary>
        public string custCode { get; set; }
        public string propertyCode { get; set; }
        public string custName { get; set; }
        public string propertyName { get; set; }
        public int carType { get; set; }
        public int carNoColor { get; set; }
        public int carColor { get; set; }
        public int carMaker { get; set; }
        public string carMakerType { get; set; }
        public string certificateId { get; set; }
        /// <summary>
        /// 储值类型id
        /// </summary>
        public string depositTypeId { get; set; }
        /// <summary>
        /// 储值类型名称
        /// </summary>
        public string depositTypeName { get; set; }
        /// <summary>
        /// 储值金额（单位：分）
        /// </summary>
        public int blance { get; set; }
    }
}
