/*
 * WCF contract for person records. It looks a person up by ID, by device ID plus identification,
 * by card number or by UUID, lists all persons or those of one device, and adds, updates or
 * deletes records. Add and update are each also offered with a UserModel.
 */
using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Pub.User;

namespace tordenia.os.Custom.TorbeVio.PersonInfo
{
    [ServiceContract]
    public interface PersonInfoService
    {
        [OperationContract] bool ExistsPersonInfoByIdentification(string deviceId, string identification);

        /// <summary>
        /// 获取多个人员信息数据集
        /// </summary>
        [OperationContract] List<PersonInfoModel> GetPersonInfoList();

        [OperationContract] List<PersonInfoModel> GetPersonInfoListByDeviceID(string deviceId);

        /// <summary>
        /// 根据ID获取单个人员信息数据
        /// </summary>
        [OperationContract] PersonInfoModel GetPersonInfo(int personId);

        /// <summary>
        /// 根据设备ID和证件号获取单个人员信息数据
        /// </summary>
        [OperationContract] PersonInfoModel GetPersonInfoByIdentification(string deviceId, string identification);
        [OperationContract] PersonInfoModel GetPersonInfoByCardNo(string cardNo);
        [OperationContract] PersonInfoModel GetPersonInfoByUUID(string uuid);

        /// <summary>
        /// 插入单个人员信息
        /// </summary>
        [OperationContract] int AddPersonInfo(PersonInfoModel person);
        /// <summary>
        /// WCF needs unique operation names, so this overload is published as AddPersonInfoWithUser
        /// and clients call it under that name.
        /// </summary>
        [OperationContract(Name = "AddPersonInfoWithUser")] int AddPersonInfo(PersonInfoModel person, UserModel user);

        /// <summary>
        /// 更新单个人员信息
        /// </summary>
        [OperationContract] int UpdatePersonInfo(PersonInfoModel person);
        /// <summary>
        /// Same rule as the add overload: this one is exposed as UpdatePersonInfoWithUser.
        /// </summary>
        [OperationContract(Name = "UpdatePersonInfoWithUser")] int UpdatePersonInfo(PersonInfoModel person, UserModel user);

        /// <summary>
        /// 根据设备ID和证件号删除单个人员信息数据
        /// </summary>
        [OperationContract] int DeletePersonInfo(string deviceId, string identification);


        /// <summary>
        /// Deletes by device ID alone, while DeletePersonInfo also needs the identification.
        /// </summary>
        [OperationContract] int DeletePersonInfoByDeviceID(string deviceId);
    }
}
