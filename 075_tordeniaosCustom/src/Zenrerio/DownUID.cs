/*
 * Defines the request sent to the Zenrerio service: ZenrerioDownUID wraps a DownUIDModel under the
 * JSON key "data". The model names a parking lot, an accounting date, a type code and an upload
 * time.
 */
using RestSharp;
using RestSharp.Deserializers;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zenrerio
{
    [DataContract]
    public class ZenrerioDownUID : ZenrerioRequest
    {
        /// <summary>
        /// Data is a public field, not a property, but DataMember still includes it in
        /// serialization.
        /// </summary>
        [DataMember(Name = "data")]
        public DownUIDModel Data;
    }
    [DataContract]
    public class DownUIDModel
    {
        // 停车场编号
        [DataMember(Name = "parkingCode")]
        public string ParkingCode { get; set; }
        // 记账日期
        [DataMember(Name = "accountDate")]
        public string AccountDate { get; set; }
        // 类型
        //0: 临时记账  
        //1: 固定记账
        //2: 重复下载类型
        [DataMember(Name = "type")]
        public int Type { get; set; }
        // 上报时间
        [DataMember(Name = "uploadTime")]
        public string UploadTime { get; set; }
    }
}
