/*
 * Reads and updates invoice records in SQL Server through the shared DBAccessor inherited from
 * DaoBase. Each query appends a WHERE clause to SELECT_SQL_Get and passes this object as the row
 * processor, so ProcessResultSet turns each returned DataRow into an InvoiceModel. Write methods
 * either format values into the SQL text or use DBAccessor's parameter list. That list must be
 * created, filled, used and cleared in that order, because the accessor keeps it between calls.
 * Every write returns false when ExecuteNonQuery returns 0, and true otherwise.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using tordenia.os.WSProxy;
using tordenia.os.Util;
using log4net;

namespace tordenia.os.Park.Invoice
{
    public class InvoiceDaoSqlServer : DaoBase, InvoiceDao, tordenia.os.Util.DBResultSetProcessor
    {
        #region 字段定义

        /// <summary>
        /// ProcessResultSet reads exactly these seven columns by name, so a column added or removed
        /// here must be matched there.
        /// </summary>
        private const string SELECT_SQL_Get = "SELECT [AutoID],[InvoiceCode],[InvoiceMoney],[TakeAwayTime],[OrderId],[SendFlag],[CDateTime] FROM [dbo].[Park_InvoiceCollection]";
        #endregion

        #region DBResultSetProcessor 成员
        /// <summary>
        /// 实现DBResultSetProcessor接口
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public object ProcessResultSet(DataRow row)
        {
            // AutoID is converted with no DBNull check, while every other column is assigned only
            // when it is not DBNull; a null column leaves the model's default value in place.
            InvoiceModel model = new InvoiceModel();
            model.AutoID = Convert.ToInt32(row["AutoID"]);
            if (System.DBNull.Value != row["CDateTime"])
                model.CDateTime = Convert.ToDateTime(row["CDateTime"]);
            if (System.DBNull.Value != row["InvoiceCode"])
                model.InvoiceCode = row["InvoiceCode"].ToString();
            // InvoiceMoney, SendFlag and TakeAwayTime are parsed from their string form, so the
            // parse follows the current culture's number and date format.
            if (System.DBNull.Value != row["InvoiceMoney"])
                model.InvoiceMoney = Convert.ToDecimal(row["InvoiceMoney"].ToString());
            if (System.DBNull.Value != row["SendFlag"])
                model.SendFlag = Convert.ToInt32(row["SendFlag"].ToString());
            if (System.DBNull.Value != row["TakeAwayTime"])
                model.TakeAwayTime = Convert.ToDateTime(row["TakeAwayTime"].ToString());
            if (System.DBNull.Value != row["OrderId"])
                model.OrderId = row["OrderId"].ToString();
            
            return model;
        }

        #endregion
        #region 成员

        #region 更新支付发票数据
        /// <summary>
        /// 删除电子发票及其商品数据
        /// </summary>
        /// <param name="einvoiceId">唯一标识号</param>
        /// <returns></returns>
        public bool UpdateEInvoiceRed(long einvoiceId)
        {

            // Removes the rows for one id from both Pay_EInvoice and Pay_EInvoiceGoods in a single
            // batch, with the id written straight into both statements.
            string strSql = string.Format(@"DELETE FROM Pay_EInvoice WHERE EInvoiceID={0};DELETE FROM Pay_EInvoiceGoods WHERE EInvoiceID={0}",
                einvoiceId);
            int ret = DBAccessor.ExecuteNonQuery(strSql);

            if (ret == 0)
            {
                return false;
            }
            return true;
        }
        #endregion
        #region 通过OrderId获取单条发票信息
        /// <summary>
        /// 获取单条发票信息
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public InvoiceModel GetInvoiceInfoByOrderID(string orderId)
        {
            // The order id is passed through GetFieldValueSql and the result is wrapped in single
            // quotes here.
            string sqlInfo = string.Format(@"{0} WHERE OrderId = '{1}'",
SELECT_SQL_Get, GetFieldValueSql(orderId));
            List<InvoiceModel> list = DBAccessor.Query<InvoiceModel>(sqlInfo, this, 0);
            // Only the first matching row is returned, in whatever order the database yields it
            // since there is no ORDER BY; null means no match or a null list.
            return (list != null) && (list.Count > 0) ? list[0] : null;
        }
        #endregion
        #region 根据取发票时间获取相应发票列
        public List<InvoiceModel> GetInvoiceInfoListByTakeAwayDate(string takeStartDate, string takeEndDate)
        {
            // Both bounds are inclusive and are compared against CDateTime rather than
            // TakeAwayTime; rows whose SendFlag is set are left out, so a row marked by
            // UpdateInvoiceInfoStatusByAutoId drops out of later results.
            string sqlInfo = string.Format(@"{0} where CDateTime>='{1}' and CDateTime<='{2}' and SendFlag is null",
SELECT_SQL_Get, GetFieldValueSql(takeStartDate), GetFieldValueSql(takeEndDate));
            List<InvoiceModel> list = DBAccessor.Query<InvoiceModel>(sqlInfo, this, 0);
            // The list from Query is returned as it is, with no null check.
            return list;
        }
        /// <summary>
        /// 根据Id修改发票取的状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        public bool UpdateInvoiceInfoStatusByAutoId(string autoId)
        {
            // One parameter slot is created, at index 0, for @AutoID; ClearParameters afterwards
            // empties the accessor's list so the next command on it does not carry this parameter.
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@AutoID", autoId);
            // Setting SendFlag to 1 is what removes the row from the SendFlag is null filter in
            // GetInvoiceInfoListByTakeAwayDate.
            int ret = DBAccessor.ExecuteNonQuery(@"Update Park_InvoiceCollection SET SendFlag=1 WHERE AutoID=@AutoID");
            DBAccessor.ClearParameters();
            if (ret == 0)
            {
                return false;
            }
            return true;
        }
        #endregion
        #region 上传发票状态
        public bool UpdateNoticeResult(long eInvoiceId, int noticeResult)
        {
            // Placeholders are filled out of order: {2} is noticeResult, {1} is the current time
            // as returned by GetFieldValueSql and inserted with no added quotes, and {0} is the
            // invoice id.
            string strSql = string.Format(@"Update Pay_EInvoice SET NoticeResult={2}, NoticeTime = {1} WHERE EInvoiceID={0}",
                eInvoiceId, GetFieldValueSql(DateTime.Now), noticeResult);
            int ret = DBAccessor.ExecuteNonQuery(strSql);
            if (ret == 0)
            {
                return false;
            }
            return true;
        }
        #endregion

        #endregion
    }
}
