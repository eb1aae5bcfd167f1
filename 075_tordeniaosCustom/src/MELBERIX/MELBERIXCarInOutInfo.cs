using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.MELBERIX
{
    /// <summary>
    /// One entry or exit record as MELBERIXBusiness.UploadParkInOut posts it; keys in the style of the
    /// platform's reply (Device_Id, Result_Code).
    /// </summary>
    [Serializable]
    [DataContract]
    public class MELBERIXCarInOutInfo
    {
        [DataMember(Name = "User_Code")]
        public string UserCode { get; set; }

        [DataMember(Name = "Car_Id")]
        public string CarId { get; set; }

        [DataMember(Name = "Creat_Time")]
        public string CreatTime { get; set; }

        [DataMember(Name = "Car_Pic")]
        public string CarPic { get; set; }

        [DataMember(Name = "Device_Id")]
        public string DeviceId { get; set; }

        [DataMember(Name = "Out_Type")]
        public int OutType { get; set; }
    }
}
