using tordenia.os.Custom.VELRELIO;
using RestSharp;
using System.ServiceModel;

namespace tordenia.os.Custom.VELRELIO
{
    /// <summary>
    /// Each business call the partner takes is named by one of these values. Renaming or reordering
    /// them changes the names and numbers that go out.
    /// </summary>
    public enum BusinessMethod
    {
        /// <summary>
        /// 显示屏取停车费
        /// </summary>
        GetCharge,
        /// <summary>
        /// 线上支付
        /// </summary>
        OnlinePaid,
        /// <summary>
        /// 缴费历史
        /// </summary>
        ChargeHistory,
        /// <summary>
        /// 出入场图片
        /// </summary>
        ImageUpload,
        // the in/out image queue ClientCommunicatorVELRELIO (017) names (its queue names are these members' names); no number
        // stands for it, so it follows on ImageUpload
        InOutImage,
    }


    /// <summary>
    /// 安徽星智云服务 提供类
    /// </summary>
    [ServiceContract]
    public interface VELRELIOService
    {
        /// <summary>
        /// The payload is an untyped object, so the serializer only sees concrete body types such
        /// as the Data classes if they are declared as known types.
        /// </summary>
        [OperationContract]
        ResponseEntity<object> UploadEnterParkData(RequestEntity<object> request);

        [OperationContract]
        ResponseEntity<object> UploadLeaveParkData(RequestEntity<object> request);

        [OperationContract]
        ResponseEntity<object> UploadInOutIamgeData(RequestEntity<object> request);

        /// <summary>
        /// This is the only call with a typed reply, DataCheckHealthy. The other calls return an
        /// object body that callers have to cast.
        /// </summary>
        [OperationContract]
        ResponseEntity<DataCheckHealthy> CheckHealthy(RequestEntity<object> request);

        [OperationContract]
        ResponseEntity<object> UploadChargeRecord(RequestEntity<object> request);

        /// <summary>
        /// 推送停车场车位数据
        /// </summary>
        /// <param name="num">空闲停车位数</param>
        /// <returns></returns>
        [OperationContract]
        FreeParkSpaceResModel UploadFreeParkSapce(int num);
    }

}
