using System.Runtime.Serialization;

namespace tordenia.os.Util
{
    /// <summary>
    /// 返回数据基类
    /// </summary>
    [DataContract]
    public abstract class ResultData
    {
    }
}
