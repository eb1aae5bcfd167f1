/*
 * Holds the response to an entry-record upload. It adds a list of entries, each carrying only an
 * id, to the Code and Message inherited from SzZhtcResponse.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.SzZhtc
{
	/// <summary>
	/// 车辆入场信息-响应对象
	/// </summary>
	[DataContract]
	public class SzZhtcEnterRecordResponse : SzZhtcResponse
	{
		private List<SzZhtcEnterRecordData> _data;
		/// <summary>
		/// 查询的内容
		/// </summary>
		[DataMember(Name = "data")]
		public List<SzZhtcEnterRecordData> Data
		{
			get { return _data; }
			set { _data = value; }
		}

        /// <summary>
        /// The only constructor declared sets the inherited Code and Message and leaves Data null.
        /// </summary>
        public SzZhtcEnterRecordResponse(int code, string msg) 
        {
            Code = code;
            Message=msg;
        }
    }
    
    /// <summary>
    /// 车辆入场信息
    /// </summary>
    [DataContract]
    public class SzZhtcEnterRecordData
    {
        private string _id;
        /// <summary>
        /// 入场记录ID
        /// </summary>
        [DataMember(Name = "id")]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
    }

}
