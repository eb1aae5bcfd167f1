/*
 * Reads and writes Park_Recharge rows on SQL Server. One table holds several record kinds, told
 * apart by BuildType: the recharge methods filter on 1, the payment methods on 2 and the reversal
 * methods on 3. Reads build a SELECT from SQL_GET, add a WHERE clause either inline or from
 * GetWhere, and pass the text to DBAccessor.Query together with this object, whose
 * ProcessResultSet turns each DataRow into a RechargeModel. Money columns and balances from
 * Park_RechargeBalance are read as decimals and returned as integer hundredths. Upload rows are
 * fetched by GetUploadRechargeData, then flagged by UpdateRechargeDataStatus or
 * UpdateUploadRechargeData so they drop out of the next fetch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.Park.Deal
{
    /// <summary>
    /// Acts as both the data-access object and its own row processor: every Query call passes this,
    /// so ProcessResultSet builds each result item.
    /// </summary>
    public class RechargeDaoSqlServer : DaoBase, RechargeDao, DBResultSetProcessor
    {
        #region SQL

        /// <summary>
        /// 根据卡号码查询充值记录
        /// </summary>
        private const string SQL_GET_CARNO =
            @"SELECT a.ID as SeqNo
	              ,a.CardNo
	              ,a.BuildDateTime as RechargeDate
	              ,a.PresentMoney as PresentAmount
	              ,a.ActualMoney as RealAmount
	              ,a.BeforeMoney as BeforeAmount
	              ,a.AfterMoney as AfterAmount
	              ,b.NumNo
	              ,d.LicensePlateNo as CarNo
	              ,b.CardID
           FROM Park_Recharge a
      LEFT JOIN Pub_CardInfo b on a.CardNo=b.CardNo
      LEFT JOIN Park_CardInfo c on b.CardNo=c.CardNo
      LEFT JOIN Park_CarInfo d on b.CardNo=d.CardNo
          WHERE b.CardStatus<>6 
            AND ((b.CardMaterial=4 AND b.CardID='{3}') OR (b.CardMaterial<>4 AND d.LicensePlateNo='{3}'))";

        /// <summary>
        /// 插入
        /// </summary>
        private const string SQL_INSERT =
            @" INSERT INTO Park_Recharge
                                              (
                                            	CardNo,
                                            	BuildDateTime,
                                            	BuildMoney,
                                             	PresentMoney,
                                             	ActualMoney,
                                            	BeforeMoney,
                                                AfterMoney,
                                            	Charger,
                                            	ChargeWorkStationNo,
                                               	RechargeMemo,
                                              	BuildType,
                                             	Source,
                                              	PaymentType
                                               )
                                              VALUES
                                               (
                                             	 @CardNo,
                                               	 @BuildDateTime,
                                            	 @BuildMoney,
                                              	 @PresentMoney,
                                              	 @ActualMoney ,
                                              	 @BeforeMoney ,
                                            	 @AfterMoney,
                                            	 @Charger,
                                             	 @ChargeWorkStationNo,
                                            	 @RechargeMemo,
                                            	 @BuildType,
                                            	 @Source,
                                            	 @PaymentType
                                              ) ";

        /// <summary>
        /// 查询SQL
        /// </summary>
        private const string SQL_GET =
        @"
            SELECT {0} a.ID,a.CardNo,a.CardSiteID,a.WalletID,a.BuildDateTime,a.PresentMoney,a.ActualMoney,a.BeforeMoney,a.AfterMoney,a.Charger
                  ,a.ChargerName,a.PayerID,a.PayerName,a.PayerPerNo,a.PayerDeptID,a.PayerDeptName,a.ChargeWorkStationNo,a.ChargeStationName,a.ChargeSiteID,a.RechargeMemo
                  ,a.BuildType
              FROM Park_Recharge a 
        ";

        /// <summary>
        /// 查询SQL,根据时间倒序
        /// </summary>
        private const string SQL_GET_ORDERBY = " ORDER BY BuildDateTime DESC";

        /// <summary>
        /// 根据卡号查询预付款余额
        /// </summary>
        private const string SQL_GET_BALANCE_BY_CARDNO =
 @"SELECT Balance FROM Park_RechargeBalance WHERE CardNo = '{0}'";

        /// <summary>
        /// 根据用户ID或车场卡编号或车牌或卡识别码查询预付款余额
        /// </summary>
        private const string SQL_GET_BALANCE =
 @"SELECT b.Balance FROM Pub_CardInfo a, Park_RechargeBalance b WHERE a.CardNo = b.CardNo";

        /// <summary>
        /// 获取UserNo
        /// </summary>
        private const string SQL_GET_USER_NO =
 @"SELECT UserNo FROM Pub_HR_User WHERE PersonNo = '{0}'";

        #endregion

        #region SQL属性

        /// <summary>
        /// 查询SQL
        /// </summary>
        private string SqlGet
        {
            get
            {
                // Formatting with an empty string removes the {0} slot in SQL_GET, which gives a
                // plain SELECT over every matching row.
                return string.Format(SQL_GET, string.Empty);
            }
        }

        /// <summary>
        /// 查询最后一条
        /// </summary>
        private string SqlGetLast
        {
            get
            {
                // Filling the slot with TOP 1 limits the result to one row. Callers append ORDER
                // BY BuildDateTime DESC, so that row is the newest one by BuildDateTime.
                return string.Format(SQL_GET, "TOP 1");
            }
        }

        #endregion

        /// <summary>
        /// 转义SQL字符串值
        /// </summary>
        /// <param name="value">值</param>
        /// <returns>转义后的值</returns>
        private static string SqlValue(string value)
        {
            // Null and empty values are returned untouched and skip SqlUtil. In string.Format both
            // become nothing, so a slot such as CardNo = '{2}' ends up comparing with ''.
            return string.IsNullOrEmpty(value) ? value : SqlUtil.GetValue4SqlServer(value);
        }

        /// <summary>
        /// 处理查询结果集
        /// </summary>
        /// <param name="row">行数据</param>
        /// <returns>记录记录</returns>
        public object ProcessResultSet(DataRow row)
        {
            // Every query in this class uses this method, so it must handle both the SQL_GET
            // column list and the t1.* list from GetUploadRechargeData.
            RechargeModel model = new RechargeModel();
            model.SeqNo = Convert.ToInt64(row["ID"]);

            // Nullable integer columns are checked for DBNull first because Convert.ToInt32 throws
            // on DBNull. A skipped field keeps the model's default value.
            if (DBNull.Value != row["ChargeSiteID"])
            {
                model.RechargeSiteID = Convert.ToInt32(row["ChargeSiteID"]);
            }

            // Text columns need no check, because Convert.ToString turns DBNull into an empty
            // string.
            model.WorkStationNo = Convert.ToString(row["ChargeWorkStationNo"]);
            model.WorkStationName = Convert.ToString(row["ChargeStationName"]);

            if (DBNull.Value != row["Charger"])
            {
                model.OperID = Convert.ToInt32(row["Charger"]);
            }

            model.OperName = Convert.ToString(row["ChargerName"]);

            if (DBNull.Value != row["PayerID"])
            {
                model.PayerID = Convert.ToInt32(row["PayerID"]);
            }

            model.PayerName = Convert.ToString(row["PayerName"]);
            model.PayerPerNo = Convert.ToString(row["PayerPerNo"]);

            if (DBNull.Value != row["PayerDeptID"])
            {
                model.PayerDeptID = Convert.ToInt32(row["PayerDeptID"]);
            }

            model.PayerDeptName = Convert.ToString(row["PayerDeptName"]);
            model.CardNo = Convert.ToString(row["CardNo"]);

            if (DBNull.Value != row["CardSiteID"])
            {
                model.CardSiteID = Convert.ToInt32(row["CardSiteID"]);
            }

            if (DBNull.Value != row["WalletID"])
            {
                model.WalletID = Convert.ToInt32(row["WalletID"]);
            }

            if (DBNull.Value != row["ActualMoney"])
            {
                // Money is stored as a decimal and kept as an int in hundredths, so 12.34 becomes
                // 1234. Convert.ToInt32 rounds any remaining fraction to the nearest integer, with
                // ties going to even, and throws OverflowException when the result exceeds
                // int.MaxValue.
                model.RealAmount = Convert.ToInt32(Convert.ToDecimal(row["ActualMoney"]) * 100);
            }

            if (DBNull.Value != row["PresentMoney"])
            {
                model.PresentAmount = Convert.ToInt32(Convert.ToDecimal(row["PresentMoney"]) * 100);
            }

            if (DBNull.Value != row["BeforeMoney"])
            {
                model.BeforeAmount = Convert.ToInt32(Convert.ToDecimal(row["BeforeMoney"]) * 100);
            }

            if (DBNull.Value != row["AfterMoney"])
            {
                model.AfterAmount = Convert.ToInt32(Convert.ToDecimal(row["AfterMoney"]) * 100);
            }

            if (DBNull.Value != row["BuildDateTime"])
            {
                model.RechargeDate = Convert.ToDateTime(row["BuildDateTime"]);
            }

            model.Remark = Convert.ToString(row["RechargeMemo"]);
            // BuildType has no DBNull check, so a row whose BuildType is null makes this
            // conversion throw.
            model.BuildType = Convert.ToInt32(row["BuildType"]);

            // LicensePlate exists only in the upload query, which aliases Pub_CardInfo.NumNo to
            // that name; for every other query the model's LicensePlate stays unset.
            if (row.Table.Columns.Contains("LicensePlate"))
            {
                if (DBNull.Value != row["LicensePlate"])
                {
                    model.LicensePlate = Convert.ToString(row["LicensePlate"]);
                }
            }
            return model;
        }



        /// <summary>
        /// 获取一条充值记录信息
        /// </summary>
        /// <param name="seqNo">序号</param>
        /// <returns>充值记录</returns>
        public RechargeModel GetRecharge(long seqNo)
        {
            // Looks up one row by ID but only when its BuildType is 1, so the ID of a payment or
            // reversal row gives null.
            List<RechargeModel> list = DBAccessor.Query<RechargeModel>(
                string.Format("{0} WHERE BuildType = {1} AND ID = {2}", SqlGet, 1, seqNo), this);

            // A null or empty list yields null instead of an exception; every single-record getter
            // below ends the same way.
            return null == list || 0 == list.Count ? null : list[0];
        }

        /// <summary>
        /// 获取最后一条充值记录信息
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>充值记录</returns>
        public RechargeModel GetLastRechargeByCardNo(string cardNo)
        {
            // Example: cardNo A1 produces SELECT TOP 1 ... FROM Park_Recharge a WHERE BuildType =
            // 1 AND CardNo = 'A1' ORDER BY BuildDateTime DESC, which is the latest recharge for
            // that card.
            List<RechargeModel> list = DBAccessor.Query<RechargeModel>(
                string.Format("{0} WHERE BuildType = {1} AND CardNo = '{2}'{3}", SqlGetLast, 1, SqlValue(cardNo), SQL_GET_ORDERBY), this);

            return null == list || 0 == list.Count ? null : list[0];
        }
        /// <summary>
        /// 获取最后一条充值记录信息
        /// </summary>
        /// <param name="payerID">用户ID</param>
        /// <returns>充值记录</returns>
        public RechargeModel GetLastRechargeByPayerID(int payerID)
        {
            // payerID is an int and is written into the text directly; TOP 1 with the descending
            // order again picks the newest row for that payer.
            List<RechargeModel> list = DBAccessor.Query<RechargeModel>(
                string.Format("{0} WHERE BuildType = {1} AND PayerID = {2}{3}", SqlGetLast, 1, payerID, SQL_GET_ORDERBY), this);

            return null == list || 0 == list.Count ? null : list[0];
        }

        /// <summary>
        /// 获取充值记录列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>充值记录列表</returns>
        public List<RechargeModel> GetRechargeList(RechargeConditionModel condition)
        {
            // A null condition is replaced with a new one, so the BuildType filter can still be
            // set and all recharge rows come back.
            if (null == condition)
            {
                condition = new RechargeConditionModel();
            }

            // Overwrites any BuildType the caller set, and the new value stays on the caller's
            // object after the call.
            condition.BuildType = 1;
            // The pieces are joined in this order because GetWhere's text starts with its own
            // WHERE and the ORDER BY must come last.
            string strSql = SqlGet + GetWhere(condition) + SQL_GET_ORDERBY;
            return DBAccessor.Query<RechargeModel>(strSql, this);
        }

        /// <summary>
        /// 获取一条缴费记录信息
        /// </summary>
        /// <param name="seqNo">序号</param>
        /// <returns>充值记录</returns>
        public RechargeModel GetPayment(long seqNo)
        {
            // Works like GetRecharge but with BuildType 2, so only payment rows match.
            List<RechargeModel> list = DBAccessor.Query<RechargeModel>(
                string.Format("{0} WHERE BuildType = {1} AND ID = {2}", SqlGet, 2, seqNo), this);

            return null == list || 0 == list.Count ? null : list[0];
        }

        /// <summary>
        /// 根据卡号获取最后一条缴费记录信息
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>充值记录</returns>
        public RechargeModel GetLastPaymentByCardNo(string cardNo)
        {
            List<RechargeModel> list = DBAccessor.Query<RechargeModel>(
                string.Format("{0} WHERE BuildType = {1} AND CardNo = '{2}'{3}", SqlGetLast, 2, SqlValue(cardNo), SQL_GET_ORDERBY), this);

            return null == list || 0 == list.Count ? null : list[0];
        }
        /// <summary>
        /// 根据用户ID,获取最后一条缴费记录信息
        /// </summary>
        /// <param name="payerID">用户ID</param>
        /// <returns>充值记录</returns>
        public RechargeModel GetLastPaymentByPayerID(int payerID)
        {
            List<RechargeModel> list = DBAccessor.Query<RechargeModel>(
                string.Format("{0} WHERE BuildType = {1} AND PayerID = {2}{3}", SqlGetLast, 2, payerID, SQL_GET_ORDERBY), this);

            return null == list || 0 == list.Count ? null : list[0];
        }

        /// <summary>
        /// 获取缴费记录列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>缴费记录列表</returns>
        public List<RechargeModel> GetPaymentList(RechargeConditionModel condition)
        {
            if (null == condition)
            {
                condition = new RechargeConditionModel();
            }

            // Forces BuildType 2 the same way GetRechargeList forces 1, and this also changes the
            // caller's condition object.
            condition.BuildType = 2;
            string strSql = SqlGet + GetWhere(condition) + SQL_GET_ORDERBY;
            return DBAccessor.Query<RechargeModel>(strSql, this);
        }

        /// <summary>
        /// 获取一条撤销记录信息
        /// </summary>
        /// <param name="seqNo">序号</param>
        /// <returns>充值记录</returns>
        public RechargeModel GetReversal(long seqNo)
        {
            RechargeConditionModel condition = new RechargeConditionModel();
            condition.SeqNo = seqNo;
            // Matches only a row that has the given ID and a BuildType of 3.
            List<RechargeModel> list = DBAccessor.Query<RechargeModel>(
                string.Format("{0} WHERE BuildType = {1} AND ID = {2}", SqlGet, 3, seqNo), this);

            return null == list || 0 == list.Count ? null : list[0];
        }

        /// <summary>
        /// 根据卡号获取最后一条撤销记录信息
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>充值记录</returns>
        public RechargeModel GetLastReversalByCardNo(string cardNo)
        {
            List<RechargeModel> list = DBAccessor.Query<RechargeModel>(
                string.Format("{0} WHERE BuildType = {1} AND CardNo = '{2}'{3}", SqlGetLast, 3, SqlValue(cardNo), SQL_GET_ORDERBY), this);

            return null == list || 0 == list.Count ? null : list[0];
        }
        /// <summary>
        /// 根据用户ID,获取最后一条撤销记录信息
        /// </summary>
        /// <param name="payerID">用户ID</param>
        /// <returns>充值记录</returns>
        public RechargeModel GetLastReversalByPayerID(int payerID)
        {
            List<RechargeModel> list = DBAccessor.Query<RechargeModel>(
                string.Format("{0} WHERE BuildType = {1} AND PayerID = {2}{3}", SqlGetLast, 3, payerID, SQL_GET_ORDERBY), this);

            return null == list || 0 == list.Count ? null : list[0];
        }

        /// <summary>
        /// 获取撤销记录列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>撤销记录列表</returns>
        public List<RechargeModel> GetReversalList(RechargeConditionModel condition)
        {
            if (null == condition)
            {
                condition = new RechargeConditionModel();
            }

            // Forces BuildType 3, so only reversal rows are listed.
            condition.BuildType = 3;
            string strSql = SqlGet + GetWhere(condition) + SQL_GET_ORDERBY;
            return DBAccessor.Query<RechargeModel>(strSql, this);
        }

        /// <summary>
        /// 根据卡号获取预会员余额
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>预会员余额</returns>
        public int GetRechargeBalanceByCardNo(string cardNo)
        {
            string sql = string.Format(SQL_GET_BALANCE_BY_CARDNO, SqlValue(cardNo));
            object balance = DBAccessor.ExecuteScalar(sql);
            // Having no row and having a NULL balance both give 0, so a missing account looks the
            // same as an empty one; any other value is scaled, so 56.7 becomes 5670.
            return null == balance || DBNull.Value == balance ? 0 : Convert.ToInt32(Convert.ToDecimal(balance) * 100);
        }

        /// <summary>
        /// 根据ID获取预付款余额
        /// </summary>
        /// <param name="id">根据ID</param>
        /// <param name="idType">ID类型</param>
        /// <returns>预付款余额</returns>
        public int GetRechargeBalanceByID(string id, IDType idType)
        {
            string sql = null;

            // Each IDType builds a different lookup. UserNo and CardCode join Pub_CardInfo to the
            // balance table on CardNo and filter on UserNo or NumNo. CardNo reuses the direct card
            // query. PersonNo first finds the UserNo through Pub_HR_User.
            switch (idType)
            {
                case IDType.UserNo:
                    sql = string.Format("{0} AND a.UserNo = '{1}'", SQL_GET_BALANCE, SqlValue(id));
                    break;
                case IDType.CardNo:
                    sql = string.Format(SQL_GET_BALANCE_BY_CARDNO, SqlValue(id));
                    break;
                case IDType.CardCode:
                    sql = string.Format("{0} AND a.NumNo = '{1}'", SQL_GET_BALANCE, SqlValue(id));
                    break;
                case IDType.PersonNo:
                    // The inner query is inserted as text into the IN list, for example AND
                    // a.UserNo IN (SELECT UserNo FROM Pub_HR_User WHERE PersonNo = 'P1').
                    sql = string.Format("{0} AND a.UserNo IN ({1})", SQL_GET_BALANCE, string.Format(SQL_GET_USER_NO, SqlValue(id)));
                    break;
            }

            // The result is handled as in GetRechargeBalanceByCardNo: null or DBNull becomes 0,
            // and anything else is scaled to hundredths.
            object balance = DBAccessor.ExecuteScalar(sql);
            return null == balance || DBNull.Value == balance ? 0 : Convert.ToInt32(Convert.ToDecimal(balance) * 100);
        }

        /// <summary>
        /// 获取交易记录列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>交易记录列表</returns>
        public List<RechargeModel> GetDealList(RechargeConditionModel condition)
        {
            // Unlike the typed list methods, this one keeps BuildType as given, so 0 returns every
            // record kind. A null condition makes GetWhere return an empty string, and then the
            // whole table is read.
            string strSql = SqlGet + GetWhere(condition) + SQL_GET_ORDERBY;
            return DBAccessor.Query<RechargeModel>(strSql, this);
        }

        /// <summary>
        /// 预付费充值
        /// </summary>
        /// <param name="model">充值或扣款记录</param>
        /// <returns></returns>
        public int Recharge(RechargeModel model)
        {
            // The accessor's parameter list is shared state. It is sized to 13, filled by index 0
            // to 12 with names that match the placeholders in SQL_INSERT, used for one command,
            // then cleared so the next command starts empty.
            DBAccessor.CreateParameters(13);
            DBAccessor.AddParameters(0, "@CardNo", model.CardNo);
            DBAccessor.AddParameters(1, "@BuildDateTime", model.RechargeDate);
            DBAccessor.AddParameters(2, "@BuildMoney", model.BuildMoney);
            DBAccessor.AddParameters(3, "@PresentMoney", model.PresentMoney);
            DBAccessor.AddParameters(4, "@ActualMoney", model.ActualMoney);
            DBAccessor.AddParameters(5, "@BeforeMoney", model.BeforeMoney);
            DBAccessor.AddParameters(6, "@AfterMoney", model.AfterMoney);
            DBAccessor.AddParameters(7, "@Charger", model.Charger);
            DBAccessor.AddParameters(8, "@ChargeWorkStationNo", model.ChargeWorkStationNo);
            DBAccessor.AddParameters(9, "@RechargeMemo", model.RechargeMemo);
            DBAccessor.AddParameters(10, "@BuildType", model.BuildType);
            DBAccessor.AddParameters(11, "@Source", model.Source);
            DBAccessor.AddParameters(12, "@PaymentType", model.PaymentType);

            int result = DBAccessor.ExecuteNonQuery(SQL_INSERT);
            DBAccessor.ClearParameters();
            return result;
        }
        /// <summary>
        /// 获取昨日数据
        /// </summary>
        /// <returns></returns>
        public List<RechargeModel> GetDayData()
        {
            string startT = "时段1";
            string endT = "时段2";
            string sql = string.Format(@"{0} where BuildDateTime='{1}' and BuildDateTime<'{2}' ", SqlGet, startT, endT);
            return DBAccessor.Query<RechargeModel>(sql, this);
        }
        /// <summary>
        /// 获取缴费上传数据
        /// </summary>
        /// <param name="buildType">充值类型</param>
        /// <returns></returns>
        public List<RechargeModel> GetUploadRechargeData(int buildType = 2)
        {
            // Picks rows of the given type that have never been flagged and whose BuildDateTime is
            // at most 24 hour boundaries before now. DateDiff(hh) counts boundaries crossed, so a
            // row from 24 hours 59 minutes ago can still qualify.
            string sql = string.Format(@"select t1.*,t2.NumNo as LicensePlate from Park_Recharge t1
                left join Pub_CardInfo t2 on t1.CardNo=t2.CardNo
                WHERE BuildType={0} and DateDiff(hh,BuildDateTime,getdate())<=24 and t1.UpLoaded is null", buildType);
            return DBAccessor.Query<RechargeModel>(sql, this);
        }
        /// <summary>
        /// 修改上传批量状态
        /// </summary>
        /// <param name="ids">更改集合</param>
        /// <returns></returns>
        public int UpdateRechargeDataStatus(List<long> ids)
        {
            // A null or empty list returns 0 without touching the database, so an empty IN () list
            // is never built.
            if (ids == null || ids.Count == 0)
                return 0;
            // The IDs are joined with commas, so {5, 9} becomes ID in (5,9). Flagged rows then
            // fail the UpLoaded is null test in GetUploadRechargeData.
            return DBAccessor.ExecuteNonQuery(string.Format("update Park_Recharge set UpLoaded=1 where ID in ({0})", string.Join(",", ids)));
        }
        /// <summary>
        /// 修改上传批量状态
        /// </summary>
        /// <param name="strId">更改ID</param>
        /// <returns></returns>
        public int UpdateUploadRechargeData(string strId)
        {
            // Flags one row through the shared parameter list. Because of the BuildType=2
            // condition, an ID that belongs to any other record type updates no row.
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@ID", strId);
            int result = DBAccessor.ExecuteNonQuery("Update Park_Recharge SET UpLoaded=1 WHERE BuildType=2 and id=@ID");
            DBAccessor.ClearParameters();
            return result;
        }
        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private string GetWhere(RechargeConditionModel condition)
        {
            // A null condition gives no WHERE clause at all, so the caller gets every row.
            if (null == condition)
            {
                return string.Empty;
            }

            // 1=1 lets every later filter be appended in the same way as AND ...; a condition
            // whose fields are all empty or zero produces just WHERE 1=1.
            string strWhere = " WHERE 1=1";

            // Numeric filters apply only to values above zero, so 0 or a negative number means no
            // filter on that field.
            if (0 < condition.SeqNo)
            {
                strWhere += string.Format(" AND ID = {0}", condition.SeqNo);
            }

            if (!DateUtil.IsEmpty(condition.SyncTime))
            {
                // BuildDateTime is turned into style 120 text (yyyy-mm-dd hh:mi:ss) and compared
                // as a string, so the order is right only when DateUtil.Format uses the same
                // layout. SyncTime excludes its own instant, while the range bounds below include
                // theirs.
                strWhere += string.Format(" AND CONVERT(varchar,BuildDateTime,120) > '{0}'", DateUtil.Format(condition.SyncTime));
            }

            if (!string.IsNullOrEmpty(condition.WorkStationNo))
            {
                strWhere += string.Format(" AND ChargeWorkStationNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.WorkStationNo));
            }

            if (0 < condition.OperID)
            {
                strWhere += string.Format(" AND Charger = {0}", condition.OperID);
            }

            if (!string.IsNullOrEmpty(condition.OperName))
            {
                // Names are matched as substrings with LIKE '%...%', while IDs, numbers and
                // PayerPerNo must match exactly.
                strWhere += string.Format(" AND ChargerName like '%{0}%'", SqlUtil.GetValue4SqlServer(condition.OperName));
            }

            if (0 < condition.PayerID)
            {
                strWhere += string.Format(" AND PayerID = {0}", condition.PayerID);
            }

            if (!string.IsNullOrEmpty(condition.PayerName))
            {
                strWhere += string.Format(" AND PayerName like '%{0}%'", SqlUtil.GetValue4SqlServer(condition.PayerName));
            }

            if (!string.IsNullOrEmpty(condition.PayerPerNo))
            {
                strWhere += string.Format(" AND PayerPerNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.PayerPerNo));
            }

            if (!string.IsNullOrEmpty(condition.CardCode))
            {
                // CardCode is resolved to card numbers through Pub_CardInfo.NumNo. If CardNo is
                // also set, a row must pass both filters.
                strWhere += string.Format(" AND CardNo IN ({0})", string.Format("SELECT CardNo FROM Pub_CardInfo WHERE NumNo = '{0}'",
                    SqlUtil.GetValue4SqlServer(condition.CardCode)));
            }

            if (!string.IsNullOrEmpty(condition.CardNo))
            {
                strWhere += string.Format(" AND CardNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.CardNo));
            }


            if (!DateUtil.IsEmpty(condition.RechargeDateStart))
            {
                strWhere += string.Format(" AND CONVERT(varchar,BuildDateTime,120) >= '{0}'", DateUtil.Format(condition.RechargeDateStart));
            }

            if (!DateUtil.IsEmpty(condition.RechargeDateEnd))
            {
                strWhere += string.Format(" AND CONVERT(varchar,BuildDateTime,120) <= '{0}'", DateUtil.Format(condition.RechargeDateEnd));
            }

            // BuildType is the value the typed list methods force before calling here; GetDealList
            // passes it through unchanged.
            if (0 < condition.BuildType)
            {
                strWhere += string.Format(" AND BuildType = {0}", condition.BuildType);
            }

            return strWhere;
        }
    }
}
