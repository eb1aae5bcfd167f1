/*
 * Reads attendance-device records from Pub_ExamineCtrl. GetDeviceList joins the fixed SELECT text
 * to a WHERE clause built from a condition model and hands the SQL to DBAccessor.Query.
 * DBAccessor.Query calls ProcessResultSet on each row, because this class passes itself as the row
 * processor. ProcessResultSet maps a row to an ExamineCtrlModel and skips database nulls in the
 * numeric and date columns, so those properties keep their default values.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Pub.Device
{
    /// <summary>
    /// <para>Description  : 考勤设备表(Pub_ExamineCtrl)数据操作类</para>
    /// </summary>
    public class ExamineCtrlDaoSqlServer : DaoBase, ExamineCtrlDao, DBResultSetProcessor
    {
        #region "Sql"

        /// <summary>
        /// The query aliases the table as a, but the WHERE clause below uses unqualified column
        /// names; this works because only one table is selected.
        /// </summary>
        private const string SQL_GET = @"
            SELECT a.ControllerNo,a.PControllerNo,a.FullName,a.Address,a.PortNo
                  ,a.LoginUserNo,a.LoginPassword,a.Vendor,a.SerialNo,a.Remark,a.COperID,a.CDateTime,a.LMOperID,a.LMDateTime
              FROM Pub_ExamineCtrl a";

        #endregion

        #region <<公共>>

        /// <summary>
        /// 内存表转换为设备信息
        /// </summary>
        /// <param name="row">内存表</param>
        public object ProcessResultSet(DataRow row)
        {
            ExamineCtrlModel model = new ExamineCtrlModel();
            model.ControllerNo = Convert.ToString(row["ControllerNo"]);
            model.PControllerNo = Convert.ToString(row["PControllerNo"]);
            model.FullName = Convert.ToString(row["FullName"]);
            model.Address = Convert.ToString(row["Address"]);
            // PortNo, the operator IDs and the timestamps are checked for DBNull first, because
            // Convert.ToInt32 and Convert.ToDateTime throw on DBNull. The string columns need no
            // check, since Convert.ToString turns DBNull into an empty string.
            if (DBNull.Value != row["PortNo"])
            {
                model.PortNo = Convert.ToInt32(row["PortNo"]);
            }
            model.LoginUserNo = Convert.ToString(row["LoginUserNo"]);
            model.LoginPassword = Convert.ToString(row["LoginPassword"]);
            model.Vendor = Convert.ToString(row["Vendor"]);
            model.SerialNo = Convert.ToString(row["SerialNo"]);
            model.Remark = Convert.ToString(row["Remark"]);
            if (DBNull.Value != row["COperID"])
            {
                model.COperID = Convert.ToInt32(row["COperID"]);
            }
            if (DBNull.Value != row["LMOperID"])
            {
                model.LMOperID = Convert.ToInt32(row["LMOperID"]);
            }
            if (DBNull.Value != row["CDateTime"])
            {
                model.CDateTime = Convert.ToDateTime(row["CDateTime"]);
            }
            if (DBNull.Value != row["LMDateTime"])
            {
                model.LMDateTime = Convert.ToDateTime(row["LMDateTime"]);
            }
            return model;
        }

        #endregion

        #region "Select"
        /// <summary>
        /// 获取设备列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        public List<ExamineCtrlModel> GetDeviceList(ExamineCtrlModel condition)
        {
            // SQL_GET contains no {0} placeholder, so Format returns the text unchanged and
            // Config.LangID has no effect on it.
            return DBAccessor.Query<ExamineCtrlModel>(
                string.Format(SQL_GET, Config.LangID)
                + GetWhere(condition), this);
        }

        /// <summary>
        /// 支持的查询条件, 可以组合查询，可表名前缀，可参数化
        /// </summary>
        /// <param name="condition">
        /// Condition为空时,则查询条件为空
        /// </param>
        private string GetWhere(ExamineCtrlModel condition)
        {
            // A null condition adds no WHERE clause, so every device row is returned.
            if (condition == null) return string.Empty;
            // The "1=1" start lets each filter below add itself with a leading AND, whichever
            // filters are set.
            string where = " WHERE 1=1";
            // Each filter is added only when its property is non-empty. For example, ControllerNo
            // "C1" and FullName "gate" give " WHERE 1=1 AND ControllerNo = '…' AND FullName like
            // '%…%'", with each value passed through GetFieldValueSql first. ControllerNo must
            // match exactly, while FullName and Address match any substring.
            if (!string.IsNullOrEmpty(condition.ControllerNo))
            {
                where +=
                    string.Format(" AND ControllerNo = '{0}'",
                                   GetFieldValueSql(condition.ControllerNo));
            }
            if (!string.IsNullOrEmpty(condition.FullName))
            {
                where +=
                    string.Format(
                        " AND FullName like '%{0}%'", GetFieldValueSql(condition.FullName));
            }
            if (!string.IsNullOrEmpty(condition.Address))
            {
                where +=
                    string.Format(
                        " AND Address like '%{0}%'", GetFieldValueSql(condition.Address));
            }
            return where;
        }

        #endregion
    }
}
