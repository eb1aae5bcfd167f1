/*
 * Checks whether a manual-open record exists for a given NearCardInId by counting matching
 * Park_ManualOpen rows.
 */
using System;
using tordenia.os.Util;
using System.Data;

namespace tordenia.os.Park.AbnormalData
{
    public class ManualOpenDaoSqlServer : DaoBase, ManualOpenDao, DBResultSetProcessor
    {
        #region DBResultSetProcessor Members

        public object ProcessResultSet(DataRow row)
        {
            return null;
        }

        #endregion

        public bool ExistManualOpen(long cardInid)
        {
            // The ID is a long that is formatted straight into the SQL without quotes, and any
            // count above zero yields true.
            object value = DBAccessor.ExecuteScalar(string.Format("select count(*) from Park_ManualOpen where NearCardInId={0}", cardInid));
            return Convert.ToInt32(value) > 0;
        }
    }
}
