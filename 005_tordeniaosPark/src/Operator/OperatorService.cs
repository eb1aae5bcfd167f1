using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
using tordenia.os.Common;

namespace tordenia.os.Park.Operator
{
    /// <summary>
    /// 操作员功能操作相关接口
    /// </summary>
    [ServiceContract]
    public interface OperatorService
    {
        /// <summary>
        /// 获得签入信息
        /// </summary>
        [OperationContract]
        SignInModel GetSignIn(long seqNo);

        /// <summary>
        /// 获取操作员最后登录时间信息（通过操作员编号最后的登录时间）
        /// </summary>
        [OperationContract]
        SignInModel GetLastSignInByOperNo(string operNo);

        /// <summary>
        /// 获取操作员最后登录时间信息（通过卡号最后的登录时间）
        /// </summary>
        [OperationContract]
        SignInModel GetLastSignInByCardNo(string cardNo);

        /// <summary>
        /// 获取某个时间段的登录信息（通过操作员编号）
        /// </summary>
        [OperationContract]
        List<SignInModel> GetSignInListByOperNo(string operNo);

        /// <summary>
        /// 获取某个时间段的登录信息（通过卡号）
        /// </summary>

        [OperationContract]
        List<SignInModel> GetSignInListByCardNo(string cardNo);

        /// <summary>
        /// 获取登录账号信息列表
        /// </summary>
        [OperationContract]
        List<SignInModel> GetSignInList(SignInConditionModel condition);

        /// <summary>
        /// 获取证签出信息（通过签出编号）
        /// </summary>
        [OperationContract]
        SignOutModel GetSignOut(long seqNo);

        /// <summary>
        /// 获取操作员退出时间的信息（通过操作员编号）
        /// </summary>
        [OperationContract]
        SignOutModel GetLastSignOutByOperNo(string operNo);

        /// <summary>
        /// 获取操作员退出时间的信息（通过卡号）
        /// </summary>
        [OperationContract]
        SignOutModel GetLastSignOutByCardNo(string cardNo);

        /// <summary>
        /// 获取操作员退出时间的信息列表（通过操作员编号的信息列表）
        /// </summary>
        [OperationContract]
        List<SignOutModel> GetSignOutListByOperNo(string operNo);

        /// <summary>
        /// 获取操作员退出时间的信息列表（通过卡号的信息列表）
        /// </summary>
        [OperationContract]
        List<SignOutModel> GetSignOutListByCardNo(string cardNo);

        /// <summary>
        /// 获取退出信息列表
        /// </summary>
        [OperationContract]
        List<SignOutModel> GetSignOutList(SignOutConditionModel condition);

        /// <summary>
        /// 获取上班登录信息（通过单个序列号的信息）
        /// </summary>
        [OperationContract]
        WorkInModel GetWorkIn(long seqNo);

        /// <summary>
        /// 获取上班信息（通过操作员编号最后一条上班信息）
        /// </summary>
        [OperationContract]
        WorkInModel GetLastWorkInByOperNo(string operNo);

        /// <summary>
        /// 获取上班信息（通过卡号的最后一条信息）
        /// </summary>
        [OperationContract]
        WorkInModel GetLastWorkInByCardNo(string cardNo);

        /// <summary>
        /// 获取上班信息列表（通过操作员编号的信息列表）
        /// </summary>
        [OperationContract]
        List<WorkInModel> GetWorkInListByOperNo(string operNo);

        /// <summary>
        /// 获取上班信息（通过卡号获取上班信息列表）
        /// </summary>
        [OperationContract]
        List<WorkInModel> GetWorkInListByCardNo(string cardNo);

        /// <summary>
        /// 获取上班信息（通过获取上班信息实体所有列表）
        /// </summary>
        [OperationContract]
        List<WorkInModel> GetWorkInList(WorkInConditionModel condition);

        /// <summary>
        /// 获取下班信息的单个实体（通过下班序列号）
        /// </summary>
        [OperationContract]
        WorkOutModel GetWorkOut(long seqNo);

        /// <summary>
        /// 获取下班信息的单个实体（通过操作员编号最新一条信息）
        /// </summary>
        [OperationContract]
        WorkOutModel GetLastWorkOutByOperNo(string operNo);

        /// <summary>
        /// 获取下班信息的单个实体（通过卡号最新一条信息）
        /// </summary>
        [OperationContract]
        WorkOutModel GetLastWorkOutByCardNo(string cardNo);

        /// <summary>
        /// 获取下班信息的列表（通过操作员编号的下班信息列表）
        /// </summary>
        [OperationContract]
        List<WorkOutModel> GetWorkOutListByOperNo(string operNo);

        /// <summary>
        /// 获取下班信息的列表（通过卡号的下班信息列表）
        /// </summary>
        [OperationContract]
        List<WorkOutModel> GetWorkOutListByCardNo(string cardNo);

        /// <summary>
        /// 获取下班信息列表（通过条件实体的下班信息列表）
        /// </summary>
        [OperationContract]
        List<WorkOutModel> GetWorkOutList(WorkOutConditionModel condition);

        /// <summary>
        /// Returns up to maxCount sign-off (work-out) records. This overload has no
        /// [OperationContract], so it is not part of the WCF contract and remote clients cannot
        /// call it. Only the condition-based GetWorkOutList is exposed. WCF rejects two operations
        /// with the same name in one contract. Exposing this overload as well would therefore need
        /// a distinct Name on the attribute. Otherwise the service host fails when it loads the
        /// contract.
        /// </summary>
        List<WorkOutModel> GetWorkOutList(int maxCount);
        /// <summary>
        /// 确认交接更改状态
        /// </summary>
        [OperationContract]
        bool UpdateStatus(List<int> workIds);

        /// <summary>
        /// 确认交接更改状态
        /// </summary>
        /// <param name="exchangeWorkId">交班编号</param>
        [OperationContract]
        bool UpdateHandOverStatus(int exchangeWorkId);

        /// <summary>
        /// 获取交班列表
        /// </summary>
        /// <param name="maxCount">页数</param>
        [OperationContract]
        List<HandOverModel> GetHandOver(int maxCount);

        /// <summary>
        /// 获取操作员信息列表
        /// </summary>
        DataTable GetOperator();

        /// <summary>
        /// 更新操作员操作记录表
        /// </summary>
        /// <param name="dt">操作员数据</param>
        void SetOperator(DataTable dt);
    }
}
