/*
 * Manages shake IDs. Each user gets an integer ID tied to a device serial number, and that ID is
 * registered per parking area both in the local store through ShakeDao and with a central service
 * reached through WSProxyFactory and CaCenterUtil. Shake devices for an area are replaced
 * wholesale through ShakeDeviceDao, and SMS auth codes are handed to SmsManager. Most public
 * methods catch exceptions, log them and return a ResResult with ErrCode 1 and the exception
 * message. The two writing methods, RegisterShake and UpdateShakeDevice, open a DAO transaction
 * and reach either commit or rollback on each path.
 */
using System;
using System.Collections.Generic;
using System.Collections.Generic;
using System.Linq;
using tordenia.os.Util;
using tordenia.os.Park.Area;
using tordenia.os.Park;

namespace tordenia.os.CATone.Shake
{
    /// <summary>
    /// 摇一摇服务提供者
    /// </summary>
    public class ShakeBusiness:ShakeService
    {
        /// <summary>
        /// Both DAOs are created on first use by the properties below and then reused for the life
        /// of this object. As a result, RegisterShake's transaction and all its later ShakeDao
        /// calls go through the same instance.
        /// </summary>
        private ShakeDao _ShakeDao;
        private ShakeDeviceDao _ShakeDeviceDao;

        /// <summary>
        /// 摇一摇数据提供者
        /// </summary>
        private ShakeDao ShakeDao
        {
            get
            {
                if (this._ShakeDao == null)
                {
                    this._ShakeDao = ObjectFactory.GetDao<ShakeDao>();
                }

                return this._ShakeDao;
            }
        }
        /// <summary>
        /// 摇一摇设备数据提供者
        /// </summary>
        private ShakeDeviceDao ShakeDeviceDao
        {
            get
            {
                if (this._ShakeDeviceDao == null)
                {
                    this._ShakeDeviceDao = ObjectFactory.GetDao<ShakeDeviceDao>();
                }

                return this._ShakeDeviceDao;
            }
        }
        /// <summary>
        /// 在停车场的中心注册摇一摇ID号
        /// </summary>
        /// <param name="areaId">申请车场ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="mobile">手机号</param>
        /// <param name="deviceSN">设备序列号</param>
        /// <returns></returns>
        public ResResult RegisterShake(int areaId, int userId, string mobile, string deviceSN)
        {
            // ValidateShake returns null when the input is acceptable, so a null result falls
            // through; only a non-zero ErrCode stops the request here.
            ResResult rect = ValidateShake(userId, mobile, deviceSN);
            if (rect != null && rect.ErrCode != 0)
            {
                return rect;
            }

            ShakeAreaModel shakeArea = null;

            // The transaction starts before the lookups, so a new ID, the area row and any partial
            // writes are undone together if the center call fails.
            this.ShakeDao.BeginTransaction();

            try
            {
                // 验证设备是否已被其它用户注册
                ShakeModel shake = this.ShakeDao.GetShakeByDeviceSN(deviceSN);
                // A device already bound to this same user is accepted, which lets a registered
                // user add further areas from the same device.
                if (shake != null && shake.UserID != userId)
                {
                    this.ShakeDao.RollbackTransaction();
                    return new ResResult(1, "设备已被其它用户注册");
                }

                // 若当前用户第一次注册则产生新的ID号
                shake = this.ShakeDao.GetShakeByUserID(userId);
                int shakeId;
                if (shake == null)
                {
                    // First registration: a fresh ID is created and stored with this device. The
                    // model is also filled in memory because it is returned to the caller in Data2
                    // on success.
                    shakeId = GetNewShakeID();
                    shake = new ShakeModel();
                    shake.ShakeID = shakeId;
                    shake.UserID = userId;
                    shake.DeviceSN = deviceSN;
                    shake.CreateDate = DateTime.Now;
                    shake.UpdateDate = DateTime.Now;
                    this.ShakeDao.AddShake(shake.ShakeID, userId, deviceSN);
                }
                else
                {
                    // 若当前用户在当前停车场已注册则禁止注册
                    shakeArea = this.ShakeDao.GetShakeArea(userId, areaId);
                    if (shakeArea != null)
                    {
                        this.ShakeDao.RollbackTransaction();
                        return new ResResult(1, "车场已注册");
                    }
                }
                // 在当前停车场添加ID号
                this.ShakeDao.AddShakeArea(shake.ShakeID, areaId, mobile);

                AreaParamsModel ap = WSProxyFactory.GetAreaParams(areaId);
                // 调用中心添加摇一摇ID号
                string serviceUrl = WSProxyFactory.GetCenterServiceUrl(ap);
                // HostToNetworkOrder puts the ID in big-endian byte order; on a little-endian host
                // it reverses the bytes, so 16777216 (0x01000000) becomes 1. The center receives
                // eight '0' characters followed by GetHexStr's text of that value.
                int shakeIdLocalHost = System.Net.IPAddress.HostToNetworkOrder(shake.ShakeID);
                tordenia.os.Util.CaCenter.ResJsonPacket centerRes = tordenia.os.Util.CaCenter.CaCenterUtil.AddShake(serviceUrl, ap.AppSecret, mobile, "00000000" + ExternalBitConverter.GetHexStr(shakeIdLocalHost), ap.Protocol, ap.AreaID);

                rect = new ResResult();
                // Only a successful center reply commits. The area model appended below mirrors
                // the row written by AddShakeArea.
                if (centerRes.Status)
                {
                    shakeArea = new ShakeAreaModel();
                    shakeArea.ShakeID = shake.ShakeID;
                    shakeArea.AreaID = areaId;
                    shakeArea.Mobile = mobile;
                    shakeArea.CreateDate = DateTime.Now;
                    shakeArea.UpdateDate = DateTime.Now;
                    // For a new user ShakeAreaList is null, so a list is created before the area
                    // is appended.
                    if (shake.ShakeAreaList == null || shake.ShakeAreaList.Count == 0)
                    {
                        shake.ShakeAreaList = new List<ShakeAreaModel>();
                    }
                    shake.ShakeAreaList.Add(shakeArea);
                    rect.Data2 = shake;
                    this.ShakeDao.CommitTransaction();
                }
                else
                {
                    this.ShakeDao.RollbackTransaction();

                    // A failed reply carrying Code 0 would look like success to callers that check
                    // ErrCode, so it is mapped to 1; any other code passes through unchanged.
                    rect.ErrCode = centerRes.Code == 0 ? 1 : centerRes.Code;
                    rect.ErrMsg = centerRes.Message;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by the center call or by CommitTransaction,
                // rolls back and is reported as code 1 with its message, logged with the user and
                // area.
                this.ShakeDao.RollbackTransaction();

                rect = new ResResult(1, ex.Message);
                Logger.GetRoot().Error(string.Format("用户【{0}】在车场【{1}】注册摇一摇ID号时出现错误。", userId, areaId), ex);
            }

            return rect;
        }
        /// <summary>
        /// 取回摇一摇ID号
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="mobile">手机号</param>
        /// <param name="deviceSN">设备序列号</param>
        /// <returns></returns>
        public ResResult RetrieveShake(int userId, string mobile, string deviceSN)
        {
            // Uses the same input check as RegisterShake; no transaction is opened because at most
            // one update is made.
            ResResult rect = ValidateShake(userId, mobile, deviceSN);
            if (rect != null && rect.ErrCode != 0)
            {
                return rect;
            }

            try
            {
                // The lookup is by user only; mobile is validated and logged but plays no part in
                // finding the record.
                ShakeModel shake = this.ShakeDao.GetShakeByUserID(userId);
                if (shake == null)
                {
                    return new ResResult(1, "未找到摇一摇信息");
                }

                // 若设备串号不一致，更新设备序列号
                if (shake.DeviceSN != deviceSN)
                {
                    // A new device serial replaces the stored one while the same ShakeID is passed
                    // twice, so the user keeps their number on the new device.
                    shake.DeviceSN = deviceSN;
                    shake.UserID = userId;
                    this.ShakeDao.UpdateShakeID(shake.ShakeID, shake.ShakeID, userId, deviceSN);
                }

                rect = new ResResult();
                rect.Data2 = shake;
            }
            catch (Exception ex)
            {
                rect = new ResResult(1, ex.Message);
                Logger.GetRoot().Error(string.Format("用户【{0}】用手机【{1}】取回摇一摇ID号时出现错误。", userId, mobile), ex);
            }
            return rect;
        }
        /// <summary>
        /// 获取指定摇一摇信息
        /// </summary>
        /// <param name="shakeId"></param>
        /// <returns></returns>
        public ResResult GetShake(int shakeId)
        {
            ResResult rect = new ResResult();

            try
            {
                rect.Data2 = this.ShakeDao.GetShake(shakeId);
            }
            catch (Exception ex)
            {
                rect.ErrCode = 1;
                rect.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取指定摇一摇信息【{0}】时出现错误", shakeId), ex);
            }

            return rect;
        }
        /// <summary>
        /// 获取用户摇一摇信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public ResResult GetShakeByUserID(int userId)
        {
            ResResult rect = new ResResult();

            try
            {
                rect.Data2 = this.ShakeDao.GetShakeByUserID(userId);
            }
            catch (Exception ex)
            {
                rect.ErrCode = 1;
                rect.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取用户【{0}】摇一摇信息时出现错误", userId), ex);
            }

            return rect;
        }
        /// <summary>
        /// 获取指定用户已注册摇一摇停车场列表
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns></returns>
        public ResResult GetShakeAreaList(int userId)
        {
            ResResult rect = new ResResult();

            try
            {
                List<ShakeAreaModel> sAreaList = this.ShakeDao.GetShakeAreaList(userId);
                // List is set only when areas exist. With no rows the method still returns without
                // setting ErrCode, so an empty result is not reported as an error.
                if (sAreaList != null && sAreaList.Count > 0)
                {
                    // Copying into List<ResultData> relies on ShakeAreaModel deriving from
                    // ResultData.
                    rect.List = new List<ResultData>(sAreaList);
                }
            }
            catch (Exception ex)
            {
                rect.ErrCode = 1;
                rect.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取用户【{0}】摇一摇车场列表时出现错误", userId), ex);
            }

            return rect;
        }
        /// <summary>
        /// 发送手机验证码
        /// </summary>
        /// <param name="mobile">手机号码</param>
        /// <param name="smsType">短信类型</param>
        /// <returns></returns>
        public ResResult SendMobileAuthNo(string mobile, SmsType smsType)
        {
            ResResult rect = null;

            try
            {
                // The result comes straight from SmsManager; only exceptions are turned into code
                // 1 here.
                rect = SmsManager.GetSmsManager().SendAuthSms(mobile, smsType);
            }
            catch (Exception ex)
            {
                rect = new ResResult(1, ex.Message);
                Logger.GetRoot().Error(string.Format("发送手机【{0}】验证码时出现错误", mobile), ex);
            }
            return rect;
        }
        /// <summary>
        /// 验证手机验证码
        /// </summary>
        /// <param name="mobile">手机号码</param>
        /// <param name="authNo">验证码</param>
        /// <returns></returns>
        public ResResult ValidateMobileAuthNo(string mobile, string authNo)
        {
            ResResult rect = null;

            try
            {
                rect = SmsManager.GetSmsManager().ValidateAuthNo(mobile, authNo);
            }
            catch (Exception ex)
            {
                rect = new ResResult(1, ex.Message);
                Logger.GetRoot().Error(string.Format("验证手机【{0}】验证码时出现错误", mobile), ex);
            }

            return rect;
        }
        /// <summary>
        /// 验证手机号是否已被注册
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="mobile"></param>
        /// <returns></returns>
        public ResResult ValidateMobileUnique(int userId, string mobile)
        {
            // No try/catch here, so DAO exceptions reach the caller. A false result from the DAO
            // yields code 32 with the message that the mobile is already registered, and a true
            // result yields a default ResResult.
            bool exists = this.ShakeDao.ValidateMobileUnique(userId, mobile);
            if (!exists)
            {
                return new ResResult(32, "手机号已注册");
            }
            else
            {
                return new ResResult();
            }
        }
        /// <summary>
        /// 获取用户的摇一摇设备信息列表
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns></returns>
        public ResResult GetShakeDeviceListByUserID(int userId)
        {
            ResResult rect = new ResResult();

            try
            {
                List<ShakeDeviceModel> sdList = this.ShakeDeviceDao.GetShakeDeviceListByUserID(userId);
                if (sdList != null && sdList.Count > 0)
                {
                    rect.List = new List<ResultData>(sdList);
                }
            }
            catch (Exception ex)
            {
                rect.ErrCode = 1;
                rect.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取指定用户【{0}】的摇一摇设备信息列表时出现错误", userId), ex);
            }

            return rect;
        }
        /// <summary>
        /// 根据BD地址列表获取摇一摇设备列表
        /// </summary>
        /// <param name="bdidList">BD地址列表</param>
        /// <returns></returns>
        public ResResult GetShakeDeviceList(string[] bdidList)
        {
            // Checked before the DAO call, so a null or empty BD list returns code 1 without
            // running a query.
            if (bdidList == null || bdidList.Length == 0)
            {
                return new ResResult(1, "BD地址列表为空");
            }

            ResResult rect = new ResResult();

            try
            {
                List<ShakeDeviceModel> sdList = this.ShakeDeviceDao.GetShakeDeviceList(bdidList);
                if (sdList != null && sdList.Count > 0)
                {
                    rect.List = new List<ResultData>(sdList);
                }
            }
            catch (Exception ex)
            {
                rect.ErrCode = 1;
                rect.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("根据BD地址列表【{0}】获取摇一摇设备列表", string.Join(",", bdidList)), ex);
            }

            return rect;
        }

