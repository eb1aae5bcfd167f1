using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Park.Dalrobex
{
    /// <summary>
    /// WCF服务接口
    /// </summary>
    [ServiceContract]
    public interface DalrobexService
    {

        #region 用户人员、车辆等信息操作同步接口

        /// <summary>
        /// 批量保存个人车辆信息
        /// </summary>
        /// <param name="person"></param>
        [OperationContract]
        void SavePersonInfos(List<PersonInfo> person);

        /// <summary>
        /// 批量保存班次信息
        /// </summary>
        /// <param name="classInfos"></param>
        [OperationContract]
        void SaveClassInfos(List<ClassInfo> classInfos);

        /// <summary>
        /// 批量保存请假信息
        /// </summary>
        /// <param name="leaveInfos"></param>
        [OperationContract]
        void SaveLeaveInfos(List<LeaveInfo> leaveInfos);

        /// <summary>
        /// 批量保存外出信息
        /// </summary>
        /// <param name="freeOutInfos"></param>
        [OperationContract]
        void SaveFreeOutInfos(List<FreeOutInfo> freeOutInfos);

        /// <summary>
        /// 批量删除无效班次
        /// </summary>
        [OperationContract]
        void DeleteInvalidClassInfos();

        /// <summary>
        /// 批量删除无效请假
        /// </summary>
        [OperationContract]
        void DeleteInvalidLeaveInfos();

        /// <summary>
        /// 批量删除请假
        /// </summary>
        /// <param name="idList"></param>
        [OperationContract]
        void DeleteLeaveInfos(List<int> idList);

        /// <summary>
        /// 批量删除无效外出
        /// </summary>
        [OperationContract]
        void DeleteInvalidFreeOutInfos();

        /// <summary>
        /// 批量删除外出
        /// </summary>
        /// <param name="idList"></param>
        [OperationContract]
        void DeleteFreeOutInfos(List<int> idList);

        #endregion

        #region 用户人员、车辆等数据查询接口

        /// <summary>
        /// 获取个人车辆信息列表
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<PersonInfo> GetPersonInfos();

        /// <summary>
        /// 获取离职个人车辆信息列表
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<PersonInfo> GetQuitPersonInfos();

        /// <summary>
        /// 获取班次信息列表
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<ClassInfo> GetClassInfos();

        /// <summary>
        /// 获取请假信息列表
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<LeaveInfo> GetLeaveInfos();

        /// <summary>
        /// 获取外出信息列表
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<FreeOutInfo> GetFreeOutInfos();

        /// <summary>
        /// 获取人脸识别个人车辆信息列表
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<PersonInfo> GetFacePersonInfos();

        /// <summary>
        /// 获取人脸识别班次信息列表
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<ClassInfo> GetFaceClassInfos();

        /// <summary>
        /// 获取人脸识别有效班次信息列表
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<ClassInfo> GetValidFaceClassInfos();

        /// <summary>
        /// 获取人脸识别请假信息列表
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<LeaveInfo> GetFaceLeaveInfos();

        /// <summary>
        /// 获取人脸识别有效请假信息列表
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<LeaveInfo> GetValidFaceLeaveInfos();

        /// <summary>
        /// 获取人脸识别外出信息列表
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<FreeOutInfo> GetFaceFreeOutInfos();        

        /// <summary>
        /// 获取人脸识别有效外出信息列表
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<FreeOutInfo> GetValidFaceFreeOutInfos();

        #endregion
    }
}
