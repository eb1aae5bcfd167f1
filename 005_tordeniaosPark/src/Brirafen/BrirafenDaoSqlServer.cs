/*
 * Reads people records from the v_tordeniainfo view, either for one open date or as the list of
 * distinct open dates. Each query goes to DBAccessor.Query together with a row processor. The
 * class itself maps rows to BrirafenUserinfo, and the nested processor maps rows to
 * BrirafenOpendate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using tordenia.os.Util;
using System.Data;

namespace tordenia.os.Park.Brirafen
{
    /// <summary>
    /// Implements DBResultSetProcessor itself, so GetBrirafenUserinfos can pass this as the row
    /// mapper.
    /// </summary>
    public class BrirafenDaoSqlServer : JgttdDaoBase, BrirafenDao, DBResultSetProcessor
    {

        public object ProcessResultSet(System.Data.DataRow row)
        {
            // Columns of v_tordeniainfo are copied only when they are not DBNull, so missing
            // values keep the BrirafenUserinfo defaults.
            BrirafenUserinfo brirafenUserinfo = new BrirafenUserinfo();

            if (DBNull.Value != row["Accnum"])
            {
                brirafenUserinfo.Accnum = row["Accnum"].ToString(); //证件编号
            }
            if (DBNull.Value != row["AccName"])
            {
                brirafenUserinfo.AccName = row["AccName"].ToString(); //人员名称
            }
            if (DBNull.Value != row["Sex"])
            {
                brirafenUserinfo.Sex = Convert.ToInt32(row["Sex"]);  //性别
            }
            if (DBNull.Value != row["IDNo"])
            {
                brirafenUserinfo.IdNo = row["IDNo"].ToString(); //身份证
            }
            if (DBNull.Value != row["AccDepID"])
            {
                brirafenUserinfo.AccDepID = Convert.ToInt32(row["AccDepID"]);  //部门ID
            }
            if (DBNull.Value != row["AccDepName"])
            {
                brirafenUserinfo.AccDepName = row["AccDepName"].ToString(); //部门名称
            }
            if (DBNull.Value != row["ParentID"])
            {
                brirafenUserinfo.ParentID = Convert.ToInt32(row["ParentID"]);  //父部门ID
            }
            if (DBNull.Value != row["NamePath"])
            {
                brirafenUserinfo.NamePath = row["NamePath"].ToString(); //部门路径
            }
            if (DBNull.Value != row["PhoneNo"])
            {
                brirafenUserinfo.PhoneNo = row["PhoneNo"].ToString(); //人员电话
            }
              
            return brirafenUserinfo;
        }


        /// <summary>
        /// Virtual, so a subclass can replace the query while keeping the same row mapping.
        /// </summary>
        public virtual List<BrirafenUserinfo> GetBrirafenUserinfos(string day)
        {
            // Single quotes in day are doubled so the value stays inside the quoted literal, for
            // example a'b becomes a''b; a null day is formatted as an empty literal.
            string sql = string.Format("select * from v_tordeniainfo where opendate = '{0}'", day == null ? null : day.Replace("'", "''"));
            return DBAccessor.Query<BrirafenUserinfo>(sql, this, 0);
        }

        public List<BrirafenOpendate> GetBrirafenOpendate()
        {
            // DISTINCT gives one row per open date value, in no guaranteed order since there is no
            // ORDER BY.
            string sql = "select DISTINCT opendate from v_tordeniainfo";
            return DBAccessor.Query<BrirafenOpendate>(sql, new BrirafenOpendateDBResultSetProcessor(), 0);
        }

        private class BrirafenOpendateDBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                BrirafenOpendate brirafenOpendate = new BrirafenOpendate();

                // The row indexer matches column names without regard to case, so OpenDate finds
                // the opendate column selected above.
                if (DBNull.Value != row["OpenDate"])
                {
                    brirafenOpendate.OpenDate = row["OpenDate"].ToString();
                }

                return brirafenOpendate;
            }
        }
    }
}
