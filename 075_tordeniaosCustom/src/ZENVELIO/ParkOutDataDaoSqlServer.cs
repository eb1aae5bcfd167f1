/*
 * Reads car departure records that still need uploading from SQL Server and marks them once
 * handled. GetUploadCarOutData builds one query from the shared SELECT plus filters for unsent
 * rows that left within the last two days. It hands each row to ProcessResultSet, which maps it to
 * a ParkOutDataModel. UpdataOutCarSendFlag writes a new SendFlag for one CardInOutID; once that
 * flag is anything other than 0 or NULL, the row no longer matches the upload query.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace tordenia.os.Custom.ZENVELIO
{
    /// <summary>
    /// 车辆离场信息数据访问
    /// </summary>
    public class ParkOutDataDaoSqlServer : DaoBase, ParkOutDataDao, DBResultSetProcessor
    {
        /// <summary>
        /// Joins the in/out record with its detail, card and area rows, all as left joins, so a
        /// record without those rows still returns with NULL columns. Both {0} placeholders are
        /// filled with the language id by AppendFormat, which selects the language of the display
        /// text the two Sys_TypeList lookups return.
        /// </summary>
        private const String SQL_GET_OUT_CARINFO = @"
                             SELECT a.CardNo, CardMaterial AS CardMaterialID, LicensePlate, a.InDateTime,a.LeaveDateTime as OutDateTime, b.AreaID,b.Charge,b.Amount, 
                                     b.Remark, b.CarType, Park_InDataID, LeaveDateTime,b.ParkTime, b.CardInOutID,PlateNil,SendFlag,PayType,b.Remark 
                                     ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'CardMaterial' AND ItemID = a.CardMaterial) AS CardMaterial
                                     ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'FuncCardType' AND ItemID = a.CarType) AS CarType
                                     ,p.AreaNo as Area
                                     ,b.outControllerNo,c.ParkCardTypeStr,c.ParkCardTypeID
                                     ,p.Total,p.Available                           
                             FROM Park_InOutData a
                             left join Park_InOutDataDetail b on a.CardInOutID = b.CardInOutID 
                             left join Park_CardInfo c on a.CardNo=c.CardNo
                             left join Park_AreaParams p on a.AreaID=p.AreaID
                            ";

        private const string SQL_UPDATE = "UPDATE Park_InOutData SET SendFlag = @SendFlag WHERE CardInOutID = @CardInOutID";

        /// <summary>
        /// 查询出要上传的车辆离场数据
        /// </summary>
        /// <returns></returns>
        public List<ParkOutDataModel> GetUploadCarOutData()
        {
            // The cutoff is 48 hours before the call; only departures after it are returned, so
            // older unsent rows are not picked up by this query.
            DateTime dtNow = System.DateTime.Now.AddDays(-2);
            string daysAgoDate = dtNow.ToString("yyyy-MM-dd HH:mm:ss");
            List<ParkOutDataModel> list = new List<ParkOutDataModel>();
            var sb = new StringBuilder();
            sb.AppendFormat(SQL_GET_OUT_CARINFO, Config.LangID);
            // A NULL SendFlag counts as unsent, the same as 0.
            sb.AppendFormat(" WHERE ( SendFlag = {0} OR SendFlag IS NULL)", 0);
            // The cutoff is inlined as text and CAST by the server rather than passed as a
            // parameter.
            sb.AppendFormat(" and a.LeaveDateTime>CAST('{0}' AS datetime)", daysAgoDate);
            // Passes itself as the row processor, so each returned row goes through
            // ProcessResultSet.
            list = this.DBAccessor.Query<ParkOutDataModel>(sb.ToString(), this, 0);
            return list;
        }

        /// <summary>
        /// 更新车辆离场数据发送标志
        /// </summary>
        /// <param name="parkOutDataModel"></param>
        /// <returns></returns>
        public int UpdataOutCarSendFlag(ParkOutDataModel parkOutDataModel)
        {
            int index = 0;
            // The count given here must match the two AddParameters calls below, which fill slots
            // 0 and 1 through index++.
            this.DBAccessor.CreateParameters(2);
            this.DBAccessor.AddParameters(index++, "@SendFlag", parkOutDataModel.SendFlag);//发送标志
            this.DBAccessor.AddParameters(index++, "@CardInOutID", parkOutDataModel.CardInOutID);//卡片进出标号
            // Returns what ExecuteNonQuery reports for the single UPDATE keyed by CardInOutID.
            return this.DBAccessor.ExecuteNonQuery(SQL_UPDATE);
        }

        /// <summary>
        /// Columns read without a DBNull check are all converted with Convert.ToString, which gives
        /// an empty string for DBNull. Integer and date columns are checked first because
        /// Convert.ToInt32 and Convert.ToDateTime throw on DBNull; a NULL in any of them leaves the
        /// model's default value.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            var model = new ParkOutDataModel();
            model.ControllerNo = Convert.ToString(row["outControllerNo"]);
            model.CardInOutID = Convert.ToString(row["CardInOutID"]);
            model.CardNo = Convert.ToString(row["CardNo"]);
            // A missing card row from the left join shows up here as NULL, so ParkCardTypeID keeps
            // its default.
            if (!(System.DBNull.Value == row["ParkCardTypeID"]))
            {
                model.ParkCardTypeID = Convert.ToString(row["ParkCardTypeID"]);
            }
            model.ParkCardType = Convert.ToString(row["ParkCardTypeStr"]);
            if (!(System.DBNull.Value == row["CardMaterialID"]))
            {
                model.CardMaterialID = Convert.ToInt32(row["CardMaterialID"]);
            }
            model.CardMaterial = Convert.ToString(row["CardMaterial"]);
            if (!(System.DBNull.Value == row["LicensePlate"]))
            {
                model.LicensePlate = Convert.ToString(row["LicensePlate"]);
            }
            if (!(System.DBNull.Value == row["InDateTime"]))
            {
                model.InDateTime = Convert.ToDateTime(row["InDateTime"]);
            }
            if (!(System.DBNull.Value == row["OutDateTime"]))
            {
                // OutDateTime is LeaveDateTime under an alias in the query.
                model.OutDateTime = Convert.ToDateTime(row["OutDateTime"]);
            }
            if (!(System.DBNull.Value == row["AreaID"]))
            {
                model.AreaID = Convert.ToString(row["AreaID"]);
            }
            model.Area = Convert.ToString(row["Area"]);
            if (!(System.DBNull.Value == row["Total"]))
            {
                model.Total = Convert.ToInt32(row["Total"]);
            }
            if (!(System.DBNull.Value == row["Available"]))
            {
                model.Available = Convert.ToInt32(row["Available"]);
            }
            if (!(System.DBNull.Value == row["ParkTime"]))
            {
                model.ParkTime = Convert.ToString(row["ParkTime"]);
            }
            if (!(System.DBNull.Value == row["Amount"]))
            {
                model.Amount = Convert.ToString(row["Amount"]);
            }
            if (!(System.DBNull.Value == row["Remark"]))
            {
                model.Remark = Convert.ToString(row["Remark"]);
            }
            return model;
        }
    }
}
