/*
 * Reads exit records that have not been uploaded yet, then marks them. GetUploadCarOutData appends
 * a SendFlag filter to a SQL template that joins Park_InOutData with its detail rows, and passes
 * each row to ProcessResultSet, which maps it to a CarOutDataModel. UpdataOutCarSendFlag writes a
 * model's SendFlag back by CardInOutID, so a value other than 0 removes that record from the next
 * query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Custom.VelraTix
{
    public class CarOutDataDaoSqlServer : DaoBase,CarOutDataDao, DBResultSetProcessor
    {
        /// <summary>
        /// {0} takes the language id for the lookup subqueries that turn the CardMaterial and
        /// CarType ids into display text; {1} sits before CardNo in the select list. The left join
        /// keeps entries that have no detail row, and their b columns are then NULL.
        /// </summary>
        private const string SQL_GET_OUT_CARINFO = @"
                             SELECT {1} CardNo, CardMaterial AS CardMaterialID, LicensePlate, b.InDateTime,b.OutDateTime, b.AreaID,b.Charge,b.Amount, 
                                     b.Remark, b.CarType, Park_InDataID, LeaveDateTime,b.ParkTime, b.CardInOutID,PlateNil,SendFlag,PayType,b.Remark 
                                     ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'CardMaterial' AND ItemID = a.CardMaterial) AS CardMaterial
                                     ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'FuncCardType' AND ItemID = a.CarType) AS CarType
                                     ,(SELECT AreaNo FROM Park_AreaParams WHERE AreaID = a.AreaID) AS Area                           
                             FROM Park_InOutData a
                             left join Park_InOutDataDetail b on a.CardInOutID = b.CardInOutID ";


        private string Get_CarOutData
        {
            // Fills {1} with an empty string, so nothing precedes CardNo.
            get { return string.Format(SQL_GET_OUT_CARINFO, Config.LangID, string.Empty); }
        }
        public object ProcessResultSet(DataRow row)
        {
            var model = new CarOutDataModel();

            model.ParkID = Config.Get("system.parkID");
            model.CardInOutID = Convert.ToString(row["CardInOutID"]);
            model.CardNo = Convert.ToString(row["CardNo"]);
            // Nullable columns are copied only when they are not DBNull; unchecked columns such as
            // CardMaterial and Area become an empty string when NULL, because Convert.ToString
            // returns that for DBNull.
            if(DBNull.Value != row["CardMaterialID"])
                model.CardMaterialID = Convert.ToInt32(row["CardMaterialID"]);
            model.CardMaterial = Convert.ToString(row["CardMaterial"]);
            if (DBNull.Value != row["LicensePlate"])
                model.LicensePlate = Convert.ToString(row["LicensePlate"]);
            if (DBNull.Value != row["OutDateTime"])
                model.OutDateTime = Convert.ToString(row["OutDateTime"]);
            if (DBNull.Value != row["AreaID"])
                model.AreaID = Convert.ToString(row["AreaID"]);
            model.Area = Convert.ToString(row["Area"]);
            if (DBNull.Value != row["ParkTime"])
                model.ParkTime = Convert.ToString(row["ParkTime"]);
            if (DBNull.Value != row["Amount"])
                model.Amount = Convert.ToString(row["Amount"]);
            if (DBNull.Value != row["Remark"])
                model.Remark = Convert.ToString(row["Remark"]);
            if (DBNull.Value != row["PlateNil"])
                model.PlateNil = Convert.ToString(row["PlateNil"]);
            return model;
        }

        public List<CarOutDataModel> GetUploadCarOutData()
        {
            // The result is the template followed by "WHERE ( SendFlag = 0 OR SendFlag IS NULL)",
            // so rows never flagged count as not yet sent.
            return DBAccessor.Query<CarOutDataModel>(string.Format("{0} WHERE ( SendFlag = {1} OR SendFlag IS NULL)", Get_CarOutData, 0), this);
        }

        public int UpdataOutCarSendFlag(CarOutDataModel carOutDataModel)
        {
            long cardInOutId;
            // A non-numeric id returns 0 without touching the database; after parsing, only the
            // formatted number, not the raw string, is written into the SQL text.
            if (!long.TryParse(carOutDataModel.CardInOutID, out cardInOutId))
                return 0;
            string sql = string.Format(@"UPDATE Park_InOutData SET SendFlag = {0} WHERE CardInOutID = {1}", carOutDataModel.SendFlag, cardInOutId);
            return DBAccessor.ExecuteNonQuery(sql);
        }
    }
}
