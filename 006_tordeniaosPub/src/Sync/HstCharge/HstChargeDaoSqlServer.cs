/*
 * Reads charge records for upload from SQL Server tables and archives them once they are sent.
 * GetUnuploadList and GetUnuploadHisList pick a batch of at most HstConfig.MaxUpload rows, and
 * DBAccessor passes each row to ProcessResultSet to build an HstChargeModel package. After a
 * successful upload, SaveHstChargeSuccess moves the live row into the history table, while
 * SaveHisHstChargeSuccess only flags an existing history row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Communicator.Packages;
using static tordenia.os.Communicator.ServerConfig;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstCharge
{
    public class HstChargeDaoSqlServer : DaoBase, HstChargeDao, DBResultSetProcessor
    {
        #region SQL

        private const string SQL_GET = @"SELECT TOP {0} AutoId,HSTCardID,HSTCardType,ChargeDateTime,Amount,Park_InDataID,SeqNo,HSTData,Upload
                                           FROM Park_HSTCharge";

        private const string SQL_GET_HIS = @"SELECT TOP {0} AutoId,HSTCardID,HSTCardType,ChargeDateTime,Amount,Park_InDataID,SeqNo,HSTData,Upload
                                           FROM Park_HSTChargeHistory";

        /// <summary>
        /// One batch copies the row into history with Upload forced to 1 and then deletes it from
        /// the live table, both keyed by the same AutoID. AutoId itself is not in the copied column
        /// list.
        /// </summary>
        private const string SQL_MOVE = @"
                                        INSERT INTO Park_HSTChargeHistory
                                               (HSTCardID,HSTCardType,ChargeDateTime,Amount,Park_InDataID,SeqNo,HSTData,Upload)
                                        SELECT HSTCardID,HSTCardType,ChargeDateTime,Amount,Park_InDataID,SeqNo,HSTData,1 AS Upload
                                          FROM Park_HSTCharge
                                         WHERE AutoID={0}
                                        DELETE FROM Park_HSTCharge
                                         WHERE AutoID={0}";

        #endregion

        public object ProcessResultSet(DataRow row)
        {
            HstChargeModel model = new HstChargeModel();
            // Every row becomes a ready-to-send package with a fresh sequence number, the success
            // status and this model's command ID.
            model.Version = PackageUtil.NewSeqNo();
            model.Status = PackageConfig.SuccessFlag;
            model.CommandID = HstChargeModel.PACKAGE_TYPE;
            model.AutoId = Convert.ToInt32(row["AutoID"]);
            model.HstCardId = Convert.ToString(row["HSTCardID"]);
            if (row["HSTCardType"] != DBNull.Value)
            {
                model.HstCardType = Convert.ToInt32(row["HSTCardType"]);
            }

            if (row["ChargeDateTime"] != DBNull.Value)
            {
                DateTime chargeDateTime = Convert.ToDateTime(row["ChargeDateTime"]);
                // One charge time feeds both BatchCode and TradeTime in two text formats; a NULL
                // time leaves both unset.
                model.BatchCode = DateUtil.ToShortText(chargeDateTime);
                model.TradeTime = DateUtil.ToLongText(chargeDateTime);
            }

            if (row["Amount"] != DBNull.Value)
            {
                // The decimal amount is scaled to whole cents, so 12.34 becomes 1234. Pay money
                // equals due money, and no discount or compensation is applied.
                model.DueMoney = Convert.ToInt32(Convert.ToDecimal(row["Amount"]) * 100);
                model.PayMoney = model.DueMoney;
                model.PayDiscountMoney = 0;
                model.CompensateMoney = 0;
            }

            if (row["Park_InDataID"] != DBNull.Value)
            {
                model.ParkInDataId = Convert.ToInt32(row["Park_InDataID"]);
            }

            model.Data = Convert.ToString(row["HSTData"]);

            if (row["SeqNo"] != DBNull.Value)
            {
                model.SeqNo = Convert.ToInt32(row["SeqNo"]);
            }

            if (row["Upload"] != DBNull.Value)
            {
                model.Upload = Convert.ToBoolean(row["Upload"]);
            }

            // Fields the table does not hold are filled from configuration and fixed codes. BizSn
            // reuses the parking entry ID, and the card's physical number reuses its ID.
            model.ParkingSpotId = Config.MerchantID;
            model.PlatformId = Config.SystemID;
            model.BerthId = string.Empty;
            model.BizSn = model.ParkInDataId;
            model.TradeType = 1;
            model.PaymentType = 1;
            model.RecordType = 0;
            model.CardPhysicsNumber = model.HstCardId;

            return model;
        }

        public int SaveHstChargeSuccess(HstChargeModel model)
        {
            return DBAccessor.ExecuteNonQuery(string.Format(SQL_MOVE, model.AutoId));
        }

        public List<HstChargeModel> GetUnuploadList()
        {
            // Only rows whose Upload is NULL or 0 are taken, capped by the TOP count from
            // HstConfig.MaxUpload.
            return DBAccessor.Query<HstChargeModel>(
                    string.Format("{0} WHERE Upload IS NULL OR Upload = 0", string.Format(SQL_GET, HstConfig.MaxUpload)), this, 0
                );
        }

        public int SaveHisHstChargeSuccess(HstChargeModel model)
        {
            return DBAccessor.ExecuteNonQuery(string.Format(@"UPDATE Park_HSTChargeHistory SET UploadStatus={0} WHERE AutoID={1}", 1, model.AutoId));
        }

        public List<HstChargeModel> GetUnuploadHisList()
        {
            return DBAccessor.Query<HstChargeModel>(
                    string.Format("{0} WHERE UploadStatus IS NULL OR UploadStatus = 0", string.Format(SQL_GET_HIS, HstConfig.MaxUpload)), this, 0
                );
        }
    }
}
