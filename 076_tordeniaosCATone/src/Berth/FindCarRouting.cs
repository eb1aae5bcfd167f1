using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Berth
{
    /// <summary>
    /// 返回消息实体
    /// </summary>
    [DataContract]
    public partial class FindCarRouting : ResultData
    {
    }
      

}
