using tordenia.os.Util;
using System.ServiceModel;

namespace tordenia.os.Custom.ZenvoVan
{
    /// <summary>
    /// Result codes from the ZenvoVan server; only 0 means success, and the codes from 1000 up
    /// describe other outcomes.
    /// </summary>
    public enum ZenvoVanServerResCode
    {
        Success = 0,//请求成功
        Failed = 1000,//请求失败
        ConnectSuccess = 1001,//连接成功
        /// <summary>
        /// The record already exists on the server.
        /// </summary>
        Duplicate = 1002,//重复上传，已经存在该笔数据
        Heart = 1004,//心跳
        EmptyData = 1005,//没有数据记录
        NoQueryData = 1006,//查询无数据
        NoDataNeedUpdate = 1100,//无数据，不需要数据更新
        // the names ClientCommunicatorZenvoVan (017) reads: Exist is the already-exists code above; no number stands for the
        // token and request refusals in the tree, so they follow on NoDataNeedUpdate
        Exist = Duplicate,
        InvalidToken = 1101,
        InvalidReq = 1102,
        // the names ClientCommunicatorZenvoVan2 (017) reads: success, the already-exists code, the heartbeat code it rewraps as a
        // health-check reply, and the code it resends on (where ClientCommunicatorZenvoVan reads InvalidReq)
        成功 = Success,
        单位信息已存在 = Duplicate,
        健康检测成功 = Heart,
        系统内部异常 = InvalidReq,
    }

    /// <summary>
    /// Each operation takes its payload as a content string.
    /// </summary>
    [ServiceContract]
    public interface ZenvoVanService
    {
        [OperationContract]
        WSResult GetBuildingParm();

        [OperationContract]
        WSResult SubmitOrgInfo(string content);

        [OperationContract]
        WSResult ModifyOrgInfo(string content);

        [OperationContract]
        WSResult DeleteOrgInfo(string content);

        [OperationContract]
        WSResult SubmitPersInfo(string content);

        [OperationContract]
        WSResult ModifyPersInfo(string content);

        [OperationContract]
        WSResult DeletePersInfo(string content);

        [OperationContract]
        WSResult GetUserInfo(string content);

        [OperationContract]
        WSResult PushRecord(string content);

        [OperationContract]
        WSResult EncryptBarcode(string content);

        [OperationContract]
        WSResult DecryptBarcode(string content);
    }
}
