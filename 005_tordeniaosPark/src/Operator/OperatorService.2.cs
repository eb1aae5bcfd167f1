using System.Collections.Generic;
using System.ServiceModel;
using System.Data;

namespace tordenia.os.Park.Operator {
    /// <summary>
    /// WCF contract for operator shift records. It mirrors OperatorDao, but not every member is
    /// exposed.
    /// </summary>
    [ServiceContract]
    public interface OperatorService {
        
        /////////////////////////////////////////////////////////////////
        ///// 上班主表查询

        [OperationContract]
        SignInModel GetSignIn(long seqNo);

        /// <summary>
        /// Latest sign-in for the operator, exposed over WCF.
        /// </summary>
        [OperationContract]
        SignInModel GetLastSignInByOperNo(string operNo);
        /// <summary>
        /// Latest sign-in for the card, exposed over WCF.
        /// </summary>
        [OperationContract]
        SignInModel GetLastSignInByCardNo(string cardNo);

        /// <summary>
        /// All sign-ins for the operator.
        /// </summary>
        [OperationContract]
        List<SignInModel> GetSignInListByOperNo(string operNo);

        /// <summary>
        /// All sign-ins for the card.
        /// </summary>
        [OperationContract]
        List<SignInModel> GetSignInListByCardNo(string cardNo);


        /// <summary>
        /// Sign-ins filtered by the condition model.
        /// </summary>
        [OperationContract]
        List<SignInModel> GetSignInList(SignInConditionModel condition);


        /////////////////////////////////////////////////////////////////
        ///// 下班主表方法 

        [OperationContract]
        SignOutModel GetSignOut(long seqNo);
        /// <summary>
        /// Latest sign-out for the operator.
        /// </summary>
        [OperationContract]
        SignOutModel GetLastSignOutByOperNo(string operNo);
        /// <summary>
        /// Latest sign-out for the card.
        /// </summary>
        [OperationContract]
        SignOutModel GetLastSignOutByCardNo(string cardNo);

        /// <summary>
        /// All sign-outs for the operator.
        /// </summary>
        [OperationContract]
        List<SignOutModel> GetSignOutListByOperNo(string operNo);
        /// <summary>
        /// All sign-outs for the card.
        /// </summary>
        [OperationContract]
        List<SignOutModel> GetSignOutListByCardNo(string cardNo);
        /// <summary>
        /// Sign-outs filtered by the condition model.
        /// </summary>
        [OperationContract]
        List<SignOutModel> GetSignOutList(SignOutConditionModel condition);



        /////////////////////////////////////////////////////////////////
        ///// 交接班（关联表Signin、Signout）

        [OperationContract]
        WorkInModel GetWorkIn(long seqNo);
        /// <summary>
        /// Latest handover-in for the operator.
        /// </summary>
        [OperationContract]
        WorkInModel GetLastWorkInByOperNo(string operNo);
        /// <summary>
        /// Latest handover-in for the card.
        /// </summary>
        [OperationContract]
        WorkInModel GetLastWorkInByCardNo(string cardNo);
        /// <summary>
        /// All handover-ins for the operator.
        /// </summary>
        [OperationContract]
        List<WorkInModel> GetWorkInListByOperNo(string operNo);
        /// <summary>
        /// All handover-ins for the card.
        /// </summary>
        [OperationContract]
        List<WorkInModel> GetWorkInListByCardNo(string cardNo);
        /// <summary>
        /// Handover-ins filtered by the condition model.
        /// </summary>
        [OperationContract]
        List<WorkInModel> GetWorkInList(WorkInConditionModel condition);

        /// <summary>
        /// One handover-out by sequence number.
        /// </summary>
        [OperationContract]
        WorkOutModel GetWorkOut(long seqNo);
        /// <summary>
        /// Latest handover-out for the operator.
        /// </summary>
        [OperationContract]
        WorkOutModel GetLastWorkOutByOperNo(string operNo);
        /// <summary>
        /// Latest handover-out for the card.
        /// </summary>
        [OperationContract]
        WorkOutModel GetLastWorkOutByCardNo(string cardNo);
        /// <summary>
        /// All handover-outs for the operator.
        /// </summary>
        [OperationContract]
        List<WorkOutModel> GetWorkOutListByOperNo(string operNo);
        /// <summary>
        /// All handover-outs for the card.
        /// </summary>
        [OperationContract]
        List<WorkOutModel> GetWorkOutListByCardNo(string cardNo);
        /// <summary>
        /// This is the only GetWorkOutList exposed over WCF. WCF does not allow two operations with
        /// the same name unless one is given its own Name.
        /// </summary>
        [OperationContract]
        List<WorkOutModel> GetWorkOutList(WorkOutConditionModel condition);


        /// <summary>
        /// Has no OperationContract, so it stays off the wire. That avoids clashing with the
        /// exposed overload above.
        /// </summary>
        List<WorkOutModel> GetWorkOutList(int maxCount);

        /// <summary>
        /// The whole list of ids is sent in a single request.
        /// </summary>
        [OperationContract]
        bool UpdateStatus(List<int> workIds);

        /// <summary>
        /// Exposed counterpart of OperatorDao.UpdateHandOverStatus.
        /// </summary>
        [OperationContract]
        bool UpdateHandOverStatus(int exchangeWorkId);

        /// <summary>
        /// Returns at most maxCount handover records.
        /// </summary>
        [OperationContract]
        List<HandOverModel> GetHandOver(int maxCount);

        /// <summary>
        /// Not exposed over WCF, so only in-process callers get the DataTable.
        /// </summary>
        DataTable GetOperator();

        /// <summary>
        /// Not exposed. Only in-process callers can write operator data through it.
        /// </summary>
        void SetOperator(DataTable dt);
    }
}
