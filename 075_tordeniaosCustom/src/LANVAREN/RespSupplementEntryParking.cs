using tordenia.os.Util;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.LANVAREN
{
    /// <summary>
    /// 补充入场返回结果类
    /// </summary>
    [DataContract]
    public class RespSupplementEntryParking: RespBase
    {
    }
}
