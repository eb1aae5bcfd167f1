using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Pub.Upload
{
    /// <summary>
    /// 同步上传文件信息服务接口
    /// </summary>
    [ServiceContract]
    public interface UploadService
    {
        /// <summary>
        /// 数据库类型
        /// </summary>
        Util.DBType DBType { get; set; }

        /// <summary>
        /// 修改上传成功的状态
        /// </summary>
        [OperationContract]
        int UpdateUploadSuccess(List<UploadModel> list);

        /// <summary>
        /// 修改上传成功的状态
        /// </summary>
        int UpdateUploadSuccess(UploadModel uploadModel);

        /// <summary>
        /// 修改上传成功的状态
        /// </summary>
        [OperationContract]
        int UpdateUploadSuccessByPkv(List<UploadModel> list);

        /// <summary>
        /// 删除PKV中重复的数据
        /// </summary>
        [OperationContract]
        int DeleteRepeatData();

        /// <summary>
        /// 获取未同步的会员主档信息
        /// </summary>
        [OperationContract]
        List<UploadModel> GetUnuploadVipMemberList();

        /// <summary>
        /// 获取未同步的设备主档信息
        /// </summary>
        [OperationContract]
        List<UploadModel> GetUnuploadDeviceList();

        /// <summary>
        /// 获取指定数量未同步的设备主档信息
        /// </summary>
        List<UploadModel> GetUnuploadDeviceList(int maxCount);

        /// <summary>
        /// 获取未同步的新的设备主档信息
        /// </summary>
        [OperationContract]
        List<UploadModel> GetUnuploadNewDeviceList();

        /// <summary>
        /// 获取未同步的电子地图主档信息
        /// </summary>
        [OperationContract]
        List<UploadModel> GetUnuploadPlsMapList();

        /// <summary>
        /// 获取未上传的电子地图明细表的数据
        /// </summary>
        [OperationContract]
        List<UploadModel> GetUnuploadPlsNavMapList();

        /// <summary>
        /// 获取未同步的公司主档
        /// </summary>
        [OperationContract]
        List<UploadModel> GetUnuploadCompanyList();

        /// <summary>
        /// 获取未同步的访客主档
        /// </summary>
        [OperationContract]
        List<UploadModel> GetUnuploadGuestList();

        /// <summary>
        /// 获取未同步的用户主档
        /// </summary>
        [OperationContract]
        List<UploadModel> GetUnuploadUserList();

        /// <summary>
        /// 获取未同步的用户主档
        /// </summary>
        List<UploadModel> GetUnuploadUserListByAction(int action);

        /// <summary>
        /// 插入详情表的数据
        /// </summary>
        [OperationContract]
        bool InsertUploadUserData(UploadModel model);

        /// <summary>
        /// 获取未同步的部门主档
        /// </summary>
        [OperationContract]
        List<UploadModel> GetUnuploadDeptList();

        /// <summary>
        /// 获取未同步的相关信息
        /// </summary>
        [OperationContract]
        List<UploadModel> GetUnuploadInfos(string tableName, int maxCount);
    }
}
