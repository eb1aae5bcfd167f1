using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel;
using tordenia.os.Util;

namespace tordenia.os.Custom.TorbeVio.PersonInfo
{
    /// <summary>
    /// Person lookup by id, card number, UUID, or device plus identification. A deviceId and
    /// identification pair identifies one person.
    /// </summary>
    public interface PersonInfoDao
    {
        /// <summary>
        /// 判断是否存在
        /// </summary>
        /// <param name="deviceId">设备编号</param>
        /// <param name="identification">设备内唯一标识</param>
        /// <returns></returns>
        bool ExistsPersonInfo(string deviceId, string identification);

        /// <summary>
        /// 获取所有人员信息
        /// </summary>
        List<PersonInfoModel> GetPersonInfoList();

        /// <summary>
        /// 获取设备下的人员信息
        /// </summary>
        /// <param name="deviceId">设备编号</param>
        List<PersonInfoModel> GetPersonInfoList(string deviceId);

        /// <summary>
        /// 获取人员信息
        /// </summary>
        /// <param name="personId">人员编号</param>
        PersonInfoModel GetPersonInfo(int personId);

        /// <summary>
        /// 获取人员信息
        /// </summary>
        /// <param name="deviceId">设备编号</param>
        /// <param name="identification">设备内唯一标识</param>
        PersonInfoModel GetPersonInfo(string deviceId, string identification);

        /// <summary>
        /// 通过 CardNo 获取人员信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        PersonInfoModel GetPersonInfoByCardNo(string cardNo);

        /// <summary>
        /// 通过 UUID 获取人员信息
        /// </summary>
        /// <param name="uuid"></param>
        PersonInfoModel GetPersonInfoByUUID(string uuid);

        /// <summary>
        /// 添加人员信息
        /// </summary>
        /// <param name="person"></param>
        int AddPersonInfo(PersonInfoModel person);

        /// <summary>
        /// 更新人员信息
        /// </summary>
        /// <param name="person"></param>
        int UpdatePersonInfo(PersonInfoModel person);

        /// <summary>
        /// 根据设备及唯一标识删除记录
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="identification"></param>
        int DeletePersonInfo(string deviceId, string identification);
    }
}
