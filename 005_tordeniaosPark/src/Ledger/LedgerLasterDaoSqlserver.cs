/*
 * Reads every row of the Park_LedgerLaster table into LedgerLasterModel objects.
 * GetLedgerLasterList hands the SQL_GET query to DBAccessor.Query along with this instance, which
 * acts as the DBResultSetProcessor, and ProcessResultSet then converts each returned DataRow into
 * one model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;
using log4net;

namespace tordenia.os.Park.Ledger
{
    public class LedgerLasterDaoSqlServer : DaoBase, LedgerLasterDao, DBResultSetProcessor
    {
        #region SQL

        /// <summary>
        /// There is no WHERE clause, so each call reads every row in the table; each selected
        /// column is read by name in ProcessResultSet.
        /// </summary>
        private const String SQL_GET = @"SELECT LicensePlate
                                              ,EnvironmentalCode
                                              ,RegisterDate
                                              ,VIN
                                              ,EngineNO
                                              ,DischargeStage
                                              ,AccompanyList
                                              ,DrivingLicense
                                              ,ShipmentName
                                              ,FreightVolume
                                              ,MotorcadeName,PlateColor,FuelType,CarType
                                              ,CDateTime
                                          FROM Park_LedgerLaster";

        #endregion

        public Object ProcessResultSet(DataRow row)
        {
            LedgerLasterModel model = new LedgerLasterModel();
            // String columns need no null check, because Convert.ToString turns DBNull into an
            // empty string, so a null VIN or FuelType arrives as "" rather than null.
            model.EnvironmentalCode = Convert.ToString(row["EnvironmentalCode"]);
            model.LicensePlate = Convert.ToString(row["LicensePlate"]);
            // Numeric and date columns are tested against DBNull first because Convert.ToInt32,
            // ToDateTime and ToDecimal throw on DBNull; when the column is null the property is
            // simply not assigned.
            if (DBNull.Value != row["PlateColor"])
            {
                model.PlateColor = Convert.ToInt32(row["PlateColor"]);
            }
            model.FuelType = Convert.ToString(row["FuelType"]);
            model.CarType = Convert.ToString(row["CarType"]);
            if (DBNull.Value != row["RegisterDate"])
            {
                model.RegisterDate = Convert.ToDateTime(row["RegisterDate"]);
            }
            model.VIN = Convert.ToString(row["VIN"]);
            model.EngineNO = Convert.ToString(row["EngineNO"]);
            model.DischargeStage = Convert.ToString(row["DischargeStage"]);
            model.AccompanyList = Convert.ToString(row["AccompanyList"]);
            model.DrivingLicense = Convert.ToString(row["DrivingLicense"]);
            model.ShipmentName = Convert.ToString(row["ShipmentName"]);
            if (DBNull.Value != row["FreightVolume"])
            {
                model.FreightVolume = Convert.ToDecimal(row["FreightVolume"]);
            }
            model.MotorcadeName = Convert.ToString(row["MotorcadeName"]);
            if (DBNull.Value != row["CDateTime"])
            {
                model.CDateTime = Convert.ToDateTime(row["CDateTime"]);
            }
            return model;
        }

        /// <summary>
        /// Yields one model per table row, each built by ProcessResultSet above.
        /// </summary>
        public List<LedgerLasterModel> GetLedgerLasterList()
        {
            return DBAccessor.Query<LedgerLasterModel>(SQL_GET, this, 0);
        }
    }
}
