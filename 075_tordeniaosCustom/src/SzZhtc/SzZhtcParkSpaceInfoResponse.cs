/*
 * Maps the JSON reply of the parking-space count report: a "data" list whose entries carry
 * parkCode. SzZhtcBusiness.ParkSpaceInfo builds it through the (code, msg) constructor when
 * sending or parsing fails.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace tordenia.os.Custom.SzZhtc
{
    [DataContract]
    public class SzZhtcParkSpaceInfoResponse : SzZhtcResponse
    {
        private List<SzZhtcParkSpaceInfoData> data;

        [DataMember(Name = "data")]
        public List<SzZhtcParkSpaceInfoData> Data
        {
            get { return this.data; }
            set { this.data = value; }
        }

        public SzZhtcParkSpaceInfoResponse(int code, string msg) : base()
        {

        }
    }

    [DataContract]
    public class SzZhtcParkSpaceInfoData
    {
        private string parkCode;
        /// <summary>
        /// 停车场id(上报时返回)
        /// </summary>
        [DataMember(Name = "parkCode")]
        public string ParkCode
        {
            get { return this.parkCode; }
            set { this.parkCode = value; }
        }
    }
}
