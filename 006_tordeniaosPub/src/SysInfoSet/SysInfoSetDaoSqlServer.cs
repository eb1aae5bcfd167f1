/*
 * SQL Server access to the Sys_InfoSet table, which holds string settings keyed by a system type
 * and an item name. Each method passes its values through GetFieldValueSql, formats them into
 * quoted SQL text and runs it through DBAccessor. Reads return strings or models, and writes
 * return whatever ExecuteNonQuery reports. The class is its own row processor, so GetItemValues
 * maps its rows through ProcessResultSet.
 */
using System;
using System.Data;
using tordenia.os.Util;
using System.Collections.Generic;
using System.Text;

namespace tordenia.os.Pub.SysInfoSet
{
    public class SysInfoSetDaoSqlServer : DaoBase, SysInfoSetDao, DBResultSetProcessor
    {
        /// <summary>
        /// Turns one row into a SysInfoSetModel; Convert.ToString yields an empty string for a
        /// DBNull column.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            return new SysInfoSetModel()
            {
                SysType = Convert.ToString(row["SysType"]),
                ItemName = Convert.ToString(row["ItemName"]),
                ItemValue = Convert.ToString(row["ItemValue"]),
            };
        }
        /// <summary>
        /// 根据系统类型和设置项名称获取设置项内容
        /// </summary>
        /// <param name="sysType">系统类型</param>
        /// <param name="itemName">设置项名称</param>
        /// <returns></returns>
        public string GetItemValue(string sysType, string itemName)
        {
            object val = DBAccessor.ExecuteScalar(string.Format("select ItemValue from Sys_InfoSet where SysType = '{0}' and itemname='{1}'", GetFieldValueSql(sysType), GetFieldValueSql(itemName)));
            // A null scalar gives null; any other value is returned in its string form.
            return val == null ? null : val.ToString();
        }

        /// <summary>
        /// 更新模块全局配置的一项配置数据
        /// </summary>
        /// <param name="sysType">系统类型</param>
        /// <param name="itemName">设置项名称</param>
        /// <param name="itemValue">设置项值</param>
        public int UpdateItemValue(string sysType, string itemName, string itemValue)
        {
            // Changes only rows matching both SysType and ItemName. No row is created when none
            // match, because InsertItemValue is the separate insert path.
            return DBAccessor.ExecuteNonQuery(string.Format("UPDATE Sys_InfoSet SET ItemValue='{2}' WHERE SysType='{0}' AND ItemName='{1}'", GetFieldValueSql(sysType), GetFieldValueSql(itemName), GetFieldValueSql(itemValue)));
        }

        /// <summary>
        /// 新增模块全局配置的一项配置数据
        /// </summary>
        /// <param name="sysType">系统类型</param>
        /// <param name="itemName">设置项名称</param>
        /// <param name="itemValue">设置项值</param>
        public int InsertItemValue(string sysType, string itemName, string itemValue)
        {
            return DBAccessor.ExecuteNonQuery(string.Format("INSERT INTO Sys_InfoSet(SysType,ItemName,ItemValue) VALUES('{0}','{1}','{2}')", GetFieldValueSql(sysType), GetFieldValueSql(itemName), GetFieldValueSql(itemValue)));
        }

        #region SysInfoSetDao 成员

        public List<SysInfoSetModel> GetItemValues(string sysType)
        {
            string sql = string.Format("select SysType,ItemName,ItemValue from Sys_InfoSet where SysType = '{0}'",
                GetFieldValueSql(sysType));
            // Passing this makes DBAccessor call ProcessResultSet for each row.
            List<SysInfoSetModel> detailList = DBAccessor.Query<SysInfoSetModel>(sql, this);

            return detailList;
        }

        /// <summary>
        /// 更新模块全局配置的配置数据
        /// </summary>
        public int UpdateItemValues(List<SysInfoSetModel> itemValues)
        {
            StringBuilder sb = new StringBuilder();
            // Builds one batch of UPDATE statements joined by semicolons, with none after the
            // last. Three items give two separators, and an empty list leaves the command text
            // empty.
            for (int i = 0; i < itemValues.Count; i++)
            {
                SysInfoSetModel sysInfo = itemValues[i];
                sb.AppendFormat("update Sys_InfoSet set ItemValue='{0}' where SysType='{1}' and ItemName='{2}'",
                    GetFieldValueSql(sysInfo.ItemValue), GetFieldValueSql(sysInfo.SysType), GetFieldValueSql(sysInfo.ItemName));
                if (i < itemValues.Count - 1)
                {
                    sb.Append(";");
                }
            }
            return DBAccessor.ExecuteNonQuery(sb.ToString());
        }

        #endregion
    }
}
