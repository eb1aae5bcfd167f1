/*
 * Reads and writes parking entry and exit records on SQL Server. Vehicles still parked are in
 * Cat_ParkInOut, and leaving moves the row into Cat_ParkInOutHistory with its out date. Queries
 * are built as SQL text from the constants below plus a WHERE clause from GetWhere, then run
 * through DBAccessor. This class passes itself as the row processor, so ProcessResultSet turns
 * each row into a CarInOutModel. Writes keep their parameters on the accessor between calls:
 * CreateParameters, AddParameters by index, execute, then ClearParameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using tordenia.os.Util;
using System.Data;
using log4net;

namespace tordenia.os.CATone.Car
{
    /// <summary>
    /// 进出场记录数据层实现SqlServer
    /// </summary>
    public class CarInOutDaoSqlServer : DaoBase, CarInOutDao, DBResultSetProcessor
    {
        /// <summary>
        /// Uses alias a, which every "a." column in GetWhere relies on, and has no WHERE, so
        /// callers always append one.
        /// </summary>
        private const string SQL_GET = @"
            SELECT AreaID,CardInId,CardNo,CardType,LicensePlate,InDate,OutDate,Status,UserID,PlateColor,ParkingId,FreeTime
              FROM Cat_ParkInOut a";
        /// <summary>
        /// Has no FROM clause; GetCarInOutList appends one over a derived table and numbers rows
        /// newest OutDate first, then newest InDate.
        /// </summary>
        private const string SQL_GET_WITH_ROWNUM = @"
            SELECT (ROW_NUMBER() OVER(ORDER BY OutDate DESC,InDate DESC)) AS RowNum,AreaID,CardInId,CardNo,CardType,LicensePlate,InDate,OutDate,Status,UserID,PlateColor,ParkingId,FreeTime";
        private const string SQL_GET_Count = @"
            SELECT count(*) FROM Cat_ParkInOut a";
        /// <summary>
        /// {0} is the page size, {1} the number of rows to skip and {2} extra conditions that start
        /// with "and". For example, rowCount 20 and pageNo 3 give top 20 rows whose AreaId/CardInId
        /// expression is not among the first 40 by InDate.
        /// </summary>
        private const string SQL_GET_Page = @"
            SELECT top {0} AreaID,CardInId,CardNo,CardType,LicensePlate,InDate,OutDate,Status,UserID,PlateColor,ParkingId,FreeTime
              FROM Cat_ParkInOut a where AreaId+''+CardInId not in(select top {1} AreaId+''+CardInId from Cat_ParkInOut a where 1=1 {2} order by InDate desc) 
            {2} order by InDate desc";
        /// <summary>
        /// Same columns and alias as SQL_GET, so the two can be joined with UNION ALL and share one
        /// WHERE clause.
        /// </summary>
        private const string SQL_GET_HISTORY = @"
            SELECT AreaID,CardInId,CardNo,CardType,LicensePlate,InDate,OutDate,Status,UserID,PlateColor,ParkingId,FreeTime
              FROM Cat_ParkInOutHistory a";
        /// <summary>
        /// ParkingId is not inserted; UpdataParkingId sets it later.
        /// </summary>
        private const string SQL_INSERT = @"
            INSERT INTO Cat_ParkInOut(AreaID,CardInId,CardNo,CardType,LicensePlate,InDate,OutDate,Status,UserID,PlateColor,FreeTime)
                 VALUES(@AreaID,@CardInId,@CardNo,@CardType,@LicensePlate,@InDate,@OutDate,@Status,@UserID,@PlateColor,@FreeTime)";
        private const string SQL_ORDER_BY = @" ORDER BY a.InDate DESC";
        /// <summary>
        /// Removes the record from both the current and the history table in one batch.
        /// </summary>
        private const string SQL_DELETE = @"delete from Cat_ParkInOut where AreaID=@AreaID and CardInId=@CardInId;
            delete from Cat_ParkInOutHistory where AreaID=@AreaID and CardInId=@CardInId";

        /// <summary>
        /// 实现组装数据行
        /// </summary>
        /// <param name="row">数据行</param>
        public object ProcessResultSet(DataRow row)
        {
            // A DBNull in AreaID, CardInID or InDate makes Convert throw, while a null CardNo or
            // LicensePlate becomes an empty string; the checked columns keep the model's defaults
            // when null.
            CarInOutModel model = new CarInOutModel();
            model.AreaID = Convert.ToInt32(row["AreaID"]);
            // The CardInID column is stored in SeqNo.
            model.SeqNo = Convert.ToInt64(row["CardInID"]);
            model.CardNo = Convert.ToString(row["CardNo"]);
            if (DBNull.Value != row["CardType"])
                model.CardType = Convert.ToInt32(row["CardType"]);
            model.LicensePlate = Convert.ToString(row["LicensePlate"]);
            model.InDate = Convert.ToDateTime(row["InDate"]);
            if (DBNull.Value != row["OutDate"])
                model.OutDate = Convert.ToDateTime(row["OutDate"]);
            if (DBNull.Value != row["Status"])
                model.Status = Convert.ToInt32(row["Status"]);
            if (DBNull.Value != row["UserID"])
                model.UserID = Convert.ToInt32(row["UserID"]);
            if (DBNull.Value != row["PlateColor"])
                model.PlateColor = Convert.ToString(row["PlateColor"]);
            if (DBNull.Value != row["ParkingId"])
                model.ParkingId = Convert.ToString(row["ParkingId"]);
            return model;
        }

        /// <see cref="CarInOutDao.GetCurrCarInOutByLicensePlate"/>
        public CarInOutModel GetCurrCarInOutByLicensePlate(string licensePlate)
        {
            // An empty plate returns null without querying.
            if (string.IsNullOrEmpty(licensePlate))
                return null;
            List<CarInOutModel> modelList = DBAccessor.Query<CarInOutModel>(
                SQL_GET + string.Format(" WHERE LicensePlate = '{0}'", GetFieldValueSql(licensePlate)) + SQL_ORDER_BY, this);
            // The InDate DESC ordering makes element 0 the newest current record for the plate.
            return (null == modelList || 0 == modelList.Count) ? null : modelList[0];
        }

        public CarInOutModel GetCurrCarInOut(int areaId, int userId, string licensePlate)
        {
            if (userId <= 0 && string.IsNullOrEmpty(licensePlate))
                return null;
            // The two filters are joined with OR, so userId 5 and plate A1 give "UserID=5 OR
            // LicensePlate='A1'" and a match on either one returns a row.
            StringBuilder sbSql = new StringBuilder();
            if (userId > 0)
                sbSql.AppendFormat("UserID={0}", userId);
            if (!string.IsNullOrEmpty(licensePlate))
            {
                if (sbSql.Length > 0)
                    sbSql.Append(" OR ");
                sbSql.AppendFormat("LicensePlate='{0}'", GetFieldValueSql(licensePlate));
            }
            List<CarInOutModel> modelList = DBAccessor.Query<CarInOutModel>(string.Format("{0} WHERE {1} {2}"
                , SQL_GET, sbSql, SQL_ORDER_BY), this);
            return (null == modelList || 0 == modelList.Count) ? null : modelList[0];
        }

        /// <see cref="CarInOutDao.GetCurrCarInOutList(CarInOutModel)"/>
        public List<CarInOutModel> GetCurrCarInOutList(CarInOutModel condition)
        {
            // With a null condition GetWhere gives only " WHERE 1=1", so every current record is
            // returned.
            return DBAccessor.Query<CarInOutModel>(SQL_GET + GetWhere(condition), this);
        }

        public int GetCurrCarInOutCount(CarInOutModel condition)
        {
            var sqlWhere = GetWhere(condition);
            var selectSql = SQL_GET_Count + sqlWhere;
            var rs = DBAccessor.ExecuteScalar(selectSql);
            // A null or DBNull scalar is reported as 0.
            return rs == null || DBNull.Value == rs ? 0 : Convert.ToInt32(rs);
        }

        /// <see cref="CarInOutDao.GetCurrCarInOutList(CarInOutModel,int,int)"/>
        public virtual List<CarInOutModel> GetCurrCarInOutList(CarInOutModel condition, int rowCount, int pageNo)
        {
            string sqlWhere = GetWhere(condition);
            // Removes the leading "WHERE 1=1" so the remaining conditions begin with "and". They
            // then fit both inside the template's subquery and after its NOT IN clause.
            sqlWhere = sqlWhere.Replace("WHERE 1=1", "");
            StringBuilder sbSql = new StringBuilder();
            // pageNo starts at 1: page 1 skips 0 rows.
            sbSql.AppendFormat(SQL_GET_Page, rowCount, (pageNo - 1) * rowCount, sqlWhere);
            return DBAccessor.Query<CarInOutModel>(sbSql.ToString(), this);
        }

        /// <see cref="CarInOutDao.GetCarInOut(int,int,string)"/>
        public CarInOutModel GetCarInOut(int areaId, int userId, string licensePlate)
        {
            // Searches current and history records together with UNION ALL, applying the same
            // plate-or-user filter to each side before the trailing ORDER BY.
            List<CarInOutModel> modelList = DBAccessor.Query<CarInOutModel>(string.Format(@"{0} WHERE LicensePlate='{2}' OR UserID={3} UNION ALL {1} WHERE LicensePlate='{2}' OR UserID={3} {4}",
                SQL_GET, SQL_GET_HISTORY, GetFieldValueSql(licensePlate), userId, SQL_ORDER_BY), this);
            return (null == modelList || 0 == modelList.Count) ? null : modelList[0];
        }

        /// <see cref="CarInOutDao.GetCarInOutList(CarInOutModel, DBQueryFormat)"/>
        public DBQueryResult<CarInOutModel> GetCarInOutList(CarInOutModel condition, DBQueryFormat queryFormat)
        {
            //设置查询条件
            string sqlWhere = GetWhere(condition);
            //查询总记录数
            string sqlCount = "";
            //查询数据列表
            string sqlData = SQL_GET + sqlWhere;
            //查询历史记录
            string sqlHistoryData = SQL_GET_HISTORY + sqlWhere;
            // Current records are inserted with a null OutDate, so an out-time filter could only
            // match history rows.
            if (!DateUtil.IsEmpty(condition.OutTimeStart) || !DateUtil.IsEmpty(condition.OutTimeEnd))
            {
                //按出场时间查询时只查历史记录表
                sqlData = sqlHistoryData;
            }
            else
            {
                //调整查询记录为当前的进出场记录加历史的进出场记录
                sqlData = string.Format("{0} UNION ALL {1}", sqlData, sqlHistoryData);
            }
            //外层
            sqlCount = string.Format("SELECT COUNT(1) AS rownum FROM ({0}) temp", sqlData);
            // The count SQL, the numbered data SQL and queryFormat all go to QueryWithFormat
            // together.
            sqlData = string.Format("{0} FROM ({1}) AS tempCat_BookingOrder", SQL_GET_WITH_ROWNUM, sqlData);
            return DBAccessor.QueryWithFormat<CarInOutModel>(sqlCount, sqlData, this, queryFormat);
        }

        /// <see cref="CarInOutDao.AddCarInOut(CarInOutModel)"/>
        public int AddCarInOut(CarInOutModel model)
        {
            // The eleven slots follow SQL_INSERT's parameter order. OutDate is always DBNull
            // because a new record has not left yet.
            DBAccessor.CreateParameters(11);
            DBAccessor.AddParameters(0, "@AreaID", model.AreaID);
            DBAccessor.AddParameters(1, "@CardInId", model.SeqNo);
            DBAccessor.AddParameters(2, "@CardNo", model.CardNo);
            DBAccessor.AddParameters(3, "@CardType", model.CardType);
            DBAccessor.AddParameters(4, "@LicensePlate", model.LicensePlate);
            DBAccessor.AddParameters(5, "@InDate", model.InDate);
            DBAccessor.AddParameters(6, "@OutDate", DBNull.Value);
            DBAccessor.AddParameters(7, "@Status", model.Status);
            DBAccessor.AddParameters(8, "@UserID", model.UserID);
            DBAccessor.AddParameters(9, "@PlateColor", model.PlateColor);
            DBAccessor.AddParameters(10, "@FreeTime", model.FreeTime);
            // Returns the value ExecuteNonQuery reports for the insert.
            int result = DBAccessor.ExecuteNonQuery(SQL_INSERT);
            DBAccessor.ClearParameters();
            return result;
        }

        /// <see cref="CarInOutDao.DeleteOutPark(int,int)"/>
        public virtual int DeleteOutPark(int areaId, int cardInId)
        {
            // The same AreaID and CardInId pair is deleted from both tables by SQL_DELETE.
            DBAccessor.CreateParameters(2);
            DBAccessor.AddParameters(0, "@AreaID", areaId);
            DBAccessor.AddParameters(1, "@CardInId", cardInId);
            var result = DBAccessor.ExecuteNonQuery(SQL_DELETE);
            DBAccessor.ClearParameters();
            return result;
        }

        /// <see cref="CarInOutDao.OutPark(int,long,DateTime)"/>
        public virtual int OutPark(int areaId, long cardInId, DateTime outDate)
        {
            // The first delete clears an older history row with the same key only when a current
            // row exists. This stops re-moving a record from creating a duplicate, and it leaves
            // history untouched when nothing is current. The insert copies the current row with
            // the given out date, and the current row is deleted last because the insert reads
            // from it.
            string sqlQuery = @"
                DELETE FROM Cat_ParkInOutHistory
                      WHERE AreaID=@AreaID AND CardInId=@CardInId
                        AND EXISTS (SELECT * FROM Cat_ParkInOut a WHERE a.AreaID=@AreaID AND a.CardInId=@CardInId);
                INSERT INTO Cat_ParkInOutHistory(AreaID,CardInId,CardNo,CardType,LicensePlate,InDate,OutDate,Status,UserID,PlateColor,ParkingId,FreeTime)
                     SELECT AreaID,CardInId,CardNo,CardType,LicensePlate,InDate,@OutDate,Status,UserID,PlateColor,ParkingId,FreeTime
                       FROM Cat_ParkInOut a
                      WHERE AreaID=@AreaID AND CardInId=@CardInId;
                DELETE FROM Cat_ParkInOut
                      WHERE AreaID=@AreaID AND CardInId=@CardInId;";
            DBAccessor.CreateParameters(3);
            DBAccessor.AddParameters(0, "@AreaID", areaId);
            DBAccessor.AddParameters(1, "@CardInId", cardInId);
            DBAccessor.AddParameters(2, "@OutDate", outDate);
            int ret = 0;
            // The finally block clears the parameters even when the batch throws, so the next call
            // starts from an empty list.
            try
            {
                ret = DBAccessor.ExecuteNonQuery(sqlQuery);
            }
            finally
            {
                DBAccessor.ClearParameters();
            }
            return ret;
        }

        /// <see cref="CarInOutDao.OutPark(string,DateTime)"/>
        public virtual int OutPark(string licensePlate, DateTime outDate)
        {
            // Moves every current row with this plate, not just one. Rows whose key is already in
            // history are skipped rather than replaced. The final delete still removes all current
            // rows for the plate, including the skipped ones.
            string sqlQuery = @"
                INSERT INTO Cat_ParkInOutHistory(AreaID,CardInId,CardNo,CardType,LicensePlate,InDate,OutDate,Status,UserID,PlateColor,ParkingId,FreeTime)
                     SELECT AreaID,CardInId,CardNo,CardType,LicensePlate,InDate,@OutDate,Status,UserID,PlateColor,ParkingId,FreeTime
                       FROM Cat_ParkInOut a
                      WHERE LicensePlate=@LicensePlate
                        AND NOT EXISTS (SELECT * FROM Cat_ParkInOutHistory b WHERE a.AreaID=b.AreaID AND a.CardInId=b.CardInId);
                DELETE FROM Cat_ParkInOut
                      WHERE LicensePlate=@LicensePlate;";
            DBAccessor.CreateParameters(2);
            DBAccessor.AddParameters(0, "@LicensePlate", licensePlate);
            DBAccessor.AddParameters(1, "@OutDate", outDate);
            int ret = 0;
            try
            {
                ret = DBAccessor.ExecuteNonQuery(sqlQuery);
            }
            finally
            {
                DBAccessor.ClearParameters();
            }
            return ret;
        }

        /// <see cref="CarInOutDao.GetLicensePlatesIn(int)"/>
        public string[] GetLicensePlatesIn(int areaId)
        {
            // Null and empty plates are left out; the caller gets only plates present in this
            // area.
            return DBAccessor.QueryArray<string>(
                "SELECT LicensePlate FROM Cat_ParkInOut WHERE LicensePlate IS NOT NULL AND LicensePlate <> '' AND areaId=" + areaId, 0);
        }

        public string[] GetValidCardNumNos(int areaId)
        {
            // Returns one card number per current record in the area, with no filtering of empty
            // values.
            return DBAccessor.QueryArray<string>(
                "SELECT CardNo FROM Cat_ParkInOut WHERE areaId=" + areaId, 0);
        }

        public string GetWhere(CarInOutModel condition)
        {
            // Starting with "1=1" lets each filter append " and ..." without tracking whether it
            // is the first condition.
            string sqlWhere = " WHERE 1=1";
            if (null == condition)
                return sqlWhere;
            // SearchNo matches as a substring of either the card number or the plate, grouped in
            // parentheses so the OR stays separate from the other conditions.
            if (!string.IsNullOrEmpty(condition.SearchNo))
            {
                sqlWhere += string.Format(" and (", new object[0]);
                sqlWhere += string.Format(" a.CardNo like '%{0}%'", GetFieldValueSql(condition.SearchNo));
                sqlWhere += string.Format(" or a.LicensePlate like '%{0}%'", GetFieldValueSql(condition.SearchNo));
                sqlWhere += string.Format(" )", new object[0]);
            }
            //由于控件问题，增加区段
            if (!DateUtil.IsEmpty(condition.ChargeTimeStart))
            {
                // Date bounds are inclusive and go in without quotes, unlike the string fields, so
                // the text from GetFieldValueSql is used as is.
                sqlWhere += string.Format(" and a.InDate>={0}", GetFieldValueSql(condition.ChargeTimeStart));
            }
            if (!DateUtil.IsEmpty(condition.ChargeTimeEnd))
            {
                sqlWhere += string.Format(" and a.InDate<={0}", GetFieldValueSql(condition.ChargeTimeEnd));
            }
            if (!DateUtil.IsEmpty(condition.OutTimeStart))
            {
                sqlWhere += string.Format(" and a.OutDate>={0}", GetFieldValueSql(condition.OutTimeStart));
            }
            if (!DateUtil.IsEmpty(condition.OutTimeEnd))
            {
                sqlWhere += string.Format(" and a.OutDate<={0}", GetFieldValueSql(condition.OutTimeEnd));
            }
            // The numeric filters apply only when above 0, so 0 or a negative value means no
            // filter.
            if (condition.SeqNo > 0)
                sqlWhere += string.Format(" AND a.CardInID = {0}", condition.SeqNo);
            if (!string.IsNullOrEmpty(condition.CardNo))
                sqlWhere += string.Format(" AND a.CardNo = '{0}'", GetFieldValueSql(condition.CardNo));
            if (condition.CardType > 0)
                sqlWhere += string.Format(" AND a.CardType = {0}", condition.CardType);
            if (!string.IsNullOrEmpty(condition.LicensePlate))
                sqlWhere += string.Format(" AND a.LicensePlate = '{0}'", GetFieldValueSql(condition.LicensePlate));
            // AreaID takes precedence: UserID is used only when AreaID is not set, and then limits
            // results to the areas listed for that user in Cat_AreaParams.
            if (condition.AreaID > 0)
                sqlWhere += string.Format(" AND a.AreaID = {0}", condition.AreaID);
            else if (condition.UserID > 0)
                sqlWhere += string.Format(" AND a.AreaID IN (SELECT AreaID FROM Cat_AreaParams WHERE UserID={0})", condition.UserID);
            return sqlWhere;
        }

        public int UpdataParkingId(int areaId, int cardInId, string parkingId)
        {
            // The ParkingId is written only to the current table, so a record already moved to
            // history is not updated and 0 is returned.
            string sql = "update Cat_ParkInOut set ParkingId=@ParkingId where AreaID=@AreaID and CardInId=@CardInId";
            DBAccessor.CreateParameters(3);
            // A null parkingId is stored as an empty string.
            DBAccessor.AddParameters(0, "@ParkingId", parkingId ?? string.Empty);
            DBAccessor.AddParameters(1, "@AreaID", areaId);
            DBAccessor.AddParameters(2, "@CardInId", cardInId);
            int ret = 0;
            try
            {
                ret = DBAccessor.ExecuteNonQuery(sql);
            }
            finally
            {
                DBAccessor.ClearParameters();
            }
            return ret;
        }

        public CarInOutModel GetCarInOut(int areaId, string licensePlate, DateTime inDate)
        {
            if (string.IsNullOrEmpty(licensePlate))
                return null;
            // Uses select *, so the table must hold every column ProcessResultSet reads. The
            // plate, area and InDate must all match exactly.
            string commandText = string.Format(@"select * from Cat_ParkInOut where AreaId= {0} and LicensePlate='{1}' and indate='{2}'  ORDER BY InDate DESC "
                , areaId, GetFieldValueSql(licensePlate), inDate);
            List<CarInOutModel> modelList = DBAccessor.Query<CarInOutModel>(commandText, this);
            return (null == modelList || 0 == modelList.Count) ? null : modelList[0];
        }

        public CarInOutModel GetCurrCarInOut(int areaId, long cardInId)
        {
            // Looks up one current record by its area and CardInID key, and returns null once the
            // vehicle has been moved to history.
            string commandText = string.Format(@"{0} where AreaId={1} and CardInID={2}"
                  , SQL_GET, areaId, cardInId);
            List<CarInOutModel> modelList = DBAccessor.Query<CarInOutModel>(commandText, this);
            return (null == modelList || 0 == modelList.Count) ? null : modelList[0];
        }
    }
}
