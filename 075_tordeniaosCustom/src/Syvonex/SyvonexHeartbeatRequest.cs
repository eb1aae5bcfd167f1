/*
 * A heartbeat message that wraps one data object under the name data. Creating the wrapper also
 * creates the inner object, which takes the parking code from SyvonexConfig and stamps the local
 * time. Remark is the only field the caller still needs to fill.
 */
using System.Runtime.Serialization;
using System;

namespace tordenia.os.Custom.Syvonex
{
    /// <summary>
    /// 推送外部平台请求心跳
    /// </summary>
    [DataContract]
    public class SyvonexHeartbeatRequest
    {
        private SyvonexHeartbeatRequestData _requestData;

        /// <summary>
        /// 数据明细
        /// </summary>
        [DataMember(Name = "data")]
        public SyvonexHeartbeatRequestData Data { get => _requestData; set => _requestData = value; }


        public SyvonexHeartbeatRequest()
        {
            // Data is never null right after construction, so callers can set Data.Remark without
            // creating the object first.
            Data = new SyvonexHeartbeatRequestData();
        }

    }

    [DataContract]
    public class SyvonexHeartbeatRequestData
    {
        private string _parkCode;
        private string _message;
        private string _uploadTime;

        /// <summary>
        /// 停车场编号，停车场开户建账
        /// </summary>
        [DataMember(Name = "parkingCode")]
        public string ParkingCode { get => _parkCode; set => _parkCode = value; }
        /// <summary>
        /// 心跳内容
        /// </summary>
        [DataMember(Name = "remark")]
        public string Remark { get => _message; set => _message = value; }

        /// <summary>
        /// 上传时间，格式：yyyy-MM-dd HH:mm:ss
        /// </summary>
        [DataMember(Name = "uploadTime")]
        public string UploadTime { get => _uploadTime; set => _uploadTime = value; }


        public SyvonexHeartbeatRequestData()
        {
            ParkingCode = SyvonexConfig.ParkingCode;
            // The upload time is fixed when the object is created, in the format that UploadTime
            // documents.
            UploadTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }

}
