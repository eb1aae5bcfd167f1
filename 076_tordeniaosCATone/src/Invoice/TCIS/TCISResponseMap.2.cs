using System;
using System.Runtime.Serialization;
using tordenia.os.Common;

namespace tordenia.os.CATone.Invoice.TCIS
{
    /// <summary>
    /// 平台返回响应报文解析
    /// </summary>
    [Serializable]
    [DataContract()]
    public class TCISResponseMap
    {
    }
}
