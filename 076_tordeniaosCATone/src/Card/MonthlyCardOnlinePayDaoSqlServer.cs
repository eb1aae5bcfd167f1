/*
 * Handles data access for online monthly-card pay records by formatting SQL text and running it
 * through DBAccessor. The class is also the row mapper passed to each of its own queries, so every
 * SELECT it runs must return the columns ProcessResultSet reads. Saving sends one batch that
 * updates the row matching both AutoId and AreaID or otherwise inserts a new one. The list methods
 * share GetWhere, and the paged list pairs a count query with a row-numbered query. Approval use
 * and cancel copy rows to a history table before deleting them, and a nested mapper reads the
 * fixed recharge amounts kept per area.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using System.Data;
using tordenia.os.Common;

namespace tordenia.os.CATone.Card
{
    public class MonthlyCardOnlinePayDaoSqlServer : DaoBase, MonthlyCardOnlinePayDao, DBResultSetProcessor
    {
        /// <summary>
        /// Only a select list: callers append FROM with a derived table built from SQL_GET, which
        /// must expose every column named here. RowNum numbers rows by autoId descending, so the
        /// highest id gets 1.
        /// </summary>
        private const string SQL_GET_WITH_ROWNUM =
          @"
            SELECT TOP (100) PERCENT (ROW_NUMBER() OVER(ORDER BY autoId DESC)) AS RowNum,autoId, AreaID, Name, TariffID, TariffName, Mobile, Status, LicensePlate, CDateTime";

        /// <summary>
        /// Has no WHERE clause of its own, and callers append one; without it, every
        /// MCardChargeApproval row would be copied to history.
        /// </summary>
        protected const string SQL_INSERT_HISTORY =
        @"
            INSERT INTO MCardChargeApprovalHistory(autoId, AreaID, CardNo, ExpireDate, ChargeYears, Status, ApproveTime, UpdateDate)
                 SELECT autoId, AreaID,CardNo,ExpireDate,ChargeYears,Status,ApproveTime,UpdateDate FROM MCardChargeApproval";







        /// <summary>
        /// A left join keeps history rows whose area has no Cat_AreaParams entry; AreaName is then
        /// null.
        /// </summary>
        private const string SQL_GET_HISTORY = @"
            SELECT a.autoId, a.AreaID,a.CardNo,a.ExpireDate,a.ChargeYears,a.Status,a.ApproveTime,a.UpdateDate 
                   ,b.AreaName
              FROM MCardChargeApprovalHistory a
         LEFT JOIN Cat_AreaParams b ON a.AreaID=b.AreaID";

        /// <summary>
        /// A left join keeps pay rows even when no area row matches; callers append WHERE and ORDER
        /// BY text directly after this string.
        /// </summary>
        private const string SQL_GET =
            @"
            SELECT a.autoId, a.AreaID,a.Name,a.TariffID,a.TariffName,a.Mobile,a.Status,a.LicensePlate,a.CDateTime 
                   ,b.AreaName
              FROM Park_MonthlyCardOnlinePay a
         LEFT JOIN Cat_AreaParams b ON a.AreaID=b.AreaID";


        #region DBResultSetProcessor 成员

        /// <summary>
        /// Maps one row to a model. autoID and AreaID are converted without a DBNull check, so a
        /// null there throws, while the optional columns are skipped and keep the model's defaults.
        /// The DataRow name lookup falls back to a case-insensitive match, which is how "autoID"
        /// finds the autoId column.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            MonthlyCardOnlinePayModel model = new MonthlyCardOnlinePayModel();
            model.AutoId = Convert.ToInt32(row["autoID"]);
            model.AreaId = Convert.ToInt32(row["AreaID"]);
            model.Name = Convert.ToString(row["Name"]);

            if (DBNull.Value != row["CDateTime"])
            {
                model.CDateTime = Convert.ToDateTime(row["CDateTime"]);
            }

            if (DBNull.Value != row["Status"])
            {
                model.Status = Convert.ToInt32(row["Status"]);
            }

            if (DBNull.Value != row["Mobile"])
            {
                model.Mobile = Convert.ToString(row["Mobile"]);
            }

            if (DBNull.Value != row["LicensePlate"])
            {
                model.LicensePlate = Convert.ToString(row["LicensePlate"]);
            }
            if (DBNull.Value != row["TariffID"])
            {
                model.TariffID = Convert.ToInt32(row["TariffID"]);
            }

            if (DBNull.Value != row["TariffName"])
            {
                model.TariffName = Convert.ToString(row["TariffName"]);
            }
            return model;
        }

        #endregion



        #region MonthlyCardOnlinePayDao Members

        /// <summary>
        /// Upsert in one round trip: an IF EXISTS batch on the server picks the UPDATE when a row
        /// has this AutoId and AreaID, else the INSERT, and the database then assigns autoId. For
        /// example, AutoId 0 with no matching row inserts a new record. Returns DBAccessor's
        /// affected-row result.
        /// </summary>
        public virtual int AddMonthlyCardOnlinePay(MonthlyCardOnlinePayModel mcma)
        {
            string sql1 =
             @"UPDATE Park_MonthlyCardOnlinePay SET AreaID={0},Name='{1}',TariffID={2},TariffName='{3}',Mobile='{4}',Status={5},LicensePlate='{6}',CDateTime = {7} WHERE AreaID={0} AND AutoId={8}";
            string sql = string.Format(sql1, mcma.AreaId,
                 base.GetFieldValueSql(mcma.Name)
                ,mcma.TariffID,
                 base.GetFieldValueSql(mcma.TariffName),
                 base.GetFieldValueSql(mcma.Mobile),
                 mcma.Status.ToString("D"),
                 base.GetFieldValueSql(mcma.LicensePlate),
                 base.GetFieldValueSql(mcma.CDateTime),
                 mcma.AutoId);

            string sql2 =
            @"INSERT INTO Park_MonthlyCardOnlinePay(AreaID,Name,TariffID,TariffName,Mobile,Status,LicensePlate,CDateTime) VALUES({0}, '{1}', {2}, '{3}', '{4}', {5}, '{6}',{7})";
            string sql3 = string.Format(sql2, mcma.AreaId
                 , base.GetFieldValueSql(mcma.Name)
                ,mcma.TariffID,
                 base.GetFieldValueSql(mcma.TariffName),
                 base.GetFieldValueSql(mcma.Mobile),
                 mcma.Status.ToString("D"),
                 base.GetFieldValueSql(mcma.LicensePlate),
                 base.GetFieldValueSql(mcma.CDateTime));

            // The existence test and both statements run as one batch, so the update-or-insert
            // choice is made against the table's state at execution time.
            string sql12 = @"IF EXISTS(SELECT AutoId,AreaId FROM Park_MonthlyCardOnlinePay WHERE AutoId={0} AND AreaId={1}) {2} else {3}";
            string sql13 = string.Format(sql12, mcma.AutoId, mcma.AreaId, sql, sql3);
            return DBAccessor.ExecuteNonQuery(sql13);
        }

        public MonthlyCardOnlinePayModel GetCurrMCardChargeApproval(int areaid, string cardno)
        {
            string sql = string.Format("{0} WHERE a.AreaID = {1} AND a.CardNo = '{2}'", SQL_GET, areaid, base.GetFieldValueSql(cardno));

            // Returns only the first match, or null when the query yields no rows.
            List<MonthlyCardOnlinePayModel> mcardList = DBAccessor.Query<MonthlyCardOnlinePayModel>(sql, this);
            return (null != mcardList && 0 != mcardList.Count) ? mcardList[0] : null;


        }

        public MonthlyCardOnlinePayModel GetMCardChargeApproval(long autoId)
        {
            string sql = @"{0} WHERE a.AutoID = {2}";
            string sql2 = string.Format(sql, SQL_GET, SQL_GET_HISTORY, autoId);
            List<MonthlyCardOnlinePayModel> mcardList = DBAccessor.Query<MonthlyCardOnlinePayModel>(sql2, this);
            return (null != mcardList && 0 != mcardList.Count) ? mcardList[0] : null;
        }

        /// <summary>
        /// Three statements in one batch, in this order: copy the approval rows to history, delete
        /// them from the live table, then mark copied history rows whose Status is null or 0 as
        /// Used with the application's current local time. Copying must come before deleting, or
        /// the record is lost. Rows already carrying a status are left as they are.
        /// </summary>
        public int UseMCardChargeApproval(int areaid, string cardno)
        {
            return DBAccessor.ExecuteNonQuery(string.Format(
                @"{0} WHERE CardNo = '{1}' AND AreaID={2};
                DELETE FROM MCardChargeApproval WHERE CardNo = '{1}' AND AreaID={2};
                UPDATE MCardChargeApprovalHistory SET Status={3},UpdateDate={4} WHERE CardNo = '{1}' AND AreaID={2} AND isnull(Status,0)=0;", SQL_INSERT_HISTORY, base.GetFieldValueSql(cardno), areaid, (int)MCardChargeApprovalStatus.Used, base.GetFieldValueSql(DateTime.Now)));
        }

        /// <summary>
        /// Same copy, delete and mark sequence as UseMCardChargeApproval, but open history rows get
        /// the Invalid status instead of Used.
        /// </summary>
        public int CancelMCardChargeApproval(int areaid, string cardno)
        {
            return DBAccessor.ExecuteNonQuery(string.Format(
                @"{0} WHERE CardNo = '{1}' AND AreaID='{2}';
                 DELETE FROM MCardChargeApproval WHERE CardNo = '{1}' AND AreaID='{2}';
                 UPDATE MCardChargeApprovalHistory SET Status={3},UpdateDate={4} WHERE CardNo = '{1}'AND AreaID={2} AND isnull(Status,0)=0;", SQL_INSERT_HISTORY, base.GetFieldValueSql(cardno), areaid, (int)MCardChargeApprovalStatus.Invalid, base.GetFieldValueSql(DateTime.Now)));
        }

        public List<MonthlyCardOnlinePayModel> GetCurrMonthlyCardOnlinePayList(int areaid, MonthlyCardOnlinePayModel condition)
        {
            // Reuses the same filters as the paged list, so both lists select the same rows for
            // equal inputs.
            string whereClause = GetWhere(areaid, condition);


            string sql = string.Format(@"
                    {0} {1} ORDER BY a.ApproveTime DESC,a.CardNo DESC", SQL_GET, whereClause);
            return DBAccessor.Query<MonthlyCardOnlinePayModel>(sql, this);
        }

        /// <summary>
        /// 按条件查询收费记录
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        public DBQueryResult<MonthlyCardOnlinePayModel> GetMonthlyCardOnlinePayList(int areaid, MonthlyCardOnlinePayModel condition,
            DBQueryFormat queryFormat)
        {
            string whereClause = GetWhere(areaid, condition);


            // Counts matching rows for paging. The inner query has no join, so only a. columns on
            // Park_MonthlyCardOnlinePay may appear in the WHERE clause, which is all GetWhere
            // produces.
            string rowCountSql =
             string.Format(
                 @"SELECT SUM(rownum) AS rownum FROM (SELECT COUNT(1) AS rownum FROM Park_MonthlyCardOnlinePay a {0} ) AA",
                 whereClause);

            // Wraps SQL_GET and the filter as a derived table, so the outer select can add RowNum
            // and order by CDateTime, newest first.
            string sql = string.Format(
                @"{0} FROM ({1} {2}) AS tempMonthlyCardOnlinePay ORDER BY CDateTime DESC",
                SQL_GET_WITH_ROWNUM,
                SQL_GET,
                whereClause);

            return DBAccessor.QueryWithFormat<MonthlyCardOnlinePayModel>(rowCountSql, sql,
                                                                             this, queryFormat);

        }

        #region 充值金额控制

        /// <summary>
        /// True when at least one row has this area and amount; for example, a count of 0 gives
        /// false.
        /// </summary>
        public bool IsExistsRecharge(int rechargeAmount, int areaId)
        {
            string sql = string.Format(" select COUNT(1) n FROM Cat_RechargeFixAmount WHERE AreaID = {0} AND ChargeAmount = {1} ", areaId, rechargeAmount);
            object count = DBAccessor.ExecuteScalar(sql);
            return Convert.ToInt32(count) > 0;
        }

        /// <summary>
        /// The insert does not check for duplicates; IsExistsRecharge answers that question.
        /// CreateDate comes from the database clock via GETDATE(), not the application clock.
        /// </summary>
        public int AddRecharge(int rechargeAmount, int areaId)
        {
            string sql = string.Format(
                @"INSERT INTO Cat_RechargeFixAmount(AreaID,ChargeAmount,CreateDate) VALUES({0},{1},GETDATE())",
                areaId, rechargeAmount);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Deletes every row with this area and amount, so duplicates all go at once; the return
        /// value is the number removed.
        /// </summary>
        public int DeleteRecharge(int rechargeAmount, int areaId)
        {
            string sql = string.Format(@"DELETE FROM Cat_RechargeFixAmount WHERE AreaID = {0} AND ChargeAmount = {1}", areaId, rechargeAmount);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// SELECT * is mapped by the nested processor, so the table must keep the AutoId, AreaID,
        /// ChargeAmount and CreateDate columns.
        /// </summary>
        public List<RechargeAmountModel> GetRechargeAmount(int areaId)
        {
            List<RechargeAmountModel> result = DBAccessor.Query<RechargeAmountModel>(string.Format(
                @"SELECT * FROM Cat_RechargeFixAmount WHERE AreaID = {0}", areaId), new RechargeAmountDBResultSetProcessor());
            return result;
        }

        /// <summary>
        /// 充值列表结果解析器
        /// </summary>
        public class RechargeAmountDBResultSetProcessor : DBResultSetProcessor
        {
            #region DBResultSetProcessor 成员

            /// <summary>
            /// Every column is null-checked, so a null value leaves that model property at its
            /// default instead of throwing.
            /// </summary>
            public object ProcessResultSet(DataRow row)
            {
                RechargeAmountModel model = new RechargeAmountModel();
                if (DBNull.Value != row["AutoId"])
                {
                    model.AutoId = Convert.ToInt32(row["AutoId"]);
                }

                if (DBNull.Value != row["AreaID"])
                {
                    model.AreaID = Convert.ToInt32(row["AreaID"]);
                }

                if (DBNull.Value != row["ChargeAmount"])
                {
                    model.ChargeAmount = Convert.ToInt32(row["ChargeAmount"]);
                }

                if (DBNull.Value != row["CreateDate"])
                {
                    model.CreateDate = Convert.ToDateTime(row["CreateDate"]);
                }
                return model;
            }

            #endregion

        }

        #endregion

        /// <summary>
        /// Starts from "WHERE 1=1" so each filter can simply append " AND ...". An areaid of -1 or
        /// below means all areas. A null condition returns the area filter alone, and empty strings
        /// are skipped. For example, areaid 5 with only Mobile set yields " WHERE 1=1 AND a.AreaID
        /// = 5 AND a.Mobile = '…'". All matches are exact equality, not patterns.
        /// </summary>
        private string GetWhere(int areaid, MonthlyCardOnlinePayModel condition)
        {
            string whereClause = " WHERE 1=1";
            #region 动态生成where条件

            if (areaid > -1)
            {
                whereClause += string.Format(" AND a.AreaID = {0}", areaid);
            }

            if (null == condition)
            {
                return whereClause;
            }

            // 增加关键字查询
            if (!string.IsNullOrEmpty(condition.Name))
            {
                whereClause += string.Format(" AND a.Name = '{0}' ", base.GetFieldValueSql(condition.Name));
            }

            // 增加关键字查询
            if (!string.IsNullOrEmpty(condition.Mobile))
            {
                whereClause += string.Format(" AND a.Mobile = '{0}'", base.GetFieldValueSql(condition.Mobile));
            }

            // 增加关键字查询
            if (!string.IsNullOrEmpty(condition.LicensePlate))
            {
                whereClause += string.Format(" AND a.LicensePlate = '{0}'", base.GetFieldValueSql(condition.LicensePlate));
            }
            #endregion
            return whereClause;
        }


        #endregion
    }
}
