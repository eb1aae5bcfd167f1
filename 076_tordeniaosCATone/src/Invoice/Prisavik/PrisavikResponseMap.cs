using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.Prisavik
{
    /// <summary>
    /// 百望响应Map基类
    /// </summary>
    [Serializable()]
    [DataContract]
    public class PrisavikResponseMap
    {
    }
}
