using System.Collections.Generic;
using tordenia.os.Common;

namespace tordenia.os.CATone.Shake
{
    /// <summary>
    /// Data access for shake accounts. One account is found by shake ID, user ID, device SN or
    /// mobile. It is linked to car parks through separate area rows.
    /// </summary>
    public interface ShakeDao
    {
        /// <summary>
        /// 登记摇车账户
        /// </summary>
        /// <param name="shakeId"></param>
        /// <param name="userId"></param>
        /// <param name="deviceSN"></param>
        int AddShake(int shakeId, int userId, string deviceSN);

        /// <summary>
        /// Links an existing shake account to one area and stores the mobile number for that area.
        /// The return value is an int, like the other write methods in this interface.
        /// </summary>
        int AddShakeArea(int shakeId, int areaId, string mobile);

        /// <summary>
        /// 修改摇一摇ID
        /// </summary>
        /// <param name="oldShakeID">原摇一摇ID</param>
        /// <param name="newShakeID">新摇一摇ID</param>
        /// <param name="userId"></param>
        /// <param name="deviceSN"></param>
        /// <returns>返回受影响的记录数量</returns>
        int UpdateShakeID(int oldShakeID, int newShakeID, int userId, string deviceSN);

        /// <summary>
        /// 获取摇车账户ID最大值
        /// </summary>
        int GetMaxShakeID();

        /// <summary>
        /// 获取摇车账户信息
        /// </summary>
        /// <param name="shakeId"></param>
        ShakeModel GetShake(int shakeId);

        /// <summary>
        /// 获取摇车账户信息
        /// </summary>
        /// <param name="userId"></param>
        ShakeModel GetShakeByUserID(int userId);

        /// <summary>
        /// 通过设备SN号获取摇车账户信息
        /// </summary>
        /// <param name="deviceSN"></param>
        ShakeModel GetShakeByDeviceSN(string deviceSN);

        /// <summary>
        /// 获取摇车账户信息
        /// </summary>
        /// <param name="mobile"></param>
        ShakeModel GetShakeByMobile(string mobile);

        /// <summary>
        /// 获取摇车账户车场列表
        /// </summary>
        /// <param name="userId"></param>
        List<ShakeAreaModel> GetShakeAreaList(int userId);

        /// <summary>
        /// 获取摇车账户车场
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="areaId"></param>
        ShakeAreaModel GetShakeArea(int userId, int areaId);

        /// <summary>
        /// 是否存在(车场/账户)手机号
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="mobile"></param>
        bool ValidateMobileUnique(int userId, string mobile);
    }
}
