/*
 * Stores, per module type, day entries that each carry a name, a remark and up to six start/end
 * time pairs (Start1 through End6), all through Dapper on connections from Common.GetConnection.
 * Rows are found either by their AutoID key or by a DayID within a ModuleType. Inserts set DayID
 * and ModuleType, while updates by AutoID change only the name, remark and time pairs. Each method
 * opens and disposes its own connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MELTERIA.Entity;
using TordeNia.CardSystem.Function;
using MELTERIA.Interface;
using System.Collections.Generic;
using Dapper;
using System.Linq;

namespace MELTERIA.DAL
{
    /// <summary>
    /// 数据访问类:Pub_DayTimeSect
    /// </summary>
    public class Pub_DayTimeSect : IPub_DayTimeSect
    {
        #region baseMethod
        /// <summary>
        /// 获取时间段
        /// </summary>
        /// <param name="moduleType"></param>
        /// <param name="dayId"></param>
        /// <returns></returns>
        public Entity.Pub_DayTimeSect GetByDayId(string moduleType, Int16 dayId)
        {
            // DayID and ModuleType together pick the row, so the same DayID may appear once under
            // each module type.
            string strSql = " select * from Pub_DayTimeSect  where DayID=@DayID and ModuleType=@ModuleType ";
            using (IDbConnection db = Common.GetConnection())
            {
                // SingleOrDefault returns null when no row matches and throws
                // InvalidOperationException when more than one row has the same DayID and
                // ModuleType.
                var model = db.Query<Entity.Pub_DayTimeSect>(strSql, new { DayID = dayId, ModuleType = moduleType }).SingleOrDefault();
                return model;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Entity.Pub_DayTimeSect model)
        {
            // Dapper reads each @name from the model property of the same name. AutoID is not in
            // the column list, so its model value is never written.
            string strSql = @" insert into Pub_DayTimeSect(DayID,DayName,Remark,ModuleType,Start1,End1,Start2,End2,Start3,End3,Start4,End4,Start5,End5,Start6,End6) 
                            values
                            (@DayID,@DayName,@Remark,@ModuleType,@Start1,@End1,@Start2,@End2,@Start3,@End3,@Start4,@End4,@Start5,@End5,@Start6,@End6) ";

            using (IDbConnection db = Common.GetConnection())
            {
                int rows = db.Execute(strSql, model);
                return rows > 0;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Pub_DayTimeSect model)
        {
            // Only the row whose AutoID matches is changed, and DayID and ModuleType cannot be
            // moved by this statement. The result is false when that AutoID no longer exists.
            string strSql = @" update Pub_DayTimeSect
                                set DayName=@DayName
                                    ,Remark=@Remark
                                    ,Start1=@Start1
                                    ,End1=@End1
                                    ,Start2=@Start2
                                    ,End2=@End2
                                    ,Start3=@Start3
                                    ,End3=@End3
                                    ,Start4=@Start4
                                    ,End4=@End4
                                    ,Start5=@Start5
                                    ,End5=@End5
                                    ,Start6=@Start6
                                    ,End6=@End6
                                where AutoID=@AutoID ";
            using (IDbConnection db = Common.GetConnection())
            {
                int rows = db.Execute(strSql, model);
                return rows > 0;
            }
        }


        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {
            string strSql = " delete Pub_DayTimeSect  where AutoID=@AutoID ";

            using (IDbConnection db = Common.GetConnection())
            {
                // new { AutoID } creates an anonymous object whose AutoID property binds to
                // @AutoID.
                int rows = db.Execute(strSql, new { AutoID });
                return rows > 0;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.Pub_DayTimeSect GetModel(int AutoID)
        {
            string strSql = " select * from Pub_DayTimeSect  where AutoID=@AutoID ";
            using (IDbConnection db = Common.GetConnection())
            {
                // The result is null when no row matches, and SingleOrDefault throws if the AutoID
                // ever matches more than one row.
                var model = db.Query<Entity.Pub_DayTimeSect>(strSql, new { AutoID }).SingleOrDefault();
                return model;
            }
        }
        /// <summary>
        /// 获取时间
        /// </summary>
        /// <returns></returns>
        public List<Entity.Pub_DayTimeSect> GetList(string moduleType)
        {
            string strSql = @" select * from Pub_DayTimeSect 
                            where ModuleType=@ModuleType 
                            order by DayID ";
            using (IDbConnection db = Common.GetConnection())
            {
                // The rows are materialised by ToList before the using block disposes the
                // connection. An unknown module type gives an empty list.
                var list = db.Query<Entity.Pub_DayTimeSect>(strSql, new { ModuleType = moduleType });
                return list.ToList();
            }
        }
        #endregion  BasicMethod
    }
}
