using System.Collections.Generic;

using tordenia.os.Util;

namespace tordenia.os.CATone.LicensePlate
{
    /// <summary>
    /// Data access for bindings between an account openID and licence plates. It also stores each
    /// openID's plate search history and the plates' password-free payment state.
    /// </summary>
    public interface LicensePlateDao
    {
        /// <summary>
        /// 新增车牌绑定关系
        /// </summary>
        /// <param name="openID">公众号 openID</param>
        /// <param name="licensePlate">绑定的车牌</param>
        /// <param name="isDefault">是否默认,只有传入的值为true时，其他的车牌才会设置为非默认, 如果值为false，默认值自动设置为1</param>
        int BindLicensePlate(string openID, string licensePlate, string licenseColor, bool isDefault = false);

        /// <summary>
        /// 取消车牌绑定关系, 如果取消绑定的车牌是默认车辆，则重新设定列表第一个车牌为默认
        /// </summary>
        /// <param name="openID"></param>
        /// <param name="licensePlate"></param>
        int DeleteLicensePlate(string openID, string licensePlate);

        /// <summary>
        /// 取消 openID 绑定的所有车牌
        /// </summary>
        /// <param name="openID"></param>
        int DeleteLicensePlate(string openID);

        /// <summary>
        /// 设置默认车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <param name="licensePlate"></param>
        int SetDefaultLicensePlate(string openID, string licensePlate);

        /// <summary>
        /// 判断 openID 下是否已绑定车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        bool ExistLicensePlate(string openID);

        /// <summary>
        /// 判断 openID 下是否已绑定了默认车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        bool ExistDefaultLicensePlate(string openID);

        /// <summary>
        /// 获取 openID 下的默认车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        LicensePlateModel GetDefaultLicensePlate(string openID);

        /// <summary>
        /// 获取车牌绑定关系
        /// </summary>
        /// <param name="openID"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        LicensePlateModel GetLicensePlate(string openID, string licensePlate);

        /// <summary>
        /// 用车牌查询车牌和openId绑定关系
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        LicensePlateModel GetLicensePlate(string licensePlate);

        /// <summary>
        /// 获取 openID 下绑定的车牌列表
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        List<LicensePlateModel> GetLicensePlateList(string openID);

        /// <summary>
        /// 新增微信公众号车牌历史搜索记录
        /// </summary>
        /// <param name="openID"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        int AddHistoryLP(string openID, string licensePlate);

        /// <summary>
        /// 统计 openID 下历史搜索车牌的条数
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        int GetHistoryLPCount(string openID);

        /// <summary>
        /// 获取 openID 下以前搜索过的车牌列表
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        List<LicensePlateModel> GetHistoryLPList(string openID);

        /// <summary>
        /// 获取默认搜索车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        LicensePlateModel GetDefaultHistoryLP(string openID);

        /// <summary>
        /// 设置默认搜索车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <param name="licensePlate"></param>
        int SetDefaultHistoryLP(string openID, string licensePlate);

        /// <summary>
        /// 锁定车辆，设置无感支付开通状态
        /// </summary>
        /// <param name="licensePlate"></param>
        int LockCar(string licensePlate);

        /// <summary>
        /// 取消车辆锁定，禁止无感支付
        /// </summary>
        /// <param name="licensePlate"></param>
        int UnlockCar(string licensePlate);

        /// <summary>
        /// 根据车牌更新无感支付开通状态
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        int UpdateNoPswPayStatus(string licensePlate, int status);

        /// <summary>
        /// 查询绑定车牌列表
        /// </summary>
        /// <param name="queryFormat">查询格式，包括：当前页码、每页数量、排序字段、排序方式</param>
        /// <returns></returns>
        DBQueryResult<LicensePlateModel> GetLicensePlateListOfPage(DBQueryFormat queryFormat, LicensePlateModel model);
    }
}
