/*
 * Provides create, read, update and delete access to buyer records in Pay_EInvoiceBuyerHistory.
 * SQL is assembled as text, with string and date values passed through GetFieldValueSql, and
 * ProcessResultSet maps each result row to an EInvoiceBuyerHistoryModel. Paged listing runs a
 * count query and a data query built from the same WHERE clause. The data query wraps SQL_GET in a
 * subquery numbered by ROW_NUMBER, and both queries go to DBAccessor.QueryWithFormat. Inserts and
 * updates fill in missing timestamps and write them, and any new AutoID, back into the passed
 * model.
 */
using System;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Common;
using tordenia.os.Util;
using System.Data;

namespace tordenia.os.Park.Invoice
{
    /// <summary>
    /// 电子发票购表头买方信息历史记录数据访问(SQLServer实现)
    /// </summary>
    public class EInvoiceBuyerHistoryDaoSqlServer : DaoBase, EInvoiceBuyerHistoryDao, DBResultSetProcessor
    {
        /// <summary>
        /// 通用查询语句
        /// </summary>
        protected const String SQL_GET = @"
            SELECT a.AutoID,a.Gfnsrsbh,a.Gfmc,a.Gfyhmczh,a.Gfdzdh,a.Phone,a.Email
                  ,a.CUserID,a.CDateTime,a.LMUserID,a.LMDateTime
              FROM Pay_EInvoiceBuyerHistory a";
        /// <summary>
        /// 带行号的查询
        /// </summary>
        private const string SQL_GET_WITH_ROWNUM = @"
            SELECT (ROW_NUMBER() OVER(ORDER BY AutoID)) AS RowNum
                  ,AutoID,Gfnsrsbh,Gfmc,Gfyhmczh,Gfdzdh,Phone,Email
                  ,CUserID,CDateTime,LMUserID,LMDateTime";
        /// <summary>
        /// 插入语句
        /// </summary>
        private const String SQL_INSERT = @"
            INSERT INTO Pay_EInvoiceBuyerHistory(Gfnsrsbh,Gfmc,Gfyhmczh,Gfdzdh,Phone,Email
                  ,CUserID,CDateTime,LMUserID,LMDateTime)
              VALUES";

        /// <summary>
        /// 处理结果集中的行
        /// </summary>
        /// <param name="row">结果行</param>
        /// <returns></returns>
        public object ProcessResultSet(DataRow row)
        {
            EInvoiceBuyerHistoryModel invoice = new EInvoiceBuyerHistoryModel();
            // AutoID and CUserID are converted unconditionally, so a DBNull in either throws. Null
            // text columns become empty strings, while the last three columns keep their defaults
            // when null.
            invoice.AutoID = Convert.ToInt64(row["AutoID"]);
            invoice.Gfnsrsbh = Convert.ToString(row["Gfnsrsbh"]);
            invoice.Gfmc = Convert.ToString(row["Gfmc"]);
            invoice.Gfyhmczh = Convert.ToString(row["Gfyhmczh"]);
            invoice.Gfdzdh = Convert.ToString(row["Gfdzdh"]);
            invoice.Phone = Convert.ToString(row["Phone"]);
            invoice.Email = Convert.ToString(row["Email"]);
            invoice.CUserID = Convert.ToInt32(row["CUserID"]);
            if (row["CDateTime"] != DBNull.Value)
            {
                invoice.CDateTime = Convert.ToDateTime(row["CDateTime"]);
            }
            if (row["LMUserID"] != DBNull.Value)
            {
                invoice.LMUserID = Convert.ToInt32(row["LMUserID"]);
            }
            if (row["LMDateTime"] != DBNull.Value)
            {
                invoice.LMDateTime = Convert.ToDateTime(row["LMDateTime"]);
            }
            return invoice;
        }

        /// <summary>
        /// 获取电子发票记录信息
        /// </summary>
        /// <param name="autoId">交易编号</param>
        /// <returns></returns>
        public virtual EInvoiceBuyerHistoryModel GetEInvoiceBuyerHistory(long autoId)
        {
            // Returns the first matching row, or null when the query yields no rows or a null
            // list.
            String sql = String.Format("{0} WHERE a.AutoID = {1}", SQL_GET, autoId);
            List<EInvoiceBuyerHistoryModel> result = DBAccessor.Query<EInvoiceBuyerHistoryModel>(sql, this);
            return (result == null || result.Count == 0) ? null : result[0];
        }

