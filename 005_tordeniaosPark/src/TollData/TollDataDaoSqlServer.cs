/*
 * Reads, inserts and deletes toll entries in Park_TollData. SQL_GET joins the VW_Park_TollData
 * view to Park_DiscountSet for the discount name, type and rate, and to pub_cardinfo for a display
 * number; each row is then mapped through ProcessResultSet. InsertTollData fills SQL_INSERT's {0}
 * slot with eleven values, and both deletes leave rows marked as used. TollDataDaoMySql inherits
 * everything unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using tordenia.os.Util;
using System.Data;

namespace tordenia.os.Park.TollData
{
    /// <summary>
    /// 收费数据文件
    /// Class TollDataDao.
    /// </summary>
    public class TollDataDaoSqlServer : DaoBase, TollDataDao, DBResultSetProcessor
    {
        #region SQL定义

        /// <summary>
        /// The SQL get
        /// </summary>
        private const string SQL_GET = @"
            SELECT a.TollID,a.CardID,a.CardNo,a.BusinessID,a.DiscountID,a.RecordType,a.TollDateTime,a.CalcAmount,a.RealAmount,a.UsedType
                   ,a.TollDevID,a.BarCode,a.CalcDatetime,a.WorkstationNo,a.WritecardTime,a.ChargeSeqNo,a.Used,a.CardInId,a.LicensePlate
                   ,b.DiscountName,b.PresentType,b.DiscountRate
                   ,isnull(c.NumNo,a.CardNo) as NumNo
              FROM VW_Park_TollData a LEFT JOIN Park_DiscountSet b ON a.BusinessID=b.BusinessID AND a.DiscountID=b.DiscountID 
              LEFT JOIN pub_cardinfo c ON a.CardNo=c.CardNo";
        /// <summary>
        /// The SQL insert
        /// </summary>
        private const string SQL_INSERT = @"
            INSERT INTO Park_TollData
                       (CardID
                       ,CardNo
                       ,BusinessID
                       ,DiscountID
                       ,RecordType
                       ,TollDateTime,TollDevID
                       ,WorkStationNo,BarCode,CardInId,LicensePlate)
                 VALUES
                       ({0})";

        #endregion

        /// <summary>
        /// The db result set processor method.
        /// </summary>
        /// <param name="row">The row <see cref="DataRow" />
        /// </param>
        /// <returns>.</returns>
        public object ProcessResultSet(DataRow row)
        {
            // The discount columns come from a LEFT JOIN, so they are NULL for a toll row with no
            // matching Park_DiscountSet entry. PresentType and DiscountRate then keep their
            // defaults, and DiscountName becomes an empty string.
            TollDataModel model = new TollDataModel();
 
            // TollID and BusinessID are converted without DBNull checks, so those columns must
            // hold values.
            model.TollID = Convert.ToInt64(row["TollID"]);
            model.CardID = Convert.ToString(row["CardID"]);
            model.CardNo = Convert.ToString(row["CardNo"]);
            model.LicensePlate = Convert.ToString(row["LicensePlate"]);
            model.BusinessID = Convert.ToInt32(row["BusinessID"]);
            if (DBNull.Value != row["DiscountID"])
            {
                model.DiscountID = Convert.ToInt32(row["DiscountID"]);
            }
            if (DBNull.Value != row["RecordType"])
            {
                model.RecordType = Convert.ToInt32(row["RecordType"]);
            }
            if (DBNull.Value != row["TollDateTime"])
            {
                model.TollDateTime = Convert.ToDateTime(row["TollDateTime"]);
            }
            if (DBNull.Value != row["CalcAmount"])
            {
                model.CalcAmount = Convert.ToDecimal(row["CalcAmount"]);
            }
            if (DBNull.Value != row["RealAmount"])
            {
                model.RealAmount = Convert.ToDecimal(row["RealAmount"]);
            }
            if (DBNull.Value != row["UsedType"])
            {
                model.UsedType = Convert.ToInt32(row["UsedType"]);
            }
            if (DBNull.Value != row["TollDevID"])
            {
                model.TollDevID = Convert.ToInt32(row["TollDevID"]);
            }
            model.BarCode = Convert.ToString(row["BarCode"]);
            // The row indexer ignores case, so CalcDateTime and WorkStationNo find the
            // CalcDatetime and WorkstationNo columns named in SQL_GET.
            if (DBNull.Value != row["CalcDateTime"])
            {
                model.CalcDateTime = Convert.ToDateTime(row["CalcDateTime"]);
            }
            if (DBNull.Value != row["WorkStationNo"])
            {
                model.WorkStationNo = Convert.ToString(row["WorkStationNo"]);
            }
            if (DBNull.Value != row["WritecardTime"])
            {
                model.WritecardTime = Convert.ToDateTime(row["WritecardTime"]);
            }
            if (DBNull.Value != row["ChargeSeqNo"])
            {
                model.ChargeSeqNo = Convert.ToInt32(row["ChargeSeqNo"]);
            }
            if (DBNull.Value != row["Used"])
            {
                model.Used = Convert.ToBoolean(row["Used"]);
            }
            if (DBNull.Value != row["CardInId"])
            {
                model.CardInId = Convert.ToInt32(row["CardInId"]);
            }
            // NumNo is NULL only when a.CardNo is, because isnull in SQL_GET falls back to
            // a.CardNo whenever pub_cardinfo gives no NumNo.
            model.NumNo = Convert.ToString(row["NumNo"]);
            model.DiscountName = Convert.ToString(row["DiscountName"]);
            if (DBNull.Value != row["PresentType"])
            {
                model.PresentType = Convert.ToInt32(row["PresentType"]);
            }
            if (DBNull.Value != row["DiscountRate"])
            {
                model.DiscountRate = Convert.ToInt32(row["DiscountRate"]);
            }

            return model;
        }

        /// <summary>
        /// Inserts the toll data.
        /// </summary>
        /// <param name="tollDataModel">The toll data model.</param>
        public int InsertTollData(TollDataModel tollDataModel)
        {
            StringBuilder values = new StringBuilder();


            // Values are appended in SQL_INSERT's column order: CardID, CardNo, BusinessID,
            // DiscountID, RecordType, TollDateTime, TollDevID, WorkStationNo, BarCode, CardInId,
            // LicensePlate. Adding or moving a column means changing both in step.
            values.Append("'").Append(GetFieldValueSql(tollDataModel.CardID)).Append("',");
            values.Append("'").Append(GetFieldValueSql(tollDataModel.CardNo)).Append("',");
            // Numbers go in without quotes, so BusinessID 5, DiscountID 2 and RecordType 1 add
            // 5,2,1, to the list.
            values.Append("").Append(tollDataModel.BusinessID).Append(",");
            values.Append("").Append(tollDataModel.DiscountID).Append(",");
            values.Append("").Append(tollDataModel.RecordType).Append(",");

            // A TollDateTime that DateUtil.IsEmpty reports as empty is written as the SQL keyword
            // null, so the column is left NULL.
            if (DateUtil.IsEmpty(tollDataModel.TollDateTime))
            {
                values.Append("null,");
            }
            else
            {
                // No quotes are added around this value, unlike the string fields, so the text
                // GetFieldValueSql returns for a DateTime has to be a complete SQL value on its
                // own.
                values.Append("").Append(GetFieldValueSql(tollDataModel.TollDateTime)).Append(",");
            }
            values.Append("").Append(tollDataModel.TollDevID).Append(",");
            values.Append("'").Append(GetFieldValueSql(tollDataModel.WorkStationNo)).Append("',");
            values.Append("'").Append(GetFieldValueSql(tollDataModel.BarCode)).Append("',");
            values.Append("").Append(tollDataModel.CardInId).Append(",");
            // The last value has no trailing comma, which closes the list before SQL_INSERT's
            // closing parenthesis.
            values.Append("'").Append(GetFieldValueSql(tollDataModel.LicensePlate)).Append("'");
      
            string sql = string.Format(SQL_INSERT, values);

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Deletes the name of the toll data by barcode.
        /// </summary>
        /// <param name="barcode">The barcode.</param>
        public int DeleteTollDataByBarCode(string barcode)
        {
            // ISNULL(Used,0) treats a NULL Used as 0, so rows never marked as used are deleted
            // too, while rows with Used = 1 are kept.
            string sql = string.Format(@"DELETE FROM Park_TollData WHERE BarCode='{0}' AND ISNULL(Used,0)<>1", GetFieldValueSql(barcode));

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Deletes the name of the toll data by card.
        /// </summary>
        /// <param name="cardId">The card id.</param>
        public int DeleteTollDataByCardId(string cardId)
        {
            // Same rule as DeleteTollDataByBarCode, matched on CardID instead.
            string sql = string.Format(@"DELETE FROM Park_TollData WHERE CardID='{0}' AND ISNULL(Used,0)<>1", GetFieldValueSql(cardId));

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 获取收费数据
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public List<TollDataModel> GetTollDataList(string userID)
        {
            // userID is matched against BusinessID as a quoted literal. Results list the newest
            // TollDateTime first, then sort by CardNo among equal times.
            string sql = string.Format(@"{0} WHERE a.BusinessID = '{1}' ORDER BY a.TollDateTime DESC,a.CardNo", SQL_GET, GetFieldValueSql(userID));

            return DBAccessor.Query<TollDataModel>(sql, this, 0);
        }

        /// <summary>
        /// 获取收费数据
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public TollDataModel GetTollDataByBarCode(string barcode)
        {
            // In SQL Server a DESC sort puts NULL TollDateTime rows last, so a dated row is
            // preferred over an undated one with the same bar code.
            string sql = string.Format(@"{0} WHERE a.BarCode='{1}' ORDER BY a.TollDateTime DESC", SQL_GET, GetFieldValueSql(barcode));

            List<TollDataModel> tollDatas = DBAccessor.Query<TollDataModel>(sql, this, 0);

            // Both a null list and an empty list give null, so only the returned model needs
            // testing. Otherwise the newest row wins: rows at 09:00 and 11:00 return the 11:00
            // one.
            if (tollDatas == null || tollDatas.Count == 0)
            {
                return null;
            }
            else
            {
                return tollDatas[0];
            }
        }
    }

    public class TollDataDaoMySql : TollDataDaoSqlServer
    {
    }
}
