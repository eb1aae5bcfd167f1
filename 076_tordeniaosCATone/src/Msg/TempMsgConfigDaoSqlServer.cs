/*
 * Reads and updates message template configuration rows in SQL Server. Every read joins
 * Cat_TempMsgConfig to the sys_typelist rows of SysType 'TempMsgType' to pick up a display name.
 * The class passes itself to DBAccessor.Query as the row mapper, so ProcessResultSet turns each
 * row into a TempMsgConfigModel and also loads that template's field list through TempMsgFieldDao.
 */
using tordenia.os.Util;
using tordenia.os.WSModel;
using System;
using System.Collections.Generic;
using System.Data;


namespace tordenia.os.CATone.Msg
{
    /// <summary>
    /// 消息模板配置 - DAO - SQLServer实现
    /// </summary>
    public class TempMsgConfigDaoSqlServer: DaoBase, TempMsgConfigDao, DBResultSetProcessor
    {
        /// <summary>
        /// Because this is an inner join, a config whose MsgType has no TempMsgType entry is left
        /// out of every result. The getters append their own WHERE clause to this text, so it must
        /// not contain one.
        /// </summary>
        private const string SQL_GET = @"SELECT a.TempID,a.MsgType,a.PlatformType,a.PlatformTempID,b.ItemName as MsgName FROM Cat_TempMsgConfig a 
                INNER JOIN sys_typelist b ON a.MsgType=b.ItemID AND b.SysType='TempMsgType'";

        private TempMsgFieldDao _tempMsgFieldDao;
        private TempMsgFieldDao TempMsgFieldDao
        {
            get
            {
                if (_tempMsgFieldDao == null)
                {
                    _tempMsgFieldDao = ObjectFactory.GetDao<TempMsgFieldDao>();
                }
                return _tempMsgFieldDao;
            }
        }

        /// <summary>
        /// 将 DataRow 转换成 ValueObject
        /// </summary>
        /// <param name="row">表中行</param>
        /// <returns>ValueObject</returns>
        public object ProcessResultSet(DataRow row)
        {
            TempMsgConfigModel model = new TempMsgConfigModel();
            model.TempID = Convert.ToInt32(row["TempID"]);
            model.MsgType = Convert.ToInt32(row["MsgType"]);
            model.PlatformType = Convert.ToInt32(row["PlatformType"]);
            model.PlatformTempID = Convert.ToString(row["PlatformTempID"]);
            model.MsgName = Convert.ToString(row["MsgName"]);
            // Issues one extra DAO query per mapped row, so loading N configs costs 1 + N queries.
            model.Fields = TempMsgFieldDao.GetTempMsgFieldList(model.TempID);
            return model;
        }

        /// <summary>
        /// 获取消息模板配置
        /// </summary>
        /// <param name="tempId">模板ID</param>
        /// <returns>TempMsgConfig实体</returns>
        public TempMsgConfigModel GetTempMsgConfig(int tempId)
        {
            // Returns null when nothing matches, otherwise the first row returned.
            string sql = string.Format("{0} WHERE a.TempID={1}", SQL_GET, tempId);
            var list = DBAccessor.Query<TempMsgConfigModel>(sql, this);
            return (list == null || list.Count == 0 ? null : list[0]);
        }

        /// <summary>
        /// 获取消息模板配置
        /// </summary>
        /// <param name="msgType">消息类型</param>
        /// <param name="platformType">平台类型</param>
        /// <returns>TempMsgConfig实体</returns>
        public TempMsgConfigModel GetTempMsgConfig(int msgType, int platformType)
        {
            // There is no ORDER BY, so if several rows share this MsgType and PlatformType, which
            // one comes first is left to the database.
            string sql = string.Format("{0} WHERE a.MsgType={1} AND a.PlatformType={2}", SQL_GET, msgType, platformType);
            var list = DBAccessor.Query<TempMsgConfigModel>(sql, this);
            return (list == null || list.Count == 0 ? null : list[0]);
        }

        /// <summary>
        /// 获取消息模板配置列表
        /// </summary>
        /// <returns>消息模板配置列表</returns>
        public System.Collections.Generic.List<TempMsgConfigModel> GetTempMsgConfigList()
        {
            // Unfiltered list of every joined config, each with its fields loaded.
            return DBAccessor.Query<TempMsgConfigModel>(SQL_GET, this);
        }

        /// <summary>
        /// 更新模板平台端模板ID
        /// </summary>
        /// <param name="tempId">模板ID</param>
        /// <param name="platformTempId">平台端模板ID</param>
        /// <returns>结果</returns>
        public virtual int UpdatePlatformTempID(int tempId, string platformTempId)
        {
            // Placeholder {0} is tempId and {1} is the platform ID after GetFieldValueSql, placed
            // inside single quotes. The indexes run in the reverse order of the columns named in
            // the SQL.
            string sql = string.Format("UPDATE Cat_TempMsgConfig SET PlatformTempID='{1}' WHERE TempID={0}", tempId, GetFieldValueSql(platformTempId));
            return DBAccessor.ExecuteNonQuery(sql);
        }
    }
}
