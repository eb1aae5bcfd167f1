using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Pub.Sync.HstParkRecord
{
    /// <summary>
    /// 同步停车记录信息服务接口
    /// </summary>
    [ServiceContract]
    public interface HstParkRecordService
    {
        /// <summary>
        /// 修改上传成功的状态
        /// </summary>
        /// <param name="model">停车记录同步的Model实体对象</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int UpdateHstParkRecordSuccess(HstParkRecordModel model);

        /// <summary>
        /// 修改上传成功的状态
        /// </summary>
        /// <param name="list">停车记录同步的集合对象</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "UpdateHstParkRecordListSuccess")]
        int UpdateHstParkRecordSuccess(List<HstParkRecordModel> list);

        /// <summary>
        /// 获取未上传的停车记录数据集合
        /// </summary>
        /// <returns>未上传的停车记录表数据模型集合</returns>
        [OperationContract]
        List<HstParkRecordModel> GetUnuploadList();

        /// <summary>
        /// 修改有效期内的上传成功的状态
        /// </summary>
        /// <param name="model">停车记录同步的Model实体对象</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int UpdateHisHstParkRecordSuccess(HstParkRecordModel model);

        /// <summary>
        /// 修改有效期内的上传成功的状态
        /// </summary>
        /// <param name="list">停车记录同步的集合对象</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "UpdateHisHstParkRecordListSuccess")]
        int UpdateHisHstParkRecordSuccess(List<HstParkRecordModel> list);

        /// <summary>
        /// 获取未上传的停车记录数据集合
        /// </summary>
        /// <returns>未上传的停车记录表数据模型集合</returns>
        [OperationContract]
        List<HstParkRecordModel> GetUnuploadHisList();
    }
}
