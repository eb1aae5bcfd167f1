/*
 * Query-condition model for berth status; it adds nothing to BerthBase.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.Berth
{
    /// <summary>
    /// 车位状态条件查询实体信息
    /// </summary>
    [DataContract]
    public class BerthConditionModel:BerthBase
    {
       
        public BerthConditionModel() { }
    }
}
