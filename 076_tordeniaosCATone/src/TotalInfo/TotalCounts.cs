using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.TotalInfo
{
    /// <summary>
    /// 统计合计
    /// </summary>
    [DataContract]
    public partial class TotalCounts : ResultData
    {
    }
}
