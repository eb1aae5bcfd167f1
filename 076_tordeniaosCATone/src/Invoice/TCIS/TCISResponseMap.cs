using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.TCIS
{
    /// <summary>
    /// 业务消息对象基类
    /// </summary>
    [Serializable]
    [DataContract]
    public class TCISResponseMap
    {
    }
}