        /// <summary>
        /// 更新当前车场的摇一摇设备列表
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="deviceList"></param>
        /// <returns></returns>
        public ResResult UpdateShakeDevice(int areaId, List<ShakeDeviceModel> deviceList)
        {
            ResResult rect = null;

            // Delete and re-add share one transaction, so a failure while adding rolls back the
            // delete too and the area keeps its previous device list.
            this.ShakeDeviceDao.BeginTransaction();
            try
            {
                // 删除当前车场的摇一摇设备列表
                this.ShakeDeviceDao.DeleteShakeDevice(areaId);

                // A null deviceList just clears the area; each listed device is inserted as given.
                if (deviceList != null)
                {
                    foreach (ShakeDeviceModel device in deviceList)
                    {
                        this.ShakeDeviceDao.AddShakeDevice(device);
                    }
                }

                this.ShakeDeviceDao.CommitTransaction();
            }
            catch (Exception ex)
            {
                this.ShakeDeviceDao.RollbackTransaction();

                rect = new ResResult(1, ex.Message);
                Logger.GetRoot().Error(string.Format("更新指定车场【{0}】的摇一摇设备列表时出现错误。", areaId), ex);
            }

            // rect stays null on success, so callers get null rather than a ResResult with ErrCode
            // 0; only a failure returns an object.
            return rect;
        }
        #region Private Function