        /// <summary>
        /// 获取电子发票记录列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="queryFormat">查询格式</param>
        /// <returns></returns>
        public virtual DBQueryResult<EInvoiceBuyerHistoryModel> GetEInvoiceBuyerHistoryList(EInvoiceBuyerHistoryModel condition, DBQueryFormat queryFormat)
        {
            String where = GetWhere(condition);
            // The count uses the same WHERE text as the data query, so the total matches the rows
            // being paged.
            String sqlCount = string.Format("SELECT COUNT(1) AS rownum FROM Pay_EInvoiceBuyerHistory a {0}", where);
            // The result reads SELECT RowNum, columns FROM (SQL_GET plus WHERE) AS
            // tempPay_EInvoiceBuyerHistory. RowNum numbers the filtered rows by AutoID, and
            // QueryWithFormat cuts pages from them according to queryFormat.
            String sqlData = String.Format("{0} FROM ({1} {2}) AS tempPay_EInvoiceBuyerHistory", SQL_GET_WITH_ROWNUM, SQL_GET, where);
            return DBAccessor.QueryWithFormat<EInvoiceBuyerHistoryModel>(sqlCount, sqlData, this, queryFormat);
        }

        /// <summary>
        /// 根据条件获取电子发票记录列表
        /// </summary>
        /// <param name="userId">用户编号</param>
        /// <returns></returns>
        public virtual List<EInvoiceBuyerHistoryModel> GetEInvoiceBuyerHistoryList(int userId)
        {
            // Returns the records created by this user, with the most recently modified first.
            String sql = String.Format("{0} where a.CUserID = {1} order by a.LMDateTime desc", SQL_GET, userId);
            List<EInvoiceBuyerHistoryModel> result = DBAccessor.Query<EInvoiceBuyerHistoryModel>(sql, this);
            return result;
        }

        /// <summary>
        /// 添加电子发票记录
        /// </summary>
        /// <param name="einvoice">发票信息</param>
        /// <returns></returns>
        public virtual bool AddEInvoiceBuyerHistory(EInvoiceBuyerHistoryModel einvoice)
        {
            // The VALUES tuple follows the column order of SQL_INSERT: six text fields, then
            // CUserID, CDateTime, LMUserID and LMDateTime. A null text property becomes SQL null,
            // and any other value is quoted.
            StringBuilder strValues = new StringBuilder("(");
            if (einvoice.Gfnsrsbh != null)
            {
                strValues.Append("'").Append(GetFieldValueSql(einvoice.Gfnsrsbh)).Append("',");
            }
            else
            {
                strValues.Append("null,");
            }
            if (einvoice.Gfmc != null)
            {
                strValues.Append("'").Append(GetFieldValueSql(einvoice.Gfmc)).Append("',");
            }
            else
            {
                strValues.Append("null,");
            }
            if (einvoice.Gfyhmczh != null)
            {
                strValues.Append("'").Append(GetFieldValueSql(einvoice.Gfyhmczh)).Append("',");
            }
            else
            {
                strValues.Append("null,");
            }
            if (einvoice.Gfdzdh != null)
            {
                strValues.Append("'").Append(GetFieldValueSql(einvoice.Gfdzdh)).Append("',");
            }
            else
            {
                strValues.Append("null,");
            }
            if (einvoice.Phone != null)
            {
                strValues.Append("'").Append(GetFieldValueSql(einvoice.Phone)).Append("',");
            }
            else
            {
                strValues.Append("null,");
            }
            if (einvoice.Email != null)
            {
                strValues.Append("'").Append(GetFieldValueSql(einvoice.Email)).Append("',");
            }
            else
            {
                strValues.Append("null,");
            }
            strValues.Append(einvoice.CUserID).Append(",");
            // A missing CDateTime, or one that DateUtil.IsEmpty reports as empty, is set to now.
            // The change is written back into the passed model.
            if (einvoice.CDateTime == null || DateUtil.IsEmpty(einvoice.CDateTime.Value))
            {
                einvoice.CDateTime = System.DateTime.Now;
            }
            // Date values are appended without the quotes that surround the text fields.
            strValues.Append(GetFieldValueSql(einvoice.CDateTime.Value)).Append(",");
            strValues.Append(einvoice.LMUserID).Append(",");
            // LMDateTime falls back to CDateTime, so a new record's created and modified times
            // match.
            if (einvoice.LMDateTime == null || DateUtil.IsEmpty(einvoice.LMDateTime.Value))
            {
                einvoice.LMDateTime = einvoice.CDateTime;
            }
            strValues.Append(GetFieldValueSql(einvoice.LMDateTime.Value)).Append(")");

            // The identity returned by the insert is stored in the model. Success means it came
            // back greater than zero.
            einvoice.AutoID = DBAccessor.ExecuteIdentity(String.Format("{0} {1}", SQL_INSERT, strValues.ToString()));

            return (einvoice.AutoID > 0);
        }

