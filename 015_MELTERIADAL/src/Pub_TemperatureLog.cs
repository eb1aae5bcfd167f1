/*
 * Writes temperature readings to Pub_TemperatureLog and prunes old entries. Add inserts one
 * reading and reads back the new identity in the same batch. DeleteBefore removes every row
 * created before a given moment and reports how many went.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using System.Data;
using MELTERIA.Entity;
using MELTERIA.Interface;

namespace MELTERIA.DAL
{
    public class Pub_TemperatureLog : IPub_TemperatureLog
    {
        const string SQL_INSERT = @"
            insert into Pub_TemperatureLog(PControllerNo,PControllerName,ControllerNo,ControllerName,IOFlag
                        ,Temperature,MaxTemperature,MinTemperature,TemperatureAlarm,Photo,ModuleType,Remark,CDateTime)
                values(@PControllerNo,@PControllerName,@ControllerNo,@ControllerName,@IOFlag
                        ,@Temperature,@MaxTemperature,@MinTemperature,@TemperatureAlarm,@Photo,@ModuleType,@Remark,@CDateTime);
                ;select @@IDENTITY";
        #region IPub_TemperatureLog 成员
        /// <summary>
        /// 新增记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(MELTERIA.Entity.Pub_TemperatureLog model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_INSERT);
            // The parameters carry explicit types and sizes, so values are sent as these types
            // rather than inferred from the model.
            SqlParameter[] parameters = {
					new SqlParameter("@PControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@PControllerName", SqlDbType.VarChar,30),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@ControllerName", SqlDbType.VarChar,30),
					new SqlParameter("@IOFlag", SqlDbType.SmallInt),
					new SqlParameter("@Temperature", SqlDbType.Float),
					new SqlParameter("@MaxTemperature", SqlDbType.Float),
					new SqlParameter("@MinTemperature", SqlDbType.Float),
					new SqlParameter("@TemperatureAlarm", SqlDbType.Bit,1),
					new SqlParameter("@Photo", SqlDbType.VarChar,250),
					new SqlParameter("@ModuleType", SqlDbType.Int),
					new SqlParameter("@Remark", SqlDbType.VarChar,200),
					new SqlParameter("@CDateTime", SqlDbType.DateTime)};

            parameters[0].Value = model.PControllerNo;
            parameters[1].Value = model.PControllerName;
            parameters[2].Value = model.ControllerNo;
            parameters[3].Value = model.ControllerName;
            parameters[4].Value = model.IOFlag;
            parameters[5].Value = model.Temperature;
            parameters[6].Value = model.MaxTemperature;
            parameters[7].Value = model.MinTemperature;
            parameters[8].Value = model.TemperatureAlarm;
            parameters[9].Value = model.Photo;
            parameters[10].Value = model.ModuleType;
            parameters[11].Value = model.Remark;
            parameters[12].Value = model.CDateTime;
            object newId = DbHelperMSSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar becomes 0; otherwise the identity is converted to int, for example 42
            // becomes 42.
            return newId == null ? 0 : Convert.ToInt32(newId);
        }
        /// <summary>
        /// 删除某日期之前的数据
        /// </summary>
        /// <param name="date">需要做出删除的日期</param>
        /// <returns></returns>
        public int DeleteBefore(DateTime date)
        {
            string strSql = @"delete from Pub_TemperatureLog where CDateTime<@CDateTime";
            SqlParameter[] parameters = {
					new SqlParameter("@CDateTime", SqlDbType.DateTime)};
            // Rebuilding the date from its parts drops milliseconds: a cutoff of 10:15:30.750
            // becomes 10:15:30.000, so a row stamped 10:15:30.500 is kept.
            parameters[0].Value = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);

            // The comparison is strictly less-than, so rows exactly at the cutoff remain; the
            // count from ExecuteSql is returned to the caller.
            return DbHelperMSSQL.ExecuteSql(strSql, parameters);
        }
        #endregion
    }
}