        /// <summary>
        /// Returns null when both mobile and deviceSN are non-empty; userId is not checked.
        /// </summary>
        private ResResult ValidateShake(int userId, string mobile, string deviceSN)
        {
            if (string.IsNullOrEmpty(mobile))
            {
                return new ResResult(1, "手机号码不能为空");
            }
            if (string.IsNullOrEmpty(deviceSN))
            {
                return new ResResult(1, "设备序列号不能为空");
            }

            return null;
        }
        /// <summary>
        /// 生成新的ID号
        /// </summary>
        /// <returns></returns>
        private int GetNewShakeID()
        {
            // A GetMaxShakeID result of 0 is treated as no IDs yet, and the first ID is then
            // 16777216 (0x01000000). Otherwise the new ID is max + 1; for example, a max of
            // 16777300 gives 16777301 before revision.
            int newShakeId = this.ShakeDao.GetMaxShakeID();
            if (newShakeId == 0)
            {
                newShakeId = 16777216;
            }
            else
            {
                // ID号进1取成新的ID号
                newShakeId++;
            }

            // 修改新的ID号避免以F结尾
            return ReviseNewShakeID(newShakeId);
        }
        /// <summary>
        /// 修改新的ID号避免以F结尾
        /// </summary>
        /// <param name="newShakeID"></param>
        /// <returns></returns>
        private int ReviseNewShakeID(int newShakeID)
        {
            // Recurses with id + 1 while the last character of the hex text is f or F
            // (OrdinalIgnoreCase), so the result is the first value at or above the input whose
            // text does not end in f.
            string hexStr = ExternalBitConverter.GetHexStr(newShakeID);
            if (hexStr.LastIndexOf("f", StringComparison.OrdinalIgnoreCase) == hexStr.Length - 1)
            {
                return ReviseNewShakeID(newShakeID + 1);
            }

            return newShakeID;
        }
        #endregion
    }
}
