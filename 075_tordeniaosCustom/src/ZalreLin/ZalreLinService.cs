using System.ServiceModel;
using System.ServiceModel.Web;
using tordenia.os.Util;
using tordenia.os.Custom.ZalreLin;

namespace tordenia.os.Custom.ZalreLin
{
    /// <summary>
    /// WCF turns each operation into a message by its method name, so each overload carries its
    /// own Name.
    /// </summary>
    [ServiceContract]
    public interface ZalreLinService
    {
        [OperationContract]
        ZalreLinResponseWrapper<ZalreLinParkFeeQueryResponse> ZalreLinParkFeeQuery(ZalreLinParkFeeQueryRequest request);

        /// <summary>
        /// This overload takes the main fields as flat arguments instead of a request object. The
        /// enter time uses the format yyyy-MM-dd HH:mm:ss.
        /// </summary>
        [OperationContract(Name = "ZalreLinParkFeeQueryWithFields")]
        ZalreLinResponseWrapper<ZalreLinParkFeeQueryResponse> ZalreLinParkFeeQuery(
            string strOrderNo,//订单号，停车宝侧唯一标识
            string strStoreId,//门店号
            string strCarNo,//车牌号，有车牌号优先用车牌号进行匹配，取值格式"浙AD111111"。
            string strEnterTime,//入场时间, yyyy-MM-dd HH:mm:ss
            decimal decPay,//优惠金额
            int intElapsedTime);

        /// <summary>
        /// Fee relief is keyed by order number. The overload below takes only strOrderNo.
        /// </summary>
        [OperationContract]
        ZalreLinResponseWrapper<ZalreLinParkFeeRemissResponse> ZalreLinParkFeeRemiss(
            ZalreLinParkFeeRemissRequest request);

        [OperationContract(Name = "ZalreLinParkFeeRemissWithOrderNo")]
        ZalreLinResponseWrapper<ZalreLinParkFeeRemissResponse> ZalreLinParkFeeRemiss(string strOrderNo);
    }
}
