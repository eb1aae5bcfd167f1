/*
 * Keeps renewal approvals for monthly cards: MCardChargeApproval holds at most one current row per
 * AreaID and CardNo. When the row is used or cancelled, it is copied to
 * MCardChargeApprovalHistory, deleted, and given a final status. Lookups and lists combine both
 * tables with UNION ALL over identical column sets, and ProcessResultSet maps either table's rows.
 * A separate group of methods manages fixed recharge amounts in Cat_RechargeFixAmount, and those
 * rows are mapped by the nested RechargeAmountDBResultSetProcessor.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using tordenia.os.Util;
using System.Data;
using log4net;
using tordenia.os.Common;

namespace tordenia.os.CATone.Card
{
    /// <summary>
    /// 月租车续费审核SQLSERVER操作
    /// </summary>
    public class MCardChargeApprovalDaoSqlServer : DaoBase, MCardChargeApprovalDao, DBResultSetProcessor
    {
        #region 常量、变量定义
        /// <summary>
        /// Only a select list: GetMCardChargeApprovalList appends FROM with a derived table. RowNum
        /// numbers the rows by autoId, highest first.
        /// </summary>
        private const string SQL_GET_WITH_ROWNUM = @"
            SELECT TOP (100) PERCENT (ROW_NUMBER() OVER(ORDER BY autoId DESC)) AS RowNum,autoId, AreaID, AreaName, CardNo, ExpireDate, ChargeYears, Status, ApproveTime, UpdateDate";

        /// <summary>
        /// Has no WHERE clause, so callers must append one or every current row would be copied.
        /// autoId is copied too, so a history row keeps the ID of its original row.
        /// </summary>
        protected const string SQL_INSERT_HISTORY = @"
            INSERT INTO MCardChargeApprovalHistory(autoId, AreaID, CardNo, ExpireDate, ChargeYears, Status, ApproveTime, UpdateDate)
                 SELECT autoId, AreaID,CardNo,ExpireDate,ChargeYears,Status,ApproveTime,UpdateDate FROM MCardChargeApproval";

        /// <summary>
        /// Same columns as SQL_GET, which the UNION ALL queries require. The LEFT JOIN keeps rows
        /// whose area is missing, and those rows get a NULL AreaName.
        /// </summary>
        private const string SQL_GET_HISTORY = @"
            SELECT a.autoId, a.AreaID,a.CardNo,a.ExpireDate,a.ChargeYears,a.Status,a.ApproveTime,a.UpdateDate 
                   ,b.AreaName
              FROM MCardChargeApprovalHistory a
         LEFT JOIN Cat_AreaParams b ON a.AreaID=b.AreaID";
        private const string SQL_GET = @"
            SELECT a.autoId, a.AreaID,a.CardNo,a.ExpireDate,a.ChargeYears,a.Status,a.ApproveTime,a.UpdateDate 
                   ,b.AreaName
              FROM MCardChargeApproval a
         LEFT JOIN Cat_AreaParams b ON a.AreaID=b.AreaID";
        #endregion
        #region DBResultSetProcessor成员

        /// <summary>
        /// autoId, AreaID, CardNo and ChargeYears are read without a DBNull check, so these columns
        /// must hold values. The other columns keep model defaults when NULL.
        /// </summary>
        public Object ProcessResultSet(DataRow row)
        {
            MCardChargeApprovalModel m = new MCardChargeApprovalModel();
            m.AutoId = Convert.ToInt32(row["autoId"]);
            m.AreaID = Convert.ToInt32(row["AreaID"]);
            m.CardNo = Convert.ToString(row["CardNo"]);
            if (System.DBNull.Value != row["ExpireDate"])
            {
                m.ExpireDate = Convert.ToDateTime(row["ExpireDate"]);
            }
            m.ChargeYears = Convert.ToInt32(row["ChargeYears"]);
            if (System.DBNull.Value != row["Status"])
            {
                m.Status = Convert.ToInt32(row["Status"]);
            }
            if (System.DBNull.Value != row["ApproveTime"])
            {
                m.ApproveTime = Convert.ToDateTime(row["ApproveTime"]);
            }
            if (System.DBNull.Value != row["UpdateDate"])
            {
                m.UpdateDate = Convert.ToDateTime(row["UpdateDate"]);
            }
            if (System.DBNull.Value != row["AreaName"])
            {
                m.AreaName = Convert.ToString(row["AreaName"]);
            }
            return m;
        }

        #endregion

        #region MCardChargeApprovalDao members

        /// <summary>
        /// 添加
        /// </summary>
        public virtual Int32 AddMCardChargeApproval(MCardChargeApprovalModel mcma)
        {
            // One timestamp is shared by both branches, so UpdateDate is the same whichever branch
            // runs.
            string updateDateSql = GetFieldValueSql(DateTime.Now);
            string sqlU = @"UPDATE MCardChargeApproval SET Status={2},AreaID={0},CardNo='{1}',ExpireDate={3},ChargeYears={4},ApproveTime={5},UpdateDate={6} WHERE AreaID={0} AND CardNo='{1}'";
            // ExpireDate and ApproveTime are read through .Value, so both must be set or the call
            // throws before any SQL runs.
            string sqlUpdate = String.Format(sqlU, mcma.AreaID, GetFieldValueSql(mcma.CardNo), mcma.Status.ToString("D"), GetFieldValueSql(mcma.ExpireDate.Value), mcma.ChargeYears, GetFieldValueSql(mcma.ApproveTime.Value), updateDateSql);

            // autoId is left out of the column list, so the database supplies it.
            string sqlI = @"INSERT INTO MCardChargeApproval(Status,AreaID,CardNo,ExpireDate,ChargeYears,ApproveTime,UpdateDate) VALUES({2}, '{0}', '{1}', {3}, {4}, {5}, {6})";
            string sqlInsert = String.Format(sqlI, mcma.AreaID, GetFieldValueSql(mcma.CardNo), mcma.Status.ToString("D"), GetFieldValueSql(mcma.ExpireDate.Value), mcma.ChargeYears, GetFieldValueSql(mcma.ApproveTime.Value), updateDateSql);
           
            // IF EXISTS on AreaID and CardNo makes this an upsert in one batch, keeping a single
            // current approval per card and area.
            string sql = @"IF EXISTS(SELECT AreaID,CardNo FROM MCardChargeApproval WHERE AreaID={0} AND CardNo='{1}') {2} else {3}";
            string sqlResult = String.Format(sql, mcma.AreaID, GetFieldValueSql(mcma.CardNo), sqlUpdate, sqlInsert);
            return DBAccessor.ExecuteNonQuery(sqlResult);
        }

        /// <summary>
        /// 取得当前审批记录
        /// </summary>
        public MCardChargeApprovalModel GetCurrMCardChargeApproval(int areaid ,string cardno)
        {
            List<MCardChargeApprovalModel> rst = DBAccessor.Query<MCardChargeApprovalModel>(
                String.Format("{0} WHERE a.AreaID = {1} AND a.CardNo = '{2}'", SQL_GET, areaid, GetFieldValueSql(cardno))
                , this);
            // Returns null when no current approval exists, and otherwise the first row.
            return rst == null || rst.Count == 0 ? null : rst[0];
        }

        /// <summary>
        /// 按序列取得当前审批记录
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        public MCardChargeApprovalModel GetMCardChargeApproval(Int64 autoId)
        {
            // Searches both the current and the history table, because a used or cancelled
            // approval keeps its autoId after the move. It returns the first match, or null.
            List<MCardChargeApprovalModel> rst = DBAccessor.Query<MCardChargeApprovalModel>(
                String.Format("{0} WHERE a.AutoID = {2} UNION ALL {1} WHERE a.AutoID = {2}", SQL_GET, SQL_GET_HISTORY, autoId)
                , this);
            return rst == null || rst.Count == 0 ? null : rst[0];
        }

        /// <summary>
        /// 使用（通过入场事件正常使用缴费审批）
        /// </summary>
        public int UseMCardChargeApproval(int areaid, string cardno)
        {
            // Three statements run in order: copy the card's current row into history, delete it,
            // then mark as Used, with the current time, every history row whose Status is NULL or
            // 0. The copy must run before the delete or nothing would be moved. The COALESCE
            // filter leaves rows that already have a final status unchanged.
            return DBAccessor.ExecuteNonQuery(String.Format("{0} WHERE CardNo = '{1}' AND AreaID={2};\r\n                DELETE FROM MCardChargeApproval WHERE CardNo = '{1}' AND AreaID={2};\r\n                UPDATE MCardChargeApprovalHistory SET Status={3},UpdateDate={4} WHERE CardNo = '{1}' AND AreaID={2} AND COALESCE(Status,0)=0;"
                    , SQL_INSERT_HISTORY, GetFieldValueSql(cardno), areaid, (int)MCardChargeApprovalStatus.Used,GetFieldValueSql(DateTime.Now)));
        }

        /// <summary>
        /// 取消（拒绝缴费结算或者缴费超时）
        /// </summary>
        public int CancelMCardChargeApproval(int areaid, string cardno)
        {
            // These are the same three steps as UseMCardChargeApproval, ending with the Invalid
            // status instead of Used.
            return DBAccessor.ExecuteNonQuery(String.Format("{0} WHERE CardNo = '{1}' AND AreaID='{2}';\r\n                 DELETE FROM MCardChargeApproval WHERE CardNo = '{1}' AND AreaID='{2}';\r\n                 UPDATE MCardChargeApprovalHistory SET Status={3},UpdateDate={4} WHERE CardNo = '{1}'AND AreaID={2} AND COALESCE(Status,0)=0;"
                        , SQL_INSERT_HISTORY, GetFieldValueSql(cardno), areaid, (int)MCardChargeApprovalStatus.Invalid,GetFieldValueSql(DateTime.Now)));
        }

        /// <summary>
        /// 取得当前审批记录列表
        /// </summary>
        public List<MCardChargeApprovalModel> GetCurrMCardChargeApprovalList(int areaid, MCardChargeApprovalModel condition)
        {
            // Reads only the current table, newest ApproveTime first and CardNo descending on
            // ties.
            String where = GetWhere(areaid, condition);
            return DBAccessor.Query<MCardChargeApprovalModel>(
                    String.Format(@"
                    {0} {1} ORDER BY a.ApproveTime DESC,a.CardNo DESC",SQL_GET, where)
                , this);
        }

        /// <summary>
        /// 取得审批记录列表
        /// </summary>
        public DBQueryResult<MCardChargeApprovalModel> GetMCardChargeApprovalList(int areaid, MCardChargeApprovalModel condition, DBQueryFormat queryFormat)
        {
            // The same WHERE clause is applied to both tables; it works for each because both are
            // aliased a.
            String where = GetWhere(areaid, condition);

            // Adds the two per-table counts; for example, 3 current and 10 history rows give a
            // total of 13.
            string sqlCount = String.Format("SELECT SUM(rownum) AS rownum FROM (SELECT COUNT(1) AS rownum FROM MCardChargeApproval a {0} UNION ALL SELECT COUNT(1) AS rownum FROM MCardChargeApprovalHistory a {0}) AA", where);
            // The WHERE clause is repeated for each half of the UNION ALL. The combined set is
            // numbered with RowNum and sorted by ApproveTime, newest first.
            string sqlQuery = String.Format("{0} FROM ({1} {3} UNION ALL {2} {3}) AS tempMCardChargeApproval ORDER BY ApproveTime DESC", SQL_GET_WITH_ROWNUM, SQL_GET, SQL_GET_HISTORY, where);

            return DBAccessor.QueryWithFormat<MCardChargeApprovalModel>(sqlCount, sqlQuery, this, queryFormat);
        }
        #region 充值固定金额表


        /// <summary>
        /// 是否已添加过固定充值金额
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public bool IsExistsRecharge(int rechargeAmount, int areaId)
        {
            // ExecuteScalar returns the count, and any value above 0 means that amount is already
            // stored for the area.
            string sqlQuery = string.Format(" select COUNT(1) n FROM Cat_RechargeFixAmount WHERE AreaID = {0} AND ChargeAmount = {1} ", areaId, rechargeAmount);
            object countsObj = DBAccessor.ExecuteScalar(sqlQuery);

            return Convert.ToInt32(countsObj) > 0;
        }
        /// <summary>
        /// 添加固定金额
        /// </summary>
        /// <param name="rechargeAmount"></param>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public Int32 AddRecharge(int rechargeAmount, int areaId)
        {
            // No duplicate check is done here; IsExistsRecharge answers that. CreateDate comes
            // from the database server's clock through GETDATE().
            string sqlQuery = string.Format("INSERT INTO Cat_RechargeFixAmount(AreaID,ChargeAmount,CreateDate) VALUES({0},{1},GETDATE())", areaId, rechargeAmount);
            return DBAccessor.ExecuteNonQuery(sqlQuery);
        }
        /// <summary>
        /// 删除固定金额
        /// </summary>
        /// <param name="rechargeAmount"></param>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public Int32 DeleteRecharge(int rechargeAmount, int areaId)
        {
            // Deletes every row in the area that has this amount.
            string sqlQuery = string.Format("DELETE FROM Cat_RechargeFixAmount WHERE AreaID = {0} AND ChargeAmount = {1}", areaId, rechargeAmount);
            return DBAccessor.ExecuteNonQuery(sqlQuery);
        }
        /// <summary>
        /// 读取固定充值金额记录
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public List<RechargeAmountModel> GetRechargeAmount(int areaId)
        {
            // SELECT * must return at least the four columns the nested processor reads.
            List<RechargeAmountModel> result = DBAccessor.Query<RechargeAmountModel>(string.Format("SELECT * FROM Cat_RechargeFixAmount WHERE AreaID = {0}", areaId), new RechargeAmountDBResultSetProcessor());
            return result;
        }
        #endregion

        /// <summary>
        /// 取得Where语句
        /// </summary>
        private string GetWhere(int areaid, MCardChargeApprovalModel condition)
        {
            // Starting with 1=1 lets each filter be added with a leading AND.
            String where = " WHERE 1=1";

            // Any areaid below 0, such as -1, adds no area filter, so all areas match.
            if (areaid > -1)
            {
                where += string.Format(" AND a.AreaID = {0}", areaid);
            }
            // A null condition returns just the area filter.
            if (condition == null)
            {
                return where;
            }
            
            if (!string.IsNullOrEmpty(condition.CardNo))
            {
                where += string.Format(" AND a.CardNo = '{0}'", GetFieldValueSql(condition.CardNo));
            }

            // The text that SqlUtil.GetSqlWhere returns for the Statuses string is wrapped in
            // parentheses, so it joins the other filters as one condition.
            if (!string.IsNullOrEmpty(condition.Statuses))
            {
                where += String.Format(" AND ({0})", SqlUtil.GetSqlWhere("a.Status", condition.Statuses));
            }
            return where;
        }
        /// <summary>
        /// Maps Cat_RechargeFixAmount rows. Each of the four columns is null-checked, so a NULL
        /// column leaves the model default in place.
        /// </summary>
        public class RechargeAmountDBResultSetProcessor : DBResultSetProcessor
        {
            public Object ProcessResultSet(DataRow row)
            {
                RechargeAmountModel m = new RechargeAmountModel();
                if (System.DBNull.Value != row["AutoId"])
                {
                    m.AutoId = Convert.ToInt32(row["AutoId"]);
                }
                if (System.DBNull.Value != row["AreaID"])
                {
                    m.AreaID = Convert.ToInt32(row["AreaID"]);
                }
                if (System.DBNull.Value != row["ChargeAmount"])
                {
                    m.ChargeAmount = Convert.ToInt32(row["ChargeAmount"]);
                }
                if (System.DBNull.Value != row["CreateDate"])
                {
                    m.CreateDate = Convert.ToDateTime(row["CreateDate"]);
                }
                return m;
            }
        }
        #endregion
    }
}
