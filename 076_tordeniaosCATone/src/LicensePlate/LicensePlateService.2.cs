using System.Collections.Generic;
using System.ServiceModel;

using tordenia.os.Util;

namespace tordenia.os.CATone.LicensePlate
{
    /// <summary>
    /// WCF contract for plate binding and password-free payment. DeleteLicensePlate and
    /// ExistLicensePlate return raw values, while most other operations wrap their results in
    /// ResResult.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(LicensePlateModel))]
    [ServiceKnownType(typeof(NoPswPayOpenModel))]
    public interface LicensePlateService
    {
        /// <summary>
        /// 新增车牌绑定关系
        /// </summary>
        /// <param name="openID">公众号 openID</param>
        /// <param name="licensePlate">绑定的车牌</param>
        [OperationContract]
        ResResult BindLicensePlate(string openID, string licensePlate, string licenseColor);

        /// <summary>
        /// 新增车牌绑定关系
        /// </summary>
        /// <param name="openID">公众号 openID</param>
        /// <param name="licensePlate">绑定的车牌</param>
        /// <returns>包括 0:失败, 1.成功, 11.抱歉您已到达您所能绑定的最多车辆数量</returns>
        [OperationContract]
        ResResult BindDefaultLicensePlate(string openID, string licensePlate);

        /// <summary>
        /// 取消车牌绑定关系, 如果取消绑定的车牌是默认车辆，则重新设定列表第一个车牌为默认
        /// </summary>
        /// <param name="openID"></param>
        /// <param name="licensePlate"></param>
        [OperationContract]
        int DeleteLicensePlate(string openID, string licensePlate);

        /// <summary>
        /// 设置默认车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <param name="licensePlate"></param>
        [OperationContract]
        ResResult SetDefaultLicensePlate(string openID, string licensePlate);

        /// <summary>
        /// 判断 openID 下是否已绑定车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        [OperationContract]
        bool ExistLicensePlate(string openID);

        /// <summary>
        /// 获取 openID 下的默认车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        [OperationContract]
        LicensePlateModel GetDefaultLicensePlate(string openID);

        /// <summary>
        /// 获取车牌绑定关系
        /// </summary>
        /// <param name="openID"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        [OperationContract]
        LicensePlateModel GetLicensePlate(string openID, string licensePlate);

        /// <summary>
        /// 获取 openID 下绑定的车牌列表
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        [OperationContract]
        List<LicensePlateModel> GetLicensePlateList(string openID);

        /// <summary>
        /// 统计 openID 下历史搜索车牌的条数
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetHistoryLPCount(string openID);

        /// <summary>
        /// 获取 openID 下以前搜索过的车牌列表
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetHistoryLPList(string openID);

        /// <summary>
        /// 获取默认搜索车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetDefaultHistoryLP(string openID);

        /// <summary>
        /// 设置默认搜索车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <param name="licensePlate"></param>
        [OperationContract]
        ResResult SetDefaultHistoryLP(string openID, string licensePlate);

        /// <summary>
        /// 查询绑定车牌列表
        /// </summary>
        /// <param name="queryFormat">查询格式，包括：当前页码、每页数量、排序字段、排序方式</param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetLicensePlateListOfPage(DBQueryFormat queryFormat, LicensePlateModel model);

        /// <summary>
        /// 开通无感代扣功能
        /// </summary>
        /// <param name="noPswPayOpen"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult OpenNoPswPay(NoPswPayOpenModel noPswPayOpen);

        /// <summary>
        /// 取消开通无感代扣功能
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="userId"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult DeleteNoPswPay(int areaId, int userId, string licensePlate);

        /// <summary>
        /// 查看无感代扣记录
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="userId"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetNoPswPayOpen(int areaId, int userId, string licensePlate);

        /// <summary>
        /// 查看无感代扣记录列表
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetNoPswPayOpenList(int userId, string licensePlate);
    }

    /// <summary>
    /// Data access for password-free payment records. A record is keyed by area, user and plate.
    /// The two-argument ExistNoPswPayOpen checks across all areas.
    /// </summary>
    public interface NoPswPayOpenDao
    {
        /// <summary>
        /// 添加无感代扣记录
        /// </summary>
        /// <param name="noPswPayOpen"></param>
        /// <returns></returns>
        int AddNoPswPayOpen(NoPswPayOpenModel noPswPayOpen);

        /// <summary>
        /// 删除无感代扣记录
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="userId"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        int DeleteNoPswPayOpen(int areaId, int userId, string licensePlate);

        /// <summary>
        /// 查询无感代扣记录是否存在
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        bool ExistNoPswPayOpen(int areaId, int userId, string licensePlate);

        /// <summary>
        /// 查询无感代扣记录是否存在
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        bool ExistNoPswPayOpen(int userId, string licensePlate);

        /// <summary>
        /// 获取无感代扣记录
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="userId"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        NoPswPayOpenModel GetNoPswPayOpen(int areaId, int userId, string licensePlate);

        /// <summary>
        /// 获取无感代扣记录
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        List<NoPswPayOpenModel> GetNoPswPayOpenList(int userId);

        /// <summary>
        /// 获取无感代扣记录
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        List<NoPswPayOpenModel> GetNoPswPayOpenList(int userId, string licensePlate);
    }
}
