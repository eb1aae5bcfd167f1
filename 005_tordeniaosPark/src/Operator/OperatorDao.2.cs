using System.Collections.Generic;
using System.Data;

namespace tordenia.os.Park.Operator {
    /// <summary>
    /// 操作员DAO接口
    /// </summary>
    public interface OperatorDao {
        /////////////////////////////////////////////////////////////////
        ///// 上班主表查询方法

        SignInModel GetSignIn(long seqNo);
        /// <summary>
        /// The "Last" reads return the single most recent sign-in for that operator or card.
        /// </summary>
        SignInModel GetLastSignInByOperNo(string operNo);
        /// <summary>
        /// Same as above, keyed by card number instead of operator number.
        /// </summary>
        SignInModel GetLastSignInByCardNo(string cardNo);

        /// <summary>
        /// The list forms return every matching sign-in, not only the latest.
        /// </summary>
        List<SignInModel> GetSignInListByOperNo(string operNo);
        /// <summary>
        /// Keyed by card number.
        /// </summary>
        List<SignInModel> GetSignInListByCardNo(string cardNo);
        /// <summary>
        /// The condition model carries the filters.
        /// </summary>
        List<SignInModel> GetSignInList(SignInConditionModel condition);
        /////////////////////////////////////////////////////////////////
        ///// 下班主表方法 

        SignOutModel GetSignOut(long seqNo);
        /// <summary>
        /// Most recent sign-out for the operator.
        /// </summary>
        SignOutModel GetLastSignOutByOperNo(string operNo);
        /// <summary>
        /// Most recent sign-out for the card.
        /// </summary>
        SignOutModel GetLastSignOutByCardNo(string cardNo);

        /// <summary>
        /// All sign-outs for the operator.
        /// </summary>
        List<SignOutModel> GetSignOutListByOperNo(string operNo);
        /// <summary>
        /// All sign-outs for the card.
        /// </summary>
        List<SignOutModel> GetSignOutListByCardNo(string cardNo);
        /// <summary>
        /// Sign-outs filtered by the condition model.
        /// </summary>
        List<SignOutModel> GetSignOutList(SignOutConditionModel condition);



        /////////////////////////////////////////////////////////////////
        ///// 交接班（关联表Signin、Signout）主表查询方法


        WorkInModel GetWorkIn(long seqNo);
        /// <summary>
        /// The WorkIn reads mirror the SignIn reads, but over the shift-handover records.
        /// </summary>
        WorkInModel GetLastWorkInByOperNo(string operNo);
        /// <summary>
        /// Latest handover-in keyed by card.
        /// </summary>
        WorkInModel GetLastWorkInByCardNo(string cardNo);

        /// <summary>
        /// All handover-ins for the operator.
        /// </summary>
        List<WorkInModel> GetWorkInListByOperNo(string operNo);
        /// <summary>
        /// All handover-ins for the card.
        /// </summary>
        List<WorkInModel> GetWorkInListByCardNo(string cardNo);
        /// <summary>
        /// Handover-ins filtered by the condition model.
        /// </summary>
        List<WorkInModel> GetWorkInList(WorkInConditionModel condition);


        /// <summary>
        /// The WorkOut reads mirror the WorkIn reads.
        /// </summary>
        WorkOutModel GetWorkOut(long seqNo);
        /// <summary>
        /// Latest handover-out for the operator.
        /// </summary>
        WorkOutModel  GetLastWorkOutByOperNo(string operNo);
        /// <summary>
        /// Latest handover-out for the card.
        /// </summary>
        WorkOutModel GetLastWorkOutByCardNo(string cardNo);

        /// <summary>
        /// All handover-outs for the operator.
        /// </summary>
        List<WorkOutModel> GetWorkOutListByOperNo(string operNo);
        /// <summary>
        /// All handover-outs for the card.
        /// </summary>
        List<WorkOutModel> GetWorkOutListByCardNo(string cardNo);
        /// <summary>
        /// Handover-outs filtered by the condition model.
        /// </summary>
        List<WorkOutModel> GetWorkOutList(WorkOutConditionModel condition);

        /// <summary>
        /// Overload that caps the result at maxCount rows, not filtered by a condition.
        /// </summary>
        List<WorkOutModel> GetWorkOutList(int maxCount);

        /// <summary>
        /// Updates status for a batch of work ids in one call. The bool reports the outcome.
        /// </summary>
        bool UpdateStatus(List<int> workIds);

        /// <summary>
        /// Marks one handover, by its exchange work id, in a single call.
        /// </summary>
        bool UpdateHandOverStatus(int exchangeWorkId);

        /// <summary>
        /// Returns at most maxCount handover records.
        /// </summary>
        List<HandOverModel> GetHandOver(int maxCount);

         
        /// <summary>
        /// Returns operator data as a raw DataTable, not as models.
        /// </summary>
        DataTable GetOperator();

        /// <summary>
        /// Writes operator data back from a DataTable. Its columns must match what GetOperator
        /// returns.
        /// </summary>
        void SetOperator(DataTable dt);
    }
}
