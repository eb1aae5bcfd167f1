using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Landedor.Upload
{
    /// <summary>
    /// Upload body for temporary parking fees; every field is marked required, so list should not
    /// be null or empty.
    /// </summary>
    [DataContract]
    public class TempConsumeUpload
    {
        /// <summary>
        /// 商户编号。 必填
        /// </summary>
        [DataMember(Name = "mchId")]
        public String mchId { set; get; }
        /// <summary>
        /// 请求时间戳。用来防止请求重放。 必填
        /// </summary>
        [DataMember(Name = "ts")]
        public long ts { set; get; }

        /// <summary>
        /// 停车场编号。 必填
        /// </summary>
        [DataMember(Name = "parkingId")]
        public String parkingId { set; get; }

        /// <summary>
        /// 缴费详细信息. 必填
        /// </summary>
        [DataMember(Name = "list")]
        public List<TempConsumeList> list { set; get; }
    }

    /// <summary>
    /// One fee line per vehicle, keyed by plate number, with the fee as a whole number.
    /// </summary>
    [DataContract]
    public class TempConsumeList
    {
        /// <summary>
        /// 车牌号。 必填
        /// </summary>
        [DataMember(Name = "carNo")]
        public String carNo { set; get; }
        /// <summary>
        /// 停车费用。 必填
        /// </summary>
        [DataMember(Name = "fullFee")]
        public int fullFee { set; get; }

        /// <summary>
        /// 计费时间。 必填
        /// </summary>
        [DataMember(Name = "countTime")]
        public long countTime { set; get; }

    }
}
