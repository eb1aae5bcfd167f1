/*
 * Reads park-entry records that have not yet been sent and later records their send flag.
 * GetUploadCarInData appends a WHERE clause to the base SELECT, keeping rows whose SendFlag is 0
 * or NULL and whose InDateTime falls within the last two days. DBAccessor then maps each row back
 * through ProcessResultSet. UpdataInCarSendFlag writes a SendFlag for one CardInID using named
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using tordenia.os.Util;

namespace tordenia.os.Custom.ZENVELIO
{
    public class ParkInDataDaoSqlServer : DaoBase, ParkInDataDao,DBResultSetProcessor
    {

        /// <summary>
        /// All joins are left joins, so the joined columns can be null. {0} is replaced by the
        /// language id, which selects the CardMaterial display text from Sys_TypeList. The query
        /// has no WHERE clause, so the caller appends one.
        /// </summary>
        private const string SQL_GET_IN_CARINFO = @"            
                                 SELECT a.CardInID, a.CardNo, CardMaterial AS CardMaterialID, LicensePlate, a.InDateTime, a.AreaID,a.Amount, a.Remark,
                                          PlateNil,a.ParkTime,SendFlag,a.Remark
                                         ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType='CardMaterial' AND ItemID = a.CardMaterial) AS CardMaterial
                                         ,p.AreaNo as Area
                                         ,d.InControllerNo
                                         ,c.ParkCardTypeStr
                                         ,c.ParkCardTypeID
                                         ,p.Total,p.Available
                                 FROM Park_InData a
                                 left join Park_InDataDetail d on a.CardInID=d.CardInID
                                 left join Park_CardInfo c on a.CardNo=c.CardNo
                                 left join Park_AreaParams p on a.AreaID=p.AreaID
                                  ";

        private const string SQL_UPDATE = @"UPDATE Park_InData SET SendFlag = @SendFlag WHERE CardInID = @CardInID";

        public List<ParkInDataModel> GetUploadCarInData()
        {
            // The cutoff is relative to the current local time; a run at 10:00 only picks up
            // entries made after 10:00 two days earlier.
            DateTime beginTime = DateTime.Now.AddDays(-2);
            String strBeginTime = beginTime.ToString("yyyy-MM-dd HH:mm:ss");
            List<ParkInDataModel> lst = new List<ParkInDataModel>();

            StringBuilder strBuilder = new StringBuilder();
            strBuilder.AppendFormat(SQL_GET_IN_CARINFO, Config.LangID);
            // The placeholder is filled with a literal 0, so "unsent" means SendFlag is 0 or has
            // never been set.
            strBuilder.AppendFormat(" WHERE ( SendFlag = {0} OR SendFlag IS NULL)",0);
            strBuilder.AppendFormat(" and a.InDateTime>CAST('{0}' AS datetime)", strBeginTime);
            lst = DBAccessor.Query<ParkInDataModel>(strBuilder.ToString(), this, 0);
            return lst;
        }

        public int UpdataInCarSendFlag(ParkInDataModel parkInDataModel)
        {
            int i = 0;
            // CreateParameters(2) must come first to size the parameter set. The indices 0 and 1
            // produced by i++ must stay within that size and be added before ExecuteNonQuery runs.
            DBAccessor.CreateParameters(2);
            DBAccessor.AddParameters(i++, "@SendFlag", parkInDataModel.SendFlag);
            DBAccessor.AddParameters(i++, "@CardInID", parkInDataModel.CardInID);
            // Returns the number of affected rows, which is 0 when no row has that CardInID.
            return DBAccessor.ExecuteNonQuery(SQL_UPDATE);
        }
        public object ProcessResultSet(DataRow row)
        {
            ParkInDataModel model = new ParkInDataModel();
            // Columns read without a DBNull check go through Convert.ToString, which turns DBNull
            // into an empty string.
            model.ControllerNo = Convert.ToString(row["InControllerNo"]);
            model.CardInID = Convert.ToString(row["CardInID"]);
            model.CardNo = Convert.ToString(row["CardNo"]);
            if (DBNull.Value != row["ParkCardTypeID"])
            {
                model.ParkCardTypeID = Convert.ToString(row["ParkCardTypeID"]);
            }
            model.ParkCardType = Convert.ToString(row["ParkCardTypeStr"]);

            if (DBNull.Value != row["CardMaterialID"])
            {
                // Numeric and date columns are converted only when not DBNull, because
                // Convert.ToInt32 and Convert.ToDateTime throw on DBNull; otherwise the model
                // keeps its default value.
                model.CardMaterialID = Convert.ToInt32(row["CardMaterialID"]);
            }
            model.CardMaterial = Convert.ToString(row["CardMaterial"]);

            if (DBNull.Value != row["LicensePlate"])
            {
                model.LicensePlate = Convert.ToString(row["LicensePlate"]);
            }
            if (DBNull.Value != row["InDateTime"])
            {
                model.InDateTime = Convert.ToDateTime(row["InDateTime"]);
            }
            if (DBNull.Value != row["AreaID"])
            {
                model.AreaID = Convert.ToString(row["AreaID"]);
            }
            model.Area = Convert.ToString(row["Area"]);
            if (DBNull.Value != row["Total"])
            {
                model.Total = Convert.ToInt32(row["Total"]);
            }
            if (DBNull.Value != row["Available"])
            {
                model.Available = Convert.ToInt32(row["Available"]);
            }
            if (DBNull.Value != row["ParkTime"])
            {
                model.ParkTime = Convert.ToString(row["ParkTime"]);
            }
            if (DBNull.Value != row["Amount"])
            {
                model.Amount = Convert.ToString(row["Amount"]);
            }
            if (DBNull.Value != row["Remark"])
            {
                model.Remark = Convert.ToString(row["Remark"]);
            }

            return model;
        }

    }
}
