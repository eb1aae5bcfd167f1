/*
 * Reads a user's shake area entries by joining Cat_ShakeAreaList to Cat_ShakeInfo on ShakeID and
 * filtering on the owning UserID. ShakeAreaProcessResultSet turns the rows into models.
 */
using System;
using System.Data;
using System.Text;
using tordenia.os.Util;

namespace tordenia.os.CATone.Shake
{
    /// <summary>
    /// Mssql服务器的摇一摇数据操作类
    /// </summary>
    public partial class ShakeDaoSqlServer : DaoBase, ShakeDao, DBResultSetProcessor
    {

#region DBResultSetProcessor 实现

        #endregion

        #region ShakeDAO 成员

        protected const string SQL_GET = "SELECT a.UserID,a.ShakeID,a.DeviceSN,a.CDateTime,a.LMDateTime " +
                                         "FROM Cat_ShakeInfo a";

        private const string SQL_GET_AREA = "SELECT a.ShakeID,a.AreaID,a.Mobile,a.CDateTime,a.LMDateTime " +
                                            "FROM Cat_ShakeAreaList a";

        public System.Collections.Generic.List<ShakeAreaModel> GetShakeAreaList(int userId)
        {
            // The join is written by appending to SQL_GET_AREA; for userId 42 the tail reads "FROM
            // Cat_ShakeAreaList a,Cat_ShakeInfo b WHERE a.ShakeID=b.ShakeID AND b.UserId=42".
            return DBAccessor.Query<ShakeAreaModel>(
                string.Format("{0},Cat_ShakeInfo b WHERE a.ShakeID=b.ShakeID AND b.UserId={1}", SQL_GET_AREA,
                    userId),
                new ShakeAreaProcessResultSet());
        }

        #endregion
    }
}
