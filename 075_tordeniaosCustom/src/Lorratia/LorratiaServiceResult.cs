using System.Runtime.Serialization;
using tordenia.os.Util;


namespace tordenia.os.Custom.Lorratia
{
    /// <summary>
    /// 科技园上报返回信息（包含上报心跳、上报车辆进出场、）
    /// </summary>
    [DataContract]
    public class LorratiaServiceResult : ResultData
    {
        /// <summary>
        /// 处理状态
        /// (0-失败，1成功，3禁止访问)
        /// </summary>
        [DataMember(Name = "status")]
        public int  Status { get; set; }


        /// <summary>
        /// 信息
        /// </summary>
        [DataMember(Name = "msg")]
        public string Msg { get; set; }
    }

  
}
