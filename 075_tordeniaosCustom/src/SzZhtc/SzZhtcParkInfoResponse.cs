/*
 * Holds the response of the stall-push call. It adds a list of park-code and provider-park-id
 * pairs to the inherited Code and Message. A second IsvParkId sits on the response itself, outside
 * the data contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.SzZhtc
{
	/// <summary>
	/// 泊位推送接口返回值
	/// </summary>
	[DataContract]
	public class SzZhtcParkInfoResponse : SzZhtcResponse
	{
		private List<SzZhtcParkInfoData> _data;
		/// <summary>
		/// 查询的内容
		/// </summary>
		[DataMember(Name = "data")]
		public List<SzZhtcParkInfoData> Data
		{
			get { return _data; }
			set { _data = value; }
		}

        /// <summary>
        /// This IsvParkId has no DataMember attribute, so data-contract serialization ignores it;
        /// the parsed ids are found on each SzZhtcParkInfoData entry.
        /// </summary>
        private string _isvParkId;
        /// <summary>
        /// 服务商停车场ID
        /// </summary>
        public string IsvParkId
        {
            get { return _isvParkId; }
            set { _isvParkId = value; }
        }

        /// <summary>
        /// Sets only the inherited Code and Message; Data and IsvParkId stay null.
        /// </summary>
        public SzZhtcParkInfoResponse(int code, string msg) 
        {
            Code = code;
            Message=msg;
        }
    }

    /// <summary>
    /// SzZhtcParkInfoData
    /// </summary>
    [DataContract]
    public class SzZhtcParkInfoData
    {
        private string _parkCode;
        /// <summary>
        /// 停车场编码
        /// </summary>
        [DataMember(Name = "parkCode")]
        public string ParkCode
        {
            get { return _parkCode; }
            set { _parkCode = value; }
        }

        /// <summary>
        /// The "isvParkId" key is read per entry, so one response can pair several park codes with
        /// provider ids.
        /// </summary>
        private string _isvParkId;
        /// <summary>
        /// 服务商停车场ID
        /// </summary>
        [DataMember(Name = "isvParkId")]
        public string IsvParkId
        {
            get { return _isvParkId; }
            set { _isvParkId = value; }
        }
    }
}
