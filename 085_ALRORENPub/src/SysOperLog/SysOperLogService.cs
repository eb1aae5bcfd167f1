/*
 * Writes to two tables by building T-SQL text with string.Format and running it through
 * DbContext.Excute. SaveItemValue inserts or updates one sys_infoset row, and AddOperLog appends
 * one Sys_OperLog row. Single quotes inside string values are doubled by EscapeSql, or the value
 * is formatted by TSqlBuilder.GetValue4SqlServer.
 */
using System;
using TordeNia.Common.Data;

namespace ALROREN.Pub.SysOperLog
{
    /// <summary>
    /// 服务层实现
    /// </summary>
    public class SysOperLogService : ISysOperLogService
    {
        private DbContext _db;
        /// <summary>
        /// 查询
        /// </summary>
        protected DbContext Db
        {
            get { return _db; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="db">数据库context</param>
        public SysOperLogService(DbContext db)
        {
            this._db = db;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(object value)
        {
            // Doubling each quote keeps a value inside its literal: it's becomes it''s. A null
            // value returns null, which string.Format writes as an empty string, so a null
            // argument ends up as ''.
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        #region 更新系统参数信息
        /// <summary>
        /// 更新系统参数信息
        /// </summary>
        /// <param name="sysType">SysType</param>
        /// <param name="itemName">ItemName</param>
        /// <param name="itemValue">ItemValue</param>
        /// <returns>是否更新成功</returns>
        public int SaveItemValue(string sysType, string itemName, string itemValue)
        {
            // One batch checks for a row with the same SysType and ItemName, then inserts or
            // updates it. Repeated calls with the same key therefore keep a single row, and each
            // call replaces ItemValue.
            string sql = string.Format(@"
                if not exists (Select ItemValue from sys_infoset where SysType='{0}' and ItemName='{1}')
                INSERT INTO sys_infoset(SysType,ItemName,ItemValue)
                     VALUES('{0}','{1}','{2}');
                else
                UPDATE sys_infoset set ItemValue='{2}' where SysType='{0}' and ItemName='{1}';", EscapeSql(sysType), EscapeSql(itemName), EscapeSql(itemValue));

            return Db.Excute(sql);
        }
        #endregion

        #region 操作日志信息
        /// <summary>
        /// 操作日志
        /// </summary>
        /// <param name="sysOperLog">操作日志实体</param>
        /// <returns>是否成功</returns>
        public int AddOperLog(SysOperLogModel sysOperLog)
        {
            // Placeholders without quotes around them take the value's ToString form with no
            // escaping. OperDateTime, Description and ErrorDesc are formatted by TSqlBuilder
            // rather than by EscapeSql.
            string sql = string.Format(@"
                INSERT INTO Sys_OperLog(OperID,OperDateTime,WorkStationNo,LogID1,LogID2,LogID3
                ,Description,OperResult,ErrorID,ErrorDesc)
                     VALUES({0},{1},'{2}','{3}',{4},{5}
                ,'{6}',{7},{8},'{9}')", sysOperLog.OperID
                                        , ALROREN.Center.Comm.Data.TSqlBuilder.GetValue4SqlServer(sysOperLog.OperDateTime)
                                        , EscapeSql(sysOperLog.WorkStationNo)
                                        , EscapeSql(sysOperLog.LogID1)
                                        , sysOperLog.LogID2
                                        , sysOperLog.LogID3
                                        , ALROREN.Center.Comm.Data.TSqlBuilder.GetValue4SqlServer(sysOperLog.Description)
                                        , sysOperLog.OperResult
                                        , sysOperLog.ErrorID
                                        , ALROREN.Center.Comm.Data.TSqlBuilder.GetValue4SqlServer(sysOperLog.ErrorDesc));


            return Db.Excute(sql);
        }
        #endregion
    }
}
