/*
 * Allocates the next unused user number from a counter row in Sys_InfoSet, where SysType is
 * 'System' and ItemName is 'MaxUserNo'. The public override reads the counter under a lock and
 * advances it. The private overload then steps past every number for which ExistUser is true. The
 * chosen number is written back as the new counter and returned. An empty counter starts from
 * MinUserNo and inserts the row, while a non-numeric counter restarts at MinUserNo and updates the
 * existing row.
 */
using TordeNia.Common.Data;

namespace ALROREN.Pub.User
{
    /// <summary>
    /// 特种SQLSERVER
    /// </summary>
    public class UserDaoCsSqlServer : UserDaoSqlServer
    {
        /// <summary>
        /// 增删改查构造函数，继承父类构造函数
        /// </summary>
        /// <param name="db">数据库链接访问对象</param>
        public UserDaoCsSqlServer(DbContext db)
            : base(db)
        {
        }

        /// <summary>
        /// 取得新的用户编号
        /// </summary>
        /// <returns></returns>
        public override string GetNewUserNo()
        {
            // The read, the advance and the write-back all run inside one lock, so concurrent
            // callers in this process cannot get the same number.
            lock (_lockNewUserNo)
            {
                bool isNew = false;
                string newUserNo = Db.GetSingle<string>("Select ItemValue from Sys_InfoSet where SysType='System' and ItemName='MaxUserNo'");
                if (string.IsNullOrEmpty(newUserNo))
                {
                    newUserNo = MinUserNo;
                    isNew = true;
                }
                else
                {
                    int currentUserNo = 0;
                    // Example: a stored "1005" becomes "1006"; if 1006 exists and 1007 does not,
                    // 1007 is both stored and returned.
                    if (int.TryParse(newUserNo, out currentUserNo))
                    {
                        currentUserNo++;
                        newUserNo = currentUserNo.ToString();
                    }
                    else
                    {
                        newUserNo = MinUserNo;
                    }
                }
                //检测是否存在
                newUserNo = GetNewUserNo(newUserNo);
                // isNew is set only when no counter value was read, so the insert creates the row
                // once; in every other case the existing row is updated.
                if (isNew)
                {
                    Db.Excute(string.Format("insert into Sys_InfoSet(SysType,ItemName,ItemValue) values('System','MaxUserNo','{0}')", newUserNo));
                }
                else
                {
                    Db.Excute(string.Format("update Sys_InfoSet set ItemValue='{0}' where SysType='System' and ItemName='MaxUserNo'", newUserNo));
                }
                return newUserNo;
            }
        }

        /// <summary>
        /// 如果存在递归获取下一个
        /// </summary>
        /// <param name="userNo">如果存在递归获取下一个</param>
        /// <returns></returns>
        private string GetNewUserNo(string userNo)
        {
            if (!ExistUser(userNo))
            {
                return userNo ;
            }
            else
            {
                int currentUserNo = 0;
                if (int.TryParse(userNo, out currentUserNo))
                {
                    currentUserNo++;
                    userNo = currentUserNo.ToString();
                }
                else
                {
                    // A number that exists and is not numeric restarts the search from MinUserNo.
                    userNo = MinUserNo;
                }
                return GetNewUserNo(userNo);
            }
        }
    }
}
