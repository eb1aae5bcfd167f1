/*
 * Service layer for operator shift records: sign-in, sign-out, work-in and work-out. Each can be
 * fetched by sequence number, as the latest entry for an operator number or card number, as a list
 * by either of those, or by a condition model. It also reads pending work-out and hand-over
 * batches, sets upload and hand-over status, and reads or writes the operator table. Every method
 * forwards to one OperatorDao obtained lazily from ObjectFactory and adds no checks, so not-found
 * results, nulls and exceptions all come straight from the DAO.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Park.Operator
{
    public class OperatorBusiness : OperatorService
    {
        private OperatorDao _operatorDao;
        /// <summary>
        /// The DAO is created on the first access only and cached in _operatorDao for later calls.
        /// </summary>
        private OperatorDao OperatorDao
        {
            get
            {
                if (_operatorDao == null)
                {
                    _operatorDao = ObjectFactory.GetDao<OperatorDao>();
                }
                return _operatorDao;
            }
        }

        /// <summary>
        /// Single-record lookup by sequence number. Whatever the DAO returns when no record matches
        /// is passed back as is.
        /// </summary>
        public SignInModel GetSignIn(long seqNo)
        {
            return OperatorDao.GetSignIn(seqNo);
        }

        /// <summary>
        /// The "Last" variants return one model, while the matching "List" variants below return
        /// every record for the same key.
        /// </summary>
        public SignInModel GetLastSignInByOperNo(string operNo)
        {
            return OperatorDao.GetLastSignInByOperNo(operNo);
        }

        public SignInModel GetLastSignInByCardNo(string cardNo)
        {
            return OperatorDao.GetLastSignInByCardNo(cardNo);
        }

        public List<SignInModel> GetSignInListByOperNo(string operNo)
        {
            return OperatorDao.GetSignInListByOperNo(operNo);
        }

        public List<SignInModel> GetSignInListByCardNo(string cardNo)
        {
            return OperatorDao.GetSignInListByCardNo(cardNo);
        }

        /// <summary>
        /// Filtering is done entirely by the DAO from the condition model, and nothing is checked
        /// or defaulted here.
        /// </summary>
        public List<SignInModel> GetSignInList(SignInConditionModel condition)
        {
            return OperatorDao.GetSignInList(condition);
        }

        public SignOutModel GetSignOut(long seqNo)
        {
            return OperatorDao.GetSignOut(seqNo);
        }

        public SignOutModel GetLastSignOutByOperNo(string operNo)
        {
            return OperatorDao.GetLastSignOutByOperNo(operNo);
        }

        public SignOutModel GetLastSignOutByCardNo(string cardNo)
        {
            return OperatorDao.GetLastSignOutByCardNo(cardNo);
        }

        public List<SignOutModel> GetSignOutListByOperNo(string operNo)
        {
            return OperatorDao.GetSignOutListByOperNo(operNo);
        }

        public List<SignOutModel> GetSignOutListByCardNo(string cardNo)
        {
            return OperatorDao.GetSignOutListByCardNo(cardNo);
        }

        public List<SignOutModel> GetSignOutList(SignOutConditionModel condition)
        {
            return OperatorDao.GetSignOutList(condition);
        }

        /// <summary>
        /// The work-in methods follow the same pattern as sign-in and sign-out: by sequence number,
        /// latest by key, list by key, list by condition.
        /// </summary>
        public WorkInModel GetWorkIn(long seqNo)
        {
            return OperatorDao.GetWorkIn(seqNo);
        }

        public WorkInModel GetLastWorkInByOperNo(string operNo)
        {
            return OperatorDao.GetLastWorkInByOperNo(operNo);
        }

        public WorkInModel GetLastWorkInByCardNo(string cardNo)
        {
            return OperatorDao.GetLastWorkInByCardNo(cardNo);
        }

        public List<WorkInModel> GetWorkInListByOperNo(string operNo)
        {
            return OperatorDao.GetWorkInListByOperNo(operNo);
        }

        public List<WorkInModel> GetWorkInListByCardNo(string cardNo)
        {
            return OperatorDao.GetWorkInListByCardNo(cardNo);
        }

        public List<WorkInModel> GetWorkInList(WorkInConditionModel condition)
        {
            return OperatorDao.GetWorkInList(condition);
        }

        public WorkOutModel GetWorkOut(long seqNo)
        {
            return OperatorDao.GetWorkOut(seqNo);
        }

        public WorkOutModel GetLastWorkOutByOperNo(string operNo)
        {
            return OperatorDao.GetLastWorkOutByOperNo(operNo);
        }

        public WorkOutModel GetLastWorkOutByCardNo(string cardNo)
        {
            return OperatorDao.GetLastWorkOutByCardNo(cardNo);
        }

        public List<WorkOutModel> GetWorkOutListByOperNo(string operNo)
        {
            return OperatorDao.GetWorkOutListByOperNo(operNo);
        }

        public List<WorkOutModel> GetWorkOutListByCardNo(string cardNo)
        {
            return OperatorDao.GetWorkOutListByCardNo(cardNo);
        }

        /// <summary>
        /// This overload filters with a condition model, unlike the int overload below that caps a
        /// pending batch.
        /// </summary>
        public List<WorkOutModel> GetWorkOutList(WorkOutConditionModel condition)
        {
            return OperatorDao.GetWorkOutList(condition);
        }

        /// <summary>
        /// 查询下班记录列表。
        /// 查询上传状态为0，最大条数为maxCount条记录的下班信息。
        /// </summary>
        /// <param name="maxCount"></param>
        /// <returns></returns>
        public List<WorkOutModel> GetWorkOutList(int maxCount)
        {
            // maxCount goes to the DAO unchanged. Zero or negative values are not rejected here.
            return OperatorDao.GetWorkOutList(maxCount);
        }

        /// <summary>
        /// Takes the work ids of a processed batch and returns the DAO's success flag. The list is
        /// passed on as is, null included.
        /// </summary>
        public bool UpdateStatus(List<int> workIds)
        {
            return OperatorDao.UpdateStatus(workIds);
        }

        /// <summary>
        /// Marks one hand-over record by its exchange work id and returns the DAO's success flag.
        /// </summary>
        public bool UpdateHandOverStatus(int exchangeWorkId)
        {
            return OperatorDao.UpdateHandOverStatus(exchangeWorkId);
        }

        /// <summary>
        /// 查询交接记录列表。
        /// 查询状态为0，最大条数为maxCount条记录的收费员交接信息。
        /// </summary>
        /// <param name="maxCount"></param>
        /// <returns></returns>
        public List<HandOverModel> GetHandOver(int maxCount)
        {
            // Intended to be paired with UpdateHandOverStatus for each returned record, once that
            // record has been handled.
            return OperatorDao.GetHandOver(maxCount);
        }

        /// <summary>
        /// 1、查询上传状态(Upload)为0的操作员记录。
        /// 2、查询上传状态(Upload)为2，修改时间(UpdateDate)为设置的XX天前的记录
        /// 3、以上查询结果的并集。
        /// </summary>
        /// <returns>
        /// 表结构：
        /// OperId            int             操作员ID(主键)
        /// OperNo            nvarchar(40)	操作员账号
        /// Password          varchar(64)	操作员密码
        /// OperName          nvarchar(40)	操作员姓名
        /// Description       nchar(100)	描述
        /// Upload            int(4)	操作员信息上传状态	//0-待上传，1-已上传平台，2-已下发到子系统
        /// AuthSet           Char(30)	该柜员的权限级别	//五级权限，每位0-不开放，1-开放
        /// AreaId            int         [New] 停车场ID
        /// </returns>
        public DataTable GetOperator()
        {
            // The DataTable comes straight from the DAO, and its columns follow the layout in the
            // summary above.
            return OperatorDao.GetOperator();
        }

        /// <summary>
        /// 所有通过WebAPI下发的操作员信息(主要是密码信息的更新：修改收费员密码功能)一定要先确保本地数据库的操作员信息最
        /// 新，保证本地接收数据的时间不会超前于平台。
        /// </summary>
        /// <param name="dt"></param>
        public void SetOperator(DataTable dt)
        {
            // The table is handed to the DAO unchanged, so the timing rule in the summary is left
            // to the caller and the DAO.
            OperatorDao.SetOperator(dt);
        }
    }
}
