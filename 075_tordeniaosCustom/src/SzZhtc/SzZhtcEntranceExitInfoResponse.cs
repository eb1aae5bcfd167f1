/*
 * Response contract that adds a data list of entries, each holding one id string, to the Code and
 * Message inherited from SzZhtcResponse.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

/**
 * 停车入场出场信息查询响应类
 */
namespace tordenia.os.Custom.SzZhtc
{
    [DataContract]
    public class SzZhtcEntranceExitInfoResponse : SzZhtcResponse
    {
        private List<SzZhtcEntranceExitInfoData> data;

        [DataMember(Name = "data")]
        public List<SzZhtcEntranceExitInfoData> Data
        {
            set { data = value; }
            get { return data; }
        }

        /// <summary>
        /// Sets only the inherited Code and Message; Data stays null until it is assigned.
        /// </summary>
        public SzZhtcEntranceExitInfoResponse(int code, string msg)
        {
            this.Code = code;
            this.Message = msg;
        }
    }

    [DataContract]
    public class SzZhtcEntranceExitInfoData
    {
        private string id;

        [DataMember(Name = "id")]
        public string Id
        {
            set { id = value; }
            get { return id; }
        }

        public SzZhtcEntranceExitInfoData()
        {
        }
    }
}
