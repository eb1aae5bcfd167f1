using System;
using System.Runtime.Serialization;
namespace tordenia.os.Park.VideoSet
{
    /// <summary>
    /// Camera setup for one workstation. The properties carry DataMember, but the class has no
    /// DataContract, so DataContractSerializer ignores these attributes and serializes every public
    /// property by name.
    /// </summary>
    public class VideoSetModel
    {
        /// <summary>
        /// 字段:AutoID
        /// </summary>
        [DataMember]
        public int AutoID
        { get; set; }

        /// <summary>
        /// 字段:WorkStationNo
        /// </summary>
        [DataMember]
        public string WorkStationNo
        { get; set; }

        /// <summary>
        /// 字段:VideoNo
        /// </summary>
        [DataMember]
        public int VideoNo
        { get; set; }

        /// <summary>
        /// 字段:ControllerNo1
        /// </summary>
        [DataMember]
        public string ControllerNo1
        { get; set; }

        /// <summary>
        /// 字段:ControllerNo2
        /// </summary>
        [DataMember]
        public string ControllerNo2
        { get; set; }

        /// <summary>
        /// 字段:Usage
        /// </summary>
        [DataMember]
        public int Usage
        { get; set; }

        /// <summary>
        /// 字段:DisplayPos
        /// </summary>
        [DataMember]
        public int DisplayPos
        { get; set; }

        /// <summary>
        /// 字段:NetCam
        /// </summary>
        [DataMember]
        public bool NetCam
        { get; set; }

        /// <summary>
        /// 字段:NetCamType
        /// </summary>
        [DataMember]
        public int NetCamType
        { get; set; }

        /// <summary>
        /// 字段:NetCamIp
        /// </summary>
        [DataMember]
        public string NetCamIp
        { get; set; }

        /// <summary>
        /// 字段:NetCamPort
        /// </summary>
        [DataMember]
        public int NetCamPort
        { get; set; }

        /// <summary>
        /// 字段:Remark
        /// </summary>
        [DataMember]
        public string Remark
        { get; set; }

        /// <summary>
        /// 字段:CreateOperID
        /// </summary>
        [DataMember]
        public int CreateOperID
        { get; set; }

        /// <summary>
        /// 字段:CreateDate
        /// </summary>
        [DataMember]
        public DateTime CreateDate
        { get; set; }

        /// <summary>
        /// 字段:UpdateOperID
        /// </summary>
        [DataMember]
        public int UpdateOperID
        { get; set; }

        /// <summary>
        /// 字段:UpdateDate
        /// </summary>
        [DataMember]
        public DateTime UpdateDate
        { get; set; }

        /// <summary>
        /// 字段:ItemId
        /// </summary>
        [DataMember]
        public string ItemId
        { get; set; }

        /// <summary>
        /// 字段:WorkStationID
        /// </summary>
        [DataMember]
        public int WorkStationID
        { get; set; }

        /// <summary>
        /// 字段:WorkStationName
        /// </summary>
        [DataMember]
        public string WorkStationName
        { get; set; }

        /// <summary>
        /// 字段:CaptureTriggerType
        /// </summary>
        [DataMember]
        public int CaptureTriggerType
        { get; set; }

        /// <summary>
        /// 字段:FullName
        /// </summary>
        [DataMember]
        public string FullName
        { get; set; }

        /// <summary>
        /// 字段:CaptureDirection
        /// </summary>
        [DataMember]
        public int CaptureDirection
        { get; set; }

    }
}
