// Written for the build: the results TollService carries in ResResult.Data2, named by TollService/TollBusiness and
// standing nowhere in the tree (074 holds the client's GetTollListResult, in the tordenia.os.WSModel contract namespace).
using System.Runtime.Serialization;
using tordenia.os.Util;
using tordenia.os.WSModel;

namespace tordenia.os.CATone.Toll
{
    /// <summary>
    /// 小票优惠结果: the park's GetTollInfo reply (JSON); VoucherInfo carries its Result and Msg.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.WSModel")]
    public class GetTollInfoResult : ResultData
    {
        [DataMember]
        public tordenia.os.WSModel.TollInfo VoucherInfo { get; set; }
    }

    /// <summary>
    /// 优惠信息列表结果 (the client's copy also lists other discounts, whose model stands only in the client)
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.WSModel")]
    public class GetTollListResult : ResultData
    {
        [DataMember(EmitDefaultValue = false)]
        public Park_ShoppingBill[] ShoppingBillList { get; set; }
    }
}
