using System;
using System.Runtime.Serialization;

namespace ELVENIX.Entity.EvtaZa
{
    /// <summary>
    /// 指定日期就餐人次返回记录
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class ResponseDailyCounts : ResponseBase
    {
    }
}
