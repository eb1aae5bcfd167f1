/*
 * Reads and writes monthly parking charge rows in SQL Server. Each read fills the {0} slot of one
 * of two SELECT templates with an optional TOP clause, appends a filter, and passes the SQL text
 * and this object to DBAccessor.Query, which calls ProcessResultSet once per row. When a mapped
 * row has a group, ProcessResultSet also loads that group's plates through a car DAO that is
 * fetched lazily and then cached. Writes insert one charge through 28 positional parameters, or
 * set the HasSend or UploadStatus flag by charge ID. The two sync-task readers register matching
 * charge IDs as temp data while the task is in its Init state, and return only rows that are
 * registered for that task.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using tordenia.os.Park.Car;
using tordenia.os.Util;
using tordenia.os.Pub.SyncTask;

namespace tordenia.os.Park.Deal
{
    /// <summary>
    /// Acts as both the data access object and the row mapper, so every query here passes this as
    /// the DBResultSetProcessor.
    /// </summary>
    public class MonthlyPaymentDaoSqlServer : tordenia.os.Util.DaoBase, Park.Deal.MonthlyPaymentDao, DBResultSetProcessor
    {
        /// <summary>
        /// Main read template, with no WHERE clause, so callers append their own " WHERE ...".
        /// LicensePlateNo falls back in order: the charge's own plate, then the car-info plate for
        /// the same card, then the card's NumNo when CardMaterial is 4, otherwise ''. For example,
        /// a null a.LicensePlateNo and a d.LicensePlateNo of 'X' yield 'X'. Berth uses the charge's
        /// value when it is non-zero and the group's berth otherwise. ChargeType is the tariff name
        /// and ChargeTypeID is the raw ID. With left joins, a charge with no card still appears,
        /// and several matching car or card rows repeat it.
        /// </summary>
        private const string SQL_GET = @"
            SELECT {0} a.MonthlyChargeID,a.ChargeSiteID,a.CardNo,a.CardSiteID,a.ParkCardTypeID
                  ,(case when isnull(a.LicensePlateNo,'')<>'' then a.LicensePlateNo else (
                    case when isnull(d.LicensePlateNo,'')<>'' then d.LicensePlateNo else (
                    case when b.CardMaterial=4 then b.NumNo else '' end) end) end) as LicensePlateNo
                  ,a.ChargeType AS ChargeTypeID,a.PayDateTime,a.PayMonth,a.CurExpiry
                  ,a.Preferential,a.Receivable,a.Paicl,a.PreExpiry,a.EffectiveTimes,a.CurrencyID,a.BankID,a.PaymentType,a.Account,a.PayerID
                  ,a.Payer,a.Charger,a.OperName,a.PayerPerNo,a.PayerDeptID,a.PayerDeptName,a.GiftMonth,a.CurBasementExpiry,a.PrvBasementExpiry,a.ChargeWorkStationNo
                  ,a.WorkStationName,a.Remark,a.UploadStatus,a.IsBack
                  ,(case when isnull(a.Berth,0)<>0 then a.Berth else m.GroupBerth end) as Berth
                  ,(SELECT TariffName FROM Park_MonthTariff WHERE TariffID = a.ChargeType) AS ChargeType
                  ,b.StartDateTime
                  ,m.GroupID,m.GroupName
                  ,f.OperNo
              FROM Park_MonthlyCharge a
    left join Pub_CardInfo b on b.CardNo = a.CardNo
    left join Park_CarInfo d on d.CardNo = a.CardNo
    left join Pub_Operator f on f.OperID = a.Charger
	left join Park_CardInfo k on b.CardNo=k.CardNo
	left join Park_UserGroupM m on k.UserGroupID=m.GroupID";

        /// <summary>
        /// Same columns as SQL_GET, but IsBack is fixed at 0 and the text already ends in a WHERE
        /// that keeps only rows whose HasSend is null. Callers therefore add nothing after it. Once
        /// UpdateMonthlyPaymentStatus sets HasSend, a row drops out of this query.
        /// </summary>
        private const string SQL_GET_NOBACK = @"
            SELECT {0} a.MonthlyChargeID,a.ChargeSiteID,a.CardNo,a.CardSiteID,a.ParkCardTypeID,0 as IsBack
                  ,(case when isnull(a.LicensePlateNo,'')<>'' then a.LicensePlateNo else (
                    case when isnull(d.LicensePlateNo,'')<>'' then d.LicensePlateNo else (
                    case when b.CardMaterial=4 then b.NumNo else '' end) end) end) as LicensePlateNo
                  ,a.ChargeType AS ChargeTypeID,a.PayDateTime,a.PayMonth,a.CurExpiry
                  ,a.Preferential,a.Receivable,a.Paicl,a.PreExpiry,a.EffectiveTimes,a.CurrencyID,a.BankID,a.PaymentType,a.Account,a.PayerID
                  ,a.Payer,a.Charger,a.OperName,a.PayerPerNo,a.PayerDeptID,a.PayerDeptName,a.GiftMonth,a.CurBasementExpiry,a.PrvBasementExpiry,a.ChargeWorkStationNo
                  ,a.WorkStationName,a.Remark,a.UploadStatus
                  ,(case when isnull(a.Berth,0)<>0 then a.Berth else m.GroupBerth end) as Berth
                  ,(SELECT TariffName FROM Park_MonthTariff WHERE TariffID = a.ChargeType) AS ChargeType
                  ,b.StartDateTime
                  ,m.GroupID,m.GroupName
                  ,f.OperNo
              FROM Park_MonthlyCharge a
    left join Pub_CardInfo b on b.CardNo = a.CardNo
    left join Park_CarInfo d on d.CardNo = a.CardNo
    left join Pub_Operator f on f.OperID = a.Charger
	left join Park_CardInfo k on b.CardNo=k.CardNo
	left join Park_UserGroupM m on k.UserGroupID=m.GroupID where a.HasSend is null";

        /// <summary>
        /// Takes 28 named parameters, matching the indexes 0 to 27 that AddMonthlyCharge fills.
        /// MonthlyChargeID is not in the column list, so this statement does not set it.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO Park_MonthlyCharge
                                                 (
	                                               CardNo,ChargeType,PayDateTime,PayMonth,CurExpiry
                                                   ,Preferential,Receivable,Paicl,PreExpiry,CurrencyID
                                                   ,BankID,PaymentType,Account,Payer,Charger
                                                   ,Remark,CurBasementExpiry,PrvBasementExpiry,GiftMonth,ChargeWorkStationNo
                                                   ,Invoice,HasSend,PayDay,Berth,Source
                                                   ,PayType,PayTypeId,BillSN
                                               )
                                                 VALUES
                                                 (
                                                	@CardNo,@ChargeType,@PayDateTime,@PayMonth,@CurExpiry,
                                                	@Preferential,@Receivable,@Paicl,@PreExpiry,@CurrencyID,
                                                    @BankID,@PaymentType,@Account,@Payer, @Charger,
                                                  	@Remark,@CurBasementExpiry,@PrvBasementExpiry,@GiftMonth,@ChargeWorkStationNo,
                                                	@Invoice,@HasSend,@PayDay,@Berth,@Source,
                                                   	@PayType,@PayTypeId,@BillSN
                                                   )";

        /// <summary>
        /// Null until CarDao is first read, then reused for the life of this object.
        /// </summary>
        private Park.Car.CarDao _carDao;

        /// <summary>
        /// Fetches the car DAO from ObjectFactory on first access and returns the cached instance
        /// after that. It is only used when a mapped row has a positive GroupID.
        /// </summary>
        private Park.Car.CarDao CarDao
        {
            get
            {
                if (_carDao == null)
                {
                    _carDao = ObjectFactory.GetDao<Park.Car.CarDao>();
                }
                return _carDao;
            }
        }

        #region DBResultSetProcessor 成员

        /// <summary>
        /// Called by DBAccessor.Query for each result row. Every column read here must be present
        /// in the row, which SQL_GET and SQL_GET_NOBACK both provide. Nullable columns are checked
        /// against DBNull so the model keeps its defaults. String columns go through
        /// Convert.ToString, which turns DBNull into an empty string.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            MonthlyPaymentModel model = new MonthlyPaymentModel();
            try
            {
                // The ID is converted without a DBNull check, so every row must carry a
                // MonthlyChargeID.
                model.SeqNo= Convert.ToInt64(row["MonthlyChargeID"]);
                if (row["ChargeSiteID"] != DBNull.Value)
                {
                    model.ChargeSiteID = Convert.ToInt32(row["ChargeSiteID"]);
                }
                model.WorkStationNo = Convert.ToString(row["ChargeWorkStationNo"]);
                model.WorkStationName = Convert.ToString(row["WorkStationName"]);
                if (row["Charger"] != DBNull.Value)
                {
                    model.OperID = Convert.ToInt32(row["Charger"]);
                }
                model.OperName = Convert.ToString(row["OperName"]);
                if (row["PayerID"] != DBNull.Value)
                {
                    model.PayerID = Convert.ToInt32(row["PayerID"]);
                }
                model.PayerName = Convert.ToString(row["Payer"]);
                model.PayerPerNo = Convert.ToString(row["PayerPerNo"]);
                if (row["PayerDeptID"] != DBNull.Value)
                {
                    model.PayerDeptID = Convert.ToInt32(row["PayerDeptID"]);
                }
                model.PayerDeptName = Convert.ToString(row["PayerDeptName"]);
                model.CardNo = Convert.ToString(row["CardNo"]);
                model.EffectiveTimes= Convert.ToString(row["EffectiveTimes"]);
                if (row["CardSiteID"] != DBNull.Value)
                {
                    model.CardSiteID = Convert.ToInt32(row["CardSiteID"]);
                }
                if (row["ParkCardTypeID"] != DBNull.Value)
                {
                    model.ParkCardTypeID = Convert.ToInt32(row["ParkCardTypeID"]);
                }
                model.LicensePlate = Convert.ToString(row["LicensePlateNo"]);
                if (row["ChargeTypeID"] != DBNull.Value)
                {
                    model.ChargeTypeID = Convert.ToInt32(row["ChargeTypeID"]);
                }
                model.ChargeType = Convert.ToString(row["ChargeType"]);
                if (row["PayDateTime"] != DBNull.Value)
                {
                    model.PayDate = Convert.ToDateTime(row["PayDateTime"]);
                }
                if (row["Preferential"] != DBNull.Value)
                {
                    model.Discount = Convert.ToInt32(row["Preferential"]);
                }
                if (row["Receivable"] != DBNull.Value)
                {
                    model.Receivable = Convert.ToDecimal(row["Receivable"]);
                    // Stores the amount in hundredths as an int. Convert.ToInt32 on a decimal
                    // rounds to the nearest value, with ties to even: 12.50 becomes 1250, and
                    // 12.345 becomes 1234.5, which rounds to 1234.
                    model.ReceivableAmount = Convert.ToInt32(model.Receivable * 100);
                }
                if (row["Paicl"] != DBNull.Value)
                {
                    model.Paicl = Convert.ToDecimal(row["Paicl"]);
                    // Converts the paid amount the same way into RealAmount, so 30.00 becomes
                    // 3000.
                    model.RealAmount = Convert.ToInt32(model.Paicl * 100);
                }
                if (row["PayMonth"] != DBNull.Value)
                {
                    model.PayMonth = Convert.ToDecimal(row["PayMonth"]);
                }
                if (row["CurExpiry"] != DBNull.Value)
                {
                    model.CurExpiry = Convert.ToDateTime(row["CurExpiry"]);
                }
                if (row["PreExpiry"] != DBNull.Value)
                {
                    model.PreExpiry = Convert.ToDateTime(row["PreExpiry"]);
                }
                if (row["CurrencyID"] != DBNull.Value)
                {
                    model.CurrencyID = Convert.ToInt32(row["CurrencyID"]);
                }
                if (row["BankID"] != DBNull.Value)
                {
                    model.BankID = Convert.ToInt32(row["BankID"]);
                }
                if (row["PaymentType"] != DBNull.Value)
                {
                    model.PayType = Convert.ToInt32(row["PaymentType"]);
                }
                model.PayAccount = Convert.ToString(row["Account"]);
                if (row["GiftMonth"] != DBNull.Value)
                {
                    model.PresentMonth = Convert.ToInt32(row["GiftMonth"]);
                }
                if (row["CurBasementExpiry"] != DBNull.Value)
                {
                    model.CurBasementExpiry = Convert.ToDateTime(row["CurBasementExpiry"]);
                }
                if (row["PrvBasementExpiry"] != DBNull.Value)
                {
                    model.PrvBasementExpiry = Convert.ToDateTime(row["PrvBasementExpiry"]);
                }
                model.Remark = Convert.ToString(row["Remark"]);

                // SQL_GET supplies the stored IsBack column. SQL_GET_NOBACK supplies a constant 0,
                // which maps to false.
                if (row["IsBack"] != DBNull.Value)
                {
                    model.IsBack = Convert.ToBoolean(row["IsBack"]);
                }
                if (row["Berth"] != DBNull.Value)
                {
                    model.Berth = Convert.ToInt32(row["Berth"]);
                }
                if (row["StartDateTime"] != DBNull.Value)
                {
                    model.StartDateTime = Convert.ToDateTime(row["StartDateTime"]);
                }
                if (row["GroupID"]!=DBNull.Value)
                {
                    model.GroupID = Convert.ToInt32(row["GroupID"]);
                }
                if (row["GroupName"]!=DBNull.Value)
                {
                    model.GroupName = Convert.ToString(row["GroupName"]);
                }
                // Unit price is the receivable per month per berth, with a zero month count or
                // zero berth count treated as 1. For example, 600 over 3 months and 2 berths gives
                // 100, and 600 with both values zero gives 600. This step must stay after PayMonth
                // and Berth are read, and it is skipped when Receivable is 0, which leaves Price
                // at its default.
                if (model.Receivable!=0)
                {
                    model.Price = model.Receivable / (model.PayMonth==0?1:model.PayMonth) / (model.Berth==0?1:model.Berth);
                }
                if (row["OperNo"] != DBNull.Value)
                {
                    model.OperNo = Convert.ToString(row["OperNo"]);
                }

                // GroupID comes from the left join to the user group. A positive value triggers
                // one extra car query per mapped row, so a list of N grouped rows issues N more
                // queries.
                if (model.GroupID>0)
                {
                    model.LicensePlates = CarDao.GetCarListByGroupID(model.GroupID);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return model;
        }

        #endregion

        /// <summary>
        /// Fills the TOP slot with nothing and filters on the numeric ID. The result is the first
        /// mapped row, or null when nothing matches or the query returns null.
        /// </summary>
        public MonthlyPaymentModel GetMonthlyPayment(long seqNo)
        {
            var models = DBAccessor.Query<MonthlyPaymentModel>(string.Format("{0} WHERE MonthlyChargeID = {1}", string.Format(SQL_GET, string.Empty), seqNo), this);
            return models == null || models.Count == 0 ? null : models[0];
        }

        /// <summary>
        /// 获取某卡片的最后一次缴费记录
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>Model: MonthlyPaymentModel</returns>
        public MonthlyPaymentModel GetLastMonthlyPaymentByCardNo(string cardNo)
        {
            MonthlyPaymentConditionModel condition = new MonthlyPaymentConditionModel();
            condition.CardNo = cardNo;
            // TOP 1 combined with PayDateTime DESC picks the newest charge for the card. The card
            // number goes through SqlUtil.GetValue4SqlServer before it is placed inside the
            // quotes. When two charges share the newest time, which one is returned is up to the
            // server.
            var models = DBAccessor.Query<MonthlyPaymentModel>(string.Format("{0} WHERE a.CardNo = '{1}' ORDER BY a.PayDateTime DESC", string.Format(SQL_GET, "TOP 1"), SqlUtil.GetValue4SqlServer(cardNo)), this);
            return models == null || models.Count == 0 ? null : models[0];
        }

        /// <summary>
        /// 获取月缴费列表
        /// </summary>
        /// <param name="maxCount">最大数</param>
        /// <returns>List: MonthlyPaymentModel</returns>
        public List<MonthlyPaymentModel> GetMonthlyPaymentList(int maxCount)
        {
            string sql = string.Empty;
            // A positive maxCount caps the result, so 50 gives "SELECT top 50 ...". Zero or a
            // negative value returns every row whose HasSend is null. The query has no ORDER BY,
            // so the server decides which rows come first.
            if (maxCount > 0)
            {
                sql = string.Format(SQL_GET_NOBACK, string.Format("top {0}", maxCount));
            }
            else
            {
                sql = string.Format(SQL_GET_NOBACK, "");
            }
            return DBAccessor.Query<MonthlyPaymentModel>(sql, this);
        }

        /// <summary>
        /// 更新月租缴费同步状态
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public bool UpdateMonthlyPaymentStatus(List<long> ids)
        {
            // A null or empty list returns false without touching the database.
            if (ids == null || ids.Count == 0)
                return false;
            // The IDs are joined into the IN list, so [3, 7] gives "in(3,7)". The result is true
            // when at least one row changed, and those rows then leave GetMonthlyPaymentList(int).
            string sql = string.Format("update Park_MonthlyCharge set hassend=1 where MonthlyChargeID in({0})", string.Join<long>(",", ids));
            return DBAccessor.ExecuteNonQuery(sql) > 0;
        }
      
        /// <summary>
        /// 获取月缴费列表
        /// </summary>
        /// <param name="condition">过滤条件</param>
        /// <returns>List: MonthlyPaymentModel</returns>
        public List<MonthlyPaymentModel> GetMonthlyPaymentList(MonthlyPaymentConditionModel condition)
        {
            StringBuilder sql = new StringBuilder();
            // A null condition, or one without TopCount, leaves the TOP slot empty. GetWhere also
            // returns empty for null, so a null condition yields every charge, newest first.
            sql.AppendFormat(SQL_GET, condition != null && condition.TopCount.HasValue ? "top " + condition.TopCount : string.Empty);
            sql.Append(GetWhere(condition));
            sql.Append(" ORDER BY a.PayDateTime DESC ");
            return DBAccessor.Query<MonthlyPaymentModel>(sql.ToString(), this);
        }

        /// <summary>
        /// 添加月租缴费交易记录
        /// </summary>
        /// <param name="model">MonthlyPaymentModel</param>
        public int AddMonthlyCharge(MonthlyPaymentModel model)
        {
            //参数
            DBAccessor.CreateParameters(28);
            // CreateParameters(28) sizes the parameter slots held on DBAccessor, and each call
            // here fills one index. Adding a column means changing the count, an index, and
            // SQL_INSERT together. Some fields are named differently from the read path: the
            // Charger column takes OperID, and the insert reads PayDateTime, Preferential,
            // GiftMonth and PaymentType, while ProcessResultSet fills PayDate, Discount,
            // PresentMonth and PayType.
            DBAccessor.AddParameters(0, "@CardNo", model.CardNo);
            DBAccessor.AddParameters(1, "@ChargeType", model.ChargeType);
            DBAccessor.AddParameters(2, "@PayDateTime", model.PayDateTime);
            DBAccessor.AddParameters(3, "@PayMonth", model.PayMonth);
            DBAccessor.AddParameters(4, "@CurExpiry", model.CurExpiry);

            DBAccessor.AddParameters(5, "@Preferential", model.Preferential);
            DBAccessor.AddParameters(6, "@Receivable", model.Receivable);
            DBAccessor.AddParameters(7, "@Paicl", model.Paicl);
            DBAccessor.AddParameters(8, "@PreExpiry", model.PreExpiry);
            DBAccessor.AddParameters(9, "@CurrencyID", model.CurrencyID);

            DBAccessor.AddParameters(10, "@BankID", model.BankID);
            DBAccessor.AddParameters(11, "@PaymentType", model.PaymentType);
            DBAccessor.AddParameters(12, "@Account", model.PayAccount);
            DBAccessor.AddParameters(13, "@Payer", model.PayerName);
            DBAccessor.AddParameters(14, "@Charger", model.OperID);

            DBAccessor.AddParameters(15, "@Remark", model.Remark);
            DBAccessor.AddParameters(16, "@CurBasementExpiry", model.CurBasementExpiry);
            DBAccessor.AddParameters(17, "@PrvBasementExpiry", model.PrvBasementExpiry);
            DBAccessor.AddParameters(18, "@GiftMonth", model.GiftMonth);
            DBAccessor.AddParameters(19, "@ChargeWorkStationNo", model.WorkStationNo);

            DBAccessor.AddParameters(20, "@Invoice", model.Invoice);
            DBAccessor.AddParameters(21, "@HasSend", model.HasSend);
            DBAccessor.AddParameters(22, "@PayDay", model.PayDay);
            DBAccessor.AddParameters(23, "@Berth", model.Berth);
            DBAccessor.AddParameters(24, "@Source", model.Source);
            DBAccessor.AddParameters(25, "@PayType", model.PayType);
            DBAccessor.AddParameters(26, "@PayTypeId", model.PayTypeId);
            DBAccessor.AddParameters(27, "@BillSN", model.BillSN);
            // Returns the number of rows the insert affected, which is 1 for a single successful
            // insert.
            int count = DBAccessor.ExecuteNonQuery(SQL_INSERT);
            // Clears the parameters held on DBAccessor so the next command on the same accessor
            // does not inherit them.
            DBAccessor.ClearParameters();
            return count;
        }

        /// <summary>
        /// Builds the filter for GetMonthlyPaymentList(condition). A null condition gives an empty
        /// string and so no filter. Otherwise the clause starts with "WHERE 1=1" so each active
        /// filter can append " AND ...". Zero IDs and empty strings are skipped.
        /// </summary>
        private string GetWhere(MonthlyPaymentConditionModel condition)
        {
            if (condition == null)
                return string.Empty;

            string sqlWhere = " WHERE 1=1 ";

            #region 各个查询条件
            if (condition.SeqNo > 0)
                sqlWhere += string.Format(" AND MonthlyChargeID = {0}", condition.SeqNo);
            // PayDateTime is turned into text with style 120 (yyyy-mm-dd hh:mi:ss) and compared as
            // a string with DateUtil.Format output. The bound is strict, so rows at exactly
            // SyncTime are excluded, and fractional seconds are dropped before the comparison.
            if (!DateUtil.IsEmpty(condition.SyncTime))
                sqlWhere += string.Format(" AND CONVERT(varchar,PayDateTime,120) > '{0}'", DateUtil.Format(condition.SyncTime));
            if (!string.IsNullOrEmpty(condition.WorkStationNo))
                sqlWhere += string.Format(" AND ChargeWorkStationNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.WorkStationNo));
            if (condition.OperID > 0)
                sqlWhere += string.Format(" AND Charger = {0}", condition.OperID);
            // Operator name, payer name and account use a LIKE contains match. The other text
            // filters require an exact match.
            if (!string.IsNullOrEmpty(condition.OperName))
                sqlWhere += string.Format(" AND OperName like '%{0}%'", SqlUtil.GetValue4SqlServer(condition.OperName));
            if (condition.PayerID > 0)
                sqlWhere += string.Format(" AND PayerID = {0}", condition.PayerID);
            if (!string.IsNullOrEmpty(condition.PayerName))
                sqlWhere += string.Format(" AND Payer like '%{0}%'", SqlUtil.GetValue4SqlServer(condition.PayerName));
            if (!string.IsNullOrEmpty(condition.PayerPerNo))
                sqlWhere += string.Format(" AND PayerPerNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.PayerPerNo));
            // A card code is matched against the NumNo of Pub_CardInfo through a subquery, and the
            // resulting CardNo values filter the charges.
            if (!string.IsNullOrEmpty(condition.CardCode))
                sqlWhere += string.Format(" AND a.CardNo IN ({0})", string.Format("SELECT CardNo FROM Pub_CardInfo WHERE NumNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.CardCode)));
            if (!string.IsNullOrEmpty(condition.CardNo))
                sqlWhere += string.Format(" AND a.CardNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.CardNo));
            if (!string.IsNullOrEmpty(condition.LicensePlate))
                sqlWhere += string.Format(" AND LicensePlateNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.LicensePlate));
            if (condition.ChargeTypeID > 0)
                sqlWhere += string.Format(" AND ChargeType = {0}", condition.ChargeTypeID);
            // LastDays replaces any PayDateStart and PayDateEnd with the window from now minus N
            // days to now, and writes those values back into the caller's condition object. For
            // example, LastDays 7 at 10:00 gives a start 7 days earlier at 10:00.
            if (condition.LastDays != null)
            {
                var currentTime = DateTime.Now;
                condition.PayDateStart = currentTime.AddDays(-1 * condition.LastDays.Value);
                condition.PayDateEnd = currentTime;
            }
            if (!DateUtil.IsEmpty(condition.PayDateStart))
                sqlWhere += string.Format(" AND CONVERT(varchar,PayDateTime,120) >= '{0}'", DateUtil.Format(condition.PayDateStart));
            if (!DateUtil.IsEmpty(condition.PayDateEnd))
                sqlWhere += string.Format(" AND CONVERT(varchar,PayDateTime,120) <= '{0}'", DateUtil.Format(condition.PayDateEnd));
            if (!DateUtil.IsEmpty(condition.CurExpiryStart))
                sqlWhere += string.Format(" AND CONVERT(varchar,CurExpiry,120) >= '{0}'", DateUtil.Format(condition.CurExpiryStart));
            if (!DateUtil.IsEmpty(condition.CurExpiryEnd))
                sqlWhere += string.Format(" AND CONVERT(varchar,CurExpiry,120) <= '{0}'", DateUtil.Format(condition.CurExpiryEnd));
            if (!DateUtil.IsEmpty(condition.PreExpiryStart))
                sqlWhere += string.Format(" AND CONVERT(varchar,PreExpiry,120) >= '{0}'", DateUtil.Format(condition.PreExpiryStart));
            if (!DateUtil.IsEmpty(condition.PreExpiryEnd))
                sqlWhere += string.Format(" AND CONVERT(varchar,PreExpiry,120) <= '{0}'", DateUtil.Format(condition.PreExpiryEnd));
            if (condition.PayType > 0)
                sqlWhere += string.Format(" AND PaymentType = {0}", condition.PayType);
            if (!string.IsNullOrEmpty(condition.PayAccount))
                sqlWhere += string.Format(" AND Account like '%{0}%'", SqlUtil.GetValue4SqlServer(condition.PayAccount));
            // An UploadStatus of 0 also matches NULL, which is the same meaning of "not uploaded"
            // used in GetUnuploadMonthlyChargeList. Any other value must match exactly.
            if (condition.UploadStatus != null)
            {
                if (condition.UploadStatus == 0 && condition.UploadStatus != null)
                {
                    sqlWhere += string.Format(" AND (a.UploadStatus = 0 OR a.UploadStatus is null) ");
                }
                else
                {
                    sqlWhere += string.Format(" AND a.UploadStatus = {0} ", condition.UploadStatus);
                }
            }
            #endregion
            return sqlWhere;
        }

        /// <summary>
        /// 获取未上传到物业平台月租卡缴费列表
        /// </summary>
        /// <param name="count">数量</param>
        /// <returns>List: MonthlyPaymentModel</returns>
        public List<MonthlyPaymentModel> GetUnuploadMonthlyChargeList(int count)
        {
            // The count goes straight into TOP, so 0 returns no rows. The filter keeps rows for
            // which any of the three plate sources behind LicensePlateNo is non-empty, and whose
            // UploadStatus is null or 0. There is no ORDER BY.
            string topSql = string.Format(" top {0} ", count);
            string sql = string.Format(SQL_GET, topSql);
            sql += " where (isnull(a.LicensePlateNo,'')<>'' or isnull(d.LicensePlateNo,'')<>'' or (b.CardMaterial=4 and isnull(b.NumNo,'')<>'')) and (a.UploadStatus IS NULL OR a.UploadStatus = 0)";
            return DBAccessor.Query<MonthlyPaymentModel>(sql, this);
        }
        /// <summary>
        /// 更新月租卡缴费上传状态
        /// </summary>
        /// <param name="chargeId"></param>
        /// <returns></returns>
        public int UpdateMonthlyChargeUploadStatus(int chargeId)
        {
            // Setting UploadStatus to 1 removes the row from GetUnuploadMonthlyChargeList. The
            // return value is the number of affected rows, which is 0 when the ID does not exist.
            return DBAccessor.ExecuteNonQuery(string.Format("Update Park_MonthlyCharge SET UploadStatus=1 WHERE MonthlyChargeID={0}", chargeId));
        }


        /// <summary>
        /// 获取月租缴费（中心平台同步）
        /// </summary>
        /// <param name="task"></param>
        /// <param name="count"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public List<MonthlyPaymentModel> GetMonthlyPaymentListByTask(MQCommandGetTaskModel task, int count, DateTime? startDate, DateTime? endDate)
        {
            // Only a task in its Init state registers IDs. The ID query uses the same date window
            // as the read below: the start is inclusive and the end is exclusive. SyncTaskBusiness
            // stores the matching MonthlyChargeIDs as temp data under the task's AutoID. Any error
            // code other than OK throws, and the message carries the task ID and the code.
            if (task.Status == (int)tordenia.os.Common.MQCommandGetTaskStatus.Init)
            {
                StringBuilder sqlIds = new StringBuilder();
                sqlIds.Append(" SELECT MonthlyChargeID FROM Park_MonthlyCharge c ");
                sqlIds.Append(" WHERE 1=1 ");
                if (startDate != null)
                    sqlIds.AppendFormat(" and c.PayDateTime >= '{0}' ", startDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                if (endDate != null)
                    sqlIds.AppendFormat(" and c.PayDateTime < '{0}' ", endDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                SyncTaskBusiness comm = new SyncTaskBusiness();
                int errorCode = comm.AddBatchMQTaskTempData(task.AutoID, "Park_MonthlyCharge", "MonthlyChargeID", sqlIds.ToString());
                if (errorCode != (int)tordenia.os.Common.ErrorCode.ERROR_CODE_OK)
                {
                    throw new Exception(string.Format("初始化任务失败taskId:{0},errorCode:{1}", task.AutoID, errorCode));
                }
            }
            StringBuilder sql = new StringBuilder();
            // Later calls skip registration and read straight from the registered IDs, capped at
            // count rows with no ORDER BY.
            sql.AppendFormat(SQL_GET, "top " + count);
            // Returns nothing once the task row with this AutoId no longer exists in
            // Pub_MQCommandGetTask.
            sql.AppendFormat(" WHERE EXISTS(SELECT TOP 1 1 FROM Pub_MQCommandGetTask WHERE AutoId = {0}) ", task.AutoID);
            if (startDate != null)
                sql.AppendFormat(" and a.PayDateTime >= '{0}' ", startDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            if (endDate != null)
                sql.AppendFormat(" and a.PayDateTime < '{0}' ", endDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            // The temp data stores record IDs as text, so the charge ID is cast to varchar(50) for
            // the match.
            sql.AppendFormat(" and EXISTS(SELECT TOP 1 1 FROM Pub_MQTaskTempData WHERE TaskId = {0} and tableName = 'Park_MonthlyCharge' and recordId = cast(a.MonthlyChargeID as varchar(50)) ) ", task.AutoID);
            return DBAccessor.Query<MonthlyPaymentModel>(sql.ToString(), this);
        }

        /// <summary>
        /// 根据主键获取月租缴费【中心平台同步】
        /// </summary>
        /// <param name="task"></param>
        /// <param name="recordIds"></param>
        /// <returns></returns>
        public List<MonthlyPaymentModel> GetMonthlyPaymentListByIds(MQCommandGetTaskModel task, List<string> recordIds)
        {
            // A null or empty list returns an empty list and does no database work.
            if (recordIds == null || recordIds.Count == 0)
                return new List<MonthlyPaymentModel>();
            // Only IDs that parse as numbers reach the SQL. If none are left, the method returns
            // an empty list.
            string idList = JoinNumericIds(recordIds);
            if (idList.Length == 0)
                return new List<MonthlyPaymentModel>();
            // Registration works as in GetMonthlyPaymentListByTask, but the IDs are selected by
            // the given list rather than by a date window.
            if (task.Status == (int)tordenia.os.Common.MQCommandGetTaskStatus.Init)
            {
                StringBuilder sqlIds = new StringBuilder();
                sqlIds.Append(" SELECT MonthlyChargeID FROM Park_MonthlyCharge c ");
                sqlIds.AppendFormat(" WHERE c.MonthlyChargeID in ({0}) ", idList);
                SyncTaskBusiness comm = new SyncTaskBusiness();
                int errorCode = comm.AddBatchMQTaskTempData(task.AutoID, "Park_MonthlyCharge", "MonthlyChargeID", sqlIds.ToString());
                if (errorCode != (int)tordenia.os.Common.ErrorCode.ERROR_CODE_OK)
                {
                    throw new Exception(string.Format("初始化任务失败taskId:{0},errorCode:{1}", task.AutoID, errorCode));
                }
            }
            StringBuilder sql = new StringBuilder();
            // The TOP slot is left empty, so every listed ID that is registered for the task is
            // returned in one query.
            sql.AppendFormat(SQL_GET,string.Empty);
            sql.AppendFormat(" WHERE a.MonthlyChargeID in ({0}) ", idList);
            sql.AppendFormat(" and EXISTS(SELECT TOP 1 1 FROM Pub_MQTaskTempData WHERE TaskId = {0} and tableName = 'Park_MonthlyCharge' and recordId = cast(a.MonthlyChargeID as varchar(50)) ) ", task.AutoID);
            return DBAccessor.Query<MonthlyPaymentModel>(sql.ToString(), this);
        }

        /// <summary>
        /// Trims each string, parses it as a long, and writes it back in canonical form. Null and
        /// non-numeric entries are dropped and duplicates are kept, so ["12", " 007 ", "x", null]
        /// gives "12,7".
        /// </summary>
        private static string JoinNumericIds(List<string> recordIds)
        {
            List<string> ids = new List<string>();
            foreach (string recordId in recordIds)
            {
                long id;
                if (recordId != null && long.TryParse(recordId.Trim(), out id))
                    ids.Add(id.ToString());
            }
            return string.Join(",", ids);
        }
    }
}
