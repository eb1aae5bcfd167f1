using System.Security.Cryptography;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Obsadex
{
    /// <summary>
    /// Common header fields; the signature covers these header parameters and the body.
    /// </summary>
    [DataContract]
    public class ObsadexRequest
    {
        /// <summary>
        /// 用户初始化阶段分配的Key信息，合作方调用时使用授权Key信息访问
        /// </summary>
        [DataMember(Name = "app_key")]
        public string AppKey { get; set; }
        /// <summary>
        /// 应用UUID
        /// </summary>
        [DataMember(Name = "app_uuid")]
        public string AppUuid { get; set; }
        /// <summary>
        /// 请求序列号
        /// </summary>
        [DataMember(Name = "req_uuid")]
        public string ReqUuid { get; set; }
        /// <summary>
        /// 签名数据，通过签名算法和所有请求协议头参数和body来生成
        /// </summary>
        [DataMember(Name = "signature")]
        public string Signature { get; set; }
    }
    /// <summary>
    /// Each field is an array, allowing several directions, devices or types in one batch.
    /// </summary>
    [DataContract]
    public class ObsadexBatchParkDeviceRequest
    {
        /// <summary>
        /// 车辆通行方向状态[ "in","out"]: 入场(in);出场(out)
        /// </summary>
        [DataMember(Name = "passOutType")]
        public string[] PassOutType { get; set; }
        /// <summary>
        /// 当前事件发生所在设备的编号
        /// </summary>
        [DataMember(Name = "ipcNumber")]
        public string[] IpcNumber { get; set; }
        /// <summary>
        /// 设备类型[gateIn, gateOut, ledIn, ledOut, vgIn, vgOut, parkMap]：入闸机(gateIn)，出闸机(gateOut)，入口led(ledIn)，出口led(ledOut)，入引导屏(vgIn)，出引导屏(vgOut), 停车地图(parkMap)
        /// </summary>
        [DataMember(Name = "devType")]
        public string[] DevType { get; set; }
    }
}
