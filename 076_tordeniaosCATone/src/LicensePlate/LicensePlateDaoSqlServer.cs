/*
 * Reads and writes users' license plates in Pay_LicensePlate and their plate history in
 * Cat_HistoryLP by building SQL Server text and running it through DBAccessor. The class is also
 * its own DBResultSetProcessor: every query passes "this", so ProcessResultSet turns each row into
 * a LicensePlateModel. When _includeCardBind is on, it also attaches the user's monthly card
 * numbers from CardBindDao. The history queries switch that flag off for the duration of their own
 * query. The virtual writes batch several statements in one call, and the MySQL subclass overrides
 * them.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.CATone.Card;

namespace tordenia.os.CATone.LicensePlate
{
    public class LicensePlateDaoSqlServer : DaoBase, LicensePlateDao, DBResultSetProcessor
    {
        /// <summary>
        /// 查询车牌的语句
        /// </summary>
        private const string SQL_GET = "SELECT AutoID, OpenID, LicensePlate, IsDefault, LockStatus, NoPswPayStatus, CDateTime, LMDateTime,LicenseColor  FROM Pay_LicensePlate";

        /// <summary>
        /// 查询历史车牌的语句
        /// </summary>
        private const string SQL_GET_HISTORY = "SELECT AutoID, OpenID, LicensePlate, IsDefault, 0 as LockStatus, 0 as NoPswPayStatus, CDateTime, LMDateTime,LicenseColor FROM Cat_HistoryLP";

        /// <summary>
        /// 填充结果集时是否包含月卡信息
        /// </summary>
        private bool _includeCardBind = true;

        /// <summary>
        /// Filled on first use through the CardBindDao property and then reused for the life of
        /// this DAO.
        /// </summary>
        private CardBindDao _CardBindDao;

        /// <summary>
        /// 月卡绑定Dao
        /// </summary>
        private CardBindDao CardBindDao
        {
            get
            {
                if (_CardBindDao == null)
                {
                    _CardBindDao = ObjectFactory.GetDao<CardBindDao>();
                }
                return _CardBindDao;
            }
        }

        #region 结果集填充

        /// <summary>
        /// SELECT语句的查询结果集填充
        /// </summary>
        /// <param name="row">结果集</param>
        /// <returns></returns>
        public object ProcessResultSet(System.Data.DataRow row)
        {
            LicensePlateModel model = new LicensePlateModel();

            // AutoID is converted without a DBNull check, so it must be non-null. OpenID and
            // LicensePlate become "" for DBNull through Convert.ToString.
            model.SeqNo = Convert.ToInt64(row["AutoID"]);
            model.OpenID = Convert.ToString(row["OpenID"]);
            model.LicensePlate = Convert.ToString(row["LicensePlate"]);
            // A null colour is mapped to "" so callers never receive null for it.
            if (System.DBNull.Value != row["LicenseColor"])
            {
                model.LicenseColor = Convert.ToString(row["LicenseColor"]);
            }
            else
            {
                model.LicenseColor = "";
            }
            // When these columns are DBNull, the model keeps its own default values.
            if (System.DBNull.Value != row["IsDefault"])
            {
                model.IsDefault = Convert.ToBoolean(row["IsDefault"]);
            }
            if (System.DBNull.Value != row["LockStatus"])
            {
                model.LockStatus = Convert.ToInt32(row["LockStatus"]);
            }
            if (System.DBNull.Value != row["NoPswPayStatus"])
            {
                model.NoPswPayStatus = Convert.ToInt32(row["NoPswPayStatus"]);
            }
            if (System.DBNull.Value != row["CDateTime"])
            {
                model.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            if (System.DBNull.Value != row["LMDateTime"])
            {
                model.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }

            //获取月卡信息
            int userID = 0;
            // Only an OpenID that parses as an integer gets card lookups. For example "1024"
            // queries the cards for user 1024, while a non-numeric OpenID is skipped and
            // MonthlyCardIDs is left untouched.
            if (_includeCardBind && int.TryParse(model.OpenID, out userID))
            {
                List<CardBindModel> cardList = CardBindDao.GetCardBindList(userID, model.LicensePlate);
                foreach (CardBindModel item in cardList)
                {
                    // Card numbers are joined with commas, so cards A1 and B2 give "A1,B2". Each
                    // row costs one extra card query.
                    if (!string.IsNullOrEmpty(model.MonthlyCardIDs))
                    {
                        model.MonthlyCardIDs += ",";
                    }
                    model.MonthlyCardIDs += item.CardNo;
                }
            }

            return model;
        }

        #endregion

        #region 各个方法实现

        /// <summary>
        /// 绑定新车牌
        /// </summary>
        /// <param name="openID">OpenID</param>
        /// <param name="licensePlate">车牌号</param>
        /// <param name="isDefault">是否默认</param>
        public virtual int BindLicensePlate(string openID, string licensePlate, string licenseColor, bool isDefault = false)
        {
            // The insert is built first. When isDefault is set, the UPDATE that clears the old
            // default is put in front of it, so both run in one batch in the right order.
            string sqlDate = GetFieldValueSql(DateTime.Now);
            string sql = string.Format("INSERT INTO Pay_LicensePlate(OpenID,LicensePlate,IsDefault,CDateTime,LicenseColor) VALUES('{0}', '{1}', {2}, {3},'{4}')",
                GetFieldValueSql(openID),
                GetFieldValueSql(licensePlate),
                isDefault ? 1 : 0, sqlDate, GetFieldValueSql(licenseColor));

            if (isDefault)
            {
                sql = string.Format("UPDATE Pay_LicensePlate SET IsDefault=0, LMDateTime={1} WHERE OpenID='{0}' AND IsDefault=1;{2}",
                    GetFieldValueSql(openID), sqlDate, sql);
            }

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 删除车牌
        /// </summary>
        /// <param name="openID">OpenID</param>
        /// <param name="licensePlate">车牌号</param>
        public int DeleteLicensePlate(string openID, string licensePlate)
        {
            // Removes only the named plate for this user.
            string sql = string.Format("DELETE FROM Pay_LicensePlate WHERE OpenID = '{0}' AND LicensePlate = '{1}'",
                GetFieldValueSql(openID), GetFieldValueSql(licensePlate));

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 删除用户的所有车牌
        /// </summary>
        /// <param name="openID">OpenID</param>
        public int DeleteLicensePlate(string openID)
        {
            // Removes every plate of the user.
            string sql = string.Format("DELETE FROM Pay_LicensePlate WHERE OpenID = '{0}'", GetFieldValueSql(openID));

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 设置默认车牌
        /// </summary>
        /// <param name="openID">OpenID</param>
        /// <param name="licensePlate">车牌号</param>
        public virtual int SetDefaultLicensePlate(string openID, string licensePlate)
        {
            // Clearing the current default before setting the new one leaves at most this one
            // plate marked. If the plate does not exist, the user ends up with no default.
            string sql = string.Format(
                "UPDATE Pay_LicensePlate SET IsDefault=0, LMDateTime={2} WHERE OpenID='{0}' AND IsDefault=1;" +
                "UPDATE Pay_LicensePlate SET IsDefault=1, LMDateTime={2} WHERE OpenID='{0}' AND LicensePlate='{1}'",
                GetFieldValueSql(openID),
                GetFieldValueSql(licensePlate),
                GetFieldValueSql(DateTime.Now));

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 存在该用户OpenID的记录
        /// </summary>
        /// <param name="openID">OpenID</param>
        public bool ExistLicensePlate(string openID)
        {
            //查询是否存在指定车牌
            string sql = string.Format("SELECT COUNT(*) FROM Pay_LicensePlate WHERE OpenID = '{0}'", GetFieldValueSql(openID));
            // The count of the user's plates; a null, DBNull or zero result gives false.
            var result = DBAccessor.ExecuteScalar(sql);

            return result != null && DBNull.Value != result && Convert.ToInt32(result) > 0;
        }

        /// <summary>
        /// 存在默认车牌的记录
        /// </summary>
        /// <param name="openID">OpenID</param>
        public bool ExistDefaultLicensePlate(string openID)
        {
            string sql = string.Format("SELECT COUNT(*) FROM Pay_LicensePlate WHERE OpenID = '{0}' AND IsDefault = 1", GetFieldValueSql(openID));
            var result = DBAccessor.ExecuteScalar(sql);

            return result != null && DBNull.Value != result && Convert.ToInt32(result) > 0;
        }

        /// <summary>
        /// 获取默认车牌
        /// </summary>
        /// <param name="openID">OpenID</param>
        public LicensePlateModel GetDefaultLicensePlate(string openID)
        {
            string sql = string.Format("{0} WHERE OpenID = '{1}' AND IsDefault = 1", SQL_GET, GetFieldValueSql(openID));

            // The query has no ORDER BY, so if several rows are marked default, which one comes
            // first is unspecified.
            List<LicensePlateModel> list = DBAccessor.Query<LicensePlateModel>(sql, this, 0);
            if (null != list && list.Count > 0)
            {
                return list[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取指定车牌
        /// </summary>
        /// <param name="openID">OpenID</param>
        /// <param name="licensePlate">车牌号</param>
        public LicensePlateModel GetLicensePlate(string openID, string licensePlate)
        {
            string sql = string.Format("{0} WHERE OpenID = '{1}' AND LicensePlate = '{2}'", SQL_GET, GetFieldValueSql(openID), GetFieldValueSql(licensePlate));

            List<LicensePlateModel> list = DBAccessor.Query<LicensePlateModel>(sql, this, 0);
            if (null != list && list.Count > 0)
            {
                return list[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取指定车牌
        /// </summary> 
        /// <param name="licensePlate">车牌号</param>
        public LicensePlateModel GetLicensePlate(string licensePlate)
        {
            // Searches across all users and returns the first matching row.
            string sql = string.Format("{0} WHERE LicensePlate = '{1}'", SQL_GET, GetFieldValueSql(licensePlate));
            List<LicensePlateModel> list = DBAccessor.Query<LicensePlateModel>(sql, this, 0);
            if (null != list && list.Count > 0)
            {
                return list[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取车牌列表
        /// </summary>
        /// <param name="openID">OpenID</param>
        public List<LicensePlateModel> GetLicensePlateList(string openID)
        {
            string sql = string.Format("{0} WHERE OpenID = '{1}'", SQL_GET, GetFieldValueSql(openID));

            List<LicensePlateModel> list = DBAccessor.Query<LicensePlateModel>(sql, this, 0);
            return list;
        }

        /// <summary>
        /// 记录车牌到历史表
        /// </summary>
        /// <param name="openID"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public virtual int AddHistoryLP(string openID, string licensePlate)
        {
            // IF NOT EXISTS makes the insert conditional inside one statement, so a plate already
            // in the history is not added twice.
            string sql = string.Format(@"if not exists(select * from Cat_HistoryLP where OpenID='{0}' and LicensePlate='{1}')
                    INSERT INTO Cat_HistoryLP(OpenID,LicensePlate,IsDefault,CDateTime) VALUES('{0}', '{1}', {2},{3})",
                GetFieldValueSql(openID),
                GetFieldValueSql(licensePlate),
                0,
                GetFieldValueSql(DateTime.Now));

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 获取历史车牌数量
        /// </summary>
        /// <param name="openID"></param>
        /// <returns></returns>
        public int GetHistoryLPCount(string openID)
        {
            string sql = string.Format("SELECT COUNT(*) FROM Cat_HistoryLP WHERE OpenID = '{0}'", GetFieldValueSql(openID));
            object result = DBAccessor.ExecuteScalar(sql);
            // A null or DBNull result is reported as 0.
            return (result != null && DBNull.Value != result) ? Convert.ToInt32(result) : 0;
        }

        /// <summary>
        /// 获取历史车牌列表
        /// </summary>
        public List<LicensePlateModel> GetHistoryLPList(string openID)
        {
            // History rows have no card binding, so the card lookup is switched off for this query
            // and switched back on afterwards. SQL_GET_HISTORY selects constant 0 for the lock and
            // no-password columns so that the same mapper can read its rows.
            _includeCardBind = false;
            string sql = string.Format("{0} WHERE OpenID = '{1}'", SQL_GET_HISTORY, GetFieldValueSql(openID));
            List<LicensePlateModel> list = DBAccessor.Query<LicensePlateModel>(sql, this, 0);
            _includeCardBind = true;
            return list;
        }

        /// <summary>
        /// 历史车牌的默认车牌
        /// </summary>
        /// <param name="OpenID"></param>
        /// <returns></returns>
        public LicensePlateModel GetDefaultHistoryLP(string openID)
        {
            // The flag is turned off around this query in the same way as in GetHistoryLPList.
            _includeCardBind = false;
            string sql = string.Format("{0} WHERE OpenID = '{1}' AND IsDefault = 1", SQL_GET_HISTORY, GetFieldValueSql(openID));
            List<LicensePlateModel> list = DBAccessor.Query<LicensePlateModel>(sql, this, 0);
            _includeCardBind = true;
            return (null != list && list.Count > 0) ? list[0] : null;
        }

        /// <summary>
        /// 设置历史车牌的默认车牌
        /// </summary>
        /// <param name="openID"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public virtual int SetDefaultHistoryLP(string openID, string licensePlate)
        {
            // The same clear-then-set order as SetDefaultLicensePlate, applied to the history
            // table.
            string sql = string.Format(@"
                    UPDATE Cat_HistoryLP SET IsDefault=0, LMDateTime={2} WHERE OpenID='{0}' AND IsDefault=1;
                    UPDATE Cat_HistoryLP SET IsDefault=1, LMDateTime={2} WHERE OpenID='{0}' AND LicensePlate='{1}';",
                GetFieldValueSql(openID),
                GetFieldValueSql(licensePlate),
                GetFieldValueSql(DateTime.Now));

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 锁定车辆
        /// </summary>
        /// <param name="licensePlate">车牌号</param>
        /// <returns></returns>
        public virtual int LockCar(string licensePlate)
        {
            // LockStatus is set to 1 on every row with this plate, whatever its OpenID.
            string sql = string.Format("UPDATE Pay_LicensePlate SET LockStatus={2}, LMDateTime={1} WHERE LicensePlate='{0}'",
                GetFieldValueSql(licensePlate),
                GetFieldValueSql(DateTime.Now), 1);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 解锁车辆
        /// </summary>
        /// <param name="licensePlate">车牌号</param>
        /// <returns></returns>
        public virtual int UnlockCar(string licensePlate)
        {
            // Unlocking writes 2, not 0; the placeholders are {0} plate, {1} time and {2} status.
            string sql = string.Format("UPDATE Pay_LicensePlate SET LockStatus={2}, LMDateTime={1} WHERE LicensePlate='{0}'",
                GetFieldValueSql(licensePlate),
                GetFieldValueSql(DateTime.Now), 2);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 修改车辆的免密支付状态
        /// </summary>
        /// <param name="licensePlate">车牌号</param>
        /// <param name="status">免密状态</param>
        /// <returns></returns>
        public virtual int UpdateNoPswPayStatus(string licensePlate, int status)
        {
            // The status is placed into the SQL as a number, exactly as given.
            string sql = string.Format("UPDATE Pay_LicensePlate SET NoPswPayStatus={2}, LMDateTime={1} WHERE LicensePlate='{0}'",
                GetFieldValueSql(licensePlate),
                GetFieldValueSql(DateTime.Now), status);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 分页查询符合条件的车牌列表
        /// </summary>
        /// <param name="queryFormat">分页信息</param>
        /// <param name="model">登录信息查询条件</param> 
        /// <returns>分页结果</returns>
        public DBQueryResult<LicensePlateModel> GetLicensePlateListOfPage(DBQueryFormat queryFormat, LicensePlateModel model)
        {
            //查询部分语句
            string sqlSelect =
                        @"SELECT (ROW_NUMBER() OVER(ORDER BY CDateTime DESC)) AS RowNum,AutoID, OpenID, LicensePlate, IsDefault, LockStatus, NoPswPayStatus, CDateTime, LMDateTime,LicenseColor
                            FROM Pay_LicensePlate ";

            //条件部分语句
            System.Text.StringBuilder sqlWhere = new System.Text.StringBuilder();
            //人员条件
            sqlWhere.Append(" where 1=1");
            // Starting with " where 1=1" lets every optional condition begin with AND, whichever
            // ones are present.
            if (!string.IsNullOrEmpty(model.OpenID))
            {
                sqlWhere.Append(" AND OpenID='").Append(GetFieldValueSql(model.OpenID)).Append("'");
            }
            if (!string.IsNullOrEmpty(model.LicensePlate))
            {
                sqlWhere.Append(" AND LicensePlate='").Append(GetFieldValueSql(model.LicensePlate)).Append("'");
            }
            if (!DateUtil.IsEmpty(model.StartTime))
            {
                // CDateTime is turned into text with style 120 (yyyy-mm-dd hh:mi:ss), so this is a
                // string comparison and only orders correctly if DateUtil.Format writes the same
                // layout.
                sqlWhere.Append(string.Format(" AND CONVERT(varchar,CDateTime,120) >= '{0}'", DateUtil.Format(model.StartTime)));
            }
            if (!DateUtil.IsEmpty(model.EndTime))
            {
                sqlWhere.Append(string.Format(" AND CONVERT(varchar,CDateTime,120) <= '{0}'", DateUtil.Format(model.EndTime)));
            }
            // RowNum numbers the filtered rows newest first, which gives QueryWithFormat the
            // ordering it pages on.
            sqlSelect = sqlSelect + sqlWhere.ToString();
            // The count query reuses the same WHERE clause without row numbering, so the total
            // matches the rows being paged.
            string sqlCount = "select count(1) from Pay_LicensePlate " + sqlWhere.ToString();
            return DBAccessor.QueryWithFormat<LicensePlateModel>(sqlCount, sqlSelect, this, queryFormat);
        }
        #endregion

    }
}
