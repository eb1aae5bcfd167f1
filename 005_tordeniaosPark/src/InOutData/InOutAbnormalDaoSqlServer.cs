/*
 * Maps rows of park_InOutAbnormal into InOutAbnormalModel objects and returns the table's rows
 * through GetAbnormalRecord. GetAbnormalRecord does not go through ProcessResultSet. It runs the
 * select directly and hands back the first DataTable of the result, so the rows arrive as raw
 * columns rather than models.
 */
using tordenia.os.Util;
using System;
using System.Data;
using System.Data.SqlClient;

namespace tordenia.os.Park.InOutData
{
    /// <summary>
    /// Acts as its own DBResultSetProcessor, so an instance can be passed as the row mapper to a
    /// DBAccessor query.
    /// </summary>
    public class InOutAbnormalDaoSqlServer: DaoBase,InOutAbnormalDao, DBResultSetProcessor
    {
        /// <summary>
        /// Selects every column, so ProcessResultSet depends on each column it names being present;
        /// the DataRow indexer throws ArgumentException for a name that is not in the table.
        /// </summary>
        private const string SQL_QUERY = @"SELECT * FROM park_InOutAbnormal ";

        /// <summary>
        /// No column is checked for DBNull before conversion.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            // Convert.ToString turns a DBNull into an empty string, but Convert.ToInt32, ToInt64,
            // ToDecimal, ToDateTime and ToBoolean throw InvalidCastException on DBNull, so each
            // numeric, date and flag column must hold a value for the row to map.
            // Convert.ToBoolean accepts a bool or a number and treats any non-zero number as true,
            // so 1 gives true and 0 gives false.
            InOutAbnormalModel model = new InOutAbnormalModel()
            {
                CardId = Convert.ToString(row["CardId"]),
                AutoID = Convert.ToInt64(row["AutoID"]),
                CardInID = Convert.ToInt64(row["CardInID"]),
                ChargeSeqNo = Convert.ToInt32(row["ChargeSeqNo"]),
                InDateTime = Convert.ToDateTime(row["InDateTime"]),
                InControlAddr = Convert.ToInt32(row["InControlAddr"]),
                Photo_In = Convert.ToString(row["Photo_In"]),
                InCanvas_In = Convert.ToString(row["InCanvas_In"]),
                InCanvas_Out = Convert.ToString(row["InCanvas_Out"]),
                OutLicensePlate = Convert.ToString(row["OutLicensePlate"]),
                Watch_Out = Convert.ToInt32(row["Watch_Out"]),
                OutRemark = Convert.ToString(row["OutRemark"]),
                OutRemarkID = Convert.ToInt32(row["OutRemarkID"]),
                Photo_Certificate = Convert.ToString(row["Photo_Certificate"]),
                AreaID = Convert.ToInt32(row["AreaID"]),
                ParkTime = Convert.ToInt64(row["ParkTime"]),
                PresentTime = Convert.ToInt64(row["PresentTime"]),
                RecordType = Convert.ToInt32(row["RecordType"]),
                Charge = Convert.ToDecimal(row["Charge"]),
                Amount = Convert.ToDecimal(row["Amount"]),
                PayType = Convert.ToInt32(row["PayType"]),
                CurrencyID = Convert.ToInt32(row["CurrencyID"]),
                IsFree = Convert.ToBoolean(row["IsFree"]),
                IsCenterCharge = Convert.ToBoolean(row["IsCenterCharge"]),
                StDateTime = Convert.ToDateTime(row["StDateTime"]),
                EndDateTime = Convert.ToDateTime(row["EndDateTime"]),
                Charger = Convert.ToInt32(row["Charger"]),
                ChargeDateTime = Convert.ToDateTime(row["ChargeDateTime"]),
                IsOwner = Convert.ToBoolean(row["IsOwner"]),
                InOutFlag = Convert.ToInt32(row["InOutFlag"]),
                Remark = Convert.ToString(row["Remark"]),
                ChargeTime = Convert.ToInt64(row["ChargeTime"]),
                PAutoID = Convert.ToInt64(row["PAutoID"]),
                InPLCType = Convert.ToInt32(row["InPLCType"]),
                InOutPLCType = Convert.ToInt32(row["InOutPLCType"]),
                TollID = Convert.ToInt64(row["TollID"]),
                IsHandIn = Convert.ToBoolean(row["IsHandIn"]),
                IsHandOut = Convert.ToBoolean(row["IsHandOut"]),
                IsOffLineIn = Convert.ToBoolean(row["IsOffLineIn"]),
                IsOffLineOut = Convert.ToBoolean(row["IsOffLineOut"]),
                InControllerNo = Convert.ToString(row["InControllerNo"]),
                OutControllerNo = Convert.ToString(row["OutControllerNo"]),
                ChargeWorkStationNo = Convert.ToString(row["ChargeWorkStationNo"]),
                InBusinessNumber = Convert.ToString(row["InBusinessNumber"]),
                InPOSNumber = Convert.ToString(row["InPOSNumber"]),
                OutBusinessNumber = Convert.ToString(row["OutBusinessNumber"]),
                OutPOSNumber = Convert.ToString(row["OutPOSNumber"]),
                HasSend = Convert.ToBoolean(row["HasSend"]),
                IsHandsetIn = Convert.ToBoolean(row["IsHandsetIn"]),
                HandsetInOperId = Convert.ToInt32(row["HandsetInOperId"]),
                IsHandsetOut = Convert.ToBoolean(row["IsHandsetOut"]),
                HandsetOutOperId = Convert.ToInt32(row["HandsetOutOperId"]),
                ChargeExchange = Convert.ToBoolean(row["ChargeExchange"]),
                InDBTime = Convert.ToDateTime(row["InDBTime"]),
                OutDBTime = Convert.ToDateTime(row["OutDBTime"]),
                ChargeExchangeTime = Convert.ToDateTime(row["ChargeExchangeTime"]),
                ExchangeID = Convert.ToString(row["ExchangeID"]),
                TaxPrint = Convert.ToInt32(row["TaxPrint"]),
                fpdm = Convert.ToString(row["fpdm"]),
                fphm = Convert.ToString(row["fphm"]),
                fpzf = Convert.ToBoolean(row["fpzf"]),
                zfhsfbk = Convert.ToBoolean(row["zfhsfbk"]),
                hcfpdm = Convert.ToString(row["hcfpdm"]),
                hcfphm = Convert.ToString(row["hcfphm"]),
                CarType = Convert.ToInt32(row["CarType"]),
                HandsetDeviceIdIn = Convert.ToInt32(row["HandsetDeviceIdIn"]),
                HandsetDeviceIdOut = Convert.ToInt32(row["HandsetDeviceIdOut"])
            };
            // Returned as object to fit the DBResultSetProcessor signature shared by every mapper
            // in these classes.
            return model;
        }

        /// <summary>
        /// 获取异常出入记录
        /// </summary>
        /// <returns></returns>
        public DataTable GetAbnormalRecord()
        {
            DataTable dt = new DataTable();

            // SQL_QUERY is used as is, with no filter or ordering, so row order is whatever SQL
            // Server returns.
            string sql = SQL_QUERY;

            // Tables[0] takes the first result set, and indexing 0 throws IndexOutOfRangeException
            // if the data set holds no table. The query has no WHERE, so every row of
            // park_InOutAbnormal is loaded into memory at once.
            dt = DBAccessor.ExecuteDataSet(CommandType.Text, sql).Tables[0];

            return dt;
        }
    }
}
