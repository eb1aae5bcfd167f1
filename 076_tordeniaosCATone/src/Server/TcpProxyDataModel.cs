using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Server
{
    /// <summary>
    /// 服务器TCP代理数据：目标车场、代理地址和代理数据（ServerService.SendTcpRequest 的参数；
    /// 客户端副本见 tordenia.CATone.WSModel.TcpProxyDataModel）
    /// </summary>
    [DataContract]
    public class TcpProxyDataModel : ResultData
    {
        /// <summary>
        /// 车场（分区）ID
        /// </summary>
        [DataMember]
        public int AreaID { get; set; }

        /// <summary>
        /// 代理地址
        /// </summary>
        [DataMember]
        public string ProxyUrl { get; set; }

        /// <summary>
        /// 代理数据（Json）
        /// </summary>
        [DataMember]
        public string ProxyData { get; set; }
    }
}
