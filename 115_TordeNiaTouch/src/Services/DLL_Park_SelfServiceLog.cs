/*
 * Writes one row per self-service cash transaction into Park_SelfServiceLog. The INSERT is built
 * as literal SQL and run through a context from the inherited CreateDbContext. Text fields pass
 * through EscapeSql, while the numeric counts are inserted as quoted values. The result is a plain
 * success flag.
 */
using System;

using TordeNia.Touch.Models;
using TordeNia.Common.Data;
using TordeNia.CardSystem.Function;
using System.Data;

namespace TordeNia.Touch.Services
{
    /// <summary>
    /// 纸币 纸币器日志数据操作类
    /// </summary>
    public class DLL_Park_SelfServiceLog : DataService
    {
        public DLL_Park_SelfServiceLog(string conn, DbType type)
            : base(conn, type)
        {
        }
        /// <summary>
        /// 插入纸币数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public override bool insertPark_Log(Model_Park_SelfServiceLog  model )
        {
            try
            {
                // OpDateTime is taken from the local clock at insert time, not from the model, and
                // it is formatted with the current culture's default DateTime format.
                string sql = "insert into Park_SelfServiceLog (WorkStationNo,OpDateTime ,OperID,CardNo, Cash_In_20 ,"
                   + "Cash_In_10,Cash_In_5,Coin_In_1,Coin_In_05 ,Cash_In_20_2,"
                   + "Cash_In_10_2,Cash_In_5_2,Coin_In_1_2,Coin_In_05_2,Coin_Out_1,"
                   + "Coin_Out_05,Coin_Out_1_2,Coin_Out_05_2,InOut,PrintStr) values ('" + EscapeSql(model.WorkStationNo) + "','" + System.DateTime.Now + "','" + EscapeSql(model.OperID) + "','" + EscapeSql(model.CardNo) + "','" + model.Cash_In_20 + "','" + model.Cash_In_10 + "','" + model.Cash_In_5 + "','" + model.Coin_In_1 + "','" + model.Coin_In_05  + "','" 
                   + model.Cash_In_20_2 + "','" + model.Cash_In_10_2 + "','" + model.Cash_In_5_2 + "','" + model.Coin_In_1_2 + "','" + model.Coin_In_05_2 + "','" + model.Coin_Out_1 + "','" 
                   + model.Coin_Out_05 + "','" + model.Coin_Out_1_2 + "','" + model.Coin_Out_05_2 + "','" + EscapeSql(model.InOut) + "','" + EscapeSql(model.PrintStr) + "')";
                var result = 0;
                using (var context = CreateDbContext())
                {
                    // Excute returns the affected-row count, and the context is disposed as soon
                    // as the statement has run.
                    result = context.Excute(sql);
                }
                // True only when at least one row was written; any exception while building or
                // running the statement also yields false.
                return result > 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 转义 SQL 字符串中的单引号
        /// </summary>
        private static string EscapeSql(object value)
        {
            // Doubles single quotes, so O'Neil becomes O''Neil. A null value stays null, and
            // string concatenation then turns it into an empty quoted literal, not SQL NULL.
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }
}
