/*
 * Reads and writes one row per plate number in Park_CarSignedInfo. Each method creates its
 * parameters on the shared DBAccessor, runs one statement and then clears the parameters, so
 * creation must come before execution. Get passes this class to DBAccessor.Query, which maps rows
 * through ProcessResultSet. Add and Update stamp CreateTime with the server's getdate() rather
 * than a value from the model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using tordenia.os.Util;

namespace tordenia.os.Park.SignedInfo
{
    /// <summary>
    /// CarSignedInfoDao
    /// </summary>
    public class CarSignedInfoDaoSqlServer : DaoBase, CarSignedInfoDao, DBResultSetProcessor
    {
        /// <summary>
        /// 根据车牌获取车辆自动登录信息
        /// </summary>
        public CarSignedInfoModel Get(string plateNo)
        {
            // The @PlateNo parameter is set before the query text is built and must be in place
            // before Query runs.
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@PlateNo", plateNo);

            string sql = @" SELECT TOP 1 [PlateNo]
                                      ,[PlateColor]
                                      ,[NoSense]
                                      ,[MoneyLimit]
                                      ,[DeparturePay]
                                      ,[CreateTime]
                                  FROM [Park_CarSignedInfo] 
                                  WHERE PlateNo=@PlateNo ";

            // TOP 1 limits the result to one row. FirstOrDefault then yields that model, or null
            // when the plate has no row.
            List<CarSignedInfoModel> arr = base.DBAccessor.Query<CarSignedInfoModel>(sql, this, 0);
            DBAccessor.ClearParameters();

            return arr.FirstOrDefault();
        }

        /// <summary>
        /// 添加车辆自动登录信息
        /// </summary>
        public bool Add(CarSignedInfoModel model)
        {
            // CreateTime is filled by getdate() on the server, so only five parameters are bound.
            string sql = @"INSERT INTO [Park_CarSignedInfo]
                               ([PlateNo]
                               ,[PlateColor]
                               ,[NoSense]
                               ,[MoneyLimit]
                               ,[DeparturePay]
                               ,[CreateTime])
                         VALUES(@PlateNo,@PlateColor,@NoSense,@MoneyLimit,@DeparturePay,getdate())";

            DBAccessor.CreateParameters(5);
            DBAccessor.AddParameters(0, "@PlateNo", model.PlateNo);
            DBAccessor.AddParameters(1, "@PlateColor", model.PlateColor);
            DBAccessor.AddParameters(2, "@NoSense", model.NoSense);
            DBAccessor.AddParameters(3, "@MoneyLimit", model.MoneyLimit);
            DBAccessor.AddParameters(4, "@DeparturePay", model.DeparturePay);

            int result = DBAccessor.ExecuteNonQuery(sql);
            DBAccessor.ClearParameters();
            return result > 0;
        }

        /// <summary>
        /// 更新某车辆自动登录信息
        /// </summary>
        public bool Update(CarSignedInfoModel model)
        {
            // Also resets CreateTime to the current server time on every update. It returns false
            // when no row has that plate.
            string sql = @"UPDATE [Park_CarSignedInfo]
                               SET PlateColor=@PlateColor
                                    ,NoSense=@NoSense
                                    ,MoneyLimit=@MoneyLimit
                                    ,DeparturePay=@DeparturePay
                                    ,CreateTime=getdate()
                            WHERE PlateNo=@PlateNo ";

            DBAccessor.CreateParameters(5);
            DBAccessor.AddParameters(0, "@PlateColor", model.PlateColor);
            DBAccessor.AddParameters(1, "@NoSense", model.NoSense);
            DBAccessor.AddParameters(2, "@MoneyLimit", model.MoneyLimit);
            DBAccessor.AddParameters(3, "@DeparturePay", model.DeparturePay);
            DBAccessor.AddParameters(4, "@PlateNo", model.PlateNo);

            int result = DBAccessor.ExecuteNonQuery(sql);

            DBAccessor.ClearParameters();

            return result > 0;
        }

        /// <summary>
        /// 根据ID删除车辆自动登录信息
        /// </summary>
        public bool Delete(string plateNo)
        {
            // Removes every row with the plate. It returns true when at least one was deleted.
            string sql = @"DELETE [Park_CarSignedInfo]
                            WHERE PlateNo=@PlateNo ";

            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@PlateNo", plateNo);

            int result = DBAccessor.ExecuteNonQuery(sql);
            DBAccessor.ClearParameters();

            return result > 0;
        }

        /// <summary>
        /// 车辆自动登录信息是否存在
        /// </summary>
        /// <returns></returns>
        public bool Exists(string plateNo)
        {
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@PlateNo", plateNo);

            string sql = @" SELECT count(PlateNo) FROM [Park_CarSignedInfo] WHERE PlateNo=@PlateNo ";

            // count() always returns one number, which Convert.ToInt32 turns into an int for the
            // greater-than-zero test.
            object result = DBAccessor.ExecuteScalar(sql);
            DBAccessor.ClearParameters();

            return Convert.ToInt32(result) > 0;
        }

        /// <summary>
        /// IDBResultSetProcessor,将数据返回转为对象
        /// </summary>
        public Object ProcessResultSet(DataRow row)
        {
            // No column is checked for DBNull, so a NULL in PlateColor, NoSense, MoneyLimit,
            // DeparturePay or CreateTime makes the conversion throw.
            return new CarSignedInfoModel
            {
                PlateNo = Convert.ToString(row["PlateNo"]),
                PlateColor = Convert.ToInt32(row["PlateColor"]),
                NoSense = Convert.ToInt32(row["NoSense"]),
                MoneyLimit = Convert.ToInt32(row["MoneyLimit"]),
                DeparturePay = Convert.ToInt32(row["DeparturePay"]),
                CreateTime = Convert.ToDateTime(row["CreateTime"])
            };
        }
    }
}
