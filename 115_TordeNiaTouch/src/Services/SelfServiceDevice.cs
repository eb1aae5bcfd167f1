/*
 * Reads and updates self-service workstation rows in Park_SelfServiceWorkStation through database
 * contexts supplied by the base DataService. UpdateDevice and FindSelfDevice both key on
 * WorkStationNo and pass every value through EscapeSql before building SQL text. FindSelfDevice
 * maps the first returned row with ConvertToModel_SelfServiceDevice. FinWorkStation and getDT
 * return DataTables. Each method opens and disposes its own context, and the public methods turn
 * exceptions into false, null or an empty table instead of throwing.
 */
using TordeNia.Touch.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TordeNia.Touch.Services
{
    public class SelfServiceDevice : DataService
    {
        /// <summary>
        /// One static logger is shared by every instance and written only through the private Log
        /// helper.
        /// </summary>
        private static readonly TordeNia.Common.Log.ILog log = (new ServiceFactory()).CreateLog();
        /// <summary>
        /// The connection string and DbType go straight to the base class; this class keeps no
        /// per-instance state of its own.
        /// </summary>
        public SelfServiceDevice(string conn, DbType type)
            : base(conn, type)
        {
        }
        #region 设备信息修改
        /// <summary>
        /// 设备信息修改
        /// </summary>
        public override bool UpdateDevice(Models.Model_SelfServiceDevice model)
        {
            try
            {

                int result = 0;
                // WorkStationNo is set to the same value it is matched on, so the row key never
                // changes. Columns the statement does not list, such as the Cash_Out_*,
                // ReserveMoney* and alert values, keep their stored values. Every value is written
                // as a quoted string, and a null property becomes ''.
                string sql = "update  Park_SelfServiceWorkStation  set  WorkStationNo='" + EscapeSql(model.WorkStationNo) + "',SiteID='" + EscapeSql(model.SiteID) + "',IP='" + EscapeSql(model.IP) + "',Addr='" + EscapeSql(model.Addr) + "',Header='" + EscapeSql(model.Header) + "',Footer='" + EscapeSql(model.Footer) + "',Cash_In_20='" + EscapeSql(model.Cash_In_20) + "',Cash_In_10='" + EscapeSql(model.Cash_In_10) + "',Cash_In_5='" + EscapeSql(model.Cash_In_5) + "',Cash_In_1='" + EscapeSql(model.Cash_In_1) + "' ,Coin_In_1='" + EscapeSql(model.Coin_In_1) + "',Coin_In_05='" + EscapeSql(model.Coin_In_05) + "',Coin_Out_1='" + EscapeSql(model.Coin_Out_1) + "',Coin_Out_05='" + EscapeSql(model.Coin_Out_05) + "',ReaderType='" + EscapeSql(model.ReaderType) + "',AudioIP='" + EscapeSql(model.AudioIP) + "',AudioPort='" + EscapeSql(model.AudioPort) + "',CurrentState='" + EscapeSql(model.CurrentState) + "',WorkName='" + EscapeSql(model.WorkName) + "',VerNumber='" + EscapeSql(model.VerNumber) + "'  where  WorkStationNo='" + EscapeSql(model.WorkStationNo) + "'";
                using (var db = CreateDbContext())
                {
                    result = db.Excute(sql);
                }
                // A non-positive count means no row had this WorkStationNo, so the call reports
                // false and nothing is inserted.
                if (result > 0)
                {

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                // Connection or SQL errors also return false, so callers cannot tell a failure
                // apart from an unmatched workstation.
                return false;
            }
        }
        #endregion

        #region 查询自助机设备信息
        /// <summary>
        /// 查询自助机设备信息
        /// </summary>
        public override Model_SelfServiceDevice FindSelfDevice(string model)
        {
            try
            {

                // The string parameter is the workstation number to look up, not a model object.
                string sql = string.Format(@"SELECT * FROM Park_SelfServiceWorkStation
                  Where WorkStationNo='{0}'", EscapeSql(model));
                IEnumerable<dynamic> rs = null;
                using (var db = CreateDbContext())
                {
                    rs = db.Query(sql);
                }
                // A null or empty result returns null, the same value the catch block returns on
                // error.
                if (!(rs != null && rs.Any()))
                    return null;
                // With no ORDER BY, duplicate workstation numbers make the chosen row depend on
                // the database's return order.
                var row = rs.FirstOrDefault();
                var m = ConvertToModel_SelfServiceDevice(row);
                return m;
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region 数据转换
        /// <summary>
        /// The properties are filled in sequence from the dynamic row. If any assignment throws,
        /// the remaining properties keep their defaults. The partly filled model is still returned
        /// after the error is logged, so callers always get a non-null object.
        /// </summary>
        protected Model_SelfServiceDevice ConvertToModel_SelfServiceDevice(dynamic item)
        {
            Model_SelfServiceDevice Model_SelfServiceDevice = new Model_SelfServiceDevice();

            try
            {
                Model_SelfServiceDevice.Addr = item.Addr;
                Model_SelfServiceDevice.ATMID = item.ATMID;
                Model_SelfServiceDevice.DeviceID = item.DeviceID;

                Model_SelfServiceDevice.AudioIP = item.AudioIP;
                Model_SelfServiceDevice.AudioPort = item.AudioPort;
                Model_SelfServiceDevice.CardTimeOut = item.CardTimeOut;
                Model_SelfServiceDevice.Cash_In_05 = item.Cash_In_05;
                Model_SelfServiceDevice.Cash_In_1 = item.Cash_In_1;
                Model_SelfServiceDevice.Cash_In_10 = item.Cash_In_10;
                Model_SelfServiceDevice.Cash_In_100 = item.Cash_In_100;
                Model_SelfServiceDevice.Cash_In_2 = item.Cash_In_2;
                Model_SelfServiceDevice.Cash_In_20 = item.Cash_In_20;
                Model_SelfServiceDevice.Cash_In_5 = item.Cash_In_5;
                Model_SelfServiceDevice.Cash_In_50 = item.Cash_In_50;
                Model_SelfServiceDevice.Cash_In_U = item.Cash_In_U;
                Model_SelfServiceDevice.Cash_Out_05 = item.Cash_Out_05;
                Model_SelfServiceDevice.Cash_Out_1 = item.Cash_Out_1;
                Model_SelfServiceDevice.Cash_Out_10 = item.Cash_Out_10;
                Model_SelfServiceDevice.Cash_Out_100 = item.Cash_Out_100;
                Model_SelfServiceDevice.Cash_Out_2 = item.Cash_Out_2;
                Model_SelfServiceDevice.Cash_Out_20 = item.Cash_Out_20;
                Model_SelfServiceDevice.Cash_Out_5 = item.Cash_Out_5;
                Model_SelfServiceDevice.Cash_Out_50 = item.Cash_Out_50;
                Model_SelfServiceDevice.Cash_Out_L_1 = item.Cash_Out_L_1;
                Model_SelfServiceDevice.Cash_Out_L_10 = item.Cash_Out_L_10;
                Model_SelfServiceDevice.Cash_Out_L_20 = item.Cash_Out_L_20;
                Model_SelfServiceDevice.Cash_Out_L_5 = item.Cash_Out_L_5;
                Model_SelfServiceDevice.Cash_Out_L_50 = item.Cash_Out_L_50;
                Model_SelfServiceDevice.Cash_Out_U_1 = item.Cash_Out_U_1;
                Model_SelfServiceDevice.Cash_Out_U_10 = item.Cash_Out_U_10;
                Model_SelfServiceDevice.Cash_Out_U_20 = item.Cash_Out_U_20;
                Model_SelfServiceDevice.Cash_Out_U_5 = item.Cash_Out_U_5;
                Model_SelfServiceDevice.Cash_Out_U_50 = item.Cash_Out_U_50;
                Model_SelfServiceDevice.ChargeWorkStationNo = item.ChargeWorkStationNo;
                Model_SelfServiceDevice.Coin_In_05 = item.Coin_In_05;
                Model_SelfServiceDevice.Coin_In_1 = item.Coin_In_1;
                Model_SelfServiceDevice.Coin_Out_05 = item.Coin_Out_05;
                Model_SelfServiceDevice.Coin_Out_1 = item.Coin_Out_1;
                Model_SelfServiceDevice.Coin_Out_L_05 = item.Coin_Out_L_05;
                Model_SelfServiceDevice.Coin_Out_L_1 = item.Coin_Out_L_1;
                Model_SelfServiceDevice.Coin_Out_U_05 = item.Coin_Out_U_05;
                Model_SelfServiceDevice.Coin_Out_U_1 = item.Coin_Out_U_1;


                Model_SelfServiceDevice.Header = item.Header;
                Model_SelfServiceDevice.IP = item.IP;
                Model_SelfServiceDevice.PlatePrefix = item.PlatePrefix;
                Model_SelfServiceDevice.ReaderType = item.ReaderType;
                Model_SelfServiceDevice.Remark = item.Remark;
                Model_SelfServiceDevice.SiteID = item.SiteID;
                Model_SelfServiceDevice.TollOperID = item.TollOperID;
                Model_SelfServiceDevice.CurrentState = item.CurrentState;

                Model_SelfServiceDevice.WorkName = item.WorkName;
                Model_SelfServiceDevice.VerNumber = item.VerNumber;
                Model_SelfServiceDevice.ReserveMoneyOne = item.ReserveMoneyOne;
                Model_SelfServiceDevice.ReserveMoneyFiveAngle = item.ReserveMoneyFiveAngle;
                // A null IsToll column is read as false, and any other value is assigned as
                // returned.
                Model_SelfServiceDevice.IsToll = item.IsToll == null ? false : item.IsToll;
                Model_SelfServiceDevice.MaxAlertValue_1 = item.MaxAlertValue_1;
                Model_SelfServiceDevice.MinAlertValue_1 = item.MinAlertValue_1;

                Model_SelfServiceDevice.MaxAlertValue_05 = item.MaxAlertValue_05;
                Model_SelfServiceDevice.MinAlertValue_05 = item.MinAlertValue_05;
                // TaxFlag gets the same null-to-false treatment as IsToll.
                Model_SelfServiceDevice.TaxFlag = item.TaxFlag == null ? false : item.TaxFlag;

            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so FindSelfDevice cannot see that the
                // mapping failed.
                Log(e.Message + "--" + e.StackTrace);
            }
            return Model_SelfServiceDevice;
        }
        #endregion

        /// <summary>
        /// Returns only WorkStationNo, IP and VerNumber, sorted by the stored IP column. A failure
        /// returns the empty DataTable created first, which has no columns.
        /// </summary>
        public System.Data.DataTable FinWorkStation()
        {
            DataTable dt = new DataTable();
            try
            {
                string sKeyValue = "select WorkStationNo,IP,VerNumber from Park_SelfServiceWorkStation order by IP";
                using (var db = CreateDbContext())
                {
                    dt = db.QueryTable(sKeyValue);
                }
                return dt;
            }
            catch
            {
                return dt;
            }

        }

        /// <summary>
        /// Runs the caller's SQL text unchanged, with no escaping applied. It returns an empty,
        /// column-less table if the query throws.
        /// </summary>
        public System.Data.DataTable getDT(string _strSql)
        {
            DataTable dt = new DataTable();
            try
            {
                using (var db = CreateDbContext())
                {
                    dt = db.QueryTable(_strSql);
                }
                return dt;
            }
            catch
            {
                return dt;
            }
        }

        /// <summary>
        /// Null becomes an empty string. Any other value is converted with ToString and has each
        /// single quote doubled, so A'B becomes A''B and stays inside the surrounding quotes.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        private static void Log(string arg)
        {
            // The {1} placeholder puts the timestamp, formatted yyyy-MM-dd HH:mm:ss.fff, before
            // the message at {0}, and each entry ends with CRLF.
            var str = string.Format("{1}{0}\r\n", arg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            log.Write(str);
        }
    }
}
