/*
 * Reads every row of the Pub_Code table and maps each row to a PubCodeModel. GetAllPubCode passes
 * the query and this object to DBAccessor.Query, so the same class acts as both the data access
 * object and the row mapper. It keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using tordenia.os.Util;

namespace tordenia.os.Pub.Code
{
    public class PubCodeDaoSqlServer : DaoBase, PubCodeDao, DBResultSetProcessor
    {
        /// <summary>
        /// 系统代码查询
        /// </summary>
        const string SQL_GET = "select * from Pub_Code";

        #region DBResultSetProcessor 成员

        /// <summary>
        /// Each column is copied only when it is not DBNull, so a null column leaves that model
        /// property at its default. The row must contain all thirteen column names, because DataRow
        /// throws ArgumentException for a column name it does not have.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            PubCodeModel rtnRes = new PubCodeModel();
            if (row["ID"] != DBNull.Value)
            {
                rtnRes.ID = Convert.ToInt32(row["ID"]);
            }
            if (row["Name"] != DBNull.Value)
            {
                rtnRes.Name = Convert.ToString(row["Name"]);
            }
            if (row["Domain"] != DBNull.Value)
            {
                rtnRes.Domain = Convert.ToString(row["Domain"]);
            }
            if (row["IP"] != DBNull.Value)
            {
                rtnRes.IP = Convert.ToString(row["IP"]);
            }
            if (row["DBServer"] != DBNull.Value)
            {
                rtnRes.DBServer = Convert.ToString(row["DBServer"]);
            }
            if (row["DBName"] != DBNull.Value)
            {
                rtnRes.DBName = Convert.ToString(row["DBName"]);
            }
            if (row["DBUser"] != DBNull.Value)
            {
                rtnRes.DBUser = Convert.ToString(row["DBUser"]);
            }
            if (row["DBPassword"] != DBNull.Value)
            {
                rtnRes.DBPassword = Convert.ToString(row["DBPassword"]);
            }
            if (row["DBIntegrated"] != DBNull.Value)
            {
                // DBIntegrated is read as an integer flag, so a non-numeric value makes
                // Convert.ToInt32 throw.
                rtnRes.DBIntegrated = Convert.ToInt32(row["DBIntegrated"]);
            }
            if (row["DBConnection"] != DBNull.Value)
            {
                rtnRes.DBConnection = Convert.ToString(row["DBConnection"]);
            }
            if (row["CategoryID"] != DBNull.Value)
            {
                rtnRes.CategoryID = Convert.ToString(row["CategoryID"]);
            }
            if (row["Remark"] != DBNull.Value)
            {
                rtnRes.Remark = Convert.ToString(row["Remark"]);
            }
            if (row["Sub_DBConnection"] != DBNull.Value)
            {
                // The column name Sub_DBConnection differs from the property name SubDBConnection,
                // so a rename on either side has to be matched here.
                rtnRes.SubDBConnection = Convert.ToString(row["Sub_DBConnection"]);
            }

            return rtnRes;
        }

        #endregion

        /// <summary>
        /// 系统代码查询
        /// </summary>
        /// <returns></returns>
        public List<PubCodeModel> GetAllPubCode()
        {
            // The list holds one model per returned row. The statement has no ORDER BY, so SQL
            // does not fix the order of the rows.
            List<PubCodeModel> rtn = DBAccessor.Query<PubCodeModel>(SQL_GET, this, 0);
            return rtn;
        }
    }
}
