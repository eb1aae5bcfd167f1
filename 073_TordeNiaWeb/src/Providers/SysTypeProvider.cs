/*
 * Reads the items of one system type from Sys_TypeList for language 1 and yields each as an ID
 * paired with its translated name. The connection string comes from the DBConnection app setting,
 * and the translator defaults to WebTranslate when none is given.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TordeNia.CardSystem.Server;
using TordeNia.Common.Localization;
using System.Configuration;
using TordeNia.Common.Data;
using TordeNia.Web.Translators;

namespace TordeNia.Web.Providers
{
    public class SysTypeProvider
    {
        string _conn;
        ITranslate _tran;
        public SysTypeProvider()
            : this(null)
        {

        }

        public SysTypeProvider(ITranslate tran)
        {
            _conn = System.Configuration.ConfigurationManager.AppSettings["DBConnection"];

            _tran = tran ?? new WebTranslate();

        }

        /// <summary>
        /// As an iterator, nothing runs until enumeration starts, and the connection stays open
        /// until enumeration ends or the enumerator is disposed.
        /// </summary>
        public IEnumerable<KeyValuePair<int, string>> GetSysTypes(string type)
        {
            // Doubling single quotes keeps the value inside the SQL string literal built below.
            type = type.Replace("'", "''");

            using (DbContext db = new DbContext(_conn))
            {
                var rs = db.Query("select ItemID,ItemName From Sys_TypeList where langID=1 and systype='" + type + "'");

                foreach (dynamic o in rs)
                {
                    string itemName = o.ItemName;
                    itemName = _tran.T(itemName);
                    yield return new KeyValuePair<int, string>(o.ItemID, itemName);
                }
            }
        }

    }
}
