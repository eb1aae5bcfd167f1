using System.Collections.Generic;
using System.Data;
using tordenia.os.Common;
using tordenia.os.Pub;

namespace tordenia.os.Park.Operator
{
    /// <summary>
    /// 操作员相关操作接口
    /// 操作员DAO接口
    /// </summary>
    public interface OperatorDao
    {
        /// <summary>
        /// 获得签入信息
        /// </summary>
        /// <param name="seqNo">签入编号</param>
        SignInModel GetSignIn(long seqNo);

        /// <summary>
        /// 获取操作员最后登录时间信息（通过操作员编号最后的登录时间）
        /// </summary>
        /// <param name="operNo">操作员编号</param>
        SignInModel GetLastSignInByOperNo(string operNo);

        /// <summary>
        /// 获取操作员最后登录时间信息（通过卡号最后的登录时间）
        /// </summary>
        /// <param name="cardNo">卡号</param>
        SignInModel GetLastSignInByCardNo(string cardNo);

        /// <summary>
        /// 获取某个时间段的登录信息（通过操作员编号）
        /// </summary>
        /// <param name="operNo">操作员编号</param>
        List<SignInModel> GetSignInListByOperNo(string operNo);
        
        /// <summary>
        /// 获取某个时间段的登录信息（通过卡号）
        /// </summary>
        /// <param name="cardNo">卡号</param>
        List<SignInModel> GetSignInListByCardNo(string cardNo);

        /// <summary>
        /// 获取登录账号信息列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        List<SignInModel> GetSignInList(SignInConditionModel condition);

        /// <summary>
        /// 获取证签出信息（通过签出编号）
        /// </summary>
        /// <param name="seqNo">签出编号</param>
        SignOutModel GetSignOut(long seqNo);

        /// <summary>
        /// 获取操作员退出时间的信息（通过操作员编号）
        /// </summary>
        /// <param name="operNo">操作员编号</param>
        SignOutModel GetLastSignOutByOperNo(string operNo);

        /// <summary>
        /// 获取操作员退出时间的信息（通过卡号）
        /// </summary>
        /// <param name="cardNo">卡号</param>
        SignOutModel GetLastSignOutByCardNo(string cardNo);

        /// <summary>
        /// 获取操作员退出时间的信息列表（通过操作员编号的信息列表）
        /// </summary>
        /// <param name="operNo">操作员编号</param>
        List<SignOutModel> GetSignOutListByOperNo(string operNo);

        /// <summary>
        /// 获取操作员退出时间的信息列表（通过卡号的信息列表）
        /// </summary>
        /// <param name="cardNo">卡号</param>
        List<SignOutModel> GetSignOutListByCardNo(string cardNo);

        /// <summary>
        /// 获取退出信息列表
        /// </summary>
        /// <param name="condition">退出条件实体类</param>
        List<SignOutModel> GetSignOutList(SignOutConditionModel condition);

        /// <summary>
        /// 获取上班登录信息（通过单个序列号的信息）
        /// </summary>
        /// <param name="seqNo">序列号</param>
        WorkInModel GetWorkIn(long seqNo);

        /// <summary>
        /// 获取上班信息（通过操作员编号最后一条上班信息）
        /// </summary>
        /// <param name="operNo">操作员编号</param>
        WorkInModel GetLastWorkInByOperNo(string operNo);

        /// <summary>
        /// 获取上班信息（通过卡号的最后一条信息）
        /// </summary>
        /// <param name="cardNo">卡号</param>
        WorkInModel GetLastWorkInByCardNo(string cardNo);

        /// <summary>
        /// 获取上班信息列表（通过操作员编号的信息列表）
        /// </summary>
        /// <param name="operNo">操作员编号</param>
        List<WorkInModel> GetWorkInListByOperNo(string operNo);

        /// <summary>
        /// 获取上班信息（通过卡号获取上班信息列表）
        /// </summary>
        /// <param name="cardNo">卡号</param>
        List<WorkInModel> GetWorkInListByCardNo(string cardNo);

        /// <summary>
        /// 获取上班信息（通过获取上班信息实体所有列表）
        /// </summary>
        /// <param name="condition">上班信息实体</param>
        List<WorkInModel> GetWorkInList(WorkInConditionModel condition);

        /// <summary>
        /// 获取下班信息的单个实体（通过下班序列号）
        /// </summary>
        /// <param name="seqNo">下班序列号</param>
        WorkOutModel GetWorkOut(long seqNo);

        /// <summary>
        /// 获取下班信息的单个实体（通过操作员编号最新一条信息）
        /// </summary>
        /// <param name="operNo">操作员编号</param>
        WorkOutModel GetLastWorkOutByOperNo(string operNo);

        /// <summary>
        /// 获取下班信息的单个实体（通过卡号最新一条信息）
        /// </summary>
        /// <param name="cardNo">卡号</param>
        WorkOutModel GetLastWorkOutByCardNo(string cardNo);

        /// <summary>
        /// 获取下班信息的列表（通过操作员编号的下班信息列表）
        /// </summary>
        /// <param name="operNo">操作员编号</param>
        List<WorkOutModel> GetWorkOutListByOperNo(string operNo);

        /// <summary>
        /// 获取下班信息的列表（通过卡号的下班信息列表）
        /// </summary>
        /// <param name="cardNo">卡号</param>
        List<WorkOutModel> GetWorkOutListByCardNo(string cardNo);

        /// <summary>
        /// 获取下班信息列表（通过条件实体的下班信息列表）
        /// </summary>
        /// <param name="condition">实体条件信息</param>
        List<WorkOutModel> GetWorkOutList(WorkOutConditionModel condition);

        /// <summary>
        /// 获取下班信息列表
        /// </summary>
        /// <param name="maxCount">最大条数</param>
        List<WorkOutModel> GetWorkOutList(int maxCount);

        /// <summary>
        /// 确认交接更改状态
        /// </summary>
        /// <param name="workIds">序列号编号数组</param>
        bool UpdateStatus(List<int> workIds);

        /// <summary>
        /// 确认交接更改状态
        /// </summary>
        /// <param name="exchangeWorkId">交班编号</param>
        bool UpdateHandOverStatus(int exchangeWorkId);

        /// <summary>
        /// 获取交班列表
        /// </summary>
        /// <param name="maxCount">页数</param>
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
