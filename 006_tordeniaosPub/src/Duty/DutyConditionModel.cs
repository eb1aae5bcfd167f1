using System.Runtime.Serialization;

namespace tordenia.os.Pub.Duty
{
    /// <summary>
    /// 值班信息查询条件数据模型
    /// </summary>
    [DataContract]
    public class DutyConditionModel : DutyModel
    {
    }
}
