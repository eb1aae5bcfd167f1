/*
 * Data-contract request that extends ZenrerioRequest with one serialized member, data, holding a
 * ConfirmDiscountBindModel.
 */
using tordenia.os.Custom.Zenrerio;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Eltelix
{
    /// <summary>
    /// 上传优惠使用数据
    /// </summary>
    [DataContract]
    public class EltelixUploadDiscountUseInfo : ZenrerioRequest
    {
        [DataMember]
        public ConfirmDiscountBindModel data { get; set; }
    }
}
