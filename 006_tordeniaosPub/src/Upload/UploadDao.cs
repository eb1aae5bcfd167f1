using System.Collections.Generic;

namespace tordenia.os.Pub.Upload
{
    /// <summary>
    /// 主档同步管理器
    /// Data-access side of uploads to the central platform. DBType is a settable property, so the
    /// same instance serves whichever database type is set on it.
    /// </summary>
    public interface UploadDao
    {
        /// <summary>
        /// 数据库类型
        /// </summary>
        Util.DBType DBType { get; set; }

        //SQLServer数据库保存上传成功
        int SaveUploadSuccess(UploadModel uploadModel);

        //PKV数据库保存上传成功
        int SaveUploadSuccessByPkv(UploadModel uploadModel);

        /// <summary>
        /// 删除PKV中重复的数据
        /// </summary>
        int DeleteRepeatData();

        /// <summary>
        /// 获取未同步的会员主档信息
        /// </summary>
        List<UploadModel> GetUnuploadVipMemberList();

        /// <summary>
        /// 获取未同步的设备主档信息
        /// </summary>
        List<UploadModel> GetUnuploadDeviceList(int maxCount = 0);

        /// <summary>
        /// 获取未同步的新的设备主档信息
        /// </summary>
        List<UploadModel> GetUnuploadNewDeviceList();

        /// <summary>
        /// 获取未同步的电子地图主档信息
        /// </summary>
        List<UploadModel> GetUnuploadPlsMapList();

        /// <summary>
        /// 获取未上传的电子地图明细表的数据
        /// </summary>
        List<UploadModel> GetUnuploadPlsNavMapList();

        /// <summary>
        /// 获取未同步的公司主档
        /// </summary>
        List<UploadModel> GetUnuploadCompanyList();

        /// <summary>
        /// 获取未同步的访客主档
        /// </summary>
        List<UploadModel> GetUnuploadGuestList();

        /// <summary>
        /// 获取未同步的用户主档
        /// </summary>
        List<UploadModel> GetUnuploadUserList();

        /// <summary>
        /// 获取未同步的用户信息
        /// </summary>
        List<UploadModel> GetUnuploadUserList(int action);

        /// <summary>
        /// 插入需要同步的用户信息
        /// </summary>
        bool InsertUploadUserData(UploadModel model);

        /// <summary>
        /// 获取未同步的部门主档
        /// </summary>
        List<UploadModel> GetUnuploadDeptList();

        /// <summary>
        /// 获取未同步的相关信息
        /// </summary>
        List<UploadModel> GetUnuploadInfos(string tableName, int maxCount);
    }
}