        /// <summary>
        /// 更新电子发票记录
        /// </summary>
        /// <param name="einvoice">发票信息</param>
        /// <returns></returns>
        public virtual bool UpdateEInvoiceBuyerHistory(EInvoiceBuyerHistoryModel einvoice)
        {
            // The update rewrites all six text columns, so a null property clears its column to
            // NULL rather than leaving it unchanged. CUserID and CDateTime are never touched.
            StringBuilder strSet = new StringBuilder("update Pay_EInvoiceBuyerHistory set ");
            if (einvoice.Gfnsrsbh != null)
            {
                strSet.Append("Gfnsrsbh='").Append(GetFieldValueSql(einvoice.Gfnsrsbh)).Append("',");
            }
            else
            {
                strSet.Append("Gfnsrsbh=null,");
            }
            if (einvoice.Gfmc != null)
            {
                strSet.Append("Gfmc='").Append(GetFieldValueSql(einvoice.Gfmc)).Append("',");
            }
            else
            {
                strSet.Append("Gfmc=null,");
            }
            if (einvoice.Gfyhmczh != null)
            {
                strSet.Append("Gfyhmczh='").Append(GetFieldValueSql(einvoice.Gfyhmczh)).Append("',");
            }
            else
            {
                strSet.Append("Gfyhmczh=null,");
            }
            if (einvoice.Gfdzdh != null)
            {
                strSet.Append("Gfdzdh='").Append(GetFieldValueSql(einvoice.Gfdzdh)).Append("',");
            }
            else
            {
                strSet.Append("Gfdzdh=null,");
            }
            if (einvoice.Phone != null)
            {
                strSet.Append("Phone='").Append(GetFieldValueSql(einvoice.Phone)).Append("',");
            }
            else
            {
                strSet.Append("Phone=null,");
            }
            if (einvoice.Email != null)
            {
                strSet.Append("Email='").Append(GetFieldValueSql(einvoice.Email)).Append("',");
            }
            else
            {
                strSet.Append("Email=null,");
            }
            strSet.Append("LMUserID=").Append(einvoice.LMUserID).Append(",");
            // A missing or empty LMDateTime is set to now and written back into the model before
            // it is used.
            if (einvoice.LMDateTime == null || DateUtil.IsEmpty(einvoice.LMDateTime.Value))
            {
                einvoice.LMDateTime = System.DateTime.Now;
            }
            strSet.Append("LMDateTime=").Append(GetFieldValueSql(einvoice.LMDateTime.Value)).Append(" ");

            // Returns false when no row has this AutoID.
            strSet.AppendFormat("WHERE AutoID={0}", einvoice.AutoID);
            return DBAccessor.ExecuteNonQuery(strSet.ToString()) > 0;
        }
        /// <summary>
        /// 删除电子发票记录
        /// </summary>
        /// <param name="autoId">交易编号</param>
        /// <returns></returns>
        public virtual bool DeleteEInvoiceBuyerHistory(long autoId)
        {
            int result = DBAccessor.ExecuteNonQuery(String.Format("delete from Pay_EInvoiceBuyerHistory WHERE AutoID={0}", autoId));

            return (result > 0);
        }


        /// <summary>
        /// 获取WHERE部分
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        protected string GetWhere(EInvoiceBuyerHistoryModel condition)
        {
            // The clause always starts with WHERE 1=1, even for a null condition, so callers can
            // append it to a FROM clause directly.
            String where = " WHERE 1=1";
            if (condition == null)
            {
                return where;
            }


            // An id of 0 or less and an empty string both skip their filter. Every active filter
            // is an exact match, and all of them are combined with AND.
            if (condition.AutoID > 0)
            {
                where += string.Format(" AND a.AutoID={0}", condition.AutoID);
            }
            if (condition.CUserID > 0)
            {
                where += string.Format(" AND a.CUserID={0}", condition.CUserID);
            }
            if (!String.IsNullOrEmpty(condition.Gfnsrsbh))
            {
                where += string.Format(" AND a.Gfnsrsbh = '{0}'", GetFieldValueSql(condition.Gfnsrsbh));
            }
            if (!String.IsNullOrEmpty(condition.Gfmc))
            {
                where += string.Format(" AND a.Gfmc = '{0}'", GetFieldValueSql(condition.Gfmc));
            }
            if (!String.IsNullOrEmpty(condition.Gfyhmczh))
            {
                where += string.Format(" AND a.Gfyhmczh = '{0}'", GetFieldValueSql(condition.Gfyhmczh));
            }
            if (!String.IsNullOrEmpty(condition.Gfdzdh))
            {
                where += string.Format(" AND a.Gfdzdh = '{0}'", GetFieldValueSql(condition.Gfdzdh));
            }
            if (!String.IsNullOrEmpty(condition.Phone))
            {
                where += string.Format(" AND a.Phone = '{0}'", GetFieldValueSql(condition.Phone));
            }
            if (!String.IsNullOrEmpty(condition.Email))
            {
                where += string.Format(" AND a.Email = '{0}'", GetFieldValueSql(condition.Email));
            }
            return where;
        }
    }
}
