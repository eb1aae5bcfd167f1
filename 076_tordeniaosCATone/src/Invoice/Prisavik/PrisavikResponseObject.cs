using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.Prisavik
{
    /// <summary>
    /// 发票业务消息对象基类
    /// </summary>
    [Serializable]
    [DataContract]
    public class PrisavikResponseObject
    {
    }
}
