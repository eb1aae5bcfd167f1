/*
 * Reads and writes single entries of the Sys_TypeList table through the injected DbContext by
 * building SQL text, always with LangID 1. String arguments pass through Quote before being placed
 * inside SQL quotes. SaveItemValue performs insert-or-update in one batch, and GetItemValue
 * fetches one value.
 */
using System;
using System.Linq;
using TordeNia.Common;
using TordeNia.Common.Data;

namespace ALROREN.Pub.SysTypeList
{
    public class SysTypeListService : ISysTypeListService
    {
        private DbContext _db;

        protected DbContext Db
        {
            get { return _db; }
        }

        public SysTypeListService(DbContext db)
        {
            _db = db;
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a SQL string literal, turning O'Neil
        /// into O''Neil; null stays null and then formats as an empty string.
        /// </summary>
        private static string Quote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 保存包括修改在内的项目
        /// </summary>
        /// <param name="sysType">类型</param>
        /// <param name="itemID">项目ID</param>
        /// <param name="itemValue">项目Value</param>
        /// <returns></returns>
        public int SaveItemValue(string sysType, int itemID, string itemValue)
        {
            // Inserts a row when none matches SysType, ItemID and LangID 1, and otherwise updates
            // that row; the same value is written to both ItemName and ItemValue.
            string sql = string.Format(@"
                if not exists (Select ItemValue from Sys_TypeList where SysType='{0}' and ItemID={1} and LangID=1)
                INSERT INTO Sys_TypeList(SysType,ItemID,ItemName,ItemValue,LangID)
                     VALUES('{0}',{1},'{2}','{2}',1);
                else
                UPDATE Sys_TypeList set ItemName='{2}',ItemValue='{2}' where SysType='{0}' and ItemID={1} and LangID=1;"
                , Quote(sysType), itemID, Quote(itemValue));

            return Db.Excute(sql);
        }

        public string GetItemValue(string sysType, int itemID)
        {
            // ItemID is compared as quoted text, for example '7', and the single result is
            // returned as a string through Db.GetSingle.
            string sql = string.Format(@"
                select ItemValue from Sys_TypeList
                 where SysType='{0}'
                   and ItemID='{1}'
                   and LangID=1"
                , Quote(sysType), itemID);
            return Db.GetSingle<string>(sql);
        }
    }
}
