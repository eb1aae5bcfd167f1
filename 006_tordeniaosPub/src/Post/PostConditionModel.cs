using System.Runtime.Serialization;

namespace tordenia.os.Pub.Post
{
    /// <summary>
    /// PostConditionModel 查询岗位数据条件模型
    /// </summary>
    [DataContract]
    public class PostConditionModel : PostModel
    {

    }

}
