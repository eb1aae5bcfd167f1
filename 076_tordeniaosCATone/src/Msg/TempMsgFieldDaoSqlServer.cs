/*
 * Reads and writes message template field rows in Cat_TempMsgField by building SQL text and
 * passing it to DBAccessor. ProcessResultSet turns each returned DataRow into a TempMsgFieldModel.
 * The MySql class inherits everything, so both databases receive the same SQL text.
 */
using tordenia.os.CATone.Msg;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace tordenia.os.CATone.Msg
{
    /// <summary>
    /// 消息模板字段数据访问类（SqlServer）
    /// </summary>
    public class TempMsgFieldDaoSqlServer : DaoBase, TempMsgFieldDao, DBResultSetProcessor
    {
        private const string SQL_GET = "SELECT a.TempID,a.FieldName,a.Keyword FROM Cat_TempMsgField a";

        /// <summary>
        /// This is passed as `this` to DBAccessor.Query as the row mapper, so the column names read
        /// here must match the SELECT in SQL_GET.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            return new TempMsgFieldModel()
            {
                TempID = Convert.ToInt32(row["TempID"]),
                FieldName = Convert.ToString(row["FieldName"]),
                Keyword = Convert.ToString(row["Keyword"]),
            };
        }

        public List<TempMsgFieldModel> GetTempMsgFieldList(int tempId)
        {
            string sql = string.Format("{0} WHERE a.TempID={1}", SQL_GET, tempId);
            return DBAccessor.Query<TempMsgFieldModel>(sql, this, 0);
        }

        public List<TempMsgFieldModel> GetTempMsgFieldList(int msgType,int platformType)
        {
            // The WHERE clause filters on b's columns, so template fields with no matching
            // Cat_TempMsgConfig row are left out even though the query uses a LEFT JOIN.
            string sql = string.Format("{0} LEFT JOIN Cat_TempMsgConfig b ON a.TempID=b.TempID WHERE b.MsgType={1} AND b.PlatformType={2}", SQL_GET, msgType, platformType);
            return DBAccessor.Query<TempMsgFieldModel>(sql, this, 0);
        }

        public virtual int AddTempMsgField(TempMsgFieldModel field)
        {
            // Text values pass through GetFieldValueSql from DaoBase and are wrapped in single
            // quotes here, while TempID is written as a bare number.
            return DBAccessor.ExecuteNonQuery(string.Format("insert into Cat_TempMsgField(TempID,FieldName,Keyword) values({0},'{1}','{2}');",
                                                            field.TempID,
                                                            GetFieldValueSql(field.FieldName),
                                                            GetFieldValueSql(field.Keyword)
                                                            ));
        }

        public virtual int DeleteTempMsgField(int tempId)
        {
            // Removes every field row of the template and returns the count that ExecuteNonQuery
            // reports.
            return DBAccessor.ExecuteNonQuery(string.Format("DELETE FROM Cat_TempMsgField WHERE TempID={0}", tempId));
        }
    }

    /// <summary>
    /// 消息模板字段数据访问类（MySql）
    /// </summary>
    public class TempMsgFieldDaoMySql : TempMsgFieldDaoSqlServer
    {
        //继承自SqlServer版本
    }
}
