using System.Collections.Generic;
using tordenia.os.CATone.Log;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.LicensePlate
{
    /// <summary>
    /// 绑定车牌数据访问类
    /// </summary>
    public interface LicensePlateDao
    {
        /// <summary>
        /// 绑定车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <param name="licensePlate"></param>
        /// <param name="licenseColor"></param>
        /// <param name="isDefault"></param>
        /// <returns></returns>
        int BindLicensePlate(string openID, string licensePlate, string licenseColor, bool isDefault = false);

        /// <summary>
        /// 解除与车牌的绑定
        /// </summary>
        /// <param name="openID"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        int DeleteLicensePlate(string openID, string licensePlate);

        /// <summary>
        /// 解除与所有车牌的绑定
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        int DeleteLicensePlate(string openID);

        /// <summary>
        /// 设置默认车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        int SetDefaultLicensePlate(string openID, string licensePlate);

        /// <summary>
        /// 存在车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        bool ExistLicensePlate(string openID);

        /// <summary>
        /// 存在默认车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        bool ExistDefaultLicensePlate(string openID);

        /// <summary>
        /// 获取默认车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        LicensePlateModel GetDefaultLicensePlate(string openID);

        /// <summary>
        /// 获取车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        LicensePlateModel GetLicensePlate(string openID, string licensePlate);

        /// <summary>
        /// 获取车牌
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        LicensePlateModel GetLicensePlate(string licensePlate);

        /// <summary>
        /// 获列表
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        List<LicensePlateModel> GetLicensePlateList(string openID);

        #region 历史车牌

        /// <summary>
        /// 添加历史车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        int AddHistoryLP(string openID, string licensePlate);

        /// <summary>
        /// 获取历史车牌数量
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        int GetHistoryLPCount(string openID);

        /// <summary>
        /// 获取历史车牌列表
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        List<LicensePlateModel> GetHistoryLPList(string openID);

        /// <summary>
        /// 获取默认历史车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        LicensePlateModel GetDefaultHistoryLP(string openID);

        /// <summary>
        /// 设置默认历史车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        int SetDefaultHistoryLP(string openID, string licensePlate);

        #endregion

        /// <summary>
        /// 锁车
        /// </summary>
        /// <returns></returns>
        int LockCar(string licensePlate);

        /// <summary>
        /// 解锁
        /// </summary>
        /// <returns></returns>
        int UnlockCar(string licensePlate);

        /// <summary>
        /// 修改车牌免密缴费状态
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        int UpdateNoPswPayStatus(string licensePlate, int status);

        /// <summary>
        /// Paged query: model supplies the filter fields and queryFormat the paging. It returns a
        /// DBQueryResult instead of a plain list.
        /// </summary>
        DBQueryResult<LicensePlateModel> GetLicensePlateListOfPage(DBQueryFormat queryFormat, LicensePlateModel model);
    }
}
