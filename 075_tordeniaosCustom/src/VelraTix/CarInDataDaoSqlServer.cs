/*
 * Reads parking entry records from Park_InData on SQL Server and marks them as sent.
 * GetUploadCarInData runs the shared SELECT filtered to rows whose SendFlag is 0 or NULL.
 * DBAccessor then calls ProcessResultSet, with this class acting as the row processor, to build
 * one CarInDataModel per row. After a record is pushed, UpdataInCarSendFlag writes the model's
 * SendFlag back by CardInID. A nonzero flag takes the row out of the next unsent query.
 */
using tordenia.os.Park.Car;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace tordenia.os.Custom.VelraTix
{
    public class CarInDataDaoSqlServer : DaoBase,CarInDataDao,DBResultSetProcessor
    {
        #region Sql语句

        /// <summary>
        /// {0} receives the language ID used to pick the card material text; {1} sits right after
        /// SELECT. The subqueries turn CardMaterial and AreaID into display text and an area
        /// number.
        /// </summary>
        private const string SQL_GET_IN_CARINFO = @"            
                                 SELECT {1} CardInID, CardNo, CardMaterial AS CardMaterialID, LicensePlate, InDateTime, AreaID,Amount, Remark,
                                          PlateNil,ParkTime,SendFlag,Remark
                                         ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType='CardMaterial' AND ItemID = a.CardMaterial) AS CardMaterial
                                         ,(SELECT AreaNo FROM Park_AreaParams where AreaID = a.AreaID) as Area
                                 FROM Park_InData a ";

        #endregion

        private string Get_CarInData
        {
            get
            {
                // The empty string fills {1}, so nothing is inserted after SELECT.
                return string.Format(SQL_GET_IN_CARINFO, Config.LangID, string.Empty);
            }
        }

        //------------------------------------------------------
        // 方法定义
        //------------------------------------------------------
        public object ProcessResultSet(System.Data.DataRow row)
        {
            CarInDataModel carInDataModel = new CarInDataModel();
            // ParkID comes from configuration rather than the row. Unchecked columns (CardInID,
            // CardNo, CardMaterial, Area) become empty strings when NULL, since Convert.ToString
            // maps DBNull to string.Empty; checked ones keep the model's defaults.
            carInDataModel.ParkID = Config.Get("system.parkID");
            carInDataModel.CardInID = Convert.ToString(row["CardInID"]);
            carInDataModel.CardNo = Convert.ToString(row["CardNo"]);
            if (DBNull.Value != row["CardMaterialID"])
            {
                carInDataModel.CardMaterialID = Convert.ToInt32(row["CardMaterialID"]);
            }
            carInDataModel.CardMaterial = Convert.ToString(row["CardMaterial"]);
            if (DBNull.Value != row["LicensePlate"])
            {
                carInDataModel.LicensePlate = Convert.ToString(row["LicensePlate"]);
            }
            if (DBNull.Value != row["InDateTime"])
            {
                carInDataModel.InDateTime = Convert.ToString(row["InDateTime"]);
            }
            if (DBNull.Value != row["AreaID"])
            {
                carInDataModel.AreaID = Convert.ToString(row["AreaID"]);
            }
            carInDataModel.Area = Convert.ToString(row["Area"]);
            if (DBNull.Value != row["ParkTime"])
            {
                carInDataModel.ParkTime = Convert.ToString(row["ParkTime"]);
            }
            if (DBNull.Value != row["Amount"])
            {
                carInDataModel.Amount = Convert.ToString(row["Amount"]);
            }
            if (DBNull.Value != row["Remark"])
            {
                carInDataModel.Remark = Convert.ToString(row["Remark"]);
            }
            if (DBNull.Value != row["PlateNil"])
            {
                carInDataModel.PlateNil = Convert.ToString(row["PlateNil"]);
            }
            return carInDataModel;
        }
        public List<CarInDataModel> GetUploadCarInData()
        {            
            // Both 0 and NULL count as not yet sent, so a freshly inserted row with no SendFlag is
            // picked up.
            return DBAccessor.Query<CarInDataModel>(string.Format("{0} WHERE ( SendFlag = {1} OR SendFlag IS NULL)", this.Get_CarInData, 0), this);
        }

        public int UpdataInCarSendFlag(CarInDataModel carInDataModel)
        {
            long cardInId;
            // A CardInID that is not a whole number returns 0 without touching the database;
            // parsing also means only a number reaches the UPDATE text.
            if (!long.TryParse(Convert.ToString(carInDataModel.CardInID), out cardInId))
            {
                return 0;
            }
            string strUpdate = string.Format("UPDATE Park_InData SET SendFlag = {0} WHERE CardInID = {1}", carInDataModel.SendFlag, cardInId);            
            // Returns the affected row count, 0 when no row has that CardInID.
            return DBAccessor.ExecuteNonQuery(strUpdate);
        }
    }
}
